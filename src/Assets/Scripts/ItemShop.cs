/*
 * Runs the shop scene between games. Start fills a rarity table, picks two different common items
 * and one priced rare item, and places them. Update slides the break banner in and out, handles
 * clicks on the offered items and on the random-item button, and advances the game. Every received
 * item goes through RecieveItem, which adds it to the GlobalVars array, merges the coin halves and
 * usually calls NextScene. When the inventory is full, adding an item raises the throw-away flags
 * instead, and the scene change waits until the inventory script clears throwAwayItem.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

using TMPro;

using System.Linq;

public class ItemShop : MonoBehaviour
{
    /// <summary>
    /// Must match the list in ItemInventory, because both scripts store and read items by these
    /// names.
    /// </summary>
    List<string> itemNames = new List<string>{ "Loaded Dice", "Bronze Dice", "Silver Dice", "Chocolate Ladybug", "Acorn", "Wishbone", "Shamrock",
        "Jade Dragon", "Ace in the Hole", "Newbie Gambling", "Left Half of a Gold Coin", "Right Half of a Gold Coin", "Horse Shoe", "Dream Catcher", "Golden Dice", "Joke up my Sleeve", "Lucky Cat", "Mushroom", "Golden Coin"};

    //Item Rarities
    List<int> itemRarities = new List<int> { 1,1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 4 };

    //Item Shop Prices
    public List<int> minItemPrizes;
    /// <summary>
    /// Indexed by rare position minus the number of commons. In Random.Range the upper bound is
    /// exclusive.
    /// </summary>
    public List<int> maxItemPrizes;

    //Extra Item Chances
    int[,] percentages = new int[4,4];

    public GameObject item;
    public GameObject itemPrefab;
    public string fileName = "Textures/Items";

    Sprite common1;
    Sprite common2;
    Sprite rare;
    int randomRarity;
    Sprite random;

    

    public List<GameObject> itemPrefabs = new List<GameObject>();

    public GameObject hoverObject;

    public TMP_Text ItemCost;
    public TMP_Text RndRarityChances;

    public TMP_Text moneyTxt;

    /// <summary>
    /// Price of the third offered item. It is fixed in Start and charged when that item is clicked.
    /// </summary>
    public int rareCost;

    public GameObject breakTime;

    /// <summary>
    /// Slide phases of the break banner: endSlideText moves it in and endSlideTextBackOut moves it
    /// out. The Finished flags are set when each phase ends.
    /// </summary>
    public bool endSlideText = false;
    public bool endSlideTextBackOut;

    public bool endSlidetextAnimFinished;
    public bool endSlidetextBackOutFinished;

    /// <summary>
    /// Set when more than two Newbie Gambling are owned; it keeps that item out of rare offers.
    /// </summary>
    public bool noNewbieGambling = false;

    public GameObject canvas1;


    GlobalVars varManager;
    // Start is called before the first frame update
    void Start()
    {
        //Item Rarities Perc
        endSlideText = true;

        // percentages[tier, stacks] holds cumulative thresholds on 0–99 for Nothing, Common, Rare
        // and Legendary, with one column for each Newbie Gambling count from 0 to 3. With no
        // stacks, a roll below 15 gives nothing, 15–59 common, 60–89 rare and 90–99 legendary.
        percentages[0, 0] = 15; percentages[1, 0] = 60; percentages[2, 0] = 90; percentages[3, 0] = 100;

        percentages[0, 1] = 5; percentages[1, 1] = 50; percentages[2, 1] = 85; percentages[3, 1] = 100;

        percentages[0, 2] = 1; percentages[1, 2] = 46; percentages[2, 2] = 81; percentages[3, 2] = 100;

        percentages[0, 3] = 0; percentages[1, 3] = 30; percentages[2, 3] = 70; percentages[3, 3] = 100;

        //Chances
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();

        varManager.canRollDice = true;

        // More than two stacks uses the last column, 3. The chances shown are the differences
        // between thresholds; with 0 stacks they are 15, 45, 30 and 10 percent.
        int amountOfNewbieGambling = GetAmountOfStringInList("Newbie Gambling", varManager.items);
        if(amountOfNewbieGambling > 2)
        {
            noNewbieGambling = true;
            amountOfNewbieGambling = 3;
        }
        RndRarityChances.text = string.Format("Random Chances:\nNothing: {0}%\nCommon: {1}%\nRare: {2}%\nLegendary: {3}%",
            percentages[0, amountOfNewbieGambling], percentages[1, amountOfNewbieGambling] - percentages[0, amountOfNewbieGambling],
            percentages[2, amountOfNewbieGambling]- percentages[1, amountOfNewbieGambling], percentages[3, amountOfNewbieGambling] - percentages[2, amountOfNewbieGambling]);
        //============================================

        //Get Amount of Items with specific rarity
        int amountRarity1 = GetAmountOfInList(1, itemRarities);
        // The rarity list holds 8 ones, 7 twos and 3 threes. With icons in that order, commons are
        // positions 0–7, rares 8–14 and legendaries 15–17.
        int amountRarity2 = GetAmountOfInList(2, itemRarities);
        int amountRarity3 = GetAmountOfInList(3, itemRarities);
        

        //Choose Items for Shop
        Sprite[] icons = Resources.LoadAll<Sprite>(fileName);
        List<Sprite> iconsUsable = new List<Sprite>(icons);
        int common1Idx = Random.Range(0, amountRarity1);
        common1 = icons[common1Idx];
        
        int common2Idx;
        // Rerolls until the second common differs from the first.
        do
        {
            common2Idx = Random.Range(0, amountRarity1);
        } while (common2Idx == common1Idx);
        common2 = icons[common2Idx];

        // Position 9 is Newbie Gambling. When it is blocked, position 8 is offered instead.
        int rareIdx = Random.Range(amountRarity1, amountRarity1 + amountRarity2);

        if(rareIdx == 9 && noNewbieGambling)
        {
            rareIdx--;
        }
        
        rare = icons[rareIdx];
        // Prices are stored from index 0, so the rare's position minus 8 selects its range.
        rareCost = Random.Range(minItemPrizes[rareIdx - amountRarity1], maxItemPrizes[rareIdx - amountRarity1]);
        // Caps the price so the money left after buying still covers the next game's maximum AI
        // bet. With 300 money, a next maximum bet of 250 and a price roll of 80, the price drops
        // to 50. With 200 money it would be -50, so the price becomes 0 and money is raised to
        // 250.
        if(varManager.maxAIBet[varManager.gameNum+1] + rareCost > varManager.money)
        {
            rareCost = (int)varManager.money - varManager.maxAIBet[varManager.gameNum + 1];
            if(rareCost < 0)
            {
                rareCost = 0;
                varManager.money = varManager.maxAIBet[varManager.gameNum + 1];
            }
        }
        ItemCost.text = string.Format("{0}$", rareCost);

        InstantiateItem(common1);
        InstantiateItem(common2);

        

        // The two commons sit at x = -6 and x = -2. The rare is added third so it has list index
        // 2, which the click handler checks.
        for (int i = 0; i < 2; i++)
        {
            Vector3 pos = new Vector3(-6+4*i, 2.45f, 0);
            itemPrefabs[i].transform.position = pos;
        }

        InstantiateItem(rare);
        Vector3 pos2 = new Vector3(3.24f, 2.45f, 0);
        itemPrefabs[2].transform.position = pos2;
    }

    // Update is called once per frame
    void Update()
    {
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        
        float spd = 4f;

        moneyTxt.text = string.Format("{0}$", (int)varManager.money);

        if (endSlideText)
        {
            canvas1.SetActive(false);
            float endX = 0;
            // The banner moves while it is at least 0.1 right of the target, covering a share of
            // the remaining distance each frame: from x = 10 with a 0.016 s frame it moves 10 × 4
            // × 0.016 = 0.64 left. Once it is close enough it snaps to the target and the
            // slide-out phase begins.
            if(breakTime.gameObject.transform.position.x >= endX + 0.1f && breakTime.gameObject.transform.position.x >= endX - 0.1f)
            {
                float distX = endX - breakTime.transform.position.x;
                breakTime.gameObject.transform.Translate(distX * spd * Time.deltaTime, 0f, 0f);
            }
            else
            {
                breakTime.transform.position = new Vector2(endX, breakTime.gameObject.transform.position.y);
                endSlideText = false;
                endSlideTextBackOut = true;


                endSlidetextAnimFinished = true;

            }
        }

        if (endSlideTextBackOut)
        {
            canvas1.SetActive(true);
            // Slides off to x = -25 by the same rule, with the offer canvas shown again.
            float endX = -25f;
            if (breakTime.gameObject.transform.position.x >= endX + 0.1f && breakTime.gameObject.transform.position.x >= endX - 0.1f)
            {
                float distX = endX - breakTime.transform.position.x;
                breakTime.gameObject.transform.Translate(distX * spd * Time.deltaTime, 0f, 0f);
            }
            else
            {
                breakTime.transform.position = new Vector2(endX, breakTime.gameObject.transform.position.y);
                endSlideTextBackOut = false;

                endSlidetextBackOutFinished = true;

                
            }
        }

        //===============================================
        //Check Item Clicks
        if (Input.GetMouseButtonDown(0) && hoverObject && !varManager.throwAwayItem)
        {            
            // The random-item button is recognised by its object name; any other Clickables hit is
            // treated as an offered item.
            if(hoverObject.name == "Rnd_Button")
            {

                GetRandomItem();   
            } else
            {
                int amountRarity1 = GetAmountOfInList(1, itemRarities);
                Sprite[] icons = Resources.LoadAll<Sprite>(fileName);
                List<Sprite> iconsUsable = new List<Sprite>(icons);
                // Index 2 is the rare item, and its price is taken only when money covers it.
                if (itemPrefabs.IndexOf(hoverObject) == 2)
                {
                    if(varManager.money >= rareCost)
                    {
                        varManager.money -= rareCost;
                    }
                    
                }                
                // Position 3 is the item that, one time in three, grants two random commons in its
                // place, rerolling whenever position 3 comes up again. Otherwise nothing is added
                // and the shop moves on.
                if(iconsUsable.IndexOf(hoverObject.GetComponent<SpriteRenderer>().sprite) == 3)
                {
                    if (Random.Range(0, 3) == 0)
                    {
                        for(int i=0; i<2;i++)
                        {
                            Sprite rndItem = icons[Random.Range(0, amountRarity1)];
                            if (iconsUsable.IndexOf(rndItem) == 3)
                            {
                                i--;
                            }
                            else
                            {
                                // Only the second grant passes true, so the scene changes once,
                                // after both items are added.
                                RecieveItem(rndItem, i == 1);
                            }
                        }
                        
                    }
                    else
                    {
                        NextScene();
                    }
                }
                else
                {
                    RecieveItem(hoverObject.GetComponent<SpriteRenderer>().sprite);

                }

                
            }

        }

        //Throw away Item scene change
        if (varManager.nextSceneAfterThrowAwayItem && !varManager.throwAwayItem)
        {
            // Runs once the inventory has settled a full-inventory replacement by clearing
            // throwAwayItem.
            varManager.nextSceneAfterThrowAwayItem = false;
            NextScene();
            
        }
    }

    /// <summary>
    /// Advances gameNum up to the last index of minAIBet, drops the finished game from the front of
    /// games, and ends with a win when no games remain. After gameNum 4 or 9 it loads build index
    /// 7; otherwise it loads the next queued game.
    /// </summary>
    void NextScene()
    {
        if(varManager.gameNum < varManager.minAIBet.Count-1)
        {
            varManager.gameNum++;
        }

        // The empty check runs both before and after the removal, so RemoveAt(0) never sees an
        // empty list.
        if(varManager.games.Count == 0)
        {
            varManager.wonAll = true;
            SceneManager.LoadScene("GameOver");
            return;
        }
        varManager.games.RemoveAt(0);

        if(varManager.games.Count == 0)
        {
            varManager.wonAll = true;
            SceneManager.LoadScene("GameOver");
            return;
        }

        else if(varManager.gameNum == 4 || varManager.gameNum == 9)
        {
            SceneManager.LoadScene(7);
            return;
        }

        SceneManager.LoadScene(varManager.games[0]);
    }

    private void FixedUpdate()
    {
        //Clickable Buttons
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Hover is sampled each physics step on the Clickables layer, and Update reads the latest
        // result.
        Collider2D overlapped = Physics2D.OverlapPoint(mousePos, LayerMask.GetMask("Clickables"));
        if (overlapped == null)
        {
            hoverObject = null;
            return;
        }
        hoverObject = overlapped.gameObject;
    }

    /// <summary>
    /// Creates one shop object with the given sprite and appends it, so the order of calls sets
    /// each object's list index.
    /// </summary>
    void InstantiateItem(Sprite itemSprite)
    {
        GameObject itemGameObject = Instantiate(itemPrefab);
        itemGameObject.GetComponent<SpriteRenderer>().sprite = itemSprite;

        itemPrefabs.Add(itemGameObject);
    }

    /// <summary>
    /// Rolls a tier from the Newbie Gambling column of percentages and receives an item of that
    /// tier; a roll of Nothing only advances the scene.
    /// </summary>
    public void GetRandomItem()
    {
        


        //Get Amount of Items with specific rarity
        int amountRarity1 = GetAmountOfInList(1, itemRarities);
        int amountRarity2 = GetAmountOfInList(2, itemRarities);
        int amountRarity3 = GetAmountOfInList(3, itemRarities);

        //Chances For Gamble Items
        int stackCount = GetAmountOfStringInList("Newbie Gambling", varManager.items);
        if (stackCount > 3)
        {
            stackCount = 3;
        }
        int rarity = -1;
        // With one stack, 0–4 gives nothing, 5–49 common, 50–84 rare and 85–99 legendary.
        int rndRarity = Random.Range(0, 100);
        if (rndRarity < percentages[0, stackCount])
        {
            rarity = 0;
        }
        else if (rndRarity < percentages[1, stackCount])
        {
            rarity = 1;
        }
        else if (rndRarity < percentages[2, stackCount])
        {
            rarity = 2;
        }
        else
        {
            rarity = 3;
        }

        //Sprites
        Sprite item = null;

        Sprite[] icons = Resources.LoadAll<Sprite>(fileName);
        List<Sprite> iconsUsable = new List<Sprite>(icons);
        //Nothing
        if (rarity == 0)
        {            
            NextScene();
        }
        //Common
        else if (rarity == 1)
        {
            
            item = icons[Random.Range(0, amountRarity1)];

            // Position 3 is never kept as itself: one time in three it becomes two other commons,
            // otherwise nothing. item is then cleared so it is not received a second time below.
            if (iconsUsable.IndexOf(item) == 3)
            {
                
                if (Random.Range(0, 3) == 0)
                {
                    for(int i=0; i<2;i++)
                    {
                        item = icons[Random.Range(0, amountRarity1)];
                        if (iconsUsable.IndexOf(item) == 3)
                        {
                            i--;
                        }
                        else
                        {
                            RecieveItem(item, i == 1);
                        }
                    }
                }
                else
                {
                    NextScene();
                }


                item = null;
            }

        }
        //Rare
        else if (rarity == 2)
        {            
             // The rare draw covers positions 8–14; a blocked Newbie Gambling is swapped for
             // position 14.
             item = icons[Random.Range(amountRarity1, amountRarity1 + amountRarity2)];
            if(iconsUsable.IndexOf(item) == 9 && noNewbieGambling)
            {
                item = icons[14];
            }
            
        }
        //Legendary
        else
        {
            item = icons[Random.Range(amountRarity1 + amountRarity2, amountRarity1 + amountRarity2 + amountRarity3)];
        }
                
        //Add gambled Item
        if (item != null)
        {            
            RecieveItem(item);
        }
    }

    /// <summary>
    /// Parses N from a sprite name of the form prefix_N and adds itemNames[N]. When both coin
    /// halves are owned it merges them into a Golden Coin. It then changes the scene unless a
    /// replacement is pending or nextScene is false.
    /// </summary>
    void RecieveItem(Sprite item, bool nextScene = true)
    {
        int idx = int.Parse(item.name.Split('_')[1]);
        AddItemToList(idx);

        if (varManager.items.Contains("Left Half of a Gold Coin") && varManager.items.Contains("Right Half of a Gold Coin"))
        {
            List<string> temp = new List<string>(varManager.items);
            // The right half's index is looked up afresh because removing the left half shifts
            // later entries.
            removeItemFromArray(temp.IndexOf("Left Half of a Gold Coin"));
            temp = new List<string>(varManager.items);
            removeItemFromArray(temp.IndexOf("Right Half of a Gold Coin"));
            AddItemToListWithString("Golden Coin");
            print(varManager.items.Length);
        }

        if (!varManager.throwAwayItem && nextScene)
        {
            NextScene();
        }

    }

    void AddItemToListWithString(string item)
    {

        for (int i = 0; i < varManager.items.Length; i++)
        {
            if (varManager.items[i] == string.Empty)
            {

                varManager.items[i] = item;
                return;
            }
            else
            {
                if (i>=varManager.items.Length-1)
                {
                    varManager.itemToReplaceWith = item;
                    varManager.throwAwayItem = true;
                    varManager.nextSceneAfterThrowAwayItem = true;
                }
            }
        }
    }

    /// <summary>
    /// Writes the name into the first empty slot. If the scan ends without finding one, the name is
    /// stored as pending and the throw-away flags are raised, which delays the scene change.
    /// </summary>
    void AddItemToList(int itemIdx)
    {

        for(int i=0; i<varManager.items.Length; i++)
        {
            if (varManager.items[i] == string.Empty)
            {
                
                varManager.items[i] = itemNames[itemIdx];
                return;
            }
            else
            {
                if (i>=varManager.items.Length-1)
                {
                    varManager.itemToReplaceWith = itemNames[itemIdx];
                    varManager.throwAwayItem = true;
                    varManager.nextSceneAfterThrowAwayItem = true;
                }
            }
        }
    }

    int GetAmountOfInList(int input, List<int> ints)
    {
        int count = 0;
        foreach(int i in ints)
        {
            if(i == input)
            {
                count += 1;
            }
        }
        return count;
    }

    int GetAmountOfStringInList(string input, string[] strings)
    {
        int count = 0;
        foreach (string s in strings)
        {
            if (s == input)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Removes one entry and appends an empty one so the array keeps the same length.
    /// </summary>
    void removeItemFromArray(int idx)
    {
        List<string> temp = new List<string>(varManager.items);
        temp.RemoveAt(idx);
        temp.Add(string.Empty);
        varManager.items = temp.ToArray();
    }
}
