/*
 * Builds the on-screen inventory from the shared item-name array in GlobalVars and applies an
 * item's effect when the player clicks it. LoadItems creates one sprite object per name, up to the
 * first empty slot, and stacks them down the right edge, so each object's list index equals its
 * slot in the array. FixedUpdate records which inventory object is under the cursor, and Update
 * reads that on mouse-down. It either replaces a slot while a throw-away is pending or uses the
 * clicked item. Every removal goes through removeItemFromArray and is followed by LoadItems, which
 * keeps slots and objects aligned.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Linq;
using UnityEngine.SceneManagement;

public class ItemInventory : MonoBehaviour
{
    public GameObject itemPrefab;

    /// <summary>
    /// The code treats the loaded icon sheet as aligned with this list: the sprite at position N is
    /// the item named at index N. GlobalVars stores items by these names.
    /// </summary>
    List<string> itemNames = new List<string> { "Loaded Dice", "Bronze Dice", "Silver Dice", "Chocolate Ladybug", "Acorn", "Wishbone", "Shamrock",
        "Jade Dragon", "Ace in the Hole", "Newbie Gambling", "Left Half of a Gold Coin", "Right Half of a Gold Coin", "Horse Shoe", "Dream Catcher", "Golden Dice", "Joke up my Sleeve", "Lucky Cat", "Mushroom", "Golden Coin"};

    List<int> itemRarities = new List<int> { 1,1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3,4};

    public string fileName = "Textures/Items";

    public List<GameObject> itemPrefabs = new List<GameObject>();

    public GameObject hoverObject;

    /// <summary>
    /// Set by using a Dream Catcher. While it is true, the next item click writes the clicked
    /// item's name into slot copyItemPlace instead of using that item.
    /// </summary>
    public bool copyItem;
    public int copyItemPlace = -1;

    GlobalVars varManager;
    // Start is called before the first frame update
    void Start()
    {
        LoadItems();
    }
    /// <summary>
    /// Destroys and recreates every inventory object. It also fetches GlobalVars, so Update depends
    /// on Start having run it first.
    /// </summary>
    void LoadItems()
    {
        foreach(GameObject g in itemPrefabs)
        {
            Destroy(g);
        }
        itemPrefabs.Clear();

        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        
        List<Sprite> icons = new List<Sprite>(Resources.LoadAll<Sprite>(fileName));
        foreach (string s in varManager.items)
        {
            // Items fill the array from the front, so the first empty entry ends the list.
            if(s == string.Empty)
            {
                break;
            }     
            Sprite wantedSprite = icons[itemNames.IndexOf(s)];
            GameObject itemGameObject = Instantiate(itemPrefab);
            itemGameObject.GetComponent<SpriteRenderer>().sprite = wantedSprite;

            itemPrefabs.Add(itemGameObject);
        }

        // Slots are 1.39 units apart, counting down from a top position that depends on the scene.
        // In the Shop the third item (i = 2) sits at y = 4.133 - 2.78 = 1.353.
        for (int i =0; i < itemPrefabs.Count; i++)
        {
            if (SceneManager.GetActiveScene().name == "Shop")
            {
                Vector3 pos = new Vector3(8.065f, 4.133f-1.39f*i, 0);
                itemPrefabs[i].transform.position = pos;
            } else if (SceneManager.GetActiveScene().name == "Slots")
            {
                Vector3 pos = new Vector3(8.05f, 4.22f - 1.39f * i, 0);
                itemPrefabs[i].transform.position = pos;
            }
            else
            {
                Vector3 pos = new Vector3(9.6f, 4.57f - 1.39f * i, 0);
                itemPrefabs[i].transform.position = pos;
            }
            
        }
    }
    private void FixedUpdate()
    {
        //Clickable Buttons
        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Hover is sampled in the physics step, so Update acts on the object found by the latest
        // FixedUpdate.
        Collider2D overlapped = Physics2D.OverlapPoint(mousePos, LayerMask.GetMask("InventoryItems"));
        if (overlapped == null)
        {
            hoverObject = null;
            return;
        }
        hoverObject = overlapped.gameObject;
    }
    // Update is called once per frame
    void Update()
    {        
        //====================If Thrown away, wait for shop button click=======================
        if (varManager.throwAwayItem)
        {
            //Check Mouse click
            if (Input.GetMouseButtonDown(0) && hoverObject)
            {
                // While a new item waits for a free slot, clicking an inventory object overwrites
                // that slot with the pending item. The object's list index is its slot because
                // LoadItems builds objects in slot order.
                varManager.items[itemPrefabs.IndexOf(hoverObject)] = varManager.itemToReplaceWith;
                
                // Owning both coin halves merges them. Each removal shifts later entries left, so
                // the index of the right half is looked up again after the left half is removed,
                // and the freed space then takes the Golden Coin.
                if (varManager.items.Contains("Left Half of a Gold Coin") && varManager.items.Contains("Right Half of a Gold Coin"))
                {
                    List<string> temp = new List<string>(varManager.items);
                    removeItemFromArray(temp.IndexOf("Left Half of a Gold Coin"));
                    temp = new List<string>(varManager.items);
                    removeItemFromArray(temp.IndexOf("Right Half of a Gold Coin"));
                    AddItemToListWithString("Golden Coin");
                    print(varManager.items.Length);
                }

                // Clearing the flag lets ItemShop's Update, which waits for
                // nextSceneAfterThrowAwayItem while throwAwayItem is false, change the scene.
                varManager.throwAwayItem = false;

                return;                
            }
            return;
        }

        // If Clicked on an Item, use it
        if (Input.GetMouseButtonDown(0) && hoverObject && hoverObject != null)
        {            
            bool removeItem = false;
            // Sprite names have the form prefix_N, where N is the item's index in itemNames.
            int idx = int.Parse(hoverObject.gameObject.GetComponent<SpriteRenderer>().sprite.name.Split('_')[1]);
            if(copyItem)
            {                
                // The clicked item's name replaces the Dream Catcher in its slot; the clicked item
                // itself stays.
                varManager.items[copyItemPlace] = itemNames[idx];
                copyItem = false;
                
                LoadItems();
            }
            else
            {
                bool bonusRoll = false;                //Item Bronze Dice
                // Dice items act only while canRollDice is set. Each adds RollDice with its base
                // (1, 1.5 or 2) and is used up.
                if (idx == itemNames.IndexOf("Bronze Dice") && varManager.canRollDice)
                {
                    varManager.multiplier += RollDice(1);
                    bonusRoll = true;
                    removeItem = true;
                }
                //Item Silver Dice
                if (idx == itemNames.IndexOf("Silver Dice") && varManager.canRollDice)
                {

                    varManager.multiplier += RollDice(1.5f);
                    bonusRoll = true;
                    removeItem = true;
                }
                //Item Golden Dice
                if (idx == itemNames.IndexOf("Golden Dice") && varManager.canRollDice)
                {

                    varManager.multiplier += RollDice(2);
                    bonusRoll = true;
                    removeItem = true;
                }
                // Every Loaded Dice in the array adds 0.2 on top of a dice roll. A Bronze roll of
                // 1.6 with two Loaded Dice adds 2.0 in total.
                if (bonusRoll)
                {
                    for (int i = 0; i < varManager.items.Length; i++)
                    {
                        if (varManager.items[i] == "Loaded Dice")
                        {
                            varManager.multiplier += 0.2f;
                        }
                    }
                }
                //Item Wishbone
                if (idx == itemNames.IndexOf("Wishbone"))
                {
                    // Random.Range with ints excludes the upper bound, so the result is 0, 1 or 2
                    // and the upgrade happens one time in three.
                    int randomRoll = Random.Range(0, 3);
                    print(randomRoll);

                    if (randomRoll == 2)
                    {                        
                        for (int i = 0; i < varManager.items.Length; i++)
                        {
                            if (varManager.items[i] == null)
                            {
                                break;
                            }
                            // Silver is checked before Bronze within each slot, so a Bronze Dice
                            // becomes Silver, not Golden, in one use. The loop stops at the first
                            // null entry.
                            if (varManager.items[i] == "Silver Dice")
                            {
                                varManager.items[i] = "Golden Dice";
                            }

                            if (varManager.items[i] == "Bronze Dice")
                            {
                                varManager.items[i] = "Silver Dice";
                            }
                        }
                    }
                    removeItem = true;
                }
                //Item Dream Catcher
                if(idx == itemNames.IndexOf("Dream Catcher"))
                {
                    // The Dream Catcher is not removed here. Its slot is remembered and
                    // overwritten by the next click.
                    copyItemPlace = itemPrefabs.IndexOf(hoverObject);
                    copyItem = true;

                }
                //Item Mushroom
                if(idx == itemNames.IndexOf("Mushroom"))
                {
                    varManager.money += 1000;
                    removeItem = true;
                }
                //Remove Item in Inventory
                if (removeItem)
                {
                    // Removal shifts later items up and pads the end with an empty string, then
                    // the objects are rebuilt to match.
                    removeItemFromArray(itemPrefabs.IndexOf(hoverObject));
                    LoadItems();
                }
            }

        }
    }

    /// <summary>
    /// Returns mult plus a tenth of a die face. Random.Range(0, 100) yields 0–99, and a high face
    /// (5 or 6) is forced when that roll is at most 50, 70 or 90, for zero, one, or two or more
    /// Shamrocks. Otherwise any face from 1 to 6 is used. With mult 1.5 and a face of 5 the result
    /// is 2.0.
    /// </summary>
    float RollDice(float mult)
    {
        float result = 0;
        int shamrockCount = GetAmountOfStringInList("Shamrock",varManager.items);
        if (shamrockCount == 0)
        {
            if (Random.Range(0, 100) <= 50)
            {
                result = (float)Random.Range(5, 7) / 10 + mult;
            }
            else
            {
                result = (float)Random.Range(1, 7) / 10 + mult;
            }
        } 
        else if(shamrockCount == 1)
        {
            if (Random.Range(0, 100) <= 70)
            {
                result = (float)Random.Range(5, 7) / 10 + mult;
            }
            else
            {
                result = (float)Random.Range(1, 7) / 10 + mult;
            }
        }
        else
        {
            if (Random.Range(0, 100) <= 90)
            {
                result = (float)Random.Range(5, 7) / 10 + mult;
            }
            else
            {
                result = (float)Random.Range(1, 7) / 10 + mult;
            }
        }

        return result;
    }

    int GetAmountOfStringInList(string input, string[] strings)
    {
        int count = 0;
        foreach(string s in strings)
        {
            if(s == input)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Keeps the array length fixed: [A, B, C] with idx 0 becomes [B, C, empty]. GlobalVars is
    /// given the new array.
    /// </summary>
    void removeItemFromArray(int idx)
    {
        List<string> temp = new List<string>(varManager.items);
        temp.RemoveAt(idx);
        temp.Add(string.Empty);
        varManager.items = temp.ToArray();
    }

    /// <summary>
    /// Puts the item into the first empty slot. If the scan reaches the last slot without finding
    /// one, the item is stored as pending and both throw-away flags are raised, and a click in
    /// Update then chooses which slot to overwrite.
    /// </summary>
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
                if (i >= varManager.items.Length - 1)
                {
                    varManager.itemToReplaceWith = item;
                    varManager.throwAwayItem = true;
                    varManager.nextSceneAfterThrowAwayItem = true;
                }
            }
        }
    }
}   
