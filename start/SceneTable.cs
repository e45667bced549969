// The start's scene and prefab tables: what Unity's scenes and prefabs would hold for the scripts. Each scene lists its
// objects as "path: Component, Component" ("!" before the path: inactive), field links as "Type.field = path" (an array's
// elements: "path | path"), array lengths as "Type.field # n". Components are found by name in the game's scripts and in the Unity stand-in; a name
// that is not in the build yet is passed over.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneTable
{
    public static readonly string[] Names =
    {
        "StartScene", "Office", "DeveloperOffice", "Bank", "Law", "Mall", "Home", "University", "AdvertisingAgency", "Production", "Exhibition"
    };

    private static readonly Dictionary<string, string> s_akScenes = new Dictionary<string, string>
    {
        { "StartScene", @"
            Main Camera: Camera
            Sound: Sound
            GameManager: GameManager
            Initializer: Initializer
            Status: Text
            Menu Canvas: Canvas
            !Menu Canvas/Main Menu Panel
            Menu Canvas/Main Menu Panel/GoMainMenu
            !Menu Canvas/Main Menu Panel/GoGameMenu
            Menu Canvas/BtnResume: Button
            Menu Canvas/Splash: Splash
            Splash.m_kMainMenuPanel = Menu Canvas/Main Menu Panel
        " },
    };

    /// <summary>Prefab path -> the components its root carries ("Child/Path: Component" lines for its children).</summary>
    private static readonly Dictionary<string, string> s_akPrefabs = new Dictionary<string, string>
    {
    };

    private const int DEFAULT_ARRAY_LENGTH = 10;
    private static readonly Dictionary<string, int> s_akArrayLengths = new Dictionary<string, int>();
    private static readonly Dictionary<string, string> s_akLinks = new Dictionary<string, string>();

    public static void build(string sScene)
    {
        string sTable;
        if (!s_akScenes.TryGetValue(sScene, out sTable)) return;
        UnityEngine.Engine.BeginLoad();
        List<GameObject> akInactive = new List<GameObject>();
        List<Component> akScripts = new List<Component>();
        List<GameObject> akRoots = new List<GameObject>();
        foreach (string sLine in lines(sTable))
        {
            if (sLine.Contains(" = ")) { string[] a = sLine.Split(new[] { " = " }, 2, StringSplitOptions.None); s_akLinks[a[0].Trim()] = a[1].Trim(); continue; }
            if (sLine.Contains(" # ")) { string[] a = sLine.Split(new[] { " # " }, 2, StringSplitOptions.None); s_akArrayLengths[a[0].Trim()] = int.Parse(a[1]); continue; }
            bool bInactive = sLine.StartsWith("!");
            string[] asParts = sLine.TrimStart('!').Split(new[] { ':' }, 2);
            GameObject go = create(asParts[0].Trim(), null, akRoots);
            if (bInactive) akInactive.Add(go);
            if (asParts.Length > 1) akScripts.AddRange(addComponents(go, asParts[1]));
        }
        foreach (Component k in akScripts) link(k, akRoots);
        foreach (Component k in akScripts) Prefab.fill(k, f => arrayLength(k, f));
        foreach (GameObject go in akInactive) go.SetActive(false);
        UnityEngine.Engine.EndLoad();
    }

    public static GameObject buildPrefab(string sPath)
    {
        string sTable;
        if (!s_akPrefabs.TryGetValue(sPath, out sTable)) return null;
        string sName = sPath.Substring(sPath.LastIndexOf('/') + 1);
        GameObject goRoot = new GameObject(sName);
        List<Component> akScripts = new List<Component>();
        foreach (string sLine in lines(sTable))
        {
            string[] asParts = sLine.Split(new[] { ':' }, 2);
            GameObject go = asParts.Length > 1 && asParts[0].Trim().Length > 0 ? create(asParts[0].Trim(), goRoot.transform, null) : goRoot;
            akScripts.AddRange(addComponents(go, asParts.Length > 1 ? asParts[1] : asParts[0]));
        }
        foreach (Component k in akScripts) Prefab.fill(k, f => arrayLength(k, f));
        return goRoot;
    }

    private static IEnumerable<string> lines(string s)
    {
        return s.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0);
    }

    private static GameObject create(string sPath, Transform kRoot, List<GameObject> akRoots)
    {
        Transform kParent = kRoot;
        GameObject go = null;
        foreach (string sName in sPath.Split('/'))
        {
            Transform k = kParent != null ? kParent.Find(sName) : akRoots.Select(g => g.transform).FirstOrDefault(t => t.name == sName);
            if (k == null)
            {
                k = new GameObject(sName).transform;
                k.SetParent(kParent, false);
                if (kParent == null) akRoots.Add(k.gameObject);
            }
            kParent = k;
            go = k.gameObject;
        }
        return go;
    }

    private static IEnumerable<Component> addComponents(GameObject go, string sList)
    {
        List<Component> ak = new List<Component>();
        foreach (string sType in sList.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
        {
            Type t = type(sType);
            if (t != null) ak.Add(go.GetComponent(t) ?? go.AddComponent(t));
        }
        return ak;
    }

    private static Type type(string sName)
    {
        Assembly[] akAssemblies = { typeof(Commands).Assembly, typeof(Component).Assembly };
        try { akAssemblies = akAssemblies.Concat(new[] { Assembly.Load("Assembly-CSharp") }).ToArray(); } catch (Exception) { }
        foreach (Assembly a in akAssemblies)
            foreach (Type t in a.GetTypes())
                if ((t.Name == sName || t.FullName == sName) && typeof(Component).IsAssignableFrom(t)) return t;
        return null;
    }

    private static int arrayLength(Component k, FieldInfo f)
    {
        int n;
        return s_akArrayLengths.TryGetValue(k.GetType().Name + "." + f.Name, out n) ? n : DEFAULT_ARRAY_LENGTH;
    }

    private static object target(GameObject go, Type t)
    {
        if (t == typeof(GameObject)) return go;
        if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
        return go.GetComponent(t) ?? go.AddComponent(t);
    }

    // a field linked in the table points at the object (or its component of the field's type) at that path
    private static void link(Component k, List<GameObject> akRoots)
    {
        foreach (KeyValuePair<string, string> kLink in s_akLinks)
        {
            string[] asKey = kLink.Key.Split('.');
            if (asKey[0] != k.GetType().Name) continue;
            FieldInfo f = k.GetType().GetField(asKey[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null) continue;
            if (!f.FieldType.IsArray) { f.SetValue(k, target(create(kLink.Value, null, akRoots), f.FieldType)); continue; }
            string[] asPaths = kLink.Value.Split('|').Select(x => x.Trim()).ToArray();
            Array a = Array.CreateInstance(f.FieldType.GetElementType(), asPaths.Length);
            for (int i = 0; i < asPaths.Length; i++) a.SetValue(target(create(asPaths[i], null, akRoots), f.FieldType.GetElementType()), i);
            f.SetValue(k, a);
        }
    }
}
