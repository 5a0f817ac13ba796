/*
 * Shows a tooltip for whatever sprite is under the mouse on the Clickables layer. Each frame
 * Update converts the cursor to world space and hit-tests it. With no hit it hides the description
 * panel; with a hit it moves the panel next to the cursor and fills it with the text found under
 * the hovered sprite's name in a fixed table.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ItemDesc : MonoBehaviour
{
    /// <summary>
    /// Keys are sprite names, so an Items_N entry describes the sprite whose name ends in N, and
    /// the Random_Symbol keys cover other sprite names. If a hovered sprite's name is not in this
    /// table, the lookup in Update throws KeyNotFoundException.
    /// </summary>
    Dictionary<string, string> itemDesc = new Dictionary<string, string>()
    {
        {"Items_0", "Adds 0.2 to every Dice multiplier per stack."},
        {"Items_1", "Adds 1 + the number rolled/10 to the multiplier."},
        {"Items_2", " Adds 1.5 + the number rolled/10 to the multiplier."},
        {"Items_3", "Has a 1/3 chance to grant two common items."},
        {"Items_4", "Lose 10% less of your money."},
        {"Items_5", "Has a 1/3 chance to upgrade all of your die from Bronze to Silver and from Silver to gold rank. Use it at an according time."},
        {"Items_6", "Increases chance to roll a 5 or six on a dice to 70/30, 90/10 for the maximum of 2 Stacks."},
        {"Items_7", "Has a 1/6 chance to double money earned after a win."},
        {"Items_8", "Replaces your worst card with an ace in the horse betting game, and gives a free ace in Slots."},
        {"Items_9", "Improves the odds to receive rarer items for the random option in the Menu. Max Stacks: 3" },
        {"Items_10", "Adds 5$ to your winnings every game."},
        {"Items_11", " Adds 5$ to your winnings every game."},
        {"Items_12", "Lets you reveal an additional card in horse betting, and grants a free card in Slots for each stack." },
        {"Items_13", "Allows you to copy another item. (Click on it fist and then on the item you wish to copy.)" },
        {"Items_14", " Adds 2 + the number rolled/10 to the multiplier." },
        {"Items_15", "Replaces your worst card with a joker in the horse betting game, and gives a free joker in Slots." },
        {"Items_16", " Adds 50$ to your winnings every game. In case you run out of money, the item becomes unusable, but adds all the money received through it divided by 2 to your balance." },
        {"Items_17","Grants 1000$. Click the item in your Inventory to receive the money."},
        {"Items_18", "Multiplier x 3 at the end of every game."},
        {"Random_Symbol_0","Gives you a random item."},
        {"Random_Symbol_1","Gives you a random item."},
        {"Random_Symbol_2","Gives you a random item."},
        {"Random_Symbol_3","Gives you a random item."},


    };
    
    // Start is called before the first frame update
    void Start()    
    {

    }

    public GameObject hoverObject;
    public GameObject description;

    public TMP_Text text;


    // Update is called once per frame
    void Update()
    {
        //Clickable Buttons
                        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Only colliders on the Clickables layer count. With none under the cursor, the panel is
        // hidden and hoverObject is cleared before returning, so the lookup below never runs on a
        // null object.
        Collider2D overlapped = Physics2D.OverlapPoint(mousePos, LayerMask.GetMask("Clickables"));
        if (overlapped == null)
        {
            description.SetActive(false);
            hoverObject = null;
            return;
        }
        description.SetActive(true);
        hoverObject = overlapped.gameObject;
        // Places the panel 2.5 units right of and 2 units below the cursor; a cursor at (1, 3)
        // puts it at (3.5, 1).
        description.transform.position = new Vector2(mousePos[0] + 2.5f, mousePos[1] - 2f);

        // The hovered object must carry a SpriteRenderer with a sprite, because that sprite's name
        // is the table key.
        string itemName = hoverObject.GetComponent<SpriteRenderer>().sprite.name;

        text.text = itemDesc[itemName];
        

    }
}
