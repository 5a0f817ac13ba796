/*
 * Plays one betting round of a four-stack card game. Start reads shared run state from the
 * GlobalVars object tagged "Global", draws the opponent's stake and deals seven random card
 * sprites into each of four stacks. Update runs a chain of flag-driven animations: back cards
 * slide, the stacks move into place and Reveal4 turns each stack's top card. Clicks handled in
 * Update then turn more cards through Reveal until a limit is reached, after which a betting
 * banner passes and a further click places the bet. RevealAll then deals the rest in a coroutine,
 * applies item effects, scores the stacks and pays out. A win or loss banner follows before
 * GlobalVars.EndGame gets the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game : MonoBehaviour
{
    /// <summary>
    /// Shared run state, found by tag in Start; money, items, multiplier and round number are read
    /// and written through it.
    /// </summary>
    GlobalVars varManager;
    /// <summary>
    /// Face-down cards for the opening animation; Update picks each card's target by the names
    /// BackCard1 to BackCard4.
    /// </summary>
    public List<GameObject> cards;
    /// <summary>
    /// Card collider under the mouse, set by FixedUpdate only after the stacks are in place; while
    /// it is null every click is ignored.
    /// </summary>
    public GameObject hoverObject;
    /// <summary>
    /// Score per sprite name number, indexed by the raw number after the underscore (without the
    /// +1), so it must cover every number a dealt, ace or joker sprite can carry.
    /// </summary>
    public List<int> points;

    bool firstAnim;
    public bool doneReveal;
    public bool firstAnimFinished;
    public bool revealAnim;
    public bool revealAnim2;
    bool revealAnimFinished;
    /// <summary>
    /// Number of cards the player has turned by clicking; it is compared with 4 plus the Horse Shoe
    /// count.
    /// </summary>
    public int revealedCardNum;
    public string fileName = "Textures/card";
    public GameObject cardPrefab;
    public GameObject cardRevealPos;
    public bool slideText;
    public bool slidetextAnim;
    public bool slidetextAnimFinished;
    public bool slideTextBackOut;
    public bool slidetextBackOutFinished;
    public bool slidingTextDone;

    bool endSlideText;
    bool endSlidetextAnimFinished;
    bool endSlideTextBackOut;
    bool endSlidetextBackOutFinished;
    bool endSlideTextDone;
    bool gameDone;
    bool won;

    public int bet;
    /// <summary>
    /// Player's stack index, 0 to 3, and -1 until the bet is placed.
    /// </summary>
    int betOn = -1; 
    int AIbetOn = -1;
    public GameObject bettingChip;
    public GameObject bettingChipAI;
    public bool canRaise;

    /// <summary>
    /// Stacks the opponent may take; the player's pick is removed by index, which equals its value
    /// because this runs once per round on the untouched list.
    /// </summary>
    private List<int> stacksLeftForAI = new List<int>{0,1,2,3};

    float animSpeed = 4;
    /// <summary>
    /// World positions of the four stacks; their y of 3.42 is also the target of the reveal
    /// animation.
    /// </summary>
    List<Vector2> stackPos = new List<Vector2>{new Vector2(-4.88f,3.42f), new Vector2(-1.63f,3.42f), new Vector2(1.74f,3.42f), new Vector2(5.08f,3.42f)};

    /// <summary>
    /// Face-down cards of each stack, index 0 being the next to turn; a card leaves this list when
    /// turned, which frees it from the per-frame repositioning in Update.
    /// </summary>
    public Dictionary<int, List<GameObject>> cardStacks = new Dictionary<int, List<GameObject>>();

    /// <summary>
    /// Turned cards per stack in reveal order; its count sets each new card's downward offset.
    /// </summary>
    public Dictionary<int, List<GameObject>> cardStacksRevealed = new Dictionary<int, List<GameObject>>();   

    public TMP_Text moneyText;
    public TMP_Text betText;
    public TMP_Text multText;
    public TMP_Text roundText;

    public GameObject bettingRoundObject;

    public GameObject wonRoundObject;
    public GameObject lostRoundObject;

    public GameObject raiseButton;
    public GameObject allInButton;

    /// <summary>
    /// Won or lost banner, chosen once when the round ends.
    /// </summary>
    GameObject roundEndObject;

    public GameObject info;

    public GameObject camera;
    // Start is called before the first frame update
    void Start()
    {
        info.SetActive(false);
        // Must run before anything reads varManager; the multiplier is reset here so each round
        // starts at x1.
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        varManager.multiplier = 1f;
        varManager.canRollDice = true;

        firstAnim = true;

        // Opponent's stake from this round's range; the int overload of Random.Range excludes the
        // max, so 10 and 20 give 10 to 19.
        bet = Random.Range(varManager.minAIBet[varManager.gameNum], varManager.maxAIBet[varManager.gameNum]);

        // If the player cannot cover the stake, held Lucky Cats pay out the stored catMoney and
        // are removed from the items; if money is still short, the run ends.
        if (bet > varManager.money)
        {
            if (varManager.items.Contains("Lucky Cat"))
            {
                varManager.money += varManager.catMoney;
                varManager.moneyEarned += varManager.catMoney;

                for (int i = 0; i < varManager.items.Length; i++)
                {
                    if (varManager.items[i] == "Lucky Cat")
                    {
                        removeItemFromArray(i);
                    }
                }
                
            }
            if (bet > varManager.money)
            {
                varManager.GameOver();
            }
        }

        cardStacks = new Dictionary<int, List<GameObject>>();
        for (int i = 0; i < 4; i ++)
        {
            cardStacks.Add(i, new List<GameObject>());
            
        }



        // Sprites are drawn without replacement, so no sprite appears twice among the 28 dealt
        // cards.
        List<Sprite> allCards = new List<Sprite>(Resources.LoadAll<Sprite>(fileName));

        for (int stackNum = 0; stackNum < 4; stackNum++)
        {
            for (int cardNum = 0; cardNum < 7; cardNum++)
            {
                // Stops dealing if the sprite pool runs dry, which leaves later stacks short.
                if (allCards.Count == 0)
                {
                    Debug.LogWarning("Not enough sprites to populate all cards.");
                    return;
                }

                int idx;

                GameObject cardObj;

                // Retries random picks until one fits this stack: the name number after '_' plus
                // one gives a value; values 1 to 52 must fall in (stackNum*13, (stackNum+1)*13],
                // 53 fits any stack, and 54 or more is refused. Example: name number 20 gives 21,
                // which only stack 1 accepts (13 < 21 <= 26).
                while (true)
                {
                    idx = Random.Range(0, allCards.Count);

                    int cardValue = int.Parse(allCards[idx].name.Split('_')[1]) + 1;

                    
                    if(cardValue < 53)
                    {
                        if (cardValue > (stackNum+1) * 13)
                        {
                            continue;
                        }
                        if (cardValue <= stackNum * 13)
                        {
                            continue;
                        }
                    }

                   

                    if(cardValue < 54)
                    {
                        break;
                    }
                    
                }

                Sprite card = allCards[idx];
                allCards.RemoveAt(idx);

                cardObj = Instantiate(cardPrefab);
                cardObj.GetComponent<SpriteRenderer>().sprite = card;

                cardStacks[stackNum].Add(cardObj);
            }


        }



    }

    // Update is called once per frame
    void Update()
    {

        // An all-in bet leaves no money to raise with.
        if(varManager.money == bet)
        {
            raiseButton.SetActive(false);
        }

        //change texts
        moneyText.text = (int)varManager.money + "$";
        betText.text = bet + " $";
        multText.text = string.Format("x{0}", varManager.multiplier);
        roundText.text = string.Format("{0}", varManager.gameNum + 1);

        // Opening slide: each card moves a share of its remaining distance per frame (distance
        // times animSpeed times deltaTime), so it eases out; the else branch snaps it to y 0 or 1,
        // and a snap of BackCard1 or BackCard4 ends the phase.
        if (firstAnim)
        {
            foreach (GameObject card in cards)
            {
                
                if (card.gameObject.name == "BackCard1" || card.gameObject.name == "BackCard4")
                {
                
                    if (card.gameObject.transform.position.y >= -0.1f && card.gameObject.transform.position.y >= 0.01f)
                    {
                        float speed = -0.1f - card.transform.position.y;
                        card.gameObject.transform.Translate(0, speed * animSpeed * Time.deltaTime, 0);
                    }
                    else
                    {
                        card.gameObject.transform.position = new Vector2(card.gameObject.transform.position.x, 0);
                        firstAnim = false;

                        firstAnimFinished = true;
                    }
                }
                if (card.gameObject.name == "BackCard2" || card.gameObject.name == "BackCard3")
                {
                    if (card.gameObject.transform.position.y >= 0.9f && card.gameObject.transform.position.y >= 1.1f)
                    {
                        float speed = 1.1f - card.transform.position.y;
                        card.gameObject.transform.Translate(0, speed * animSpeed * Time.deltaTime, 0);
                    }
                    else
                    {
                        card.gameObject.transform.position = new Vector2(card.gameObject.transform.position.x, 1);
                    }
                }

            }
        }
        // Cards rise toward the stack row at y 3.42 with the same easing; the first snap marks the
        // reveal animation finished.
        if (revealAnim)
        {
            foreach (GameObject card in cards)
            {
                float desiredPosY = 3.42f;

                if (card.gameObject.transform.position.y <= desiredPosY + 0.1f && card.gameObject.transform.position.y <= desiredPosY - 0.1f)
                {
                    float distance = desiredPosY - card.transform.position.y;
                    card.gameObject.transform.Translate(0, distance * animSpeed * Time.deltaTime, 0);
                }
                else
                {
                    card.gameObject.transform.position = new Vector2(card.gameObject.transform.position.x, desiredPosY);
                    revealAnim = false;

                    revealAnimFinished = true;
                }
            }

        }

        if (firstAnimFinished)
        {
            revealAnim = true;
        }
        // From here on, every frame pins the still face-down cards onto their stack position;
        // doneReveal lets Reveal4 run only once.
        if (revealAnimFinished)
        {
            foreach(KeyValuePair <int, List<GameObject>> list in cardStacks)
            {
                int key = list.Key;

                foreach(GameObject card in list.Value)
                {
                    card.transform.position = stackPos[key];

                }
                
            }

            if(doneReveal == false)
            {
                doneReveal = true;
                Reveal4();
            }

            
        }

        // The betting banner slides in to x 0, then the back-out phase sends it to x -25;
        // slidetextBackOutFinished then unlocks bet placement.
        if (slideText)
        {
            float desiredPosX = 0;

            if (bettingRoundObject.gameObject.transform.position.x >= desiredPosX + 0.1f && bettingRoundObject.gameObject.transform.position.x >= desiredPosX - 0.1f)
            {
                float speed = desiredPosX - bettingRoundObject.transform.position.x;
                bettingRoundObject.gameObject.transform.Translate(speed * animSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                bettingRoundObject.transform.position = new Vector2(desiredPosX, bettingRoundObject.gameObject.transform.position.y);
                slidetextAnim = false;

                slideText = false;
                slideTextBackOut = true;
                slidetextAnimFinished = true;
                
            }
        }
        if (slideTextBackOut)
        {
            float speed;
            float desiredPosX = -25;



            if (bettingRoundObject.gameObject.transform.position.x >= desiredPosX + 0.1f && bettingRoundObject.gameObject.transform.position.x >= desiredPosX - 0.1f)
            {
                speed = desiredPosX - bettingRoundObject.transform.position.x;
                bettingRoundObject.gameObject.transform.Translate(speed * animSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                bettingRoundObject.transform.position = new Vector2(desiredPosX, bettingRoundObject.gameObject.transform.position.y);
                slideTextBackOut = false;
                slidetextBackOutFinished = true;

            }

        }

        // At round end the banner is picked once and runs the same in-and-out slide; EndGame loads
        // another scene, so it is called each frame until that happens.
        if (gameDone)
        {
            if(endSlideTextDone == false)
            {
                endSlideTextDone = true;

                endSlideText = true;

                if (won)
                {
                    roundEndObject = wonRoundObject;
                }
                else
                {
                    roundEndObject = lostRoundObject;
                }
            }

            if (endSlidetextBackOutFinished)
            {
                varManager.EndGame(won, bet);
            }
        }

        if (endSlideText)
        {
            float desiredPosX = 0;

            if (roundEndObject.gameObject.transform.position.x >= desiredPosX + 0.1f && roundEndObject.gameObject.transform.position.x >= desiredPosX - 0.1f)
            {
                float speed = desiredPosX - roundEndObject.transform.position.x;
                roundEndObject.gameObject.transform.Translate(speed * animSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                roundEndObject.transform.position = new Vector2(desiredPosX, roundEndObject.gameObject.transform.position.y);
                endSlideText = false;
                endSlideTextBackOut = true;
                endSlidetextAnimFinished = true;
            }
        }
        if (endSlideTextBackOut)
        {
            float speed;
            float desiredPosX = -25;



            if (roundEndObject.gameObject.transform.position.x >= desiredPosX + 0.1f && roundEndObject.gameObject.transform.position.x >= desiredPosX - 0.1f)
            {
                speed = desiredPosX - roundEndObject.transform.position.x;
                roundEndObject.gameObject.transform.Translate(speed * animSpeed * Time.deltaTime, 0, 0);
            }
            else
            {
                roundEndObject.transform.position = new Vector2(desiredPosX, roundEndObject.gameObject.transform.position.y);
                endSlideTextBackOut = false;
                endSlidetextBackOutFinished = true;

            }

        }

        // Clicks on a card: below the limit they turn cards, the click that reaches the limit
        // starts the betting banner, and once the banner has left, a further click places the bet.
        if (Input.GetMouseButtonDown(0) && hoverObject)
        {
            // Reveal limit is 4 plus one per Horse Shoe, so two Horse Shoes allow 6 clicks.
            int amount = GetAmountOfStringInList("Horse Shoe", varManager.items) + 4;
            
            if (revealedCardNum < amount)
            {
                Reveal();
                if (revealedCardNum >= amount)
                {
                    if (slidingTextDone == false)
                    {
                        slidingTextDone = true;

                        slideText = true;

                        
                    }

                    
                }

            }
            else if (revealAnim2 == false && slidetextBackOutFinished && revealedCardNum >= amount)
            {
                if (slideText == false && slideTextBackOut == false)
                {
                    bettingChip.transform.position = hoverObject.transform.position;
                    // The last character of the card's name picks the stack: '1' is character code
                    // 49, so names ending in 1 to 4 give 0 to 3.
                    betOn = hoverObject.name[hoverObject.name.Length -1] - 49; 
                    // The stake is taken now; a win pays back twice the stake times the
                    // multiplier.
                    varManager.money -= bet;

                    stacksLeftForAI.RemoveAt(betOn);
                    // Random.Range(0,2) yields 0 or 1, so the opponent takes the first or second
                    // of the three remaining stacks; betOn 1 leaves {0,2,3}, so the opponent gets
                    // 0 or 2.
                    AIbetOn = stacksLeftForAI[Random.Range(0,2)];

                    bettingChipAI.transform.position = stackPos[AIbetOn];
                    // revealAnim2 stops this branch from firing again while the coroutine deals.
                    revealAnim2 = true;

                    RevealAll();


                }

            }
            else
            {
                if (slidingTextDone == false)
                {
                    slidingTextDone = true;

                    slideText = true;


                }

            }


           
        }
    }

    private void FixedUpdate()
    {
        if (revealAnimFinished)
        {
            // Tests the world point under the mouse against colliders on the Cards layer only.
            Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition), LayerMask.GetMask("Cards"));
            if (hit == null)
            {
                hoverObject = null;
            }
            else
            {
                hoverObject = hit.gameObject;
            }
        }
    }

    /// <summary>
    /// Turns the top card of each stack 2 units down and starts that stack's revealed list; it must
    /// run only once, since Dictionary.Add throws on an existing key.
    /// </summary>
    private void Reveal4()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject firstCard = cardStacks[i][0];

            firstCard.transform.Translate(0, -2.0f, 0);
            firstCard.GetComponent<SpriteRenderer>().sortingOrder = revealedCardNum;

            List<GameObject> cardStackToAdd = new List<GameObject>();
            cardStackToAdd.Add(firstCard);

            cardStacksRevealed.Add(i, cardStackToAdd);
            cardStacks[i].RemoveAt(0);

        }

    }

    private void RevealAll()
    {
        StartCoroutine(RevealCardAnimation());
    }

    /// <summary>
    /// Deals every remaining card, applies item effects to the player's stack, scores all stacks,
    /// settles the bet and finally sets gameDone.
    /// </summary>
    private IEnumerator RevealCardAnimation()
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>(fileName);
        List<Sprite> spriteList = new List<Sprite>(sprites);
        raiseButton.GetComponent<Button>().interactable = false;
        raiseButton.SetActive(false);

        for (int j = 1; j < 7; j ++)
        {
            for (int i = 0; i < 4; i++)
            {


                // Pass j deals only to stacks with at most j+1 cards turned, so stacks the player
                // clicked ahead wait and rows fill evenly; a stack with 3 turned skips pass 1 and
                // gets its 4th card in pass 2, and every stack stops once its 7 cards are out.
                if (cardStacksRevealed[i].Count - 1 <= j && cardStacks[i].Count > 0)
                {

                    GameObject card = cardStacks[i][0];

                    cardStacksRevealed[i].Add(card);

                    // Each new card sits 0.5 below the previous one, the first turned card being 2
                    // below the stack.
                    card.transform.Translate(0, -2 - 0.5f * (cardStacksRevealed[i].Count - 1), 0);
                    card.GetComponent<SpriteRenderer>().sortingOrder = revealedCardNum;

                    cardStacks[i].RemoveAt(0);

                    yield return new WaitForSeconds(0.2f);


                }

            }

        }

        // Each Ace in the Hole copy replaces the lowest-numbered card in the player's stack with
        // the sprite at position 12, 25, 38 or 51 of the loaded list, chosen by the stack index.
        int aceInHoleAmount = GetAmountOfStringInList("Ace in the Hole", varManager.items);

        if (aceInHoleAmount > 0)
        {
            List<int> aces = new List<int>{12,25,38,51};

            for (int j = 0; j < aceInHoleAmount; j++)
            {
                // 99 starts above every name number in use, so the first card scanned becomes the
                // candidate.
                int smallestValue = 99;
                int smallestValueIdx = -1;

                for (int c = 0; c < cardStacksRevealed[betOn].Count; c++)
                {
                    int cardVal = int.Parse(cardStacksRevealed[betOn][c].GetComponent<SpriteRenderer>().sprite.name.Split('_')[1]);

                    if (cardVal < smallestValue)
                    {
                        smallestValue = cardVal;
                        smallestValueIdx = c;
                    }
                }

                cardStacksRevealed[betOn][smallestValueIdx].GetComponent<SpriteRenderer>().sprite = spriteList[aces[betOn]];
            }
        }

        // The same lowest-card replacement runs once per Joke up my Sleeve copy, using sprite 52
        // or 53 at random.
        int jokerUpSleeveAmount = GetAmountOfStringInList("Joke up my Sleeve", varManager.items);

        if (jokerUpSleeveAmount > 0)
        {
            print(jokerUpSleeveAmount);
            List<int> jokers = new List<int> { 52, 53 };

            for (int j = 0; j < jokerUpSleeveAmount; j++)
            {
                int smallestValue = 99;
                int smallestValueIdx = -1;

                for (int c = 0; c < cardStacksRevealed[betOn].Count; c++)
                {
                    int cardVal = int.Parse(cardStacksRevealed[betOn][c].GetComponent<SpriteRenderer>().sprite.name.Split('_')[1]);

                    if (cardVal < smallestValue)
                    {
                        smallestValue = cardVal;
                        smallestValueIdx = c;
                    }
                }

                cardStacksRevealed[betOn][smallestValueIdx].GetComponent<SpriteRenderer>().sprite = spriteList[jokers[Random.Range(0,2)]];
            }
        }

        // Totals each stack's points from the raw name numbers of its turned cards.
        int[] pointsAI = new int[4];

        for(int i = 0; i < 4; i ++)
        {
            for(int j = 0; j < 7; j ++)
            {
               if(cardStacksRevealed[i].Count > j)
                    {
                    int cardval = int.Parse(cardStacksRevealed[i][j].GetComponent<SpriteRenderer>().sprite.name.Split('_')[1]);
                    pointsAI[i] += points[cardval];
                }
            }
        }


        // The player wins only with a strictly higher total than the opponent's stack; a tie
        // counts as a loss.
        if(pointsAI[betOn] > pointsAI[AIbetOn])
        {

            // Random.Range(n, 7) gives n to 6, so the double triggers with chance 1/(7-n) for n
            // Jade Dragons: 1/7 with none, certain with 6.
            if(Random.Range(GetAmountOfStringInList("Jade Dragon", varManager.items), 7) >= 6)
            {
                varManager.multiplier *= 2;
            }

            // Golden Coin triples once however many are held; bet 20 with both bonuses gives
            // multiplier 6 and a payout of 240.
            if (varManager.items.Contains("Golden Coin"))
            {
                varManager.multiplier *= 3;
            }

            varManager.money += (bet * 2) * varManager.multiplier;

            varManager.moneyEarned += (bet * 2) * varManager.multiplier;

            // Each Lucky Cat adds 50 on a win and raises by 25 the catMoney it can later pay out.
            foreach (string item in varManager.items)
            {
                if(item == "Lucky Cat")
                {
                    varManager.money += 50;
                    varManager.moneyEarned += 50;
                    varManager.catMoney += 25;
                }
            }

            
            won = true;


        }
        else
        {
            won = false;
        }


        gameDone = true;


    }

    /// <summary>
    /// Turns the next card of the stack under the mouse (hoverObject must be set), places it below
    /// the earlier ones, counts the click and offers the raise button again; dice rolls and all-in
    /// close once cards start turning.
    /// </summary>
    private void Reveal()
    {
        varManager.canRollDice = false;

        allInButton.SetActive(false);

        char clickedValue = hoverObject.name[hoverObject.name.Length - 1];
        GameObject firstCard = cardStacks[clickedValue - 49][0];
        cardStacksRevealed[clickedValue - 49].Add(firstCard);

        firstCard.transform.Translate(0, -2.0f - 0.5f * (cardStacksRevealed[clickedValue - 49].Count -1), 0);
        cardStacks[clickedValue - 49].RemoveAt(0);

        firstCard.GetComponent<SpriteRenderer>().sortingOrder = revealedCardNum;
        revealedCardNum++;

        raiseButton.GetComponent<Button>().interactable = true;
        raiseButton.SetActive(true);


    }

    /// <summary>
    /// Adds 5 to the stake, or caps it at the player's money truncated to int; money 12 with bet 10
    /// gives 12. The button stays hidden until the next Reveal, so one raise per card turned.
    /// </summary>
    public void RaiseBet()
    {
        if(varManager.money >= bet + 5)
        {
            bet += 5;
        }
        else
        {
            bet = (int)varManager.money;
        }

        raiseButton.GetComponent<Button>().interactable = false;
        raiseButton.SetActive(false);
    }

    /// <summary>
    /// Sets the stake to all money, truncated to int.
    /// </summary>
    public void BetAll()
    {
        bet = (int)varManager.money;
        allInButton.SetActive(false);
    }


    /// <summary>
    /// Counts exact matches; empty item slots never match a real name.
    /// </summary>
    int GetAmountOfStringInList(string input, string[] strings)
    {
        int amount = 0;

        foreach (string s in strings)
        {
            if (s == input)
            {
                amount++;
            }
        }

        return amount;
    }

    /// <summary>
    /// Drops the entry and appends an empty slot so the items array keeps its length.
    /// </summary>
    void removeItemFromArray(int idx)
    {
        List<string> strings = new List<string>(varManager.items);

        strings.RemoveAt(idx);
        strings.Add(string.Empty);

        varManager.items = strings.ToArray();
    }

    /// <summary>
    /// The info panel is hidden in Start and shown or hidden only through these handlers.
    /// </summary>
    public void InfoButton()
    {
        info.SetActive(true);
    }
    public void CloseInfoButton()
    {
        info.SetActive(false);
    }

    /// <summary>
    /// Clears the run in GlobalVars before returning to the menu.
    /// </summary>
    public void HomeButton()
    {
        varManager.Reset();
        SceneManager.LoadScene("Menu");
    }
}
