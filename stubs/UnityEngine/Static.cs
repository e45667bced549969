// Stand-in for Unity's static services (Time, Input, Application, Screen, QualitySettings, Cursor, PlayerPrefs, Debug,
// Resources, Shader, Graphics, GUI): not the engine, only what the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static void advance(float dt) { deltaTime = dt; time += dt; }
        internal static void reset() { deltaTime = 0f; time = 0f; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_akDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_akHeld = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>Presses keys for the next frame (the start's "key" command); held keys stay down for that frame.</summary>
        public static void press(params KeyCode[] aeKeys)
        {
            foreach (KeyCode e in aeKeys) { s_akDown.Add(e); s_akHeld.Add(e); }
        }
        internal static void endFrame() { s_akDown.Clear(); s_akHeld.Clear(); }

        public static bool GetKeyDown(KeyCode e) { return s_akDown.Contains(e); }
        public static bool GetKey(KeyCode e) { return s_akHeld.Contains(e); }
        public static bool GetMouseButtonDown(int n) { return s_akDown.Contains(KeyCode.Mouse0 + n); }
        public static bool GetMouseButton(int n) { return s_akHeld.Contains(KeyCode.Mouse0 + n); }
        public static bool anyKeyDown { get { return s_akDown.Count > 0; } }
    }

    public static class Application
    {
        internal static string s_sLoadedLevelName = string.Empty;
        public static int targetFrameRate = -1;
        public static string loadedLevelName { get { return s_sLoadedLevelName; } }
        public static int loadedLevel { get { return Array.IndexOf(Engine.Scenes, s_sLoadedLevelName); } }
        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
        public static void LoadLevel(string sName) { Engine.LoadScene(sName); }
        public static void LoadLevel(int n) { Engine.LoadScene(Engine.Scenes[n]); }
        public static AsyncOperation LoadLevelAsync(string sName) { Engine.LoadScene(sName); return new AsyncOperation { m_sScene = sName }; }
        public static void Quit() { Engine.Quit(); }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
        public static Resolution[] resolutions
        {
            get
            {
                return new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 } };
            }
        }
        public static void SetResolution(int w, int h, bool bFull) { width = w; height = h; }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static void SetQualityLevel(int n) { }
        public static void SetQualityLevel(int n, bool b) { }
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    /// <summary>Keeps its values in PlayerPrefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_akValues;
        private static readonly string s_sFile = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");

        private static Dictionary<string, string> values()
        {
            if (s_akValues != null) return s_akValues;
            s_akValues = new Dictionary<string, string>();
            if (File.Exists(s_sFile))
                foreach (string s in File.ReadAllLines(s_sFile))
                {
                    int n = s.IndexOf('=');
                    if (n > 0) s_akValues[s.Substring(0, n)] = s.Substring(n + 1);
                }
            return s_akValues;
        }
        public static void Save() { File.WriteAllLines(s_sFile, values().Select(k => k.Key + "=" + k.Value)); }
        private static void set(string k, string v) { values()[k] = v; Save(); }
        public static void SetFloat(string k, float f) { set(k, f.ToString(CultureInfo.InvariantCulture)); }
        public static void SetInt(string k, int n) { set(k, n.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string k, string s) { set(k, s); }
        public static float GetFloat(string k) { return GetFloat(k, 0f); }
        public static float GetFloat(string k, float f) { string s; return values().TryGetValue(k, out s) ? float.Parse(s, CultureInfo.InvariantCulture) : f; }
        public static int GetInt(string k, int n) { string s; return values().TryGetValue(k, out s) ? int.Parse(s, CultureInfo.InvariantCulture) : n; }
        public static string GetString(string k, string d) { string s; return values().TryGetValue(k, out s) ? s : d; }
        public static void DeleteAll() { values().Clear(); Save(); }
    }

    public class UnityException : Exception { }

    public static class Debug
    {
        public static void LogError(object o) { Console.Error.WriteLine(o); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    /// <summary>Text assets are read from Resources/&lt;path&gt;.txt beside the build; art and sound are blank placeholders
    /// named after their path; prefabs come from the start's prefab table.</summary>
    public static class Resources
    {
        public static T Load<T>(string sPath) where T : Object { return Load(sPath, typeof(T)) as T; }
        public static Object Load(string sPath, Type t)
        {
            if (t == typeof(TextAsset))
            {
                string sFile = Path.Combine(Engine.ResourcesRoot, "Resources", sPath + ".txt");
                return File.Exists(sFile) ? new TextAsset(File.ReadAllText(sFile)) { name = Path.GetFileName(sPath) } : null;
            }
            if (t == typeof(GameObject) || t == typeof(Object)) return Prefab.load(sPath);
            if (typeof(Component).IsAssignableFrom(t)) return Prefab.load(sPath)?.GetComponent(t);
            if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            Object o = (Object)Activator.CreateInstance(t);
            o.name = Path.GetFileName(sPath);
            return o;
        }
        public static Object Load(string sPath) { return Load(sPath, typeof(Object)); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfTypeAll(Type t) { return GameObject.components(t, true).ToArray(); }
        public static Object GetBuiltinResource(Type t, string s) { return Load(s, t); }
    }

    public class Shader : Object
    {
        public static Shader Find(string s) { return new Shader { name = s }; }
    }

    public static class GUI
    {
        public static int depth;
        public static void DrawTexture(Rect r, Texture t) { }
    }
}
