/*
 * Plays turns with fixed dice faces through Play.Roll and checks where tokens land and how cash,
 * plots, jail flags and static AppController fields change. Seats are placed with Play.Place and
 * given plots with Play.Give, so each case starts from a known tile and balance. Card effects are
 * run one card at a time through ExecuteLuck and ExecuteBank and checked against tables of
 * expected tile and cash. Debts a seat cannot pay open the Not enough cash path, which is settled
 * after a mortgage or ended by bankruptcy.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Rolling and walking, buying, rent, tax and parking, jail, the cards, bankruptcy.</summary>
public class TurnTests
{
    [Fact]
    public void ClickingTheDiceRollsAndTheTokenWalksTheSum()
    {
        var play = Play.NewGame("human", "human");
        // Die1 alone is not a click target; the Dice object is.
        Assert.Contains("nothing", play.Run("click Die1"));
        string output = play.Run("click Dice", "wait 8");
        // The printed faces must add up to the landing tile, because the token starts on tile 0.
        // The first die's sprite is named after its face.
        Match roll = Regex.Match(output, @"dice: (\d) and (\d)\n(\w+) lands on tile (\d+)");
        Assert.True(roll.Success, output);
        int sum = int.Parse(roll.Groups[1].Value) + int.Parse(roll.Groups[2].Value);
        Assert.Equal(sum, int.Parse(roll.Groups[4].Value));
        Assert.Equal("die" + roll.Groups[1].Value, Play.Find<Dice>().transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(AppController.canRollDice);
    }

    [Fact]
    public void PassingStartPaysTwoHundredAndLandingOnItFourHundred()
    {
        var play = Play.NewGame("human", "human");
        Play.Place(0, 36);
        // From 36, a roll of 7 wraps to tile 3 (43 - 40) and passes start for 200, giving 1700.
        Assert.Contains("Player1 lands on tile 3", play.Roll(3, 4));
        Assert.Equal(1700, Play.Seat(0).cashInHand);

        play.Run("click CloseDB", "click PassTurnBtn", "wait 1");
        Play.Place(1, 36);
        // From 36, a roll of 4 ends exactly on tile 0, which pays 400, giving 1900.
        Assert.Contains("is At Start and Gets 400$", play.Roll(2, 2));
        Assert.Equal(0, Play.Seat(1).currentIndex);
        Assert.Equal(1900, Play.Seat(1).cashInHand);
    }

    [Fact]
    public void BuyingDecliningAndTooLittleCashEachEndTheTurn()
    {
        var play = Play.NewGame("human", "human");
        // A roll of 6 from tile 0 lands on tile 6, which is for sale at 100.
        string offer = play.Roll(4, 2);
        Assert.Contains("Card/Name: Thorn Valley", offer);
        Assert.Contains("Card/Title: For Sale:100", offer);
        Assert.Contains("PropertyAttributes/RentWithHotel: $700", offer);
        string bought = play.Run("click BuyProperty");
        // Buying opens the end-of-turn dialog together with a bought notice that closes after two
        // seconds.
        Assert.Contains("PassTurnDb/Title: Your turn is over", bought);
        Assert.NotNull(GameObject.Find("PropertyBoughtDb"));
        Assert.Equal(1400, Play.Seat(0).cashInHand);
        Assert.Equal(0, Play.Tile(6).ownerId);
        Assert.Contains(6, Play.Seat(0).propertiesPlayerHolds.ToArray());
        play.Run("wait 2");
        Assert.Null(GameObject.Find("PropertyBoughtDb"));

        play.Run("click PassTurnBtn", "wait 1");
        // Seat 1 rolls 8 to tile 8. Closing the offer declines it, and the plot stays unowned.
        play.Roll(5, 3);
        Assert.Contains("PassTurnDb/Title", play.Run("click CloseDB"));
        Assert.Equal(-1, Play.Tile(8).ownerId);
        Assert.Null(GameObject.Find("BuyPropertyDb"));

        play.Run("click PassTurnBtn", "wait 1");
        Play.Seat(0).cashInHand = 50;
        // Seat 0, on tile 6 with 50, rolls 3 to tile 9. The failed purchase also ends the turn.
        play.Roll(2, 1);
        string shortOfCash = play.Run("click BuyProperty");
        Assert.Contains("NotEnoughCashDb/Title: Not enough cash", shortOfCash);
        Assert.Contains("PassTurnDb/Title", shortOfCash);
        Assert.Equal(-1, Play.Tile(9).ownerId);
    }

    [Fact]
    public void RentGoesToTheOwnerUnlessTheOwnerIsInJail()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(1, 6);
        // Tile 6's rent with no houses is 10, which moves from seat 0 to seat 1.
        Assert.Contains("'Player1' Pays 10$ rent To 'Player2'", play.Roll(4, 2));
        Assert.Equal(1490, Play.Seat(0).cashInHand);
        Assert.Equal(1510, Play.Seat(1).cashInHand);

        play.Run("click PassTurnBtn", "wait 1");
        Play.Give(0, 8);
        Play.Seat(0).isInPrison = true;
        // Seat 1 rolls 8 from tile 0 to tile 8, which is owned by the jailed seat 0, so no rent is
        // paid.
        Assert.Contains("'Player1' Is In Jail", play.Roll(5, 3));
        Assert.Equal(1510, Play.Seat(1).cashInHand);
    }

    [Fact]
    public void RentByHousesHotelPortsAndCompanies()
    {
        var play = Play.NewGame("human", "human");
        Board board = Play.Game.boardInstance;
        AppController.propertyInDiscussion = 1;
        Play.Give(1, 1, 5, 12);
        // Seat 1 holds tile 1 but not tile 3, so the bare rent is 6. Three houses raise it to 240
        // and a hotel to 420.
        Assert.Equal(6, board.getPropertyRent(1));
        Play.Tile(1).SetNumberOfHousesMade(3);
        Assert.Equal(240, board.getPropertyRent(1));
        Play.Tile(1).SetHotelBool();
        Assert.Equal(420, board.getPropertyRent(1));

        AppController.propertyInDiscussion = 5;
        // Tile 5's rent grows with how many such tiles the owner holds: 25 for one, 100 for three,
        // 200 for four.
        Assert.Equal(25, board.getPropertyRent(1));
        Play.Give(1, 15, 25);
        Assert.Equal(100, board.getPropertyRent(1));
        Play.Give(1, 35);
        Assert.Equal(200, board.getPropertyRent(1));

        // Tile 12's rent multiplies the dice sum: 7 gives 28, four times the sum, and with tile 28
        // also held it gives 70, ten times the sum.
        AppController.propertyInDiscussion = 12;
        AppController.diceNumber = 3;
        AppController.diceNumber2 = 4;
        Assert.Equal(28, board.getPropertyRent(1));
        Play.Give(1, 28);
        Assert.Equal(70, board.getPropertyRent(1));
    }

    [Fact]
    public void RentShortOfCashIsPaidAfterAMortgageAndTheTurnEnds()
    {
        var play = Play.NewGame("human", "human");
        Play.Give(1, 6);
        Play.Give(0, 8);
        Play.Seat(0).cashInHand = 5;
        // Seat 0 has 5 against a rent of 10. Seat 1 is paid at once, and the debt stays with seat
        // 0.
        Assert.Contains("Not enough cash", play.Roll(4, 2));
        Assert.Equal(1510, Play.Seat(1).cashInHand);
        play.Run("click MortgageDb");
        Assert.Contains("tile 8: highlighted", play.Run("screen"));
        play.Run("click 8");
        // Mortgaging tile 8 adds 50. Cancelling the dialog then takes the 10 owed, leaving 45,
        // ends the turn and resets ownerIdPlayer to -1.
        Assert.Equal(55, Play.Seat(0).cashInHand);
        Assert.Contains("PassTurnDb/Title", play.Run("click CancelMortgage"));
        Assert.Equal(45, Play.Seat(0).cashInHand);
        Assert.Equal(-1, AppController.ownerIdPlayer);
    }

    [Fact]
    public void TaxesFillTheParkingPoolAndParkingEmptiesIt()
    {
        var play = Play.NewGame("human", "human");
        // A roll of 4 lands on tile 4, which charges a 200 tax.
        Assert.Contains("'Player1' Pays 200$ tax", play.Roll(2, 2));
        play.Run("click PassTurnBtn", "wait 1");
        Play.Place(1, 36);
        play.Roll(1, 1);
        // From 36, a roll of 2 lands on tile 38, which charges a 100 tax and brings the pool to
        // 300.
        Assert.Equal(1400, Play.Seat(1).cashInHand);
        Assert.Equal(300, AppController.allTaxCollected);
        play.Run("click PassTurnBtn", "wait 1");
        Play.Place(0, 16);
        // From 16, a roll of 4 lands on tile 20, which pays out the whole pool: 1300 + 300.
        Assert.Contains("'Player1' Gets 300$ TaxMoney", play.Roll(2, 2));
        Assert.Equal(1600, Play.Seat(0).cashInHand);
        Assert.Equal(0, AppController.allTaxCollected);

        // a tax the seat cannot pay is owed, and paid after a mortgage
        play.Run("click PassTurnBtn", "wait 1");
        Play.Place(1, 0);
        Play.Give(1, 6);
        Play.Seat(1).cashInHand = 150;
        // With 150 against the 200 tax on tile 4, seat 1 mortgages tile 6 for 50. Cancelling the
        // dialog then pays the 200, leaving 0.
        Assert.Contains("Not enough cash", play.Roll(2, 2));
        play.Run("click MortgageDb", "click 6");
        Assert.Contains("PassTurnDb/Title", play.Run("click CancelMortgage"));
        Assert.Equal(0, Play.Seat(1).cashInHand);

        // so is the drunk-driving fine
        play.Run("click PassTurnBtn", "wait 1");
        Play.Give(0, 8);
        Play.Seat(0).cashInHand = 10;
        // Luck card 13 takes 20, as the luck table's 1480 shows. Seat 0 has 10, mortgages tile 8
        // for 50 and ends with 40.
        Play.Find<Luck>().ExecuteLuck(13);
        Assert.Contains("Not enough cash", play.Run("wait 3"));
        play.Run("click MortgageDb", "click 8");
        Assert.Contains("PassTurnDb/Title", play.Run("click CancelMortgage"));
        Assert.Equal(40, Play.Seat(0).cashInHand);
    }

    [Fact]
    public void JailFineDoublesAndPrisonCard()
    {
        var play = Play.NewGame("human", "human");
        Play.Place(0, 26);
        // From 26, a roll of 4 lands on tile 30, which sends the token to tile 10 and jails it
        // without charge.
        Assert.Contains("Is Goin to Jail", play.Roll(2, 2, 10));
        Assert.Equal(10, Play.Seat(0).currentIndex);
        Assert.True(Play.Seat(0).isInPrison);
        Assert.Equal(1500, Play.Seat(0).cashInHand);

        play.Run("click PassTurnBtn", "wait 1");
        // Seat 1's turn is ended, so seat 0 begins its turn in jail and the jail dialog opens.
        EndTurn(play);
        Assert.NotNull(GameObject.Find("JailDb"));
        // Paying the fine costs 200 and frees the seat, which can then roll.
        Assert.Contains("Paid Fine and is Free", play.Run("click PayFineBtn", "wait 3"));
        Assert.Equal(1300, Play.Seat(0).cashInHand);
        Assert.False(Play.Seat(0).isInPrison);
        Assert.True(AppController.canRollDice);

        // rolling for a double: a miss ends the turn in jail, a double frees and moves
        Play.Seat(0).isInPrison = true;
        // The first call ends seat 0's turn and the second ends seat 1's, which brings seat 0 back
        // to its turn while jailed.
        EndTurn(play);
        EndTurn(play);
        play.Run("click PlayForDoubleBtn");
        // A roll of 1 and 2 is not a double, so the seat stays on tile 10.
        Assert.Contains("is In jail", play.Roll(1, 2));
        Assert.Equal(10, Play.Seat(0).currentIndex);
        play.Run("click PassTurnBtn", "wait 1");
        EndTurn(play);
        play.Run("click PlayForDoubleBtn");
        // A double of 3 and 3 frees the seat and moves it 6, from tile 10 to 16.
        play.Roll(3, 3);
        Assert.False(Play.Seat(0).isInPrison);
        Assert.Equal(16, Play.Seat(0).currentIndex);

        // a held prison card is used first
        Play.Seat(1).isInPrison = true;
        Play.Seat(1).hasPrisonFreeCard = 1;
        play.Run("click CloseDB");
        // Passing the turn to the jailed seat 1 spends its prison card first, which frees it and
        // leaves the dice free.
        Assert.Contains("You used Your Prison Card", play.Run("click PassTurnBtn"));
        play.Run("wait 3");
        Assert.Equal(0, Play.Seat(1).hasPrisonFreeCard);
        Assert.False(Play.Seat(1).isInPrison);
        Assert.True(AppController.canRollDice);
    }

    /// <summary>The turn holder's turn ends as every turn does, and the next one begins.</summary>
    static void EndTurn(Play play)
    {
        // TurnOver marks the current turn as done, so PassTurnBtn can hand the turn to the next
        // seat.
        Play.Game.TurnOver();
        play.Run("click PassTurnBtn", "wait 1");
    }

    [Fact]
    public void EachLuckCardDoesWhatItSays()
    {
        // card: tile and cash after it, from tile 22 with 1500, owning three houses on tile 1 and a hotel on 3
        int[,] expected = {
            { 11, 1700 }, { 10, 1500 }, { 22, 1500 }, { 22, 1225 }, { 19, 1500 }, { 24, 1500 }, { 22, 1350 }, { 15, 1700 },
            { 22, 1650 }, { 39, 1500 }, { 0, 1900 }, { 22, 1650 }, { 22, 1550 }, { 22, 1480 }, { 22, 1485 }, { 22, 1105 } };
        // Each card runs on a fresh game, so one card's effect cannot reach the next. The tuple
        // includes the card number, so a failure names the card.
        for (int card = 0; card < 16; card++)
        {
            var play = Play.NewGame("human", "human");
            Play.Give(0, 1, 3);
            Play.Tile(1).SetNumberOfHousesMade(3);
            Play.Tile(3).SetNumberOfHousesMade(4);
            Play.Tile(3).SetHotelBool();
            Play.Place(0, 22);
            Play.Find<Luck>().ExecuteLuck(card);
            play.Run("wait 12");
            // Cards 0 and 7 move past start and add 200 (1700). Card 10 ends on tile 0, which pays
            // 400 (1900). Card 9 reaches tile 39 without passing start.
            Assert.Equal((card, expected[card, 0], expected[card, 1]), (card, Play.Seat(0).currentIndex, Play.Seat(0).cashInHand));
            Assert.Equal(card == 1, Play.Seat(0).isInPrison);
            Assert.Equal(card == 2 ? 1 : 0, Play.Seat(0).hasPrisonFreeCard);
        }
    }

    [Fact]
    public void TheDecksDealEachCardOnceBeforeReshuffling()
    {
        var play = Play.NewGame("human", "human");
        var luckTexts = new System.Collections.Generic.HashSet<string>();
        var bankTexts = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 16; i++)
        {
            // Sixteen draws from each deck give sixteen distinct texts, so no card repeats before
            // its deck is used up.
            Play.Find<Luck>().GetLuck();
            luckTexts.Add(GameObject.Find("NotificationLuck").transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text);
            Play.Game.bankInstance.GetBankCard();
            bankTexts.Add(GameObject.Find("NotificationBank").transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text);
        }
        Assert.Equal(16, luckTexts.Count);
        Assert.Equal(16, bankTexts.Count);
    }

    [Fact]
    public void EachBankCardDoesWhatItSays()
    {
        // card: tile and cash after it, from tile 17 with 1500; the birthday takes 10 from the other seat in play
        int[,] expected = {
            { 17, 1510 }, { 17, 1520 }, { 17, 1400 }, { 17, 1450 }, { 0, 1900 }, { 17, 1490 }, { 17, 1510 }, { 1, 1700 },
            { 17, 1600 }, { 17, 1525 }, { 17, 1700 }, { 17, 1450 }, { 17, 1550 }, { 17, 1600 }, { 10, 1500 }, { 17, 1500 } };
        for (int card = 0; card < 16; card++)
        {
            var play = Play.NewGame("human", "human");
            Play.Place(0, 17);
            Play.Game.bankInstance.ExecuteBank(card);
            play.Run("wait 12");
            // Card 7 moves from 17 to tile 1 and passes start for 200. Card 4 lands on start for
            // 400. Card 6, the birthday, takes 10 from seat 1.
            Assert.Equal((card, expected[card, 0], expected[card, 1]), (card, Play.Seat(0).currentIndex, Play.Seat(0).cashInHand));
            Assert.Equal(card == 6 ? 1490 : 1500, Play.Seat(1).cashInHand);
            Assert.Equal(card == 14, Play.Seat(0).isInPrison);
            Assert.Equal(card == 15 ? 1 : 0, Play.Seat(0).hasPrisonFreeCard);
        }
    }

    [Fact]
    public void ABirthdayPayerShortOfCashMortgagesAndTheCollectionGoesOn()
    {
        var play = Play.NewGame("human", "human", "human");
        Play.Give(1, 8);
        Play.Seat(1).cashInHand = 5;
        // The birthday makes seat 1, which has only 5, owe 10, so the turn moves to seat 1 while
        // it mortgages.
        Play.Game.bankInstance.ExecuteBank(6);
        Assert.Contains("Not enough cash", play.Run("wait 3"));
        Assert.Equal(1, AppController.currentTurnHolder);
        play.Run("click MortgageDb", "click 8");
        // Mortgaging tile 8 for 50 covers the 10 owed, leaving 45. The collection then goes on
        // with seat 2, seat 0 receives 20, and currentTurnHolder and turnShifter return to 0 and
        // -1.
        Assert.Equal(45, Play.Seat(1).cashInHand);
        Assert.Equal(1490, Play.Seat(2).cashInHand);
        Assert.Equal(1520, Play.Seat(0).cashInHand);
        Assert.Equal(0, AppController.currentTurnHolder);
        Assert.Equal(-1, AppController.turnShifter);

        // a later mortgage is only a mortgage
        Play.Give(0, 6);
        // A later mortgage of tile 6 only adds 50 to seat 0 and takes nothing from seat 1.
        play.Run("wait 3", "click MortgageDb", "click 6", "click CancelMortgage");
        Assert.Equal(1570, Play.Seat(0).cashInHand);
        Assert.Equal(45, Play.Seat(1).cashInHand);
        Assert.Equal(0, AppController.currentTurnHolder);
    }

    [Fact]
    public void BankruptSeatsLeaveAndTheLastOneWins()
    {
        var play = Play.NewGame("human", "off", "human", "human");
        Play.Give(0, 8);
        Play.Give(2, 6, 11);
        Play.Tile(6).SetNumberOfHousesMade(1);
        Play.Tile(6).allHouses[0].SetActive(true);
        // Seat 0 rolls 4 onto the tax on tile 4. The pass skips the off seat 1 and gives the turn
        // to seat 2.
        play.Roll(2, 2);
        play.Run("click PassTurnBtn", "wait 1");
        Assert.Equal(2, AppController.currentTurnHolder);
        play.Run("click MortgageDb", "click 11", "click CancelMortgage", "click CloseCardData");
        Play.Seat(2).cashInHand = 5;
        // Seat 2 has 5 and rolls 8 onto tile 8, which seat 0 owns.
        Assert.Contains("Not enough cash", play.Roll(4, 4));
        // Going bankrupt shows an ad, removes the seat's row and token, frees its plots, clears
        // the mortgage on tile 11 and the house on tile 6, and passes the turn to seat 3.
        Assert.Contains("[ad]", play.Run("click GoBankRuptPlayer", "wait 1"));
        Assert.Null(GameObject.Find("PlayerRow2"));
        Assert.False(Play.Seat(2).GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(-1, Play.Tile(6).ownerId);
        Assert.Equal((-1, false), (Play.Tile(11).ownerId, Play.Game.boardInstance.ReturnMortgageValue(11)));
        Assert.DoesNotContain("tile 6: 1 house(s)", play.Run("screen"));
        Assert.Equal(3, AppController.currentTurnHolder);

        // what seat 2 owed is not charged to the next seat that mortgages
        Play.Give(3, 9);
        play.Run("click MortgageDb", "click 9", "click CancelMortgage");
        // Seat 3 mortgages tile 9 for 60, and nothing is taken from it for seat 2's debt.
        Assert.Equal(1560, Play.Seat(3).cashInHand);

        // a birthday leaves out the off seat and the bankrupt one, who has $5
        Play.Game.bankInstance.ExecuteBank(6);
        play.Run("wait 3");
        // Seat 3's birthday brings in only 10: seat 1 is off and bankrupt seat 2 keeps its 5, so
        // seat 0 is the one payer.
        Assert.Equal((3, 1570, 1500, 5), (AppController.currentTurnHolder, Play.Seat(3).cashInHand, Play.Seat(1).cashInHand, Play.Seat(2).cashInHand));

        Play.Game.dialogeInstance.ShowNotEnoughCashDb(true);
        // When seat 3 also goes bankrupt, seat 0 is the last seat left and is named the winner.
        Assert.Contains("GameOverDb/Winner: 'Player1' is The Winner", play.Run("click GoBankRuptPlayer"));
    }

    [Fact]
    public void ABotThatCannotPayGoesBankrupt()
    {
        var play = Play.NewGame("human", "bot");
        Play.Give(0, 6);
        Play.Seat(1).cashInHand = 5;
        AppController.currentTurnHolder = 1;
        // The bot has 5 when it lands on tile 6, which seat 0 owns, so it goes bankrupt. With only
        // two seats, seat 0 wins, and an ad is shown.
        string output = play.Roll(4, 2);
        Assert.Contains("[ad]", output);
        Assert.Contains("'Player1' is The Winner", output);
        Assert.True(Play.Seat(1).isBankRupt);
    }
}
