using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's GamePlay scene with the example's own commands, and reads what it shows.
static class Play
{
    public const string PitchButton = "click 1150 702";
    public const string PauseButton = "click 1226 301";
    public const string TopButton = "click 657 423";
    public const string MiddleButton = "click 657 513";
    public const string BottomButton = "click 657 603";

    // A new round: the stand-in's stored state is cleared, the preferences set and GamePlay loaded.
    public static string Start(params string[] prefs)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Screen.width = 1280;
        Screen.height = 800;
        return Run(prefs.Select(pref => "pref " + pref).Concat(new[] { "load GamePlay", "wait 0.02" }).ToArray());
    }

    // Returns what the commands printed.
    public static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Program.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    // Presses Pitch and waits until the ball has left the pitcher's hand.
    public static Ball Pitch()
    {
        Run(PitchButton, "wait 3.5");
        return Ball;
    }

    // An upward swipe of 300 pixels in 0.2 s that meets the ball.
    public static string Swing()
    {
        return Run("swipe 640 600 640 300 0.2", "hit bat");
    }

    public static GameController Controller { get { return GameObject.FindWithTag("GameController").GetComponent<GameController>(); } }
    public static Ball Ball { get { return GameObject.FindWithTag("ball").GetComponent<Ball>(); } }
    public static GameObject MainCamera { get { return GameObject.Find("Main Camera"); } }

    public static bool Shows(string drawn)
    {
        return GUI.drawn.Any(line => line.Contains(drawn));
    }

    public static int Count(string output, string line)
    {
        return output.Split('\n').Count(l => l.Trim() == line);
    }
}
