using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// Plays the engine's part: registers the two scenes, loads the opening and runs frames on the
    /// player's typed commands until quit, Application.Quit or the end of input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            SceneManager.LoadScene(0);
            Engine.Frame();
            Engine.Frame();
            Console.WriteLine(Commands.Help);
            var commands = new Commands(Console.Out);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                commands.Run(line);
            }
        }
    }
}
