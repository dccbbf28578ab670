// Starts the game on scene 0 and reads the player's commands from standard input.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.Length > 1 && args[0] == "--prefs" ? args[1] : "playerprefs.txt";
        Console.WriteLine(Host.Commands);
        Host.Start(prefs);
        Host.Run(Console.In);
    }
}
