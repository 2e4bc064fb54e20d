using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program's host in this process, as `dotnet run --project play` does, on a folder of
/// its own, and drives it with the same commands.
/// </summary>
public class Play
{
    static readonly string folder = Path.Combine(Path.GetTempPath(), "plots-tests-" + Environment.ProcessId, "data");
    public readonly StringWriter Output = new StringWriter();
    public readonly Host Host;

    /// <summary>A fresh program start: static state as at launch, no saved game.</summary>
    public Play(int scene = 0)
    {
        Application.persistentDataPath = folder;
        if (Directory.Exists(Path.GetDirectoryName(folder))) Directory.Delete(Path.GetDirectoryName(folder), true);
        Restart();
        Time.timeScale = 1;
        Engine.Errors.Clear();
        Engine.QuitRequested = false;
        Host = new Host(Output);
        Engine.LoadNow(scene);
        Engine.Frame();
    }

    /// <summary>The shared static state as a new start of the program has it.</summary>
    public static void Restart()
    {
        foreach (var field in typeof(AppController).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        AppController.isMusic = true;
        AppController.ownerIdPlayer = -1;
        AppController.turnShifter = -1;
        AppController.playerRecievingOffer = -1;
    }

    /// <summary>Runs command lines; returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = Output.GetStringBuilder().Length;
        foreach (string command in commands) Host.Command(command);
        Assert.Empty(Engine.Errors);
        return Output.ToString().Substring(start);
    }

    /// <summary>From the seat screen: seats as "human", "bot" or "off", then a new game.</summary>
    public static Play NewGame(params string[] seats)
    {
        var play = new Play(2);
        for (int i = 0; i < 6; i++)
        {
            string state = i < seats.Length ? seats[i] : "off";
            for (int clicks = state == "human" ? 0 : state == "bot" ? 1 : 2; clicks > 0; clicks--) play.Run("click SelectPlayer" + i);
        }
        play.Run("click ShowNewGameWarning", "click StartGametrue", "wait 1");
        return play;
    }

    public static T Find<T>() where T : Component
    {
        return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    public static GameManager Game { get { return Find<GameManager>(); } }
    public static Player Seat(int id) { return Game.playerManagerInstance.allPlayers[id]; }
    public static Plot Tile(int tile) { return Game.boardInstance.allProperties[tile].GetComponent<Plot>(); }

    /// <summary>What the dice give when their roll ends, with these faces.</summary>
    public string Roll(int die1, int die2, float seconds = 8)
    {
        AppController.canRollDice = false;
        AppController.diceNumber = die1;
        AppController.diceNumber2 = die2;
        Game.RequestPlayerMovement();
        return Run("wait " + seconds);
    }

    /// <summary>Puts a seat's token on a tile, as a walk there would leave it.</summary>
    public static void Place(int id, int tile)
    {
        Seat(id).currentIndex = tile;
        Seat(id).holdingIndex = tile;
        Seat(id).transform.position = Game.GetPosOfTile(tile);
    }

    /// <summary>Gives a plot to a seat, as buying it does.</summary>
    public static void Give(int id, params int[] tiles)
    {
        foreach (int tile in tiles)
        {
            Game.boardInstance.BuyProperty(id, tile);
            Game.playerManagerInstance.SetPlayerProperty(tile, id);
        }
    }
}
