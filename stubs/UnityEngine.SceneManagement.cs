// Stand-in for Unity's scene loading: records the name for the host.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string loadedScene;

    public static void LoadScene(string sceneName) => loadedScene = sceneName;
}
