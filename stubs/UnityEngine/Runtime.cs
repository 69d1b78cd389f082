// Stand-in for Unity's engine: time, input, random draws, the log and the application, as Altavex's scripts and host call them.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Q, D, Z, S, Space, LeftArrow, RightArrow, UpArrow, DownArrow, Mouse0
    }

    // The host sets the key state; GetKeyDown holds for the first frame after a press.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void Press(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed.Contains(KeyCode.Mouse0);
        }
    }

    public static class Random
    {
        static System.Random draws = new System.Random();

        public static void InitState(int seed)
        {
            draws = new System.Random(seed);
        }

        // max is exclusive.
        public static int Range(int min, int max)
        {
            return draws.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // The scene goes at the end of the frame.
        public static void LoadLevel(string name)
        {
            SceneManager.requested = name;
        }

        public static void Quit()
        {
            SceneManager.quit = true;
        }
    }
}
