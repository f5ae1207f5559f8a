// Stand-in for Unity's UnityEngine runtime services (Time, Input, Cursor, Application, scene loads,
// WaitForSeconds, WWW, PlayerPrefs, Debug): only the members the game's scripts call, plus what
// the host side sets. Not Unity's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame time times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { M = 109, P = 112, V = 118, Z = 122 }

    /// <summary>Reads what the host feeds in (Host.SetAxis, Press, Release, Keys).</summary>
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The load happens at the start of the next frame.</summary>
        public static void LoadLevel(int index) { Host.pendingLoad = index; }

        public static void LoadLevel(string name)
        {
            int index = Host.SceneIndex(name);
            // An unknown name is dropped without any message, unlike Unity, which logs an error.
            if (index >= 0) Host.pendingLoad = index;
        }

        /// <summary>Loads on the frame after allowSceneActivation is true, then isDone.</summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var op = new AsyncOperation { index = Host.SceneIndex(levelName) };
            if (op.index >= 0) Host.loads.Add(op);
            return op;
        }

        public static void Quit() { Host.quit = true; }
    }

    public class AsyncOperation
    {
        internal int index;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A real HTTP GET; error is null on success.</summary>
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> m_Task;
        string m_Error;

        public WWW(string url) { m_Task = Fetch(url); }

        async Task<byte[]> Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(url))
                {
                    if (response.IsSuccessStatusCode) return await response.Content.ReadAsByteArrayAsync();
                    m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.Message;
            }
            return null;
        }

        public bool isDone { get { return m_Task.IsCompleted; } }
        public string error { get { return isDone ? m_Error : null; } }
        public string text { get { return isDone && m_Task.Result != null ? Encoding.UTF8.GetString(m_Task.Result) : ""; } }
        public Texture texture { get { return new Texture { data = isDone ? m_Task.Result : null }; } }
    }

    /// <summary>Ints by key in memory; with a file (Host.Reset) they are read from it and written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_Values = new Dictionary<string, int>();
        static string s_File;

        internal static void Open(string file)
        {
            s_File = file;
            s_Values = file != null && File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(file))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { s_Values[key] = value; Save(); }

        public static void DeleteAll() { s_Values.Clear(); Save(); }

        static void Save() { if (s_File != null) File.WriteAllText(s_File, JsonSerializer.Serialize(s_Values)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(Convert.ToString(message)); }
        public static void LogWarning(object message) { Host.Print("Warning: " + message); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
        /// <summary>
        /// An empty body, so nothing is drawn, unlike Unity, which draws the line in the Scene
        /// view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class HideInInspector : Attribute { }
}
