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
            bool done;
            try
            {
                done = Host.Do(move);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                done = false;
            }
            Console.Write(done ? Host.Show() : "unknown move: " + move + "\n");
        }
        PlayerPrefs.Save();
    }
}
