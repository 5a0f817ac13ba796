// The rules that the jobs rest on: hand scoring, prices, payouts, the Shop's draws and the inventory's items.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules behind the jobs one at a time, from a scene reached through Enter with chosen
/// items and a seed. Tests that need several cases restart the world with Player.Open(0) before
/// each one. Local functions such as Hand, Shown, Dealt, Race and Roll wrap a repeated setup and
/// return just what is compared. Empty and Cards, shared by the tests, give the value of an empty
/// inventory and the sprite names of the objects with a given name.
/// </summary>
public class Rules : Play
{
    /// <summary>
    /// Seven empty strings: the inventory when every slot is free.
    /// </summary>
    static readonly string[] Empty = Enumerable.Repeat("", 7).ToArray();

    /// <summary>
    /// Returns sprite names in the order of Player.Objects. Callers index it by shop position, for
    /// example [2] for the third item.
    /// </summary>
    static string[] Cards(string name)
    {
        return Player.Objects.Where(g => g.name == name).Select(g => g.GetComponent<SpriteRenderer>().sprite.name).ToArray();
    }

    [Fact]
    public void SlotsScoresThePickedHand()
    {
        Enter("Slots", 0);
        Slots slots = Script<Slots>("Slots");
        Sprite[] sheet = Resources.LoadAll<Sprite>("Textures/Cards-ph");
        int Hand(params int[] cards)
        {
            // A new GameObject per index, carrying the sheet sprite at that index, goes into
            // chosedCards. UserEvaluate then scores exactly those cards, with no deal.
            slots.chosedCards = cards.Select(c => new GameObject("card")).ToList();
            for (int i = 0; i < cards.Length; i++)
            {
                slots.chosedCards[i].AddComponent<SpriteRenderer>().sprite = sheet[cards[i]];
            }
            return slots.UserEvaluate();
        }

        // Using index 52 in place of 18, or placing it first or second, gives the same scores as
        // the cards it replaces in these hands. For example, Hand(5, 18, 31) and Hand(5, 52, 31)
        // both score 28.
        Assert.Equal(28, Hand(5, 18, 31));
        Assert.Equal(28, Hand(5, 52, 31));
        Assert.Equal(15, Hand(0, 14, 28));
        Assert.Equal(21, Hand(1, 6, 11));
        Assert.Equal(18, Hand(0, 1, 2));
        Assert.Equal(10, Hand(0, 20, 37));
        Assert.Equal(50, Hand(8, 22, 36));
        Assert.Equal(12, Hand(52, 0, 20));
        Assert.Equal(12, Hand(12, 52, 23));
        Assert.Equal(30, Hand(52, 14, 28));
        Assert.Equal(48, Hand(52, 53, 52));
    }

    [Fact]
    public void SlotsAIShowsItsBestHand()
    {
        List<string> Shown(int seed, string printed)
        {
            // Each case restarts the world, so the AI hand comes only from that seed. The printed
            // label and score are checked while Enter runs.
            Player.Open(0);
            Assert.Contains(printed, Printed(() => Enter("Slots", seed)));
            List<string> types = Script<Slots>("Slots").cardTypes;
            // The AI's shown hand is the cards at y 1.1. The number after "_" in each sprite name
            // indexes cardTypes, whose entries read suit, then "_", then rank.
            return Player.Objects.Where(g => g.name.StartsWith("card_") && g.transform.position.y == 1.1f)
                .Select(g => types[int.Parse(g.GetComponent<SpriteRenderer>().sprite.name.Split('_')[1])]).ToList();
        }

        // TOAK shares the rank after "_", F shares the suit before it, S is Q, K, A, and seed 17
        // shows no hand, scoring 0.
        List<string> three = Shown(4, "TOAK\nAI: 32");
        Assert.Equal(3, three.Count);
        Assert.Single(three.Select(t => t.Split('_')[1]).Distinct());
        List<string> flush = Shown(5, "F\nAI: 15");
        Assert.Equal(3, flush.Count);
        Assert.Single(flush.Select(t => t.Split('_')[0]).Distinct());
        List<string> straight = Shown(8, "S\nAI: 25");
        Assert.Equal(new[] { "Q", "K", "A" }, straight.Select(t => t.Split('_')[1]));
        Assert.Empty(Shown(17, "AI: 0"));
    }

    [Fact]
    public void SlotsCardPriceIsLessPerItemDiscount()
    {
        int Dealt()
        {
            // Dealt cards are counted as card objects above y 2.
            return Player.Objects.Count(g => g.name.StartsWith("card_") && g.transform.position.y > 2);
        }

        // Three items are held and the sliders are set to 3 and 2 before any pull.
        Enter("Slots", 0, "Horse Shoe", "Ace in the Hole", "Joke up my Sleeve");
        Do("slide Slider1 3", "slide Slider2 2");
        Vars.money = 6;
        // With 6 money the lever deals nothing. At 100 it takes 7, which is more than 6.
        Do("press Lever");
        Assert.Equal(0, Dealt());
        Vars.money = 100;
        Do("press Lever");
        Assert.Equal(93, Vars.money);
        Assert.Equal(6, Dealt());
        // A pull that deals turns the lever off.
        Assert.False(Script<Slots>("Slots").lever.interactable);
    }

    [Fact]
    public void BettingGameScoresStacksByPointsWithAceInTheHoleAndHorseShoe()
    {
        (List<int> mine, bool ahead, string scene) Race(int reveals, params string[] items)
        {
            Player.Open(0);
            Enter("BettingGame", 10, items);
            Do("wait 2");
            // The first reveal comes with the two-second wait, so only reveals minus one clicks
            // land on the player's stack at x -4.88.
            for (int i = 1; i < reveals; i++)
            {
                Do("click -4.88 3.42");
            }
            Do("wait 3");
            // Once the reveals are done, BettingRound sits at x 25.
            Assert.Equal(25, Player.Find("BettingRound").transform.position.x);
            Do("click -4.88 3.42", "wait 3", "click -4.88 3.42", "wait 5");
            List<int> points = Script<Game>("Game").points;
            List<int> Stack(float x)
            {
                // Collects the sorted card numbers of the stack at x. Two stacks are told apart
                // only by their x position.
                return Player.Objects.Where(g => g.name == "Card(Clone)" && g.transform.position.x == x)
                    .Select(g => int.Parse(g.GetComponent<SpriteRenderer>().sprite.name.Split('_')[1])).OrderBy(c => c).ToList();
            }
            List<int> mine = Stack(-4.88f);
            List<int> ai = Stack(Player.Find("BettingChipAI").transform.position.x);
            Do("wait 3");
            // Each stack is summed through points, which is indexed by card number, and ahead
            // means the player's sum is larger.
            return (mine, mine.Sum(c => points[c]) > ai.Sum(c => points[c]), Scene);
        }

        var plain = Race(4);
        Assert.Equal((false, "BettingGame"), (plain.ahead, plain.scene));
        var lucky = Race(5, "Horse Shoe", "Ace in the Hole");
        Assert.Equal((true, "Shop"), (lucky.ahead, lucky.scene));
        // With both items and five reveals, the player's stack equals the plain one with its
        // lowest card dropped and 12 added.
        Assert.Equal(plain.mine.Skip(1).Append(12).OrderBy(c => c), lucky.mine);
    }

    [Fact]
    public void WinPaysWithGoldenCoinAndLuckyCat()
    {
        Enter("BettingGame", 0, "Golden Coin", "Lucky Cat");
        Do("wait 2", "click -4.88 3.42", "click -4.88 3.42", "click -4.88 3.42", "click -4.88 3.42", "wait 3", "click -4.88 3.42", "wait 8");
        Assert.Equal("Shop", Scene);
        Assert.Equal(3, Vars.multiplier);
        // 100 - 12 + 12 * 2 * 3 + 50 is 88 + 72 + 50 = 210: the bet of 12 is paid twice over at
        // multiplier 3, plus 50.
        Assert.Equal(100 - 12 + 12 * 2 * 3 + 50, Vars.money);
        Assert.Equal(25, Vars.catMoney);
    }

    [Fact]
    public void EndGameReplaysALossWithAcornRefundsAndOpensGameOverOrTheShop()
    {
        Enter("Slots", 0, "Acorn", "Acorn");
        // The loss adds 1 to losses, reloads Slots instead of moving on, and lifts money from 100
        // to 104.
        Vars.EndGame(false, 20);
        // Each EndGame is followed by a frame, as Enter follows LoadScene, before the scene name
        // is read.
        Player.Frame();
        Assert.Equal((1, 104f, "Slots"), (Vars.losses, Vars.money, Scene));
        // A win at gameNum 9 ends the run: wonAll is set, gameNum becomes -1 and GameOver loads.
        // At gameNum 0 it goes to the Shop.
        Vars.gameNum = 9;
        Vars.EndGame(true, 20);
        Player.Frame();
        Assert.Equal((true, -1, "GameOver"), (Vars.wonAll, Vars.gameNum, Scene));
        Vars.gameNum = 0;
        Vars.EndGame(true, 20);
        Player.Frame();
        Assert.Equal((2, "Shop"), (Vars.wins, Scene));
    }

    [Fact]
    public void LuckyCatPaysOutWhenTheBetOutgrowsTheMoney()
    {
        foreach (string scene in new[] { "BettingGame", "Slots" })
        {
            foreach ((string item, int catMoney) in new[] { ("Lucky Cat", 50), ("Lucky Cat", 0), ("Acorn", 50) })
            {
                Player.Open(0);
                Vars.money = 1;
                Vars.moneyEarned = 30;
                Vars.catMoney = catMoney;
                Enter(scene, 0, item);
                Do("wait 0.1");
                // A round is rescued only by a Lucky Cat with 50 stored. The 50 then goes to both
                // money (1 to 51) and moneyEarned (30 to 80).
                bool rescued = item == "Lucky Cat" && catMoney == 50;
                Assert.Equal(rescued ? scene : "GameOver", Scene);
                Assert.Equal(rescued ? 51 : 1, Vars.money);
                Assert.Equal(rescued ? 80 : 30, Vars.moneyEarned);
                // In every case the item is gone afterwards, whether the cat paid out or not.
                Assert.Equal(Empty, Vars.items);
                if (!rescued)
                {
                    Assert.NotNull(Player.Find("Loss"));
                    // An unrescued case shows the Loss screen with the 30 earned and round "1".
                    Assert.Equal(("30$", "1"), (Text("MoneyEarned"), Text("Round")));
                }
            }
        }
    }

    [Fact]
    public void ShopRandomDrawFollowsTheNewbieGamblingBands()
    {
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 2);
        ItemShop shop = Script<ItemShop>("ItemShop");
        // With no Newbie Gambling held, the four bands sum to 100 and this seed's draw gives
        // nothing. The purchase still moves on to BettingGame.
        Assert.Equal("Random Chances:\nNothing: 15%\nCommon: 45%\nRare: 30%\nLegendary: 10%", shop.RndRarityChances.text);
        Assert.Equal("Items_9", Cards("ShopItem(Clone)")[2]);
        Do("click 0 -2.5");
        Assert.Equal(Empty, Vars.items);
        Assert.Equal("BettingGame", Scene);

        Player.Open(0);
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 2, "Newbie Gambling", "Newbie Gambling", "Newbie Gambling");
        shop = Script<ItemShop>("ItemShop");
        // Three Newbie Gambling remove the Nothing band, and the draw puts Silver Dice into the
        // first free slot, index 3.
        Assert.Equal("Random Chances:\nNothing: 0%\nCommon: 30%\nRare: 40%\nLegendary: 30%", shop.RndRarityChances.text);
        Assert.Equal("Items_8", Cards("ShopItem(Clone)")[2]);
        Do("click 0 -2.5");
        Assert.Equal("Silver Dice", Vars.items[3]);

        Player.Open(0);
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 2, Enumerable.Repeat("Newbie Gambling", 4).ToArray());
        shop = Script<ItemShop>("ItemShop");
        // A fourth Newbie Gambling leaves the bands as they were with three.
        Assert.Equal("Random Chances:\nNothing: 0%\nCommon: 30%\nRare: 40%\nLegendary: 30%", shop.RndRarityChances.text);
        Do("click 0 -2.5");
        Assert.Equal("Silver Dice", Vars.items[4]);
    }

    [Fact]
    public void ShopJoinsTheGoldCoinHalves()
    {
        Vars.games.AddRange(new[] { "Slots", "BettingGame" });
        Enter("Shop", 1, "Left Half of a Gold Coin", "Acorn");
        Assert.Equal("Items_11", Cards("ShopItem(Clone)")[2]);
        // Buying Items_11 while holding the left half and an Acorn leaves Acorn first and Golden
        // Coin second. The half is gone.
        Do("click 3.24 2.45");
        Assert.Equal(new[] { "Acorn", "Golden Coin", "" }, Vars.items.Take(3));
    }

    [Fact]
    public void ShopHandsTheItemToAFreeSlotOrAsksWhichToReplace()
    {
        Vars.Reset();
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 0);
        Do("click -6 2.45");
        // With free slots, the bought item takes the first one and the round loads at once.
        Assert.Equal(new[] { "Wishbone", "" }, Vars.items.Take(2));
        Assert.Equal("BettingGame", Scene);

        Player.Open(0);
        Vars.games.AddRange(new[] { "Slots", "BettingGame" });
        Enter("Shop", 0, Enumerable.Repeat("Acorn", 7).ToArray());
        Do("click -6 2.45", "wait 0.1");
        // With all seven slots full, the purchase sets throwAwayItem and the Shop stays loaded.
        Assert.True(Vars.throwAwayItem);
        Assert.Equal("Shop", Scene);
        // Clicking 8.065, 1.353 picks slot 2 to be replaced. Six Acorns remain and the next round
        // loads.
        Do("click 8.065 1.353", "move 0 0");
        Assert.Equal("Wishbone", Vars.items[2]);
        Assert.Equal(6, Vars.items.Count(i => i == "Acorn"));
        Assert.Equal("BettingGame", Scene);
    }

    [Fact]
    public void ChocolateLadybugGivesTwoCommonsOrNothing()
    {
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 2);
        // Seed 2 puts Items_3 second in the shop. Buying it at -2, 2.45 gives two items, while
        // seed 7's purchase at -6, 2.45 gives none. In each case gameNum still advances.
        Assert.Equal("Items_3", Cards("ShopItem(Clone)")[1]);
        Do("click -2 2.45");
        Assert.Equal(new[] { "Silver Dice", "Shamrock", "" }, Vars.items.Take(3));
        Assert.Equal((1, "BettingGame"), (Vars.gameNum, Scene));

        Player.Open(0);
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 25);
        Do("click 0 -2.5");
        Assert.Equal(new[] { "Jade Dragon", "Loaded Dice", "" }, Vars.items.Take(3));
        Assert.Equal((1, "BettingGame"), (Vars.gameNum, Scene));

        Player.Open(0);
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 7);
        Do("click -6 2.45");
        Assert.Equal(Empty, Vars.items);
        Assert.Equal("BettingGame", Scene);
    }

    [Fact]
    public void DiceRaiseTheMultiplierWithShamrockOddsAndLoadedDiceBonus()
    {
        float Roll(int seed, params string[] items)
        {
            Player.Open(0);
            // The Bronze Dice is first, so the top-slot click uses it. The Loaded Dice that moves
            // up to slot 0 is checked to be still held.
            Enter("BettingGame", seed, new[] { "Bronze Dice", "Loaded Dice", "Loaded Dice" }.Concat(items).ToArray());
            Do("click 9.6 4.57");
            Assert.Equal("Loaded Dice", Vars.items[0]);
            return Vars.multiplier;
        }

        // Seed 2 gives 2.5. Shamrocks raise the result to 2.7 or 2.9, depending on seed and count.
        Assert.Equal(2.5f, Roll(2), 4);
        Assert.Equal(2.9f, Roll(2, "Shamrock"), 4);
        Assert.Equal(2.7f, Roll(7, "Shamrock"), 4);
        Assert.Equal(2.9f, Roll(7, "Shamrock", "Shamrock"), 4);

        Player.Open(0);
        Enter("BettingGame", 2, "Silver Dice");
        // Once the round has started and a card is clicked, the dice click leaves the multiplier
        // at 1 and the Silver Dice in place.
        Do("wait 2", "click -4.88 3.42", "click 9.6 4.57");
        Assert.Equal(1, Vars.multiplier);
        Assert.Equal("Silver Dice", Vars.items[0]);
    }

    [Fact]
    public void WishboneUpgradesTheDice()
    {
        Enter("BettingGame", 2, "Wishbone", "Bronze Dice", "Silver Dice");
        Do("click 9.6 4.57");
        // Bronze becomes Silver and Silver becomes Golden, and the Wishbone's slot empties as the
        // items move up.
        Assert.Equal(new[] { "Silver Dice", "Golden Dice", "" }, Vars.items.Take(3));
    }

    [Fact]
    public void HomeLeavesTheRoundForTheMenu()
    {
        // Home from either round sets gameNum to 0 and money to 100, and empties the inventory,
        // whatever they were before.
        Enter("BettingGame", 0, "Acorn");
        Vars.gameNum = 3;
        Vars.money = 50;
        Do("press Home");
        Assert.Equal((0, 100f, "Menu"), (Vars.gameNum, Vars.money, Scene));
        Assert.Equal(Empty, Vars.items);

        Enter("Slots", 0, "Acorn");
        Vars.gameNum = 3;
        Vars.money = 50;
        Do("press Home");
        Assert.Equal((0, 100f, "Menu"), (Vars.gameNum, Vars.money, Scene));
        Assert.Equal(Empty, Vars.items);
    }
}
