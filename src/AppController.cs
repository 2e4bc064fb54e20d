using System.Collections;

/// <summary>
/// Shared static state that the scenes and managers read and write. Ids of -1 mean "none".
/// </summary>
public class AppController
{
    public static int currentTurnHolder;
    public static bool canRollDice;
    public static bool isExitDialoge;
    public static bool isMusic = true;
    public static int diceNumber;
    public static int diceNumber2;
    public static int propertyInDiscussion;
    public static string[] playerNames;
    public static int[] player_States;
    public static bool isNewGame;
    public static int allTaxCollected;

    //rent or fine still owed after the not enough cash dialog
    public static int ownerIdPlayer = -1;
    public static int amountToBePaid;

    //birthday player while a birthday collection waits for a payer
    public static int turnShifter = -1;

    //trade dialog
    public static ArrayList playerPropertiesInDeal;
    public static ArrayList otherPlayerPropertiesInDeal;
    public static int playerRecievingOffer = -1;
    public static int playerCashForOffer;
    public static int otherPlayerCashForOffer;

    public static bool chartBoostMainMenu;
}
