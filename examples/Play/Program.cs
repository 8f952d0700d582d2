// Starts the game as a phone would: the first scene, GameLogo, holds the date check. Then it reads
// commands, one a line, from standard input (see Host.Command); a run begins behind the date
// check by loading another scene.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("GameLogo");
        Engine.Run(0.5f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.Command(line);
        }
    }
}
