using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the engine's part for one scene built in code. Each input line is a step of
/// frames; after it the screen (when it changed) and the scene's status are printed.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var status = Scenes.Build(args[0], args.Length > 1 ? args[1] : null);
        string line = "", shown = "";
        do
        {
            Step(line);
            var screen = string.Join("\n", GUI.drawn);
            if (screen != shown)
                Console.WriteLine(shown = screen);
            Console.WriteLine("# " + status());
        } while (SceneManager.requested == null && (line = Console.ReadLine()) != null);

        if (SceneManager.requested != null)
            Console.WriteLine("load level " + SceneManager.requested);
        foreach (var pref in PlayerPrefs.values)
            Console.WriteLine($"{pref.Key} = {pref.Value}");
    }

    /// <summary>
    /// Plays one line: key names held through the step and pressed on its first frame, tap X Y,
    /// click X Y, send NAME, set KEY VALUE, shoot PART, and a number of frames (1 if none).
    /// </summary>
    public static void Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        Vector2? tap = null;
        Input.held.Clear();
        for (int i = 0; i < words.Length; i++)
        {
            switch (words[i])
            {
                case "tap":
                    tap = new Vector2(float.Parse(words[++i]), float.Parse(words[++i]));
                    break;
                case "click":
                    GUI.click = new Vector2(float.Parse(words[++i]), float.Parse(words[++i]));
                    break;
                case "send":
                    var message = words[++i];
                    Engine.Live().ForEach(o => o.SendMessage(message));
                    break;
                case "set":
                    var key = words[++i];
                    var value = words[++i];
                    if (int.TryParse(value, out var number))
                        PlayerPrefs.SetInt(key, number);
                    else
                        PlayerPrefs.SetString(key, value);
                    break;
                case "shoot":
                    Scenes.Shoot(words[++i]);
                    break;
                default:
                    if (int.TryParse(words[i], out var count))
                        frames = count;
                    else
                        Input.held.Add(Enum.Parse<KeyCode>(words[i]));
                    break;
            }
        }

        // A tap begins on the first frame and ends on the second.
        for (int f = 0; f < Math.Max(frames, tap.HasValue ? 2 : 1) && SceneManager.requested == null; f++)
        {
            Input.pressed = new HashSet<KeyCode>(f == 0 ? Input.held : Enumerable.Empty<KeyCode>());
            Input.touches = tap.HasValue && f < 2 ? new[] { new Touch { position = tap.Value, phase = f == 0 ? TouchPhase.Began : TouchPhase.Ended } } : new Touch[0];
            Engine.Frame();
        }
    }
}
