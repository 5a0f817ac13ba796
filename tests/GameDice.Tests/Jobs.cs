// One test a job of the game, played from the Menu of the example's build list with the example's commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a fresh world through Play's constructor, drives it with the example's commands
/// through Do, and then checks GlobalVars fields, the active scene's name and the texts or
/// components of named objects. Some tests start from the Menu and press through it. Others call
/// Enter, which writes items into the inventory, loads a scene directly and seeds it, so a round
/// can be checked without playing the rounds before it. Click and move coordinates are world
/// positions that each test uses to hit a card, slot or shop item.
/// </summary>
public class Jobs : Play
{
    [Fact]
    public void PlayRunsTheIntroAndLoadsRoundOneOfATenRoundRun()
    {
        // The seed is set before Play is pressed, so the list of games checked below comes out the
        // same on each run.
        Do("seed 1", "wait 1");
        Assert.Equal("Play_Button_1", Script<Image>("Play").sprite.name);
        Do("press Play", "wait 1");
        Assert.False(Vars.menuMusic.isPlaying);
        Assert.True(Vars.playMusic.isPlaying);
        Assert.Equal("SO, WHAT WILL IT BE?", Text("DealerText"));
        Assert.Null(Player.Find("Play"));
        Do("wait 9");
        List<string> games = Vars.games;
        // Eleven entries are ten rounds and the closing GameOver. Index 4 is always BettingGame
        // and index 9 Slots, and each block of four rounds before and after index 4 holds exactly
        // two Slots.
        Assert.Equal(11, games.Count);
        Assert.Equal(new[] { "BettingGame", "Slots", "GameOver" }, new[] { games[4], games[9], games[10] });
        Assert.Equal(2, games.Take(4).Count(g => g == "Slots"));
        Assert.Equal(2, games.Skip(5).Take(4).Count(g => g == "Slots"));
        // After the nine-second intro, the first game in the list is the active scene.
        Assert.Equal(games[0], Scene);
    }

    [Fact]
    public void CreditsAndBackKeepOneGlobalVars()
    {
        // The GlobalVars is held from before the trip to Credits, so Assert.Same shows that the
        // reloaded Menu still answers with the same component and not a copy.
        GlobalVars vars = Vars;
        Do("press Credits");
        Assert.Equal("Credits", Scene);
        Do("press Back", "wait 0.1");
        Assert.Equal("Menu", Scene);
        Assert.Single(GameObject.FindGameObjectsWithTag("Global"));
        Assert.Same(vars, Vars);
    }

    [Fact]
    public void SettingsSlidersSetTheVolumes()
    {
        Do("press Settings", "slide MasterVolume 0.5", "slide MusicVolume 0.4", "slide SFXVolume 0.3");
        Assert.Equal(new[] { 0.5f, 0.4f, 0.3f }, new[] { Vars.masterVolume, Vars.musicVolume, Vars.sfxVolume });
        // 0.2 matches master 0.5 times music 0.4.
        Assert.Equal(0.2f, Vars.menuMusic.volume, 4);
        Assert.Equal(0.1f, Vars.playMusic.volume, 4);
        // Settings is closed and reopened, so the 0.4 checked below shows the slider value
        // outlives the panel.
        Do("press Back", "press Settings", "wait 0.1");
        Assert.Equal(0.4f, Script<Slider>("MusicVolume").value);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Do("press Quit");
        Assert.True(Player.quit);
    }

    [Fact]
    public void BettingGameRoundWonPaysTwiceTheBetAndOpensTheShop()
    {
        Enter("BettingGame", 0);
        Do("press InfoButton");
        Assert.NotNull(Player.Find("Info"));
        // The four clicks at y 3.42 hit x -4.88, -1.63, 1.74 and 5.08, with Raise pressed between
        // the third and the fourth. Together they bring the bet to 17 and move BettingRound off to
        // x -25.
        Do("press CloseInfo", "wait 2", "click -4.88 3.42", "click -1.63 3.42", "click 1.74 3.42", "press Raise", "click 5.08 3.42", "wait 3");
        Assert.Null(Player.Find("Info"));
        Assert.Equal(17, Script<Game>("Game").bet);
        Assert.Equal(-25, Player.Find("BettingRound").transform.position.x);
        Do("click -4.88 3.42");
        // 83 is the starting 100 less the bet of 17. The 117 after the win is 83 plus twice 17.
        Assert.Equal(83, Vars.money);
        Do("wait 8");
        Assert.Equal("Shop", Scene);
        Assert.Equal(117, Vars.money);
        Assert.Equal(1, Vars.wins);
    }

    [Fact]
    public void SlotsRoundWithPickedCardsWinsAgainstTheAIHand()
    {
        Enter("Slots", 17);
        Do("press InfoButton", "press CloseInfo", "slide Slider1 2");
        Assert.Equal("2", Text("CardsAmount1"));
        // The bet reads 100 while the money drops by only 8. The 192 after the win is 92 plus 100.
        Do("press AllIn", "press Lever");
        Assert.Equal(100, Script<Slots>("Slots").bet);
        Assert.Equal(92, Vars.money);
        Assert.Null(Player.Find("Raise"));
        Do("click -5.5 3.5", "click -0.7 3.5", "click 4.1 3.5", "wait 5");
        Assert.Equal("Shop", Scene);
        Assert.Equal(192, Vars.money);
    }

    [Fact]
    public void ShopSellsTheRareItemAndLoadsTheNextRound()
    {
        // Enter does not fill the games list, so three rounds are added here. After the purchase,
        // gameNum is 1 and the scene loaded is games[1], BettingGame.
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Enter("Shop", 0);
        // The price is read from the ItemShop instead of being fixed, so the money check holds
        // whatever rareCost is.
        int cost = Script<ItemShop>("ItemShop").rareCost;
        Do("click 3.24 2.45");
        Assert.Equal(100 - cost, Vars.money);
        Assert.Equal("Dream Catcher", Vars.items[0]);
        Assert.Equal(1, Vars.gameNum);
        Assert.Equal("BettingGame", Scene);
    }

    [Fact]
    public void InventoryItemsAreUsedByAClick()
    {
        Enter("BettingGame", 2, "Bronze Dice", "Mushroom", "Dream Catcher", "Acorn");
        // The sprites of the item objects follow the inventory order, one sprite per item given to
        // Enter.
        Assert.Equal(new[] { "Items_1", "Items_17", "Items_13", "Items_4" }, Player.Objects.Where(g => g.name == "Item(Clone)").Select(g => g.GetComponent<SpriteRenderer>().sprite.name));
        // Every use clicks the same top point at 9.6, 4.57. The last step also clicks the slot
        // below it, at 9.6, 3.18.
        Do("click 9.6 4.57");
        Assert.Equal(2.1f, Vars.multiplier, 4);
        Do("click 9.6 4.57");
        Assert.Equal(1100, Vars.money);
        Do("click 9.6 4.57", "click 9.6 3.18");
        Assert.Equal(new[] { "Acorn", "Acorn", "" }, Vars.items.Take(3));
    }

    [Fact]
    public void HoveringAShopItemShowsItsDescription()
    {
        Vars.games.AddRange(new[] { "Slots", "BettingGame" });
        Enter("Shop", 0);
        // At 0, 0 the pointer is over no item, so no Description object exists yet.
        Do("move 0 0");
        Assert.Null(Player.Find("Description"));
        Do("move -6 2.45");
        Assert.StartsWith("Has a 1/3 chance to upgrade all of your die", Text("DescriptionText"));
        Do("move 0 -2.5");
        Assert.Equal("Gives you a random item.", Text("DescriptionText"));
    }

    [Fact]
    public void BossRoundsStartWithTheirCutScene()
    {
        // gameNum 3 here, and 8 in the second half, make the purchase lead into a round that opens
        // with a cut scene. Each cut scene shows exactly one boss and one icon, and the waits
        // before the round loads differ, 3 seconds then 5.
        Vars.games.AddRange(new[] { "Slots", "BettingGame", "Slots" });
        Vars.gameNum = 3;
        Enter("Shop", 0);
        Do("click -6 2.45", "wait 1");
        Assert.Equal("CutScene", Scene);
        Assert.Equal("Man I'm so hungry I could eat a horse.", Text("BossText"));
        Assert.Equal(new[] { "Boss2", "HorseIcon" }, new[] { "Boss1", "Boss2", "HorseIcon", "SlotsIcon" }.Where(n => Player.Find(n) != null));
        Do("wait 3");
        Assert.Equal("BettingGame", Scene);

        Vars.games = new List<string> { "BettingGame", "Slots", "GameOver" };
        Vars.gameNum = 8;
        Enter("Shop", 0);
        Do("click -6 2.45", "wait 1");
        Assert.Equal("*Slotmachine noises*", Text("BossText"));
        Assert.Equal(new[] { "Boss1", "SlotsIcon" }, new[] { "Boss1", "Boss2", "HorseIcon", "SlotsIcon" }.Where(n => Player.Find(n) != null));
        Do("wait 5");
        Assert.Equal("Slots", Scene);
    }

    [Fact]
    public void GameOverAfterTheLastRoundThenAClickStartsANewRun()
    {
        // gameNum 9 is the last round, and it is shown as round "10" on the GameOver screen.
        Vars.gameNum = 9;
        Vars.money = 500;
        Vars.items[0] = "Acorn";
        Enter("Slots", 17);
        Do("press Lever", "click -5.5 3.5", "click -0.7 3.5", "click 4.1 3.5", "wait 5", "wait 0.1");
        Assert.Equal("GameOver", Scene);
        Assert.True(Vars.wonAll);
        Assert.NotNull(Player.Find("Win"));
        Assert.Null(Player.Find("Loss"));
        Assert.Equal(new[] { "180$", "10", "1", "0" }, new[] { Text("MoneyEarned"), Text("Round"), Text("Wins"), Text("Losses") });
        // One click anywhere leaves GameOver for the Menu, and resets money to 100 and the
        // inventory to seven empty slots.
        Do("click 0 0", "wait 0.1");
        Assert.Equal("Menu", Scene);
        Assert.Equal(100, Vars.money);
        Assert.Equal(Enumerable.Repeat("", 7), Vars.items);
        // The output of the new run is captured, so the test can check that no line says "error".
        string printed = Printed(() => Do("press Play", "wait 10", "wait 0.1"));
        Assert.Equal(11, Vars.games.Count);
        Assert.Equal(Vars.games[0], Scene);
        Assert.DoesNotContain("error", printed);
    }
}
