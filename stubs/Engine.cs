// Stands in for the Unity engine's services that the scripts call: UnityEngine.Time, Debug,
// Application, Input with KeyCode, and SceneManagement.SceneManager. The host side that feeds them
// (the clock, keys, buttons and axes) is in Host.cs.
using System;
using System.Collections.Generic;
using Stubs;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        /// <summary>Whether the clock has come to due, float rounding aside.</summary>
        internal static bool Reached(double due) => now >= due - 1e-6;

        public static float timeScale = 1f;
        public static float time => (float)now;
        public static float deltaTime => Host.FrameTime * timeScale;
        public static float fixedDeltaTime => Host.FrameTime * timeScale;
    }

    /// <summary>Writes to the console: messages to standard output, warnings and errors to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message, Object context) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        /// <summary>As the engine's console shows it: the message and the frame that threw.</summary>
        public static void LogException(Exception exception) =>
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace?.Split('\n')[0]);
    }

    public static class Application
    {
        /// <summary>There is no browser here: the address is written out instead.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public enum KeyCode
    {
        Space = 32,
        Alpha1 = 49,
        C = 99,
        K = 107,
        P = 112,
        R = 114,
        T = 116,
        U = 117,
        LeftShift = 304,
    }

    /// <summary>A key or button is "down" in the frame it was pressed and "up" in the frame it was released.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>There are no scene files here: loading records the index and tells the live behaviours.</summary>
    public static class SceneManager
    {
        internal static int activeScene;

        public static Scene GetActiveScene() => new Scene { buildIndex = activeScene };

        public static void LoadScene(int sceneBuildIndex)
        {
            activeScene = sceneBuildIndex;
            Host.Send("OnLevelWasLoaded", false, sceneBuildIndex);
        }
    }
}
