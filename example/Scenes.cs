// The example does Unity's part: the build list, and each scene built in code with the objects,
// components and values that the scene would hold, its prefabs, and its UI buttons and sliders
// wired to the scripts' methods.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Use hands the scenes to Player, which calls a scene's builder whenever it opens or loads that
/// index.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order sets the scene indexes: Program opens index 0, so Menu must stay first, and
    /// loading by name searches this list.
    /// </summary>
    static readonly (string name, Action build)[] buildList =
    {
        ("Menu", BuildMenu), ("Settings", BuildSettings), ("Credits", BuildCredits), ("BettingGame", BuildBettingGame),
        ("Slots", BuildSlots), ("Shop", BuildShop), ("GameOver", BuildGameOver), ("CutScene", BuildCutScene),
    };

    public static void Use()
    {
        // Each builder is wrapped so the scene prints its name and gets a new Main Camera, tagged
        // for Camera.main, before any of its own objects; BuildBettingGame looks that camera up by
        // tag.
        Player.BuildList = buildList.Select(scene => (scene.name, (Action)(() =>
        {
            Console.WriteLine("scene: " + scene.name);
            GameObject camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            scene.build();
        }))).ToArray();
    }

    static void BuildMenu()
    {
        // Only Menu creates the tagged Global object; another scene finds it only if it was marked
        // with DontDestroyOnLoad, since Player removes every other object on a scene change.
        GameObject global = Obj("Global");
        global.tag = "Global";
        GlobalVars vars = global.AddComponent<GlobalVars>();
        vars.minAIBet = new List<int> { 5, 10, 15, 20, 30, 25, 30, 40, 50, 75 };
        vars.maxAIBet = new List<int> { 15, 20, 25, 30, 45, 40, 45, 60, 75, 100 };
        // Seven slots, where an empty string means an empty slot, which Show prints as "-";
        // BuildShop also sets seven price pairs.
        vars.items = Enumerable.Repeat(string.Empty, 7).ToArray();
        vars.menuMusic = global.AddComponent<AudioSource>();
        // Menu music is marked playing by setting the flag, not by Play, so no "music plays" line
        // is printed; play music starts stopped.
        vars.menuMusic.isPlaying = true;
        vars.playMusic = global.AddComponent<AudioSource>();

        GameObject menu = Obj("Menu");
        Buttons buttons = menu.AddComponent<Buttons>();
        buttons.dealer = Obj("Dealer").AddComponent<Animator>();
        buttons.tablet = Obj("Tablet").AddComponent<Animator>();
        buttons.hand = Obj("Hand").AddComponent<Animator>();
        buttons.money = Obj("Money").AddComponent<Animator>();
        buttons.canvas = Obj("Canvas");
        buttons.title = Obj("Title");
        buttons.moneyAnim = Obj("MoneyAnim");
        buttons.BGOverlay = Obj("BGOverlay");
        Text text = menu.AddComponent<Text>();
        text.textBox = Obj("TextBox");
        // The dealer's label is a child of TextBox, so Find and show skip it whenever TextBox is
        // inactive.
        text.textObject = Label("DealerText", "", text.textBox);
        // Play carries two listeners, the menu's and the dealer text's, so one press reaches both
        // scripts.
        buttons.playButton = UIButton("Play", buttons.PlayButtonPressed, buttons.canvas);
        buttons.playButton.GetComponent<Button>().onClick.AddListener(text.StartButton);
        buttons.playButton.AddComponent<Image>();
        UIButton("Settings", buttons.SettingsButtonPressed, buttons.canvas);
        UIButton("Credits", buttons.CreditsButtonPressed, buttons.canvas);
        UIButton("Quit", buttons.QuitButtonPressed, buttons.canvas);
    }

    static void BuildSettings()
    {
        Manager manager = Obj("Manager").AddComponent<Manager>();
        manager.masterVolumeSlider = UISlider("MasterVolume", 0, 1, false, 1, manager.MasterVolumeSliderChanged);
        manager.musicVolumeSlider = UISlider("MusicVolume", 0, 1, false, 1, manager.MusicVolumeSliderChanged);
        manager.sfxVolumeSlider = UISlider("SFXVolume", 0, 1, false, 1, manager.SFXVolumeSliderChanged);
        UIButton("Back", manager.BackButtonPressed);
    }

    static void BuildCredits()
    {
        Credits credits = Obj("Credits").AddComponent<Credits>();
        UIButton("Back", credits.BackButton);
    }

    static void BuildBettingGame()
    {
        Game game = Obj("Game").AddComponent<Game>();
        float[] stackX = { -4.88f, -1.63f, 1.74f, 5.08f };
        game.cards = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            GameObject card = Obj("BackCard" + (i + 1), stackX[i], 6);
            // Each box is 2.5 by 3.2 around the card's centre: a click at (-4, 7) is 0.88 and 1
            // away from BackCard1 at (-4.88, 6), inside 1.25 and 1.6, so it hits.
            card.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 3.2f);
            // Layer numbers are handed out by name, so the Cards layer here matches any mask built
            // from the same name.
            card.layer = LayerMask.NameToLayer("Cards");
            game.cards.Add(card);
        }
        game.points = new List<int>();
        // Thirteen values repeated for four suits, then two more: 54 entries, the same count as
        // the card names built in BuildSlots.
        for (int suit = 0; suit < 4; suit++)
        {
            game.points.AddRange(new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 10, 10, 10, 11 });
        }
        game.points.AddRange(new[] { 12, 12 });
        game.cardPrefab = CardPrefab();
        game.bettingChip = Obj("BettingChip");
        game.bettingChipAI = Obj("BettingChipAI");
        game.moneyText = Label("Money");
        game.betText = Label("Bet");
        game.multText = Label("Multiplier");
        game.roundText = Label("Round");
        game.bettingRoundObject = Obj("BettingRound", 25);
        game.wonRoundObject = Obj("RoundWon", 25);
        game.lostRoundObject = Obj("RoundLost", 25);
        game.raiseButton = UIButton("Raise", game.RaiseBet);
        game.allInButton = UIButton("AllIn", game.BetAll);
        game.info = Obj("Info");
        UIButton("CloseInfo", game.CloseInfoButton, game.info);
        UIButton("InfoButton", game.InfoButton);
        UIButton("Home", game.HomeButton);
        // Found by tag, which works because Use builds the camera before this builder runs.
        game.camera = GameObject.FindGameObjectWithTag("MainCamera");
        Inventory();
    }

    static void BuildSlots()
    {
        Slots slots = Obj("Slots").AddComponent<Slots>();
        slots.offset = -0.5f;
        slots.cardPrefab = CardPrefab();
        // The names run suit, underscore, rank, from "H_2" up to "S_A", then two jokers; cardTypes
        // is added to, not assigned, so Slots must create the list itself.
        foreach (string suit in new[] { "H", "D", "C", "S" })
        {
            foreach (string number in new[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" })
            {
                slots.cardTypes.Add(suit + "_" + number);
            }
        }
        slots.cardTypes.AddRange(new[] { "JK_JK", "JK_JK" });
        slots.cardsAmountDisplay1 = Label("CardsAmount1", "1");
        slots.cardsAmountDisplay2 = Label("CardsAmount2", "1");
        slots.cardsAmountDisplay3 = Label("CardsAmount3", "1");
        slots.moneyText = Label("Money");
        slots.betText = Label("Bet");
        slots.roundText = Label("Round");
        slots.multText = Label("Multiplier");
        slots.lever = UIButton("Lever", slots.SubmitBtnPressed).GetComponent<Button>();
        slots.lever.gameObject.AddComponent<Animator>();
        slots.lever2 = UIButton("Lever2", slots.SubmitBtnPressed).GetComponent<Button>();
        slots.lever2.gameObject.AddComponent<Animator>();
        slots.raiseButton = UIButton("Raise", slots.RaiseBet);
        slots.allInButton = UIButton("AllIn", slots.BetAll);
        slots.wonRoundObject = Obj("RoundWon", 25);
        slots.lostRoundObject = Obj("RoundLost", 25);
        slots.info = Obj("Info");
        UIButton("CloseInfo", slots.CloseInfoButton, slots.info);
        UISlider("Slider1", 1, 5, true, 1, slots.OnSlider1Changed);
        UISlider("Slider2", 1, 5, true, 1, slots.OnSlider2Changed);
        UISlider("Slider3", 1, 5, true, 1, slots.OnSlider3Changed);
        UIButton("InfoButton", slots.InfoButton);
        UIButton("Home", slots.HomeButton);
        Inventory();
    }

    static void BuildShop()
    {
        ItemShop shop = Obj("ItemShop").AddComponent<ItemShop>();
        shop.minItemPrizes = new List<int> { 30, 20, 25, 25, 35, 30, 45 };
        shop.maxItemPrizes = new List<int> { 50, 35, 40, 40, 55, 50, 70 };
        // The shop item template is a 2-by-2 clickable on the Clickables layer, taken out of the
        // world so the template itself takes no calls, clicks or tag searches.
        shop.itemPrefab = Player.Prefab(Clickable("ShopItem", "Clickables", 2, 0, 0));
        shop.canvas1 = Obj("Canvas");
        shop.ItemCost = Label("ItemCost", "", shop.canvas1);
        shop.RndRarityChances = Label("RndRarityChances", "", shop.canvas1);
        shop.moneyTxt = Label("Money");
        shop.breakTime = Obj("BreakTime", 25);
        // Uses the first sprite of the sheet, so the sheet needs at least one entry or the [0]
        // throws.
        Clickable("Rnd_Button", "Clickables", 2, 0, -2.5f).GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Textures/Random_Symbol")[0];
        ItemDesc desc = Obj("ItemDesc").AddComponent<ItemDesc>();
        desc.description = Obj("Description");
        desc.text = Label("DescriptionText", "", desc.description);
        Inventory();
    }

    static void BuildGameOver()
    {
        GameOver gameOver = Obj("GameOver").AddComponent<GameOver>();
        gameOver.win = Obj("Win");
        gameOver.loss = Obj("Loss");
        gameOver.moneyText = Label("MoneyEarned");
        gameOver.roundText = Label("Round");
        gameOver.multText = Label("HighestMultiplier");
        gameOver.winsText = Label("Wins");
        gameOver.lossesText = Label("Losses");
    }

    static void BuildCutScene()
    {
        TextCutScenes cutScene = Obj("CutScene").AddComponent<TextCutScenes>();
        cutScene.textBox = Obj("TextBox");
        cutScene.textObject = Label("BossText", "", cutScene.textBox);
        cutScene.boss1 = Obj("Boss1");
        cutScene.boss2 = Obj("Boss2");
        cutScene.horseIcon = Obj("HorseIcon");
        cutScene.slotsIcon = Obj("SlotsIcon");
    }

    /// <summary>
    /// Used by all three play scenes: the inventory gets a 1-by-1 clickable Item template on the
    /// InventoryItems layer, removed from the world so the template itself never acts.
    /// </summary>
    static void Inventory()
    {
        GameObject item = Clickable("Item", "InventoryItems", 1, 0, 0);
        item.AddComponent<Item>();
        Obj("Inventory").AddComponent<ItemInventory>().itemPrefab = Player.Prefab(item);
    }

    /// <summary>
    /// Each call returns a new template, a SpriteRenderer with no sprite plus Card, kept outside
    /// the world.
    /// </summary>
    static GameObject CardPrefab()
    {
        GameObject card = Obj("Card");
        card.AddComponent<SpriteRenderer>();
        card.AddComponent<Card>();
        return Player.Prefab(card);
    }

    /// <summary>
    /// The GameObject constructor adds every object to the world; x and y are world coordinates,
    /// and the parent only ties the child's activity to it.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        return g;
    }

    /// <summary>
    /// A square collider of side size centred on (x, y): a click within size / 2 of the centre on
    /// both axes hits it.
    /// </summary>
    static GameObject Clickable(string name, string layer, float size, float x, float y)
    {
        GameObject g = Obj(name, x, y);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        g.layer = LayerMask.NameToLayer(layer);
        return g;
    }

    static TMP_Text Label(string name, string text = "", GameObject parent = null)
    {
        TMP_Text label = Obj(name, 0, 0, parent).AddComponent<TMP_Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Returns the object, not the Button, so callers can add components to it; BuildSlots takes
    /// the Button from it.
    /// </summary>
    static GameObject UIButton(string name, UnityAction onClick, GameObject parent = null)
    {
        GameObject g = Obj(name, 0, 0, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>
    /// The value is set before the listener is added, so the starting value never calls onChange,
    /// as with the volume and card-count sliders.
    /// </summary>
    static Slider UISlider(string name, float min, float max, bool wholeNumbers, float value, UnityAction<float> onChange)
    {
        Slider slider = Obj(name).AddComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        slider.wholeNumbers = wholeNumbers;
        slider.value = value;
        slider.onValueChanged.AddListener(onChange);
        return slider;
    }
}
