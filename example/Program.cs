using System;
using System.Globalization;
using UnityEngine;

// The host's part of the game: it plays a player's commands, one a line, on the Unity stand-in, in
// frames of 1/50 s, and passes on the touches and contacts that Unity's input and physics would.
public static class Program
{
    public const float FrameTime = 1 / 50f;

    static Program()
    {
        Engine.RegisterLevel("GamePlay", GamePlayScene.Build);
    }

    public static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0] + " " + (words.Length - 1))
        {
            case "screen 2":
                Screen.width = int.Parse(words[1]);
                Screen.height = int.Parse(words[2]);
                break;
            case "pref 2":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "load 1":
                Application.LoadLevel(words[1]);
                Engine.Frame(FrameTime);
                break;
            case "wait 1":
                Wait(Number(words[1]));
                break;
            case "click 2":
                Input.PressMouse(Point(words, 1));
                Input.ReleaseMouse(Point(words, 1));
                Engine.Frame(FrameTime);
                break;
            case "swipe 5":
                Input.PressMouse(Point(words, 1));
                if (Number(words[5]) >= FrameTime)
                {
                    Engine.Frame(FrameTime);
                    Wait(Number(words[5]) - FrameTime);
                }
                Input.ReleaseMouse(Point(words, 3));
                Engine.Frame(FrameTime);
                break;
            case "key 1":
                Input.ReleaseKey(words[1]);
                Engine.Frame(FrameTime);
                break;
            case "hit 1":
                Hit(words[1]);
                break;
            case "show 0":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // Pixels from the top left, turned into Input's pixels from the bottom left.
    static Vector3 Point(string[] words, int at)
    {
        return new Vector3(Number(words[at]), Screen.height - Number(words[at + 1]), 0);
    }

    static void Wait(float seconds)
    {
        for (int frame = Mathf.RoundToInt(seconds / FrameTime); frame > 0; frame--)
        {
            Engine.Frame(FrameTime);
        }
    }

    // The ball in play touches the object with that tag, a trigger for the foul wall and a collision
    // for the rest, and the frame of that contact runs.
    static void Hit(string tag)
    {
        GameObject ball = GameObject.FindWithTag("ball");
        GameObject other = GameObject.FindWithTag(tag);
        if (ball == null || other == null)
        {
            Console.WriteLine(ball == null ? "no ball in play" : "nothing tagged " + tag);
            return;
        }
        if (tag == "foulWall")
        {
            ball.GetComponent<Ball>().OnTriggerEnter(other.GetComponent<Collider>());
        }
        else
        {
            ball.GetComponent<Ball>().OnCollisionEnter(new Collision(other));
        }
        Engine.Frame(FrameTime);
    }

    static void Show()
    {
        foreach (string drawn in GUI.drawn)
        {
            Console.WriteLine(drawn);
        }
        foreach (GameObject go in Engine.objects)
        {
            if (go.activeSelf)
            {
                tex_move scroll = go.GetComponent<tex_move>();
                Console.WriteLine(go.name + " " + go.transform.position + (scroll == null ? "" : " scale " + go.transform.localScale + " offset " + scroll.ScrollMaterial.mainTextureOffset));
            }
        }
    }
}
