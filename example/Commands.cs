using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Turns the player's typed commands into the engine's input, each running at least one frame.
    /// An object is named as NAME, or NAME#N for the N-th of several with that name.
    /// </summary>
    public sealed class Commands
    {
        private static readonly Dictionary<string, Action<GameObject>> PointerCommands = new()
        {
            ["enter"] = Engine.PointerEnter,
            ["exit"] = Engine.PointerExit,
            ["press"] = Engine.PointerDown,
            ["release"] = Engine.PointerUp,
        };

        private readonly TextWriter _output;

        public Commands(TextWriter output) => _output = output;

        public const string Help = "click NAME | key K | enter NAME | exit NAME | press NAME | release NAME | " +
            "drag NAME to NAME | drag NAME to nothing | wait SECONDS | show | help | quit";

        public void Run(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            try
            {
                Execute(words);
            }
            catch (Exception e) when (e is ArgumentException or FormatException)
            {
                _output.WriteLine(e.Message);
                Engine.Frame();
            }
        }

        private void Execute(string[] words)
        {
            var argument = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "click":
                    var target = Find(argument);
                    Engine.Frame(() =>
                    {
                        if (!Engine.Click(target)) _output.WriteLine($"{argument} can't be clicked");
                    });
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(argument, true));
                    Engine.Frame();
                    break;
                case var word when PointerCommands.TryGetValue(word, out var pointer):
                    var pointed = Find(argument);
                    Engine.Frame(() => pointer(pointed));
                    break;
                case "drag" when words.Length == 4 && words[2] == "to":
                    var dragged = Find(argument);
                    var over = words[3] == "nothing" ? null : Find(words[3]);
                    Engine.Frame(() => Engine.Drag(dragged, over));
                    break;
                case "wait":
                    var frames = (int)Math.Ceiling(float.Parse(argument, CultureInfo.InvariantCulture) / Time.FrameStep - 1e-4);
                    for (var i = 0; i < Math.Max(frames, 1) && !Engine.QuitRequested; i++) Engine.Frame();
                    break;
                case "show":
                    Engine.Frame();
                    Show();
                    break;
                case "help":
                    _output.WriteLine(Help);
                    break;
                default:
                    _output.WriteLine($"Unknown command. {Help}");
                    break;
            }
        }

        /// <summary>
        /// Finds an active object by its name; NAME#2 is the second of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = (name ?? string.Empty).Split('#');
            var index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
            return Engine.SceneObjects.Where(o => o.activeInHierarchy && o.name == parts[0]).Skip(index).FirstOrDefault()
                ?? throw new ArgumentException($"No active object named {name}");
        }

        /// <summary>
        /// Prints every active text, slider and image with its object's name, the buttons, and the
        /// open windows.
        /// </summary>
        private void Show()
        {
            var objects = Engine.SceneObjects.Where(o => o.activeInHierarchy).ToList();
            foreach (var gameObject in objects)
            {
                if (gameObject.TryGetComponent(out TMP_Text text))
                {
                    var color = text.color.Equals(Color.white) ? string.Empty : $" {text.color}";
                    _output.WriteLine($"{gameObject.name}: \"{text.text}\"{color}");
                }
                if (gameObject.TryGetComponent(out Slider slider)) _output.WriteLine($"{gameObject.name}: slider {slider.value:0.##}");
                if (gameObject.TryGetComponent(out Image image))
                {
                    _output.WriteLine($"{gameObject.name}: image {image.sprite?.name ?? "blank"}, {image.color}, fill {image.fillAmount:0.##}");
                }
            }
            _output.WriteLine("buttons: " + string.Join(", ", objects.Where(o => o.TryGetComponent(out Button b) && b.interactable).Select(o => o.name)));
            _output.WriteLine("windows open: " + string.Join(", ", objects.Where(o => o.TryGetComponent(out Window _)).Select(o => o.name)));
        }
    }
}
