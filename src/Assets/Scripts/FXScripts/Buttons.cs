/*
 * Runs the title screen: it cycles the play button's sprite every frame, sends the other menu
 * buttons to a scene load or to quit, and on play runs a timed intro. The intro hides the menu
 * objects, fires the "Start" trigger on four animators at staggered delays, then fills the shared
 * GlobalVars games list with a shuffled play order and loads its first scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;


public class Buttons : MonoBehaviour
{

    public Animator dealer;
    public Animator tablet;
    public Animator hand;
    public Animator money;

    public GameObject canvas;
    public GameObject title;
    public GameObject moneyAnim;
    public GameObject BGOverlay;
    public GameObject playButton;

    public string fileName = "Textures/Play_Button";
    float tick;


    GlobalVars varManager;


    void Start()
    {
        Screen.SetResolution(1920, 1080, true);
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();

    }

    public void Update()
    {
        List<Sprite> list = new List<Sprite>(Resources.LoadAll<Sprite>(fileName));
        // The cast binds before the modulo, so index cycles 0 to 3. At 0.025 per frame each sprite
        // shows for 40 frames, and fileName must hold at least four sprites.
        int index = (int)tick % 4;
        tick += 0.025f;
        playButton.GetComponent<Image>().sprite = list[index];
    }

    public void PlayButtonPressed()
    {
        varManager.StartButton();

        StartCoroutine(IntroAnim());

    }

    //Open credits menu
    public void CreditsButtonPressed()
    {
        SceneManager.LoadScene("Credits");
    }

    //Quit
    public void QuitButtonPressed()
    {
        Application.Quit();
    }

    //Settings
    public void SettingsButtonPressed()
    {
        SceneManager.LoadScene("Settings");
    }




    /// <summary>
    /// The waits add up to 9.5 seconds between the hide and the first game scene.
    /// </summary>
    IEnumerator IntroAnim()
    {
        BGOverlay.SetActive(false);
        title.SetActive(false);
        canvas.SetActive(false);
        moneyAnim.SetActive(false);
        //Start dealer anim
        dealer.SetTrigger("Start");
        yield return new WaitForSeconds(2f);
        //Start tablet anim
        tablet.SetTrigger("Start");
        yield return new WaitForSeconds(1.5f);
        //Start hand
        hand.SetTrigger("Start");
        yield return new WaitForSeconds(2f);
        moneyAnim.SetActive(true);
        money.SetTrigger("Start");


        //Start first game
        yield return new WaitForSeconds(4f);

        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();


        // Entries are appended, not cleared. The halves below are split over the whole list, so
        // from an empty list this gives two "Slots" and two "BettingGame".
        for (int index = 0; index < 4; index++)
        {

            varManager.games.Add(null);
        }
        for (int index = 0; index < varManager.games.Count / 2; index++)
        {

            varManager.games[index] = "Slots";
        }
        for (int index = varManager.games.Count / 2; index < varManager.games.Count; index++)
        {
            varManager.games[index] = "BettingGame";
        }
        // Sorting on a fresh random key for each entry shuffles the four entries.
        varManager.games = varManager.games.OrderBy(x => Random.value).ToList();
        // The added entry ends the first round, so from empty that round is four shuffled entries
        // followed by "BettingGame".
        varManager.games.Add("BettingGame");

        List<string> tempList = new List<string>();


        for (int index = 0; index < 4; index++)
        {

            tempList.Add(null);
        }
        for (int index = 0; index < tempList.Count / 2; index++)
        {
            tempList[index] = "Slots";
        }
        for (int index = tempList.Count / 2; index < tempList.Count; index++)
        {
            tempList[index] = "BettingGame";
        }
        tempList = tempList.OrderBy(x => Random.value).ToList();

        // The second round is four more shuffled entries that end with "Slots" instead.
        tempList.Add("Slots");
        foreach (string temp in tempList)
        {
            varManager.games.Add(temp);
        }

        // From an empty start the list holds 11 entries, with "GameOver" last.
        varManager.games.Add("GameOver");


        // Each entry must be a scene name that is in the build.
        SceneManager.LoadScene(varManager.games[0]);
    }


}
