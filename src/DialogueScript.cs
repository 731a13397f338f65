using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DialogueScript : MonoBehaviour
{
    public GameObject dialoguePanel;
    public Text bodyText;
    [TextArea(15, 20)]
    public string dialogueText;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        dialoguePanel.SetActive(true);
        bodyText.text = dialogueText;
        // A new click restarts the timer, so each dialogue stays its full five seconds.
        StopAllCoroutines();
        StartCoroutine(DisableDialogue());
    }

    private IEnumerator DisableDialogue()
    {
        yield return new WaitForSeconds(5f);
        dialoguePanel.SetActive(false);
    }
}
