/*
 * Plays a short typed line before certain rounds: when gameNum is 4 or 9 it hides one boss and one
 * icon, types one of two lines, then loads the first scene in games. For any other gameNum nothing
 * is shown and no scene is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TextCutScenes : MonoBehaviour
{
    private GlobalVars varManager;
    public TMP_Text textObject;
    public GameObject textBox;
    public GameObject boss1;
    public GameObject boss2;
    public float timeBetweenChars = 0.01f;
    private List<string> textsToDisplay = new List<string>
    {
        "*Slotmachine noises*",
        "Man I'm so hungry I could eat a horse.",
    };

    public GameObject horseIcon;
    public GameObject slotsIcon;
    // Start is called before the first frame update
    void Start()
    {
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        
        if (varManager.gameNum == 4) {
            boss1.SetActive(false);
            slotsIcon.SetActive(false);
            StartCoroutine(ShowText(textsToDisplay[1]));
        }
        else if(varManager.gameNum == 9) {
	        boss2.SetActive(false);
	        horseIcon.SetActive(false);
            StartCoroutine(ShowText(textsToDisplay[0]));
        }
        
        

    }

    /// <summary>
    /// Types one character per timeBetweenChars, waits a second, hides the box, then waits 2
    /// seconds when gameNum is 4 and 4 seconds otherwise before loading games[0].
    /// </summary>
    IEnumerator ShowText(string text)
    {
        foreach (char c in text)
        {
            textObject.text += c;
            yield return new WaitForSeconds(timeBetweenChars);
        }

        yield return new WaitForSeconds(1f);
        textBox.SetActive(false);
        if (varManager.gameNum == 4) {
	        yield return new WaitForSeconds(2f);
        }
        else {
	        yield return new WaitForSeconds(4f);
        }
        SceneManager.LoadScene(varManager.games[0]);
    }
}
