// Stand-in for the Unity engine: time, application, player prefs, console and Resources.Load.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Process-wide services: console logging that also raises logMessageReceived, player prefs
    /// held in memory, and Resources loaded from files beside the program.
    /// </summary>
    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 unless code sets it; Unity measures it every frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        /// <summary>The folder named by the environment variable UNITY_PERSISTENT_DATA_PATH, else "persistent" in the working folder.</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "persistent"); }
        }

        /// <summary>
        /// Only raises quitting; Unity's Quit also ends the player, while this one leaves the
        /// process running.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }

        internal static void Log(string message, string stackTrace, LogType type)
        {
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(message);
            logMessageReceived?.Invoke(message, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message + "", "", LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message + "", "", LogType.Warning); }
        public static void LogError(object message) { Application.Log(message + "", "", LogType.Error); }
        /// <summary>Prints the exception with the first line of its stack, as a console entry.</summary>
        public static void LogException(Exception exception)
        {
            string stack = exception.StackTrace ?? "";
            string top = stack.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => !l.StartsWith("at System.") && !l.StartsWith("at UnityEngine.")) ?? "";
            Application.Log(exception.GetType().Name + ": " + exception.Message + (top.Length > 0 ? " (" + top + ")" : ""), stack, LogType.Exception);
        }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>Reads the Resources folder beside the program: .xml and .txt as TextAsset, .png as a blank Texture2D of its size.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".xml", ".txt" })
            {
                if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext));
            }
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                return new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
