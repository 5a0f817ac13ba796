/*
 * Holds the state of a whole run across scene loads: money, items, round number, win and loss
 * counts, multiplier and audio volumes. Other scenes find it by the "Global" tag and change its
 * fields directly, while EndGame and GameOver decide which scene comes next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalVars : MonoBehaviour
{
    public float money = 100;
    public List<int> minAIBet = new List<int>();
    public List<int> maxAIBet = new List<int>();
    public int gameNum = 0;
    public int wins = 0;
    public int losses = 0;
    public float moneyEarned = 0;
    public bool wonAll = false;
    public int soundTime = 0;
    public bool throwAwayItem = false;
    public bool nextSceneAfterThrowAwayItem = false;
    public string itemToReplaceWith;
    public string[] items = new string[7];
    public List<string> games = new List<string>();
    public int catMoney;

    public float multiplier = 1;
    public float highestMult;

    public bool canRollDice = true;

    public AudioSource menuMusic;
    public AudioSource playMusic;

    public float masterVolume = 1.0f;
    public float musicVolume = 1.0f;
    public float sfxVolume = 1.0f;



    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object across scene loads; a later instance finds two tagged objects in its
        // Start and destroys itself.
        DontDestroyOnLoad(gameObject);
        print(GameObject.FindGameObjectsWithTag("Global").Length);
        if (GameObject.FindGameObjectsWithTag("Global").Length != 1)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // highestMult follows the multiplier every frame, and play music runs at half the music
        // volume.
        if(highestMult < multiplier)
        {
            highestMult = multiplier;
        }

        menuMusic.volume = musicVolume * masterVolume;
        playMusic.volume = (musicVolume * masterVolume) / 2;

    }

    /// <summary>
    /// Restores start-of-run values; minAIBet, maxAIBet, catMoney and the volumes are left
    /// unchanged.
    /// </summary>
    public void Reset()
    {
        money = 100;
        gameNum = 0;
        wins = 0;
        losses = 0;
        moneyEarned = 0;
        wonAll = false;
        soundTime = 0;
        items = new string[] { "", "", "", "", "", "", "" };
        throwAwayItem = false;
        nextSceneAfterThrowAwayItem = false;
        games = new List<string>();
        multiplier = 1;
        highestMult = 0;
        canRollDice = true;

    }


    public void GameOver()
    {

        // Empties every item slot while keeping the array's length, then shows the summary.
        for (int i = 0; i < items.Length; i ++)
        {
            items[i] = string.Empty;
        }

        SceneManager.LoadScene("GameOver");

    }

    /// <summary>
    /// Clears only items and money; gameNum and the counters stay until Reset.
    /// </summary>
    public void HomeButton()
    {

        for (int i = 0; i < items.Length; i++)
        {
            items[i] = string.Empty;
        }

        money = 100;

        SceneManager.LoadScene("Menu");
    }

    public void EndGame(bool won, int bet)
    {
        if(multiplier > highestMult)
        {
            highestMult = multiplier;
        }

        
        if (won)
        {
            wins ++;

            // A win on the last round (gameNum equal to minAIBet.Count - 1) marks wonAll, sets
            // gameNum to -1 and shows the summary; other wins go to the Shop.
            if(gameNum == minAIBet.Count - 1 && gameNum != -1)
            {
                wonAll = true;
                gameNum = -1;
                


                SceneManager.LoadScene("GameOver");


            }
            else
            {
                SceneManager.LoadScene("Shop");
            }

            
        }
        else
        {
            losses ++;

            int acornAmount = GetAmountOfStringInList("Acorn", items);

            // A loss refunds bet times Acorn count over 10 in integer math, so bet 25 with 2
            // Acorns returns 5, then replays the current scene.
            money += (bet * acornAmount) / 10;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    int GetAmountOfStringInList(string input, string[] strings)
    {
        int amount = 0;

        foreach (string s in strings)
        {
            if (s == input)
            {
                amount ++;
            }
        }

        return amount;
    }

    public void StartButton()
    {
        menuMusic.Stop();
        playMusic.Play();
        
    }
}
