// Stand-in for Unity's UnityEngine.Debug, PlayerPrefs, Application and Screen: the engine is not available here.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // Writes to standard output.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    // Kept in memory; EngineLoop.Reset clears it.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "")
        {
            return strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        internal static void Clear()
        {
            strings.Clear();
        }
    }

    // The data folder next to the running assembly.
    public static class Application
    {
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }
    }

    // The game's design resolution (portrait).
    public static class Screen
    {
        public static int width
        {
            get { return 750; }
        }

        public static int height
        {
            get { return 1334; }
        }
    }
}
