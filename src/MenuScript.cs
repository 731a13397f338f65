using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadScene(string scenestring)
    {
        // The name must be a scene included in the build settings.
        SceneManager.LoadScene(scenestring);
    }
}
