using System;
using UnityEngine;

/// <summary>
/// The start: `dotnet run --project play [folder]` reads commands, one a line, from standard input.
/// The folder holds the saved game and settings (default: beside the program).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length > 0) Application.persistentDataPath = args[0];
        var host = new Host(Console.Out);
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && host.Command(line)) { }
        return 0;
    }
}
