/*
 * Builds each scene in code. Register puts the four builders into Engine.Scenes in order, so a
 * scene's number is its position in that list. The small helpers create named GameObjects,
 * optionally under a parent and optionally inactive, and give each labelled button a Text as its
 * first child, which is where Host looks for a button's label. GamePlay assembles the 40 tiles,
 * the dice, the six seats and the dialogs, links the managers to one another and fills the
 * DialogeManager fields. Most dialogs start inactive, so none of their buttons can be clicked from
 * Host until the dialog object is switched on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the four scenes in code, as the engine would load them, with the values the scenes hold:
/// 0 Splash, 1 mainmenu, 2 Selection, 3 GamePlay. Sprites and sounds are blank named placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Starting cash given to each of the six tokens in GamePlay.
    /// </summary>
    public const int StartCash = 1500;

    public static void Register()
    {
        // Cleared first, so calling Register again does not append a second set and shift the
        // scene numbers.
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("Splash", Splash));
        Engine.Scenes.Add(("mainmenu", MainMenu));
        Engine.Scenes.Add(("Selection", Selection));
        Engine.Scenes.Add(("GamePlay", GamePlay));
    }

    /// <summary>
    /// A child made here under an inactive parent has activeInHierarchy false, so Host.Visible
    /// skips it even though its own flag is true.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each label is a separate child object holding the Text, named so Host can print it as
    /// parent/name.
    /// </summary>
    static Text Label(string name, GameObject parent, string text)
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(GameObject go, string sprite = null)
    {
        var image = go.AddComponent<Image>();
        if (sprite != null) image.sprite = new Sprite(sprite);
        return image;
    }

    /// <summary>
    /// The Label child is added last, when it is the only child, so it is child 0 where Host.Label
    /// looks; with a null label the button has no children and no label.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, string label, UnityAction onClick, bool active = true)
    {
        var go = Obj(name, parent, active);
        Img(go);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        if (label != null) Label("Label", go, label);
        return go;
    }

    /// <summary>
    /// Numbered from 1: Sprites("die", 6) gives die1 to die6.
    /// </summary>
    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    static void Splash()
    {
        var splash = Obj("Splash");
        splash.AddComponent<S>();
        Label("Text", splash, "Loading...");
    }

    static void MainMenu()
    {
        var menu = Obj("MenuManager");
        menu.AddComponent<AudioSource>();
        var manager = menu.AddComponent<menuManager>();
        manager.soundOn = new Sprite("sound_on");
        manager.soundOff = new Sprite("sound_off");

        // The panel starts inactive; its close button passes it to CrossDB_Fun, as the how-to-play
        // button passes it to HowToPlay_Fun.
        var howToPlay = Obj("HowToPlayDb", null, false);
        Label("Text", howToPlay, "Roll the dice, buy plots, take rent and build; the last seat with money wins.");
        Btn("CrossDB_Fun", howToPlay, "X", () => manager.CrossDB_Fun(howToPlay));

        // Kept in a variable so its image can start on the sound-on sprite before it joins the
        // list below.
        var sound = Btn("SoundOnOff", null, "Sound", manager.SoundOnOff, false);
        sound.GetComponent<Image>().sprite = manager.soundOn;
        // All five menu buttons are created inactive; allbtns hands the manager the array of them.
        manager.allbtns = new[]
        {
            Btn("MenuPlay", null, "Play", manager.MenuPlay, false),
            sound,
            Btn("HowToPlay_Fun", null, "How to play", () => manager.HowToPlay_Fun(howToPlay), false),
            Btn("OpenYouTubeLink", null, "Video", manager.OpenYouTubeLink, false),
            Btn("CloseDb", null, "Exit", manager.CloseDb, false),
        };
        Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void Selection()
    {
        var selection = Obj("SelectionManager");
        selection.AddComponent<AudioSource>();
        var manager = selection.AddComponent<SelectionManager>();
        manager.playerIcons = new[] { new Sprite("human"), new Sprite("bot"), new Sprite("off") };
        manager.inputNames = new TakeName[6];
        for (int i = 0; i < 6; i++)
        {
            // Copied on each pass because the lambda captures the variable itself: closing over i,
            // all six buttons would call SelectPlayer(6), the value i holds after the loop.
            int seat = i;
            var seatBtn = Btn("SelectPlayer" + i, null, "Seat " + (i + 1), () => manager.SelectPlayer(seat));
            // The Label child made by Btn is renamed Icon and also gets the human image, so it
            // carries both the seat text and the icon that Host.Screen prints.
            seatBtn.transform.GetChild(0).name = "Icon";
            Img(seatBtn.transform.GetChild(0).gameObject, "human");
            var input = Obj("Name" + i);
            input.AddComponent<InputField>();
            // Each name field's TakeName gets its seat number, 0 to 5, as id.
            manager.inputNames[i] = input.AddComponent<TakeName>();
            manager.inputNames[i].id = i;
        }

        // Both dialogs start inactive, so their buttons stay out of Host's reach until the dialog
        // object is activated.
        manager.newGameWarningDb = Obj("NewGameWarningDb", null, false);
        Label("Text", manager.newGameWarningDb, "A new game replaces the saved game.");
        Btn("StartGametrue", manager.newGameWarningDb, "Start", () => manager.StartGame(true));
        Btn("CancelWarning", manager.newGameWarningDb, "Cancel", manager.CancelWarning);

        manager.ComingSoonDb = Obj("ComingSoonDb", null, false);
        Label("Text", manager.ComingSoonDb, "Coming soon");
        Btn("CloseDb", manager.ComingSoonDb, "X", manager.CloseDb);

        Btn("ShowNewGameWarning", null, "New game", manager.ShowNewGameWarning);
        Btn("StartGamefalse", null, "Continue", () => manager.StartGame(false));
        Btn("ShowComingSoonDb", null, "Online", manager.ShowComingSoonDb);
        Btn("BackBtn", null, "Back", manager.BackBtn);
    }

    /// <summary>
    /// Maps tile numbers to their kind: the 18 listed tiles are special and the other 22 of 0 to
    /// 39, such as 1 or 39, are streets; any number outside the list, out-of-range ones included,
    /// also gives Property.
    /// </summary>
    public static propertyType TileType(int tile)
    {
        switch (tile)
        {
            case 0: return propertyType.Start;
            case 2: case 17: case 33: return propertyType.Bank;
            case 4: case 38: return propertyType.IncomeTax;
            case 5: case 15: case 25: case 35: return propertyType.Stations;
            case 7: case 22: case 36: return propertyType.Luck;
            case 10: return propertyType.Prison;
            case 12: case 28: return propertyType.Company;
            case 20: return propertyType.Parking;
            case 30: return propertyType.GoToPrison;
            default: return propertyType.Property;
        }
    }

    /// <summary>The tiles stand in a row, one unit apart; the dice lie above them.</summary>
    static Vector3 TilePosition(int tile) { return new Vector3(tile, 0, 0); }

    static void GamePlay()
    {
        var gameObj = Obj("GameManager");
        gameObj.AddComponent<AudioSource>();
        var game = gameObj.AddComponent<GameManager>();
        game.goToJailSound = new AudioClip("go_to_jail");
        game.portSound = new AudioClip("port");

        var boardObj = Obj("Board");
        game.boardInstance = boardObj.AddComponent<Board>();
        // The Board holds the manager component, while each Plot below holds the manager's
        // GameObject instead.
        game.boardInstance.obManager = game;
        game.boardInstance.allProperties = new GameObject[40];
        // One array of four house sprites is shared by every street.
        Sprite[] houseImages = Sprites("house", 4);
        for (int i = 0; i < 40; i++)
        {
            var tile = Obj(i.ToString(), boardObj);
            // Tile i sits at x = i, so tile 12 is at (12, 0, 0), the point Host clicks for "click
            // 12".
            tile.transform.position = TilePosition(i);
            var indicator = tile.AddComponent<SpriteRenderer>();
            indicator.sprite = new Sprite("highlight");
            // The highlight starts off; Host.Screen reports a tile as highlighted whenever this
            // renderer is enabled.
            indicator.enabled = false;
            tile.AddComponent<Collider2D>();
            var plot = tile.AddComponent<Plot>();
            plot.p_Type = TileType(i);
            plot.plotId = i.ToString();
            plot.obManager = gameObj;
            // Only streets get house and hotel objects; other tiles keep null allHouses and hotel,
            // which Host.Screen checks.
            if (plot.p_Type == propertyType.Property)
            {
                plot.allHouseImages = houseImages;
                plot.allHouses = new GameObject[4];
                for (int h = 0; h < 4; h++)
                {
                    // Houses start inactive, named House1 to House4 with the matching house
                    // sprite.
                    plot.allHouses[h] = Obj("House" + (h + 1), tile, false);
                    plot.allHouses[h].AddComponent<SpriteRenderer>().sprite = houseImages[h];
                }
                plot.hotel = Obj("Hotel", tile, false);
                plot.hotel.AddComponent<SpriteRenderer>().sprite = new Sprite("hotel");
            }
            game.boardInstance.allProperties[i] = tile;
        }

        var diceObj = Obj("Dice");
        // Placed above the middle of the row of tiles, at x 20 and y 5, with a 2 by 1 collider so
        // a click at its position can hit it.
        diceObj.transform.position = new Vector3(20, 5, 0);
        diceObj.AddComponent<Collider2D>().size = new Vector2(2, 1);
        diceObj.AddComponent<AudioSource>();
        // The roll animation: disabled until a roll enables it, one second long, ending with the
        // event named GetDiceNumber; Host reports a roll when this animator goes from enabled back
        // to disabled.
        var roll = diceObj.AddComponent<Animator>();
        roll.clipLength = 1f;
        roll.clipEndEvent = "GetDiceNumber";
        roll.enabled = false;
        var dice = diceObj.AddComponent<Dice>();
        dice.obMInstance = game;
        dice.allDiceNumbers = Sprites("die", 6);
        // Die1 and Die2 must stay the first two children, since Host.Screen reads the faces from
        // children 0 and 1; both start on die1.
        Obj("Die1", diceObj).AddComponent<SpriteRenderer>().sprite = dice.allDiceNumbers[0];
        Obj("Die2", diceObj).AddComponent<SpriteRenderer>().sprite = dice.allDiceNumbers[0];
        // The hint is created after the faces, so it is the third child and does not disturb that
        // order.
        game.diceAnim = Obj("RollHint", diceObj, false);
        Label("Text", game.diceAnim, "Click the dice to roll");

        var luckObj = Obj("Luck");
        luckObj.AddComponent<AudioSource>();
        game.luckInstance = luckObj.AddComponent<Luck>();
        game.luckInstance.obManager = game;
        // Sixteen card indices, 0 to 15; the bank deck below gets the same range.
        game.luckInstance.luckStatements = Enumerable.Range(0, 16).ToArray();

        var bankObj = Obj("Bank");
        bankObj.AddComponent<AudioSource>();
        game.bankInstance = bankObj.AddComponent<Bank>();
        game.bankInstance.obManager = game;
        game.bankInstance.bankStatements = Enumerable.Range(0, 16).ToArray();

        game.PlotManagerInstance = Obj("PlotManager").AddComponent<PlotManager>();
        Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();

        var canvas = Obj("Canvas(DBManager)");
        canvas.AddComponent<AudioSource>();
        var db = canvas.AddComponent<DialogeManager>();
        game.dialogeInstance = db;
        db.obManager = game;
        db.bankRuptSound = new AudioClip("bankrupt");
        db.inJail = new AudioClip("in_jail");
        // Eight colours for c from 1 to 8: c = 1 gives (0.125, 0.5, 0.875) and c = 8 gives (1,
        // 0.5, 0).
        db.allColors = Enumerable.Range(1, 8).Select(c => new Color(c / 8f, 0.5f, 1 - c / 8f)).ToArray();

        game.aiInstance = Obj("AiManager").AddComponent<AiManager>();
        game.aiInstance.obManager = game;
        game.aiInstance.dialogeInstance = db;
        game.aiInstance.dice = dice;
        // The AI manager and the dialog manager hold references to each other, and the AI also
        // holds the dice.
        db.aiInstance = game.aiInstance;

        // player rows and tokens
        var rows = Obj("PlayerRows", canvas);
        var playersObj = Obj("PlayerManager");
        playersObj.AddComponent<AudioSource>();
        game.playerManagerInstance = playersObj.AddComponent<PlayerManager>();
        game.playerManagerInstance.allPlayers = new Player[6];
        game.allPlayersValue = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Made with a RectTransform, not through Obj, so the cast on the next line holds; seat
            // 0 sits at y 300 and each next seat 60 lower, seat 5 at y 0.
            var row = new GameObject("PlayerRow" + i, typeof(RectTransform));
            row.transform.parent = rows.transform;
            ((RectTransform)row.transform).anchoredPosition = new Vector2(667.3f, 300 - 60 * i);
            Label("Name", row, "");
            game.allPlayersValue[i] = row;

            var token = Obj("Player" + i, playersObj);
            token.transform.position = TilePosition(0);
            // Tokens use the sprites token1 to token6, the same names BroughtBaughtIcon gets
            // below.
            token.AddComponent<SpriteRenderer>().sprite = new Sprite("token" + (i + 1));
            token.AddComponent<AudioSource>();
            var player = token.AddComponent<Player>();
            player.playerId = i;
            player.cashInHand = StartCash;
            player.obManager = game;
            // The row's Cash label becomes the player's cashText, so each seat's cash shows in its
            // own row.
            player.cashText = Label("Cash", row, "");
            game.playerManagerInstance.allPlayers[i] = player;
        }

        // side panel
        db.sidePannel = Obj("SidePannel", canvas);
        // Host.Screen prints this animator's PannelIn flag as in or out.
        db.sidePannel.AddComponent<Animator>();
        db.inImage = new Sprite("panel_in");
        db.outImage = new Sprite("panel_out");
        // Without a label the handle has no child, so Host lists it only by name and its panel-in
        // sprite.
        db.pannelHandler = Btn("OpenSidePannel", db.sidePannel, null, db.OpenSidePannel);
        db.pannelHandler.GetComponent<Image>().sprite = db.inImage;
        Btn("Deals", db.sidePannel, "Trade", db.Deals);
        Btn("MortgageDb", db.sidePannel, "Mortgage", db.MortgageDb);
        Btn("ReleaseProperty", db.sidePannel, "Release", db.ReleaseProperty);
        Btn("MakeHouse", db.sidePannel, "House", db.MakeHouse);
        Btn("MakeHotel", db.sidePannel, "Hotel", db.MakeHotel);
        Btn("PauseGame", canvas, "Pause", db.PauseGame);

        // cards: 0 on the buy dialog, 1 on the bought dialog, 2 on the card a click opens
        db.colorBg = new Image[3];
        // Each card array has one entry per slot, 0 to 2, filled by Card below.
        db.propertyAttributes = new GameObject[3];
        db.stationAttributes = new GameObject[3];
        db.companyAttributes = new GameObject[3];
        db.propertyName = new Text[3];
        db.titleText = new Text[3];
        db.emptyLandRentText = new Text[3];
        db.rentWithOneHouseText = new Text[3];
        db.rentWithTwoHousesText = new Text[3];
        db.rentWithThreeHousesText = new Text[3];
        db.rentWithFourHousesText = new Text[3];
        db.rentWithHotelText = new Text[3];
        db.housePriceText = new Text[3];
        db.hotelPriceText = new Text[3];

        // Created inactive like the other dialogs; Card fills slot 0 with its texts.
        db.BuyPropertyDb = Obj("BuyPropertyDb", canvas, false);
        Card(db, 0, db.BuyPropertyDb);
        Btn("BuyProperty", db.BuyPropertyDb, "Buy", db.BuyProperty);
        Btn("CloseDB", db.BuyPropertyDb, "X", () => db.CloseDB(true));

        db.propertyBoughtDb = Obj("PropertyBoughtDb", canvas, false);
        Img(db.propertyBoughtDb);
        // The dialog gets its own Image beside the icon component, which holds the six token
        // sprites.
        db.propertyBoughtDb.AddComponent<BroughtBaughtIcon>().allImages = Sprites("token", 6);
        Card(db, 1, db.propertyBoughtDb);

        db.cardDataObject = Obj("CardDataObject", canvas, false);
        Card(db, 2, db.cardDataObject);
        // Only the card that a click opens has an owner line and a close button.
        db.OwnerIdText = Label("Owner", db.cardDataObject, "");
        Btn("CloseCardData", db.cardDataObject, "X", db.CloseCardData);

        db.passTurnObj = Dialog("PassTurnDb", canvas, "Your turn is over");
        Btn("PassTurnBtn", db.passTurnObj, "Pass turn", db.PassTurnBtn);

        db.jailDb = Dialog("JailDb", canvas, "In jail: pay $200 or roll for a double");
        Btn("PayFineBtn", db.jailDb, "Pay fine", db.PayFineBtn);
        Btn("PlayForDoubleBtn", db.jailDb, "Roll for a double", db.PlayForDoubleBtn);

        db.declareBankruptcy = Dialog("NotEnoughCashDb", canvas, "Not enough cash");
        // Shares its name with the side panel's button; when both are active, Host clicks
        // whichever Visible lists first.
        Btn("MortgageDb", db.declareBankruptcy, "Mortgage", db.MortgageDb);
        Btn("GoBankRuptPlayer", db.declareBankruptcy, "Go bankrupt", db.GoBankRuptPlayer);
        Btn("CloseNotEnoughtCoinsDb", db.declareBankruptcy, "X", db.CloseNotEnoughtCoinsDb);

        db.mortgageDb = Dialog("MortgageDialog", canvas, "Click a plot to mortgage it");
        Btn("CancelMortgage", db.mortgageDb, "Done", db.CancelMortgage);
        db.releasePropertyDb = Dialog("ReleaseDialog", canvas, "Click a plot to release it");
        Btn("CancelReleasing", db.releasePropertyDb, "Done", db.CancelReleasing);
        db.houseDb = Dialog("HouseDialog", canvas, "Click a plot to build a house");
        Btn("StopHouseMaking", db.houseDb, "Done", db.StopHouseMaking);
        db.hotelDb = Dialog("HotelDialog", canvas, "Click a plot to build a hotel");
        Btn("StopHotelMaking", db.hotelDb, "Done", db.StopHotelMaking);

        // trade
        db.DealsDb = Obj("DealsDb", canvas, false);
        db.currentPlayerNameText = Label("CurrentPlayerName", db.DealsDb, "");
        db.otherPropertiesText = Label("OtherPlayerName", db.DealsDb, "");
        db.myMoney = Label("MyMoney", db.DealsDb, "");
        db.otherMoney = Label("OtherMoney", db.DealsDb, "");
        db.playerSlider = MoneySlider("PlayerSlider", db, db.myMoney);
        db.otherPlayerSlider = MoneySlider("OtherPlayerSlider", db, db.otherMoney);
        db.currentScrollor = Obj("CurrentScrollor", db.DealsDb);
        db.OtherPlayerScrollor = Obj("OtherPlayerScrollor", db.DealsDb);
        db.dealPlayersBtn = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            int seat = i;
            db.dealPlayersBtn[i] = Btn("HandlePlayers" + i, db.DealsDb, "Seat " + (i + 1), () => db.HandlePlayers(seat));
        }
        // Both fields refer to the same array of six seat buttons.
        db.allPlayersInDeal = db.dealPlayersBtn;
        Btn("OfferBtnDealsDb", db.DealsDb, "Offer", db.OfferBtnDealsDb);
        Btn("CloseDealsDbHandler", db.DealsDb, "X", db.CloseDealsDbHandler);

        db.offerDb = Dialog("OfferDb", canvas, "Trade offer");
        Label("Text", db.offerDb, "");
        Btn("Accept", db.offerDb, "Accept", db.Accept);
        Btn("Reject", db.offerDb, "Reject", () => db.Reject());

        db.notificationDB = Notification("NotificationDb", canvas);
        db.notifcationBank = Notification("NotificationBank", canvas);
        db.notifcationLuck = Notification("NotificationLuck", canvas);

        db.pauseDb = Dialog("PauseDb", canvas, "Paused");
        db.pauseDb.AddComponent<SetDbBool>();
        Btn("Resume", db.pauseDb, "Resume", db.Resume);
        Btn("Home", db.pauseDb, "Save and leave", db.Home);
        // Another button named Replay sits on the game-over dialog; a name click picks whichever
        // active one Visible lists first.
        Btn("Replay", db.pauseDb, "New game", db.Replay);

        db.gameOverDb = Dialog("GameOverDb", canvas, "Game over");
        Label("Winner", db.gameOverDb, "");
        Btn("Replay", db.gameOverDb, "Play again", db.Replay);

        // prefabs for the trade dialog's property buttons
        var prefabs = Obj("Prefabs", canvas, false);
        // Kept under an inactive parent, so these template buttons never show up in Host.Visible.
        db.propertyBtn = PropertyButton("PropertyBtn", prefabs, handler => handler.PlayerPropertyManager());
        db.otherPlayerPropertyBtn = PropertyButton("OtherPlayerPropertyBtn", prefabs, handler => handler.OtherPlayerProperties());
    }

    static GameObject Dialog(string name, GameObject parent, string text)
    {
        // Inactive, with a Title label as its first and, until callers add buttons, only child.
        var dialog = Obj(name, parent, false);
        Label("Title", dialog, text);
        return dialog;
    }

    /// <summary>
    /// Fills entry slot of every card array, so slot 1's name text is db.propertyName[1]; the
    /// station and company rent lines are fixed text.
    /// </summary>
    static void Card(DialogeManager db, int slot, GameObject parent)
    {
        var card = Obj("Card", parent);
        db.colorBg[slot] = Img(card);
        db.propertyName[slot] = Label("Name", card, "");
        db.titleText[slot] = Label("Title", card, "");
        var street = db.propertyAttributes[slot] = Obj("PropertyAttributes", card);
        db.emptyLandRentText[slot] = Label("Rent", street, "");
        db.rentWithOneHouseText[slot] = Label("RentWithOneHouse", street, "");
        db.rentWithTwoHousesText[slot] = Label("RentWithTwoHouses", street, "");
        db.rentWithThreeHousesText[slot] = Label("RentWithThreeHouses", street, "");
        db.rentWithFourHousesText[slot] = Label("RentWithFourHouses", street, "");
        db.rentWithHotelText[slot] = Label("RentWithHotel", street, "");
        db.housePriceText[slot] = Label("HousePrice", street, "");
        db.hotelPriceText[slot] = Label("HotelPrice", street, "");
        db.stationAttributes[slot] = Obj("StationAttributes", card);
        Label("Rent", db.stationAttributes[slot], "Rent $25, $50, $100 or $200 by the ports the owner holds");
        db.companyAttributes[slot] = Obj("CompanyAttributes", card);
        Label("Rent", db.companyAttributes[slot], "Rent 4 times the dice, 10 times with both companies");
    }

    static Slider MoneySlider(string name, DialogeManager db, Text money)
    {
        var slider = Obj(name, db.DealsDb).AddComponent<Slider>();
        // The new value is ignored; the listener passes the Text paired with this slider, so each
        // slider updates its own money line.
        slider.onValueChanged.AddListener(value => db.ManageSliderValues(money));
        return slider;
    }

    static GameObject Notification(string name, GameObject parent)
    {
        // Inactive, with an Image, the SetNotificationDbOff component, an Icon child and then a
        // blank Text.
        var notification = Obj(name, parent, false);
        Img(notification);
        notification.AddComponent<SetNotificationDbOff>();
        Img(Obj("Icon", notification));
        Label("Text", notification, "");
        return notification;
    }

    static GameObject PropertyButton(string name, GameObject parent, Action<ProperttyHandler> onClick)
    {
        var button = Obj(name, parent);
        Label("Label", button, "");
        Img(button);
        var handler = button.AddComponent<ProperttyHandler>();
        // The listener receives its target and casts it, rather than closing over the local
        // handler.
        button.AddComponent<Button>().onClick.AddPersistentListener(handler, target => onClick((ProperttyHandler)target));
        return button;
    }
}
