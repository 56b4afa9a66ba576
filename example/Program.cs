/*
 * The start: a short host that plays the engine's part. It registers the scene builders, opens
 * MainMenu, then runs one typed command a line from standard input until the input ends or the
 * game quits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const float Step = 1f / 30f;

    public static void Main()
    {
        Scenes.Register();
        Run("load MainMenu");
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    // Runs one command. A click, a tap or a load takes a frame, and a scene it opens starts in the next.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "load" && words.Length == 2)
        {
            Application.LoadLevel(words[1]);
            Frames(2);
        }
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
        {
            Frames((int)Math.Round(seconds / Step));
        }
        else if (command == "send" && words.Length == 3)
        {
            GameObject target = Engine.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("error: no active object named " + words[1]);
                return;
            }
            target.SendMessage(words[2]);
            Frames(2);
        }
        else if (command == "swipe" && words.Length == 2 && (words[1] == "up" || words[1] == "down"))
        {
            float from = Screen.height / 2, to = from + (words[1] == "up" ? 1 : -1) * Screen.height / 5;
            Touch(TouchPhase.Began, from);
            Touch(TouchPhase.Moved, to);
            Touch(TouchPhase.Ended, to);
        }
        else if (command == "show")
        {
            Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
            foreach (GameObject o in Engine.ActiveObjects())
            {
                Text text = o.GetComponent<Text>();
                Console.WriteLine("  " + o.name + " " + o.transform.position + (text != null ? " \"" + text.text + "\"" : ""));
            }
            foreach (var pref in Engine.Prefs) Console.WriteLine("  pref " + pref.Key + " = " + pref.Value);
        }
        else if (command != "")
        {
            Console.WriteLine("error: commands are load SCENE, wait SECONDS, send OBJECT METHOD, swipe up|down, show");
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.HasQuit; i++) Engine.Frame(Step);
    }

    static void Touch(TouchPhase phase, float y)
    {
        Engine.Touches = new[] { new Touch { phase = phase, position = new Vector2(960f, y) } };
        Engine.Frame(Step);
    }
}
