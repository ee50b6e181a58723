// Stand-in for Unity's static services the game's scripts call: Time, Screen, Input, PlayerPrefs,
// GUI and Debug. The host sets the screen and the input; GUI records what a frame drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // What the host presses or releases holds for the next frame only.
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseDown, mouseUp;
        static string keyUp;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyUp(string name)
        {
            return name == keyUp;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return key.ToString().ToLowerInvariant() == keyUp;
        }

        // Host: the position is in pixels from the bottom left, as Input.mousePosition is.
        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            mousePosition = position;
            mouseUp = true;
        }

        public static void ReleaseKey(string name)
        {
            keyUp = name;
        }

        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keyUp = null;
        }
    }

    // Kept in memory; a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        // What the last frame drew, a line each, for the host to print.
        public static readonly List<string> drawn = new List<string>();

        // True in the frame the mouse is released inside the rect, seen through the matrix.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("button " + style.name + " " + position);
            Vector3 point = matrix.InverseTransformPoint(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(point.x, point.y));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("texture " + image.name + " " + position);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            drawn.Add("label \"" + text + "\" " + position);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
