using System;
using UnityEngine;

/// <summary>
/// Starts the game and plays the actions read from standard input, one a line, until the input
/// ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Boot();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Actions.Run(line);
        }
    }
}
