/*
 * Shows the run summary: Start hides the win or loss panel according to wonAll and fills in money
 * earned, round reached, best multiplier, wins and losses from GlobalVars; any mouse click resets
 * the run and returns to the menu.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    GlobalVars varManager;
    public GameObject win;
    public GameObject loss;
    public TMP_Text moneyText;
    public TMP_Text roundText;
    public TMP_Text multText;
    public TMP_Text winsText;
    public TMP_Text lossesText;

    // Start is called before the first frame update
    void Start()
    {
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();

        print(varManager.wonAll);
        if (varManager.wonAll)
        {
            loss.SetActive(false);
        }
        else
        {
            win.SetActive(false);
        }



        moneyText.text = string.Format("{0}", (int)varManager.moneyEarned) + "$";
        // After a full clear the total round count is shown, since EndGame sets gameNum to -1 at
        // that point.
        roundText.text = string.Format("{0}", varManager.wonAll ? varManager.minAIBet.Count : varManager.gameNum + 1);
        multText.text = "x" + varManager.highestMult.ToString();
        winsText.text = varManager.wins.ToString();
        lossesText.text = varManager.losses.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            varManager.Reset();
            SceneManager.LoadScene("Menu");
        }
    }
}
