/*
 * Checks the program from its start: the splash timing, the main menu buttons, the ads shown
 * before the seat screen, seat selection and naming, the layout of a new game, and saving and
 * continuing. Most tests begin on a given scene through new Play(n) or Play.NewGame. The last test
 * clears the shared static state on the same data folder and reads the saved game back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The splash, the main menu, the seats, a new game, and save and continue.</summary>
public class StartTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterFiveSeconds()
    {
        var play = new Play();
        // The splash loads the main menu at five seconds of game time: nothing has loaded at 4.9,
        // and the scene line appears 0.1 later.
        Assert.DoesNotContain("mainmenu", play.Run("wait 4.9"));
        Assert.Contains("== scene mainmenu ==", play.Run("wait 0.1"));
    }

    [Fact]
    public void MenuButtonsSoundHelpVideoAndQuit()
    {
        var play = new Play(1);
        // The sound button cannot be clicked at 2.9 seconds on the menu. From 3.0 on, each click
        // toggles isMusic and swaps the sprite.
        Assert.Contains("nothing to click named SoundOnOff", play.Run("wait 2.9", "click SoundOnOff"));
        play.Run("wait 0.1", "click SoundOnOff");
        Assert.False(AppController.isMusic);
        Assert.Equal("sound_off", GameObject.Find("SoundOnOff").GetComponent<Image>().sprite.name);
        play.Run("click SoundOnOff");
        Assert.True(AppController.isMusic);
        Assert.Equal("sound_on", GameObject.Find("SoundOnOff").GetComponent<Image>().sprite.name);

        Assert.Contains("HowToPlayDb/Text:", play.Run("click HowToPlay_Fun"));
        play.Run("click CrossDB_Fun");
        Assert.Null(GameObject.Find("HowToPlayDb"));
        Assert.Contains("open url: https://", play.Run("click OpenYouTubeLink"));
        // CloseDb quits the application and sets Engine.QuitRequested.
        Assert.Contains("application quit", play.Run("click CloseDb"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PlayShowsAnAdThenTheSeats()
    {
        var play = new Play(1);
        // A Chartboost interstitial is requested up front. The first MenuPlay still shows the
        // AdMob ad and sets chartBoostMainMenu, and the next visit shows the Chartboost ad.
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Static);
        string first = play.Run("wait 3", "click MenuPlay");
        Assert.Contains("[ad] AdMob interstitial", first);
        Assert.Contains("== scene Selection ==", first);
        Assert.True(AppController.chartBoostMainMenu);

        play.Run("click BackBtn", "wait 3");
        Assert.Contains("[ad] Chartboost interstitial at Static", play.Run("click MenuPlay"));

        // With the RemoveAds preference at 1, MenuPlay goes to the seats with no ad.
        PlayerPrefs.SetInt("RemoveAds", 1);
        play.Run("click BackBtn", "wait 3");
        string paid = play.Run("click MenuPlay");
        Assert.DoesNotContain("[ad]", paid);
        Assert.Contains("Selection", paid);
    }

    [Fact]
    public void SeatsCycleNameAndStartOnlyWithAHumanAndTwoSeats()
    {
        var play = new Play(2);
        // Each click cycles a seat from human to bot to off and back to human. Five clicks leave
        // seat 1 off, which is stored as 2 in player_States, while human seats are stored as 0.
        play.Run("click SelectPlayer1");
        Assert.Equal("bot", GameObject.Find("SelectPlayer1").transform.GetChild(0).gameObject.GetComponent<Image>().sprite.name);
        play.Run("click SelectPlayer1");
        Assert.Equal("off", GameObject.Find("SelectPlayer1").transform.GetChild(0).gameObject.GetComponent<Image>().sprite.name);
        play.Run("click SelectPlayer1", "click SelectPlayer1", "click SelectPlayer1");
        Assert.Equal(new[] { 0, 2, 0, 0, 0, 0 }, AppController.player_States);

        // seats 2 to 5 off and seat 0 a bot: no human
        for (int i = 2; i < 6; i++) play.Run("click SelectPlayer" + i, "click SelectPlayer" + i);
        // Seat 0 is now a bot and every other seat is off, so with no human and only one seat the
        // game does not start and the scene stays on Selection.
        play.Run("click SelectPlayer0", "click ShowNewGameWarning", "click StartGametrue");
        Assert.Equal("Selection", Engine.SceneName);
        play.Run("click CancelWarning");
        Assert.Null(GameObject.Find("NewGameWarningDb"));

        play.Run("click ShowComingSoonDb");
        Assert.NotNull(GameObject.Find("ComingSoonDb"));
        play.Run("wait 0.7");
        // The coming-soon dialog closes by itself within 0.7 seconds.
        Assert.Null(GameObject.Find("ComingSoonDb"));

        // a human and a bot, one name typed: the bot in seat 3 is named past the two seats that are off
        play.Run("click SelectPlayer0", "click SelectPlayer0", "click SelectPlayer3", "click SelectPlayer3");
        // Two more clicks turn seat 0 from bot to human, and two turn seat 3 from off to bot.
        play.Run("type Name0 Ann", "click ShowNewGameWarning");
        Assert.Contains("== scene GamePlay ==", play.Run("click StartGametrue"));
        Assert.Equal("Ann", AppController.playerNames[0]);
        // The bot in seat 3 is named Player2, by its number among seats in play rather than by its
        // seat index.
        Assert.Equal("Player2", AppController.playerNames[3]);
        // The back button on a fresh seat screen returns to the main menu.
        Assert.Contains("== scene mainmenu ==", new Play(2).Run("click BackBtn"));
    }

    [Fact]
    public void NewGameShowsTheSeatsInPlayAndSeatZeroRolls()
    {
        var play = Play.NewGame("human", "off", "bot");
        string screen = play.Run("screen");
        Assert.Contains("PlayerRow0/Name: Player1", screen);
        Assert.Contains("PlayerRow2/Name: Player2", screen);
        Assert.Contains("PlayerRow2/Cash: $1500", screen);
        Assert.DoesNotContain("PlayerRow1", screen);
        // The asserted 300 - 60 places seat 2's row one 60-unit step down, as the second row
        // shown, so the off seat takes no place.
        Assert.Equal(300 - 60, ((RectTransform)Play.Game.allPlayersValue[2].transform).anchoredPosition.y);
        Assert.Equal(0, AppController.currentTurnHolder);
        Assert.True(AppController.canRollDice);
        Assert.Contains("RollHint/Text: Click the dice to roll", screen);
    }

    [Fact]
    public void ReplayOnAFolderWithNoSavedGameLoadsTheSeats()
    {
        var play = Play.NewGame("human", "human");
        // With no saved game, Replay goes to the seat screen and the saved flag reads 0.
        Assert.Contains("== scene Selection ==", play.Run("click PauseGame", "click Replay"));
        Assert.Equal(0, PrefManager.GetGameSavedValue());
    }

    [Fact]
    public void HomeSavesAndContinueResumesAfterARestart()
    {
        var play = Play.NewGame("human", "human");
        // Seat 0 rolls 5 to tile 5 and seat 1 rolls 6 to tile 6, and each buys its plot. Tile 6
        // then gets two houses set directly, and tile 5 is mortgaged.
        play.Roll(3, 2);
        play.Run("click BuyProperty", "wait 3", "click PassTurnBtn", "wait 1");
        play.Roll(4, 2);
        play.Run("click BuyProperty", "wait 3", "click PassTurnBtn", "wait 1");
        Play.Tile(6).SetNumberOfHousesMade(2);
        Play.Tile(6).allHouses[0].SetActive(true);
        Play.Tile(6).allHouses[1].SetActive(true);
        AppController.allTaxCollected = 300;
        play.Run("click MortgageDb", "click 5", "click CancelMortgage", "click CloseCardData");
        Assert.Contains("PauseDb/Title: Paused", play.Run("click PauseGame"));
        // Pause sets timeScale to 0. Home saves the game, returns to the menu and sets timeScale
        // back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("== scene mainmenu ==", play.Run("click Home"));
        Assert.Equal(1, Time.timeScale);

        // a new start of the program on the same folder
        Play.Restart();
        new Host(play.Output);
        Engine.LoadNow(2);
        string resumed = play.Run("click StartGamefalse", "wait 1", "screen");
        Assert.Contains("token Player1 on tile 5 $1400", resumed);
        Assert.Contains("token Player2 on tile 6 $1400", resumed);
        Assert.Contains("tile 6: 2 house(s)", resumed);
        Assert.Equal(1, Play.Tile(6).ownerId);
        Assert.Equal(0, Play.Tile(5).ownerId);
        Assert.Equal(2, Play.Tile(6).GetNumberOfHousesMade());
        Assert.Equal(300, AppController.allTaxCollected);
        Assert.Equal(0, AppController.currentTurnHolder);
        Assert.True(AppController.canRollDice);
        // Exactly two tokens are listed, one per seat in play, and tile 5 is still mortgaged,
        // since release highlights it.
        Assert.Equal(2, resumed.Split("  token ").Length - 1);
        Assert.Contains("tile 5: highlighted", play.Run("click ReleaseProperty", "screen"));
        play.Run("click CancelReleasing");

        play.Run("click PauseGame", "click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AppController.isExitDialoge);
        // Replay clears the saved game, so continuing afterwards stays on the seat screen.
        Assert.Contains("== scene Selection ==", play.Run("click PauseGame", "click Replay"));
        Assert.Equal(0, PrefManager.GetGameSavedValue());
        play.Run("click StartGamefalse");
        Assert.Equal("Selection", Engine.SceneName);
    }
}
