/*
 * Drives the scene from standard input. Main registers and loads MainScene, passes each line to
 * Run until input ends, then quits the engine. Run splits a line into words and dispatches tap,
 * press, wait and look. Tap and wait advance the engine with Engine.Frame, and press calls what a
 * button would. Press reaches scripts through Camera.main and Find, so it depends on the objects
 * MainScene.Build created.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for MainScene: loads it and runs its frames on commands read from standard
/// input, one a line (see README).
/// </summary>
public static class Program
{
    public static void Main()
    {
        MainScene.Register();
        Application.LoadLevel(GameConstants.mainSceneName);
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        Engine.Quit();
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
            return;
        // The invariant culture makes "1.5" parse the same in every locale. A failed parse or a
        // wrong word count falls through to unknown command.
        if (words[0] == "tap" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Engine.Tap(x, y);
            // One frame runs right after the tap, so scripts that poll Input see it.
            Engine.Frame();
        }
        else if (words[0] == "press" && words.Length == 2)
        {
            // Exceptions from a button's script, such as a null Find result for Tutorial, are
            // printed instead of ending the input loop.
            try
            {
                if (!Press(words[1]))
                    Console.WriteLine("no button " + words[1]);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Wait(seconds);
        }
        else if (words[0] == "look" && words.Length == 1)
        {
            Look();
        }
        else
        {
            Console.WriteLine("unknown command: " + string.Join(" ", words));
        }
    }

    /// <summary>That many seconds of frames in real time, so that it ends while the game is frozen too.</summary>
    public static void Wait(float seconds)
    {
        // Math.Round rounds halves to even, so a wait of exactly 2.5 frames runs 2 frames and 3.5
        // runs 4. Zero or negative seconds run none.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++)
            Engine.Frame();
    }

    /// <summary>A button of the scene, called as its OnClick would; false for no such button.</summary>
    public static bool Press(string button)
    {
        // If the camera lacks either script, the cases that use it throw, and Run catches and
        // prints the error.
        MainMenu mainMenu = Camera.main.GetComponent<MainMenu>();
        AddTurrets addTurrets = Camera.main.GetComponent<AddTurrets>();
        switch (button)
        {
            case "pause":
                GameObject pauseButton = Find("PauseButton");
                // A missing pause button gives false and the "no button" message, while a missing
                // Tutorial object throws.
                if (pauseButton == null)
                    return false;
                pauseButton.GetComponent<Pausing>().Pause();
                return true;
            case "tutorial":
                Find("Tutorial").GetComponent<ShowTutorialScreen>().toggleTutorial();
                return true;
            case "play":
                mainMenu.Play();
                return true;
            case "rank":
                mainMenu.Rank();
                return true;
            case "rate":
                mainMenu.Rate();
                return true;
            case "close":
                addTurrets.ClosePanel();
                return true;
            case "turret1":
            case "turret2":
            case "turret3":
            case "turret4":
                // Index 6 holds the digit: "turret3"[6] is '3', and '3' - '0' is 3, which
                // AddTurret maps to turrets[2].
                addTurrets.AddTurret(button[6] - '0');
                return true;
        }
        return false;
    }

    /// <summary>An active object of the running scene by name.</summary>
    public static GameObject Find(string name)
    {
        // With duplicate names, the first match in FindObjectsOfType's order wins.
        foreach (Transform t in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
            if (t.gameObject.name == name)
                return t.gameObject;
        return null;
    }

    static void Look()
    {
        Console.WriteLine("time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        // Skipping Untagged and MainCamera leaves only the objects Build gave other tags.
        foreach (Transform t in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
            if (t.gameObject.tag != "Untagged" && t.gameObject.tag != "MainCamera")
                Console.WriteLine(t.gameObject.tag + " " + t.gameObject.name + " " + t.position);
    }
}
