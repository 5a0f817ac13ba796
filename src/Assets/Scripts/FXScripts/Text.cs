/*
 * Types messages into a TextMeshPro box one character at a time. StartButton shows the box and
 * starts a coroutine that types the first line, hides the box, waits, clears it and then types the
 * second line.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Text : MonoBehaviour
{
    public TMP_Text textObject;
    public GameObject textBox;

    public float timeBetweenChars = 0.01f;

    private string textToDisplay = "SO, WHAT WILL IT BE?";
    // Start is called before the first frame update
    void Start()
    {
        textBox.SetActive(false);
    }

    IEnumerator ShowText(string text)
    {
        foreach(char c in text)
        {
            // Characters are appended, so any existing text stays in front of the first message.
            textObject.text += c;
            yield return new WaitForSeconds(this.timeBetweenChars);
        }
        yield return new WaitForSeconds(1f);
        textBox.SetActive(false);
        yield return new WaitForSeconds(5f);
        // The text is cleared so the second message does not follow the first.
        textObject.text = "";
        textBox.SetActive(true);
        foreach (char c in this.textToDisplay2)
        {
            textObject.text += c;
            yield return new WaitForSeconds(this.timeBetweenChars);
        }
    }

    private string textToDisplay2 = "Here's some money, dont lose it!";

    public void StartButton()
    {
        textBox.SetActive(true);
        this.StartCoroutine(this.ShowText(this.textToDisplay));
    }
    
}
