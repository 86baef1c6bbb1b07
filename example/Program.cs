// Starts the game: the Game scene, then the player's moves from standard input, one a line (see README).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.Write(Host.Show());
        string move;
        while ((move = Console.ReadLine()) != null)
        {
            Console.Write(Host.Do(move) ? Host.Show() : "unknown move: " + move + "\n");
        }
        // Saving at end of input is what carries progress to the next run.
        PlayerPrefs.Save();
    }
}
