// Stand-in for the Unity engine, written for this project: time, input, saved preferences, the
// log, scene loading and the attributes the game's scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame lasts 1/60 s.</summary>
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        /// <summary>Pointer position in screen pixels; the host moves it.</summary>
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        internal static void EndFrame() => pressed.Clear();
    }

    public static class Application
    {
        /// <summary>Nothing is opened here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class Debug
    {
        public static void LogError(string message) => Console.Error.WriteLine(message);

        public static void LogException(Exception e)
        {
            Engine.Errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    /// <summary>Kept in a plain text file, one "key value" line each, written on every change so
    /// that the next start of the program loads it; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, string> values;

        public static string Path
        {
            get => path;
            set { path = value; values = null; }
        }

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + " " + p.Value));
        }
    }

    /// <summary>A scene load in the engine's queue. While allowSceneActivation is false it waits,
    /// and so does every load queued after it, as in Unity.</summary>
    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class ExecuteInEditMode : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The loaded scene is replaced by scene <paramref name="sceneBuildIndex"/> at the
        /// start of a frame, after the loads queued before it.</summary>
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);

        /// <summary>Queued like LoadScene; loads nothing while allowSceneActivation is false. Every
        /// load replaces the loaded scene: the game loads none additively.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => Engine.RequestScene(new AsyncOperation { scene = sceneBuildIndex });
    }
}

// Ad service stand-in: nothing is shown and no call of the game reaches it.
namespace UnityEngine.Advertisements
{
    static class Advertisement { }
}

namespace UnityEngine.UI
{
    static class Placeholder { }
}
