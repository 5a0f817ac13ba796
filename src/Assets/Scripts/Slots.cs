/*
 * Runs one round of a three-stack card game against an AI hand, reading and writing the bet,
 * money, items and multiplier on the shared GlobalVars object. Start picks the bet, shuffles two
 * decks, applies item effects, then deals and scores the AI hand; SubmitBtnPressed charges for and
 * deals the player's stacks, and Update takes one click per stack in order. The third pick scores
 * the player with UserEvaluate and takes the bet; Update then pays out on a strict win and slides
 * a result banner in and out before calling EndGame. Cards are identified by sprite names whose
 * second underscore part indexes cardTypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class Slots : MonoBehaviour
{
	private GlobalVars varManager;

	private List<Sprite> spriteList;
	/// <summary>
	/// Player deck, shuffled in Start and consumed from the front by MakeCard; spritesMixedAi is
	/// the AI's separate deck, consumed by MakeAICard.
	/// </summary>
	private List<Sprite> spritesMixed = new List<Sprite>();
	private List<Sprite> spritesMixedAi = new List<Sprite>();
	public string fileName = "Textures/Cards-ph";
	public TMP_Text cardsAmountDisplay1;
	public TMP_Text cardsAmountDisplay2;
	public TMP_Text cardsAmountDisplay3;
	/// <summary>
	/// Cards per stack the player buys, set from the sliders; each starts at 1.
	/// </summary>
	private int cardAmount1 = 1;
	private int cardAmount2 = 1;
	private int cardAmount3 = 1;
	public float offset = 10;
	/// <summary>
	/// Three stacks of dealt card objects for the player, indexed 0 to 2; AIcards holds the AI's
	/// four cards per stack the same way.
	/// </summary>
	private List<List<GameObject>> cards = new List<List<GameObject>>();
	private List<List<GameObject>> AIcards = new List<List<GameObject>>();
	/// <summary>
	/// Filled by AIEvaluate with three lists of per-stack card indices: for three of a kind,
	/// straight and flush, in that order.
	/// </summary>
	private List<List<int>> AIcardIdx = new List<List<int>>();
	public GameObject cardPrefab;
	public bool submitted;
	public GameObject chosedCard;
	public List<string> cardTypes = new List<string>();
	/// <summary>
	/// Rank order used for straights and as the search order; "2" sits at index 0, so numeric rank
	/// n is at n-2 and its successor at n-1, with "JK" last.
	/// </summary>
	private List<string> cardNumbers = new List<string>{"2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A", "JK"};
	public List<GameObject> chosedCards = new List<GameObject>();
	public TMP_Text moneyText;
	public TMP_Text betText;
	public TMP_Text roundText;
	public TMP_Text multText;
	public Button lever;
	public Button lever2;
	public GameObject raiseButton;
	public GameObject allInButton;
	public int bet;
	public bool slideText;
	public bool slidetextAnim;
	public bool slidetextAnimFinished;
	public bool slideTextBackOut;
	public bool slidetextBackOutFinished;
    public bool slidingTextDone;
    private bool endSlideText;
    private bool endSlidetextAnimFinished;
    private bool endSlideTextBackOut;
    private bool endSlidetextBackOutFinished;
    private bool endSlideTextDone;
    public bool gameDone;
    private bool won;
    public bool recievedMoney;
    public GameObject wonRoundObject;
    public GameObject lostRoundObject;
    private GameObject roundEndObject;
    /// <summary>
    /// The banner moves this many times its remaining distance per second, so it slows as it nears
    /// the target.
    /// </summary>
    private float animSpeed = 4f;
    /// <summary>
    /// -1 means not scored yet; Update compares the hands only once both are set.
    /// </summary>
    private int userPoints = -1;
    private int AIPoints = -1;
    public GameObject info;

	// Start is called before the first frame update
	void Start()
	{
        info.SetActive(false);
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();

        // Each round starts at multiplier 1, and Update's win bonuses multiply from here.
        varManager.multiplier = 1;
		
		//Creates lists in lists
		for (int i = 0; i < 3; i++) {
			cards.Add(new List<GameObject>());
		}
		for (int i = 0; i < 3; i++) {
			AIcards.Add(new List<GameObject>());
		}

		
		// Integer Random.Range excludes its maximum, so the bet runs from minAIBet up to one less
		// than maxAIBet for this round.
		bet = Random.Range(varManager.minAIBet[varManager.gameNum], varManager.maxAIBet[varManager.gameNum]);
		if (bet > varManager.money) {
			// When the bet cannot be covered, Lucky Cat entries first pay out catMoney and are
			// taken off the item list; if money still falls short, the game is over.
			if (varManager.items.Contains("Lucky Cat")) {
				varManager.money += varManager.catMoney;
				varManager.moneyEarned += varManager.catMoney;
				for (int i = 0; i < varManager.items.Length; i++) {
					if (varManager.items[i] == "Lucky Cat") {
						removeItemFromArray(i);
					}
				}
			}
			if (bet > varManager.money) {
				varManager.GameOver();
			}
		}

		
		Sprite[] sprites = Resources.LoadAll<Sprite>(fileName);
		spriteList = new List<Sprite>(sprites);
		


		// Only sprites loaded before the first one whose index part is "54" join a deck. Each is
		// inserted at a random position below the current count, which shuffles the deck while
		// building it; the AI deck below is built the same way, independently.
		foreach (Sprite sprite in sprites) {
			string[] name = sprite.name.Split("_");
			if (name[1] == "54") {
				break;
			}
			spritesMixed.Insert(Random.Range(0, spritesMixed.Count), sprite);
		}

		foreach (Sprite sprite in sprites) {
			string[] name = sprite.name.Split("_");
			if (name[1] == "54") {
				break;
			}
			spritesMixedAi.Insert(Random.Range(0, spritesMixedAi.Count), sprite);
		}

		
		
		
		// Each copy of this item makes three swaps of a non-"JK" card in the player's deck for
		// sprite 52 or 53 of the loaded list.
		if (varManager.items.Contains("Joke up my Sleeve")) {
			List<int> numsToFill = new List<int>();
			numsToFill.Add(52);
			numsToFill.Add(53);
			
			foreach (var item in varManager.items) {
				if (item == "Joke up my Sleeve") {
					for (int i = 0; i < 3; i++) {
						var lastNonJokerIdx = -1;
						var idx = 0;
						var selcetedIdx = -1;
						foreach (var sprite in spritesMixed) {
							string[] name = sprite.name.Split("_");
							string[] cardType = cardTypes[int.Parse(name[1])].Split("_");
							// Each non-"JK" card is picked with chance 4 in 100 (values 0 to 3);
							// if the walk picks none, the last non-"JK" card seen is used instead.
							var randomCard = Random.Range(0, 100);
							if (cardType[1] != "JK") {
								lastNonJokerIdx = idx;
								if (randomCard <= 3) {
									selcetedIdx = idx;
									break;
								}
							}

							idx++;
						}

						if (selcetedIdx == -1) {
							selcetedIdx = lastNonJokerIdx;
						}
						spritesMixed[selcetedIdx] = spriteList[numsToFill[Random.Range(0, numsToFill.Count)]];
					}

				}
			}
		}
		

		//Create Cards
		for (int i = 0; i < 4; i++) {
			MakeAICard(i, "_1", 0);
		}
		for (int i = 0; i < 4; i++) {
			MakeAICard(i, "_2", 1);
		}
		for (int i = 0; i < 4; i++) {
			MakeAICard(i, "_3", 2);
		}
		AIPoints = AIEvaluate();
		print($"AI: {AIPoints}");
	}

	// Update is called once per frame
	void Update()
    {
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        
        
        moneyText.text = (int)varManager.money + "$";
        betText.text = bet + "$";
        roundText.text = $"{varManager.gameNum + 1}";
        multText.text = $"{varManager.multiplier}";

        if (gameDone) {
	        // Runs once per finished game: picks the win or loss banner and starts its slide-in.
	        if (!endSlideTextDone) {
		        endSlideTextDone = true;
		        endSlideText = true;
		        if (won) {
			        roundEndObject = wonRoundObject;
		        }
		        else {
			        roundEndObject = lostRoundObject;
		        }
	        }

	        // Once the banner has left the screen, hands the result and bet to GlobalVars.EndGame.
	        if (endSlidetextBackOutFinished) {
		        varManager.EndGame(won, bet);
	        }

        }
        
        //Timing for Text Animation
        if (endSlideText)
        {
            // Both tests reduce to x >= targetPos + 0.1, so the banner eases toward x = 0 by a
            // share of the remaining distance each frame and snaps to 0 once it drops below 0.1,
            // which starts the slide-out.
            float targetPos = 0f;
            float distance = targetPos - roundEndObject.transform.position.x;
            if(roundEndObject.gameObject.transform.position.x >= targetPos + 0.1f && roundEndObject.gameObject.transform.position.x >= targetPos - 0.1f)
            {
                roundEndObject.gameObject.transform.Translate(distance * animSpeed * Time.deltaTime, 0f, 0f);
            }
            else
            {
                roundEndObject.transform.position = new Vector2(targetPos, roundEndObject.gameObject.transform.position.y);
                endSlideText = false;
                endSlideTextBackOut = true;
                endSlidetextAnimFinished = true;
            }
        }

        if (endSlideTextBackOut)
        {
            // Same easing toward x = -25; the snap here marks the banner as fully out, which lets
            // EndGame run.
            float targetPos = -25f;
            float distance = targetPos - roundEndObject.transform.position.x;
            if(roundEndObject.gameObject.transform.position.x >= targetPos + 0.1f && roundEndObject.gameObject.transform.position.x >= targetPos - 0.1f)
            {
                roundEndObject.gameObject.transform.Translate(distance * animSpeed * Time.deltaTime, 0f, 0f);
            }
            else
            {
                roundEndObject.transform.position = new Vector2(targetPos, roundEndObject.gameObject.transform.position.y);
                endSlideTextBackOut = false;
                endSlidetextBackOutFinished = true;
            }
        }
        
        
        if (Input.GetMouseButtonDown(0))
        {
	        
            // A zero-direction cast returns every collider under the cursor; the one with the
            // highest layerOverridePriority wins, and MakeCard sets that to the card's index so
            // the top card of an overlapping stack is chosen.
            var hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            int biggestPriority = -1;
            foreach (var hit in hits) {
	            if (hit.collider.gameObject.GetComponent<BoxCollider2D>().layerOverridePriority > biggestPriority) {
		            biggestPriority = hit.collider.gameObject.GetComponent<BoxCollider2D>().layerOverridePriority;
		            chosedCard = hit.collider.gameObject;
	            }
            }

            if (chosedCard == null) {
	            return;
            }
            // Card names follow "card_<index>_<stack>", so part 2 is the stack. A card is taken
            // only when the stacks before it are already picked, so chosedCards holds stacks 1, 2
            // and 3 in that order.
            if (chosedCard.name.Split("_")[0] == "card") {
	            if (chosedCard.name.Split("_")[2] == "1") {
		            if (chosedCards.Count == 0) {
			            chosedCard.transform.position = new Vector2(-7.432f, -1.21f);
			            chosedCards.Add(chosedCard);
		            }
	            }
	            else if (chosedCard.name.Split("_")[2] == "2") {
		            if (chosedCards.Count == 1) {
			            chosedCard.transform.position = new Vector2(-2.710f, -1.18f);
			            chosedCards.Add(chosedCard);
		            }
	            }
	            else if (chosedCard.name.Split("_")[2] == "3") {
		            if (chosedCards.Count == 2) {
			            chosedCard.transform.position = new Vector2(2.125999f, -1.192f);
			            chosedCards.Add(chosedCard);
			            // The third pick completes the hand: it is scored and the bet is taken
			            // now, which is why a win below returns twice the bet.
			            userPoints = UserEvaluate();
                        varManager.money -= bet;
		            }
	            }
            }
        }

        // A tie or lower score is a loss; gameDone is then set each frame until the banner
        // sequence ends the game.
        if (userPoints != -1 && AIPoints != -1) {
	        if (userPoints > AIPoints)
	        {
		        // recievedMoney stops the payout from repeating on later frames.
		        if (!recievedMoney)
		        {
			        recievedMoney = true;
			        // Integer Random.Range(n, 7) yields n to 6, so each Jade Dragon raises the
			        // chance of doubling: with none it is 1 in 7, with one 1 in 6, and six or more
			        // always double.
			        if (Random.Range(GetAmountOfStringInList("Jade Dragon", varManager.items), 7) >= 6)
			        {
				        varManager.multiplier *= 2;
			        }
			        // A Golden Coin triples the multiplier once, however many are held.
			        if (varManager.items.Contains("Golden Coin"))
			        {
				        varManager.multiplier *= 3;
			        }

			        // Example: bet 20 with a Dragon double and a Golden Coin gives multiplier 6,
			        // so 20 * 2 * 6 = 240 is added. Each Lucky Cat then adds 50 and raises
			        // catMoney by 25.
			        varManager.money += bet * 2 * varManager.multiplier;
			        varManager.moneyEarned += bet * 2 * varManager.multiplier;
			        foreach (var item in varManager.items) {
				        if (item == "Lucky Cat") {
					        varManager.money += 50;
					        varManager.moneyEarned += 50;
					        varManager.catMoney += 25;
				        }
			        }
			        won = true;
		        }
	        }
	        else {
		        won = false;
	        }
	        gameDone = true;
        }
    }

    /// <summary>
    /// Prices and deals the player's cards once; later presses do nothing because submitted stays
    /// true.
    /// </summary>
    public void SubmitBtnPressed()
    {
        if (!submitted)
        {
	        int hrsPrice = GetAmountOfStringInList("Horse Shoe", varManager.items);
	        int acePrice = GetAmountOfStringInList("Ace in the Hole", varManager.items);
	        int jkPrice = GetAmountOfStringInList("Joke up my Sleeve", varManager.items);
	        // Each card costs 2, less 3 per Horse Shoe and 1 each per Ace in the Hole and Joke up
	        // my Sleeve: sliders 2, 3 and 1 with one Horse Shoe cost 12 - 3 = 9. If the price
	        // exceeds money the press is ignored and nothing changes.
	        int cardPrice = (cardAmount1 + cardAmount2 + cardAmount3) * 2 - hrsPrice * 3 - acePrice - jkPrice;
	        if (cardPrice > varManager.money) {
		        return;
	        }
	        // Locks the levers and bet buttons so the bet and card counts cannot change after
	        // dealing.
	        lever.interactable = false;
	        lever2.interactable = false;
	        raiseButton.GetComponent<Button>().interactable = false;
	        raiseButton.SetActive(false);
	        allInButton.GetComponent<Button>().interactable = false;
	        allInButton.SetActive(false);
	        lever.GetComponent<Animator>().SetTrigger("PullLever");
	        lever2.GetComponent<Animator>().SetTrigger("PullLever");
            //Create User's Cards
            for (int i = 0; i < cardAmount1; i++) {
                MakeCard(i, "_1", 0);
            }
            for (int i = 0; i < cardAmount2; i++) {
                MakeCard(i, "_2", 1);
            }
            for (int i = 0; i < cardAmount3; i++) {
                MakeCard(i, "_3", 2);
            }
            submitted = true;
            varManager.money -= cardPrice;
        }
    }

    /// <summary>
    /// The float value is truncated to an int card count; the label shows it as received.
    /// </summary>
    public void OnSlider1Changed(float value) {
	    cardsAmountDisplay1.text = value.ToString();
	    cardAmount1 = (int)value;
    }
	public void OnSlider2Changed(float value) {
		cardsAmountDisplay2.text = value.ToString();
		cardAmount2 = (int)value;
	}
	public void OnSlider3Changed(float value) {
		cardsAmountDisplay3.text = value.ToString();
		cardAmount3 = (int)value;
	}

	/// <summary>
	/// Takes the first card in each AI stack that has the given rank or is "JK" and counts the
	/// stacks that have one; only when all three match are their in-stack indices stored in
	/// AIcardIdx[0].
	/// </summary>
	public bool AIEvalThreeOfAKind(string number) {
		int counter = 0;
		var idxs = new List<int>();
		foreach (var stack in AIcards) {
			foreach (var card in stack) {
				string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
				int idx = int.Parse(cardName.Split("_")[1]);
				string cardType = cardTypes[idx];
				if (cardType.Split("_")[1] == number || cardType.Split("_")[1] == "JK") {
					idxs.Add(stack.IndexOf(card));
					counter++;
					break;
				}
			}
		}

		if (counter == 3) {
			for (int i = 0; i < idxs.Count; i++) {
				AIcardIdx[0].Add(idxs[i]);
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Collects each AI stack's ranks, then looks for startingPoint in stack 0, the next rank in
	/// stack 1 and the one after in stack 2, using the first match in each; jokers are not wild
	/// here. Example: start "8" needs "9" in stack 1 and "10" in stack 2, and on success the three
	/// indices go to AIcardIdx[1].
	/// </summary>
	public bool AIEvalStraight(string startingPoint) {
		var idxs = new List<int>();
		var twoDList = new List<List<string>>();
		twoDList.Add(new List<string>());
		twoDList.Add(new List<string>());
		twoDList.Add(new List<string>());
		
		int stackNum = 0;
		foreach (var stack in AIcards) {
			foreach (var card in stack) {
				string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
				int idx = int.Parse(cardName.Split("_")[1]);
				string cardType = cardTypes[idx];
				twoDList[stackNum].Add(cardType.Split("_")[1]);
			}
			stackNum++;
		}
		
		// startIdx + 2 must stay within cardNumbers, which AIEvaluate keeps by trying only the
		// first twelve ranks.
		int startIdx = cardNumbers.IndexOf(startingPoint);

		string one = startingPoint;
		string two = startingPoint;
		string three = startingPoint;
		
		string secondNumber = cardNumbers[startIdx + 1];
		string thirdNumber = cardNumbers[startIdx + 2];

		int idx1 = twoDList[1].IndexOf(secondNumber);
		int idx2 = twoDList[2].IndexOf(thirdNumber);

		if (idx1 == -1 || idx2 == -1) {
			return false;
		}
		idxs.Add(twoDList[0].IndexOf(one));
		two = secondNumber;
		idxs.Add(twoDList[1].IndexOf(two));
		
		three = thirdNumber;
		idxs.Add(twoDList[2].IndexOf(three));


		if (twoDList[0].Contains(one) && twoDList[1].Contains(two) && twoDList[2].Contains(three)) {
			for (int i = 0; i < 3; i++) {
				AIcardIdx[1].Add(idxs[i]);
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Like the three-of-a-kind check but on the suit part and with no joker wildcard; a match
	/// stores the indices in AIcardIdx[2].
	/// </summary>
	public bool AIEvalFlush(string suit) {
		int counter = 0;
		var idxs = new List<int>();
		foreach (var stack in AIcards) {
			foreach (var card in stack) {
				string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
				int idx = int.Parse(cardName.Split("_")[1]);
				string cardType = cardTypes[idx];
				if (cardType.Split("_")[0] == suit) {
					idxs.Add(stack.IndexOf(card));
					counter++;
					break;
				}
			}
		}

		if (counter == 3) {
			for (int i = 0; i < idxs.Count; i++) {
				AIcardIdx[2].Add(idxs[i]);
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Must run once, after the AI cards are dealt, because it creates the three AIcardIdx lists.
	/// Tries ranks "2" to "A" for three of a kind, starting ranks "2" to "K" for a straight, then
	/// each suit for a flush; the best hand wins in the order straight, three of a kind, flush, and
	/// its cards are moved into view.
	/// </summary>
	public int AIEvaluate() {
		for (int i = 0; i < 3; i++) {
			AIcardIdx.Add(new List<int>());
		}

		int points = 0;
		bool threeOfAKind = false;
		bool straight = false;
		bool flush = false;
		
		for (int i = 0; i < 13; i++) {
			string num = cardNumbers[i];
			if (AIEvalThreeOfAKind(num)) {
				threeOfAKind = true;
				break;
			}
		}

		// Without a three of a kind this list still gets one entry, which is not read because that
		// branch needs threeOfAKind.
		if (!threeOfAKind) {
			AIcardIdx[0].Add(0);
		}

		for (int i = 0; i < 12; i++) {
			string num = cardNumbers[i];
			if (AIEvalStraight(num)) {
				straight = true;
				break;
			}
		}

		flush = AIEvalFlush("H") || AIEvalFlush("D") || AIEvalFlush("C") || AIEvalFlush("S");
		// rand is 5 to 8, so a straight scores 25 to 40, three of a kind 20 to 32, a flush 15 to
		// 24, and no hand 0.
		int rand = Random.Range(5, 9);

		Vector3 v1 = new Vector3(-7.44f, 1.1f, 0); 
		Vector3 v2 = new Vector3(-2.68f, 1.1f, 0);
		Vector3 v3 = new Vector3(2.14f, 1.1f, 0);
		List<Vector3> vList = new List<Vector3> { v1, v2, v3 };

		if (straight) {
			for (int i = 0; i < 3; i++) {
				AIcards[i][AIcardIdx[1][i]].transform.position = vList[i];
			}
			print("S");
			points = rand * 5;
		}
		else if (threeOfAKind) {
			for (int i = 0; i < 3; i++) {
				AIcards[i][AIcardIdx[0][i]].transform.position = vList[i];
			}
			print("TOAK");
			points = rand * 4;
		}
		else if (flush) {
			for (int i = 0; i < 3; i++) {
				AIcards[i][AIcardIdx[2][i]].transform.position = vList[i];
			}
			print("F");
			points = rand * 3;
		}
		return points;
	}

	
	/// <summary>
	/// Called with the first chosen card's rank. While the rank is "JK" and a later card exists, it
	/// is replaced by the next card's rank; every other card must equal it or be "JK". Example: JK,
	/// 7, JK: the first joker sets the rank to "7", the 7 matches and the last joker is wild, so
	/// the result is true.
	/// </summary>
	public bool UserEvalThreeOfAKind(string number) {
		int counter = 0;
		foreach (var card in chosedCards) {
			string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
			int idx = int.Parse(cardName.Split("_")[1]);
			string cardType = cardTypes[idx];
			if (number == "JK" && counter < chosedCards.Count - 1) {
				counter++;
				number = cardTypes[int.Parse(chosedCards[counter].GetComponent<SpriteRenderer>().sprite.name.Split("_")[1])].Split("_")[1];
			}
			else {
				if (cardType.Split("_")[1] != number && cardType.Split("_")[1] != "JK") {
					return false;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// Walks the chosen cards in stack order; each must equal the expected rank or be "JK", then
	/// the expected rank advances. Numbers advance via cardNumbers[n - 1]: "9" leads to "10" and
	/// "10" to "J". J, Q and K move to the next entry, an A leads to "11", and a joker takes the
	/// rank of the card after it.
	/// </summary>
	public bool EvalUserStraight(string startingPoint) {
		string toCheckAfter = startingPoint;
		int counter = 0;
		foreach (var card in chosedCards) {
			string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
			int idx = int.Parse(cardName.Split("_")[1]);
			string cardType = cardTypes[idx];

			if (cardType.Split("_")[1] != toCheckAfter && cardType.Split("_")[1] != "JK") {
				return false;
			}

			if (toCheckAfter == "J" || toCheckAfter == "Q" || toCheckAfter == "K") {
				toCheckAfter = cardNumbers[cardNumbers.IndexOf(toCheckAfter) + 1];
			}
			else if (toCheckAfter == "A" || toCheckAfter == "11") {
				toCheckAfter = "11";
			}
			else if (toCheckAfter == "JK") {
				toCheckAfter = cardTypes[int.Parse(chosedCards[Math.Min(counter + 1, chosedCards.Count - 1)].GetComponent<SpriteRenderer>().sprite.name.Split("_")[1])].Split("_")[1];
			}
			else {
				toCheckAfter = cardNumbers[int.Parse(toCheckAfter)-1];
			}

			counter++;
		}

		return true;
	}
	/// <summary>
	/// True when every chosen card has the given suit or is "JK".
	/// </summary>
	public bool EvalUserFlush(string suit) {
		foreach (var card in chosedCards) {
			string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
			int idx = int.Parse(cardName.Split("_")[1]);
			string cardType = cardTypes[idx];
			if (cardType.Split("_")[0] != suit && cardType.Split("_")[1] != "JK") {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Runs only after the third pick, because it reads three chosen cards. Three of a kind scores
	/// the first card's value times 4 (J, Q and K count 10, A 11, JK 12), so three 7s score 28;
	/// otherwise a straight flush scores the average card value times 6, a flush times 3, a
	/// straight times 5, and anything else the highest single card value.
	/// </summary>
	public int UserEvaluate() {
		string cardThreeOfAKind = cardTypes[int.Parse(chosedCards[0].GetComponent<SpriteRenderer>().sprite.name.Split("_")[1])].Split("_")[1];
		string cardStraight = cardTypes[int.Parse(chosedCards[0].GetComponent<SpriteRenderer>().sprite.name.Split("_")[1])].Split("_")[1];

		bool threeOfAKind = UserEvalThreeOfAKind(cardThreeOfAKind);
		bool straight = EvalUserStraight(cardStraight);
		bool flush = EvalUserFlush("H") || EvalUserFlush("D") || EvalUserFlush("C") || EvalUserFlush("S");

		bool straightFlush = (EvalUserFlush("H") || EvalUserFlush("D") || EvalUserFlush("C") || EvalUserFlush("S")) && straight;
		int points = 0;
		int avaregeOfCardSum = 0;
		int cardSum = 0;

		foreach (var card in chosedCards) {
			string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
			int idx = int.Parse(cardName.Split("_")[1]);
			string cardType = cardTypes[idx].Split("_")[1];
			if (cardType == "J" || cardType == "Q" || cardType == "K")
			{
				cardType = "10";
			}
			else if (cardType == "A")
			{
				cardType = "11";
			}
			else if (cardType == "JK") 
			{
				cardType = "12";
			}
			cardSum += int.Parse(cardType);
		} 
		// cardSum / 3 is integer division, so the average is truncated before RoundToInt: 9, 10
		// and J sum to 29 and give 9, so that straight scores 45.
		avaregeOfCardSum = Mathf.RoundToInt(cardSum / 3);
		
		string cardName1 = chosedCards[0].GetComponent<SpriteRenderer>().sprite.name;
		int idx1 = int.Parse(cardName1.Split("_")[1]);
		string cardType1 = cardTypes[idx1];

		if (threeOfAKind) {
			if (cardType1.Split("_")[1] == "J" || cardType1.Split("_")[1] == "Q" || cardType1.Split("_")[1] == "K") {
				points = 10 * 4;
			}
			else if (cardType1.Split("_")[1] == "A") {
				points = 11 * 4;
			}
			else if (cardType1.Split("_")[1] == "JK") {
				points = 12 * 4;
			}
			else {
				points = int.Parse(cardType1.Split("_")[1]) * 4;
			}
			
		}
		else if(straightFlush){
			points = avaregeOfCardSum * 6;
		}
		else if(flush) {
			points = avaregeOfCardSum * 3;
		}
		else if(straight) {
			points = avaregeOfCardSum * 5;
		}


		// With no hand the score is the best single card, with J to K counting 10, A 11 and JK 12.
		if (points == 0) {
			int highestPoint = 0;
			foreach (var card in chosedCards) {
				string cardName = card.GetComponent<SpriteRenderer>().sprite.name;
				int idx = int.Parse(cardName.Split("_")[1]);
				string cardType = cardTypes[idx].Split("_")[1];
				if (cardType == "J" || cardType == "Q" || cardType == "K")
				{
					if (highestPoint < 10) {
						highestPoint = 10;
					}
				}
				else if (cardType == "A")
				{
					if (highestPoint < 11) {
						highestPoint = 11;
					}
				}
				else if (cardType == "JK") 
				{
					if (highestPoint < 12) {
						highestPoint = 12;
					}
				}
				else if (highestPoint < int.Parse(cardType)) {
					highestPoint = int.Parse(cardType);
				}	
			}
			points = highestPoint;
		}
		
		print(points);
		return points;
	}

	/// <summary>
	/// Adds 5 when money covers it; otherwise the bet becomes all the money, truncated to an int.
	/// </summary>
	public void RaiseBet() {
		if (varManager.money >= bet + 5) {
			bet += 5;
		}
		else {
			bet = (int)varManager.money;
		}
	}
	
	/// <summary>
	/// Sets the bet to all the money and hides both bet buttons.
	/// </summary>
	public void BetAll() {
		bet = (int)varManager.money;
		allInButton.SetActive(false);
		raiseButton.SetActive(false);

	}

	public void InfoButton() {
		info.SetActive(true);
	}

	public void CloseInfoButton() {
		info.SetActive(false);
	}

	/// <summary>
	/// Reset runs before HomeButton on GlobalVars.
	/// </summary>
	public void HomeButton() {
		varManager.Reset();
		varManager.HomeButton();
	}

	
	private int GetAmountOfStringInList(string input, string[] strings) {
		int counter = 0;
		foreach (var str in strings) {
			if (str == input) {
				counter++;
			}
		}
		return counter;
	}
	/// <summary>
	/// Removes one entry but appends an empty string, so the item array keeps its length.
	/// </summary>
	private void removeItemFromArray(int idx) {
		List<string> newItems = new List<string>(varManager.items);
		newItems.RemoveAt(idx);
		newItems.Add("");
		varManager.items = newItems.ToArray();
	}

    /// <summary>
    /// Takes the top sprite of the player's deck and places it in column stack, i * offset above y
    /// = 3.28. Its collider priority is i, so later cards in a stack win click tests where they
    /// overlap; the name is "card_&lt;i&gt;" plus stackNum ("_1" to "_3").
    /// </summary>
    void MakeCard(int i, string stackNum, int stack)
    {
		List<float> list = new List<float>();
		list.Add(-5.5f);
		list.Add(-0.7f);
		list.Add(4.1f);
        var card = Instantiate(cardPrefab, new Vector2(0, 0), Quaternion.identity);
		card.GetComponent<SpriteRenderer>().sprite = spritesMixed[0];
        spritesMixed.RemoveAt(0);
        card.transform.position = new Vector3(list[stack], i * offset + 3.28f, 0);
        card.AddComponent<BoxCollider2D>();
		card.name = "card_" + i + stackNum;
		card.GetComponent<BoxCollider2D>().layerOverridePriority = i;
        cards[stack].Add(card);
    }
	
	/// <summary>
	/// Named like MakeCard but drawn from the AI deck and spawned off screen at x = -1000 with no
	/// collider added; AIEvaluate later moves only the scoring cards into view.
	/// </summary>
	void MakeAICard(int i, string stackNum, int stack)
	{
		var card = Instantiate(cardPrefab, new Vector2(-1000, 0), Quaternion.identity);
		card.GetComponent<SpriteRenderer>().sprite = spritesMixedAi[0];
		spritesMixedAi.RemoveAt(0);
		card.name = "card_" + i + stackNum;
		AIcards[stack].Add(card);
	}

}
