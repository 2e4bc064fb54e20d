/*
 * Drives a fresh game through its property-management screens by named clicks and checks seats,
 * plots and static AppController state after each step. Each test starts with Play.NewGame, hands
 * plots over with Play.Give where it needs them, and reads the board through Play.Seat, Play.Tile
 * and the text the "screen" command prints. Mortgage, release, house and hotel dialogs are entered
 * and left by button clicks, so the order of clicks inside a Run call matters. Later tests cover
 * trades between humans and with a bot, the property card, the side panel with pause, and bot
 * turns run directly through StartTurn and PlayerInJail.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Mortgage and release, houses and hotels, trades, the property card, the side panel and pause, bots.</summary>
public class ManageTests
{
    /// <summary>
    /// The board works out rent for whichever tile AppController.propertyInDiscussion names, so
    /// this helper sets that shared field before asking; the owner is passed as a seat id.
    /// </summary>
    static int Rent(int tile, int owner)
    {
        AppController.propertyInDiscussion = tile;
        return Play.Game.boardInstance.getPropertyRent(owner);
    }

    [Fact]
    public void MortgagePaysHalfThePriceOfAPickedPlot()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(0, 6, 8);
        // Before any plot is clicked, the dialog highlights the plots the seat can mortgage, here
        // both 6 and 8.
        string screen = play.Run("click MortgageDb", "screen");
        Assert.Contains("MortgageDialog/Title", screen);
        Assert.Contains("tile 6: highlighted", screen);
        Assert.Contains("tile 8: highlighted", screen);
        play.Run("click 6");
        // Tile 6 sells for 100, so mortgaging it adds half of that, 50, to the starting 1500. The
        // plot moves from the held list to the mortgaged list.
        Assert.Equal(1550, Play.Seat(0).cashInHand);
        Assert.Equal(new object[] { 8 }, Play.Seat(0).propertiesPlayerHolds.ToArray());
        Assert.Equal(new object[] { 6 }, Play.Seat(0).propertiesInMortgage.ToArray());
        Assert.True(Play.Tile(6).GetMortgageValue());
        // Cancelling the dialog removes every highlight and destroys the dialog object.
        Assert.DoesNotContain("highlighted", play.Run("click CancelMortgage", "screen"));
        Assert.Null(GameObject.Find("MortgageDialog"));
    }

    [Fact]
    public void ReleaseTakesTheFullPriceOrShowsTheCashDialog()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(0, 6, 8);
        play.Run("click MortgageDb", "click 6", "click 8", "click CancelMortgage", "click CloseCardData");
        string screen = play.Run("click ReleaseProperty", "screen");
        Assert.Contains("tile 6: highlighted", screen);
        play.Run("click 6", "click CancelReleasing");
        // The 1500 here is 1500 + 50 + 50 from the two mortgages, less the full price of 100 taken
        // to release tile 6.
        Assert.Equal(1500, Play.Seat(0).cashInHand);
        Assert.Contains(6, Play.Seat(0).propertiesPlayerHolds.ToArray());
        Assert.False(Play.Tile(6).GetMortgageValue());

        // With 50 in hand, the price of tile 8 cannot be paid, so the Not enough cash dialog opens
        // and tile 8 stays mortgaged with the cash unchanged.
        Play.Seat(0).cashInHand = 50;
        Assert.Contains("Not enough cash", play.Run("click ReleaseProperty", "click 8"));
        play.Run("click CloseNotEnoughtCoinsDb", "click CancelReleasing");
        Assert.True(Play.Tile(8).GetMortgageValue());
        Assert.Equal(50, Play.Seat(0).cashInHand);
        // Once both dialogs are closed, the seat can roll the dice again.
        Assert.True(AppController.canRollDice);
    }

    [Fact]
    public void HousesAndHotelsOnAWholeColourGroup()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(0, 1, 3);
        Play.Give(1, 6);
        // Seat 0 holds the whole group of tiles 1 and 3, so both are highlighted for building.
        string screen = play.Run("click MakeHouse", "screen");
        Assert.Contains("HouseDialog/Title", screen);
        Assert.Contains("tile 1: highlighted", screen);
        Assert.Contains("tile 3: highlighted", screen);
        Assert.Contains("tile 1: 1 house(s)", play.Run("click 1", "screen"));
        // One house costs 50 (1500 to 1450), and the rent of tile 1 with one house is 30.
        Assert.Equal(1450, Play.Seat(0).cashInHand);
        Assert.Equal(30, Rent(1, 0));

        Play.Seat(0).cashInHand = 10;
        // A refused purchase clears the highlights and builds nothing; both dialogs then have to
        // be closed before the next step.
        Assert.Contains("Not enough cash", play.Run("click 3"));
        screen = play.Run("screen");
        Assert.DoesNotContain("highlighted", screen);
        Assert.DoesNotContain("tile 3: 1 house(s)", screen);
        Assert.Equal(0, Play.Tile(3).GetNumberOfHousesMade());
        play.Run("click CloseNotEnoughtCoinsDb", "click StopHouseMaking");

        Play.Seat(0).cashInHand = 1500;
        // Cash is reset to 1500 first, so the drop to 1350 checks only the three further houses at
        // 50 each, which bring tile 1 to four.
        play.Run("click MakeHouse", "click 1", "click 1", "click 1", "click StopHouseMaking");
        Assert.Equal(4, Play.Tile(1).GetNumberOfHousesMade());
        Assert.Equal(1350, Play.Seat(0).cashInHand);
        Play.Seat(0).cashInHand = 10;
        // With 10 in hand the hotel is refused, and tile 1 keeps its four houses.
        Assert.Contains("Not enough cash", play.Run("click MakeHotel", "click 1"));
        screen = play.Run("click CloseNotEnoughtCoinsDb", "screen");
        Assert.Contains("tile 1: 4 house(s)", screen);
        Assert.DoesNotContain("tile 1: hotel", screen);
        Assert.Equal(10, Play.Seat(0).cashInHand);
        Play.Seat(0).cashInHand = 1350;
        Assert.Contains("tile 1: highlighted", play.Run("click MakeHotel", "screen"));
        // The hotel replaces the four houses on screen, costs 50 (1350 to 1300) and raises the
        // rent to 420.
        screen = play.Run("click 1", "click StopHotelMaking", "screen");
        Assert.Contains("tile 1: hotel", screen);
        Assert.DoesNotContain("tile 1: 4 house(s)", screen);
        Assert.Equal(1300, Play.Seat(0).cashInHand);
        Assert.Equal(420, Rent(1, 0));
        // Once the hotel stands, no plot has four houses, so MakeHotel shows the message and
        // highlights nothing.
        Assert.Contains("You must have 4 houses", play.Run("click MakeHotel"));
        Assert.DoesNotContain("highlighted", play.Run("screen"));
        play.Run("wait 2");

        // seat 1 holds one plot of three
        Play.Game.TurnOver();
        // TurnOver followed by PassTurnBtn hands the turn to seat 1, whose group is incomplete, so
        // MakeHouse is refused and tile 6 gets no house.
        Assert.Contains("You must own all properties of the same color", play.Run("click PassTurnBtn", "wait 1", "click MakeHouse"));
        Assert.Equal(0, Play.Tile(6).GetNumberOfHousesMade());
    }

    [Fact]
    public void ATradeSwapsPlotsAndCashOnAcceptAndNothingOnReject()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(0, 6);
        Play.Give(1, 8, 9);
        // The deal dialog names both seats and lists plots from both sides. HandlePlayers0, the
        // seat making the offer, is not listed as a partner.
        string deal = play.Run("click Deals", "click HandlePlayers1", "screen");
        Assert.Contains("DealsDb/CurrentPlayerName: Player1's", deal);
        Assert.Contains("DealsDb/OtherPlayerName: Player2's", deal);
        Assert.Contains("] Thorn Valley", deal);
        Assert.Contains("] Reed Marsh", deal);
        Assert.DoesNotContain("[HandlePlayers0]", deal);
        // After one plot is picked on each side, sliding to 100 shows that amount as the offering
        // seat's cash.
        Assert.Contains("DealsDb/MyMoney: 100$", play.Run("click Thorn Valley", "click Reed Marsh", "slide PlayerSlider 100"));
        play.Run("slide OtherPlayerSlider 30");
        // The offer text names both plots and both amounts before the other seat answers.
        Assert.Contains("OfferDb/Text: ' Player1' wants to swap Thorn Valley, and $100 With Reed Marsh, and $30 of 'Player2'", play.Run("click OfferBtnDealsDb"));
        Assert.Contains("'Player2' Accept a deal", play.Run("click Accept"));
        // On accept, plots and cash change hands: seat 0 ends with 1500 - 100 + 30 = 1430 and seat
        // 1 with 1500 + 100 - 30 = 1570. The plot seat 1 receives is appended after its remaining
        // tile 9.
        Assert.Equal(0, Play.Tile(8).ownerId);
        Assert.Equal(1, Play.Tile(6).ownerId);
        Assert.Equal(new object[] { 8 }, Play.Seat(0).propertiesPlayerHolds.ToArray());
        Assert.Equal(new object[] { 9, 6 }, Play.Seat(1).propertiesPlayerHolds.ToArray());
        Assert.Equal(1430, Play.Seat(0).cashInHand);
        Assert.Equal(1570, Play.Seat(1).cashInHand);
        Assert.Null(GameObject.Find("OfferDb"));

        // canRollDice is cleared here so that the last assert can show a rejection hands the dice
        // back after the wait.
        AppController.canRollDice = false;
        play.Run("click Deals", "click HandlePlayers1", "click Amber Falls", "click OfferBtnDealsDb");
        Assert.Contains("'Player2' Rejects a deal", play.Run("click Reject"));
        // A rejection closes the deal dialog and no plot moves.
        Assert.Null(GameObject.Find("DealsDb"));
        Assert.Equal(1, Play.Tile(9).ownerId);
        play.Run("wait 3");
        Assert.True(AppController.canRollDice);
    }

    [Fact]
    public void TheCashOfARejectedOfferDoesNotCarryIntoTheNext()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(0, 6);
        Play.Give(1, 8);
        // The first offer carries only slider cash and is rejected. The second offer picks plots
        // and sets no sliders.
        play.Run("click Deals", "click HandlePlayers1", "slide PlayerSlider 30", "slide OtherPlayerSlider 20", "click OfferBtnDealsDb", "click Reject");
        string offer = play.Run("click Deals", "click HandlePlayers1", "click Thorn Valley", "click Reed Marsh", "click OfferBtnDealsDb");
        // The second offer shows $0 on both sides and, once accepted, leaves both seats at 1500,
        // so the slider values were reset after the rejection.
        Assert.Contains("wants to swap Thorn Valley, and $0 With Reed Marsh, and $0 of", offer);
        play.Run("click Accept");
        Assert.Equal(1500, Play.Seat(0).cashInHand);
        Assert.Equal(1500, Play.Seat(1).cashInHand);
    }

    [Fact]
    public void ABotAnswersAnOfferByItsWorth()
    {
        var play = Play.NewGame("human", "bot");
        Play.Give(0, 39);
        Play.Give(1, 1, 3);
        // Asking the bot for Crubus Jungles with nothing in return is rejected. Adding Feared
        // Paradise makes it accept, and the owner asserts show that these names are tiles 1 and
        // 39.
        play.Run("click Deals", "click HandlePlayers1", "click Crubus Jungles");
        Assert.Contains("Rejects", play.Run("click OfferBtnDealsDb"));
        Assert.Equal(1, Play.Tile(1).ownerId);
        play.Run("click Deals", "click HandlePlayers1", "click Crubus Jungles", "click Feared Paradise");
        Assert.Contains("Accept", play.Run("click OfferBtnDealsDb"));
        Assert.Equal(0, Play.Tile(1).ownerId);
        Assert.Equal(1, Play.Tile(39).ownerId);
    }

    [Fact]
    public void ClickingAPlotShowsItsCard()
    {
        var play = Play.NewGame("human", "human");
        // Clicking a free plot opens its card with the price, rents and house price, and Owner
        // reads Free.
        string card = play.Run("click 6");
        Assert.Contains("Card/Name: Thorn Valley", card);
        Assert.Contains("Card/Title: For Sale:100", card);
        Assert.Contains("PropertyAttributes/RentWithOneHouse: $50", card);
        Assert.Contains("PropertyAttributes/HousePrice: $50", card);
        Assert.Contains("CardDataObject/Owner: Free", card);
        play.Run("click CloseCardData");
        Assert.Null(GameObject.Find("CardDataObject"));

        Play.Give(1, 6);
        play.Run("click 6");
        // The title Text is found by its place under CardDataObject, as the second child of the
        // first child. It still reads For Sale:100 after seat 1 owns the plot, while Owner shows
        // the seat's name.
        Text title = GameObject.Find("CardDataObject").transform.GetChild(0).GetChild(1).gameObject.GetComponent<Text>();
        Assert.Equal("For Sale:100", title.text);
        Assert.Equal("Player2", GameObject.Find("Owner").GetComponent<Text>().text);
        // Tile 12 opens the company card instead of the property card.
        Assert.Contains("CompanyAttributes/Rent", play.Run("click CloseCardData", "click 12"));
        play.Run("click CloseCardData", "click PauseGame");
        // While the game is paused, clicking a plot opens no card.
        Assert.DoesNotContain("Card/Name", play.Run("click 5"));
    }

    [Fact]
    public void TheSidePanelSlidesAndPauseHoldsTime()
    {
        var play = Play.NewGame("human", "human");
        // Each click on OpenSidePannel toggles the panel and swaps the button sprite between
        // panel_out and panel_in.
        Assert.Contains("SidePannel in", play.Run("click OpenSidePannel", "screen"));
        Assert.Equal("panel_out", GameObject.Find("OpenSidePannel").GetComponent<Image>().sprite.name);
        Assert.Contains("SidePannel out", play.Run("click OpenSidePannel", "screen"));
        Assert.Equal("panel_in", GameObject.Find("OpenSidePannel").GetComponent<Image>().sprite.name);

        Play.Game.dialogeInstance.ShowNotifiactaionDB("hello");
        // Pause holds time, so a dice click and five seconds change nothing: the notification
        // stays, the token stays on tile 0 and the seat can still roll.
        play.Run("click PauseGame", "click Dice", "wait 5");
        Assert.NotNull(GameObject.Find("NotificationDb"));
        Assert.Equal(0, Play.Seat(0).currentIndex);
        Assert.True(AppController.canRollDice);
        play.Run("click Resume", "wait 2");
        // After Resume the notification closes within two seconds, and the dice roll again.
        Assert.Null(GameObject.Find("NotificationDb"));
        Assert.Contains("dice:", play.Run("click Dice", "wait 2"));
    }

    [Fact]
    public void BotsPlayTheirTurnsUntilTheHumansTurn()
    {
        var play = Play.NewGame("human", "bot", "bot");
        // Seat 0 moves first. The loop then waits in five-second steps, at most 30 times, until
        // the turn is back with seat 0 and the dice are free, and the output must show both bots
        // landing.
        play.Roll(2, 2);
        string output = play.Run("click PassTurnBtn");
        for (int i = 0; i < 30 && !(AppController.currentTurnHolder == 0 && AppController.canRollDice); i++) output += play.Run("wait 5");
        Assert.Equal(0, AppController.currentTurnHolder);
        Assert.True(AppController.canRollDice);
        Assert.Contains("Player2 lands on", output);
        Assert.Contains("Player3 lands on", output);
    }

    [Fact]
    public void ABotBuysWhatItsCashCoversAndDeclinesTheRest()
    {
        var play = Play.NewGame("human", "bot");
        AppController.canRollDice = false;
        // The turn is handed to the bot by setting currentTurnHolder, and Play.Roll moves it with
        // fixed faces. A roll of 6 lands on tile 6, which the bot buys for 100, and the turn
        // returns to seat 0.
        AppController.currentTurnHolder = 1;
        play.Roll(4, 2);
        Assert.Equal(1, Play.Tile(6).ownerId);
        Assert.Equal(1400, Play.Seat(1).cashInHand);
        Assert.Equal(0, AppController.currentTurnHolder);

        AppController.canRollDice = false;
        AppController.currentTurnHolder = 1;
        Play.Seat(1).cashInHand = 50;
        // With 50 in hand, the bot rolls 2 from tile 6 to tile 8 and does not buy it, and no buy
        // dialog is left open.
        play.Roll(1, 1);
        Assert.Equal(8, Play.Seat(1).currentIndex);
        Assert.Equal(-1, Play.Tile(8).ownerId);
        Assert.Equal(0, AppController.currentTurnHolder);
        Assert.Null(GameObject.Find("BuyPropertyDb"));
    }

    [Fact]
    public void ABotBuildsHousesAndHotelsWithinItsCash()
    {
        var play = Play.NewGame("human", "bot");
        AppController.currentTurnHolder = 1;
        Play.Give(1, 1, 3, 6);
        Play.Seat(1).cashInHand = 120;
        // The bot holds the whole group of tiles 1 and 3 but only one plot of tile 6's group. With
        // 120 it builds one house each on 1 and 3 at 50 each, leaving 20, and then rolls, as the
        // running dice animator shows.
        Play.Game.aiInstance.StartTurn();
        Assert.Equal(1, Play.Tile(1).GetNumberOfHousesMade());
        Assert.Equal(1, Play.Tile(3).GetNumberOfHousesMade());
        Assert.Equal(0, Play.Tile(6).GetNumberOfHousesMade());
        Assert.True(Play.Tile(1).allHouses[0].activeSelf);
        Assert.Equal(20, Play.Seat(1).cashInHand);
        Assert.True(Play.Find<Dice>().GetComponent<Animator>().enabled);

        Play.Tile(1).SetNumberOfHousesMade(4);
        Play.Tile(3).SetNumberOfHousesMade(3);
        Play.Seat(1).cashInHand = 100;
        // With 100, tile 3 gets its fourth house and tile 1, already at four, gets a hotel, each
        // for 50, leaving 0.
        Play.Game.aiInstance.StartTurn();
        Assert.Equal(4, Play.Tile(3).GetNumberOfHousesMade());
        Assert.True(Play.Tile(1).IsHotelMade());
        Assert.True(Play.Tile(1).hotel.activeSelf);
        Assert.False(Play.Tile(3).IsHotelMade());
        Assert.Equal(0, Play.Seat(1).cashInHand);
    }

    [Fact]
    public void ABotInJailPaysTheFineOrRollsForADouble()
    {
        var play = Play.NewGame("human", "bot");
        AppController.currentTurnHolder = 1;
        Play.Seat(1).isInPrison = true;
        // With 1500 the bot pays the fine of 200 and is freed.
        Play.Game.aiInstance.PlayerInJail();
        Assert.False(Play.Seat(1).isInPrison);
        Assert.Equal(1300, Play.Seat(1).cashInHand);

        Play.Seat(1).isInPrison = true;
        Play.Seat(1).cashInHand = 150;
        // With 150 the bot cannot pay the fine, so it stays jailed, keeps its cash and rolls for a
        // double instead.
        Play.Game.aiInstance.PlayerInJail();
        Assert.True(Play.Seat(1).isInPrison);
        Assert.Equal(150, Play.Seat(1).cashInHand);
        Assert.True(Play.Find<Dice>().GetComponent<Animator>().enabled);
    }
}
