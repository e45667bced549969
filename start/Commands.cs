// The start's typed commands, the player's clicks and keys:
//   call <object> <method> [args]   a click on a control wired to that method (object by name or path a/b): through the Button the scene
//                                    wires to it (that passes args), refused while that is hidden or disabled or where no Button passes
//                                    args; a method no Button is wired to is called
//   type <object path> <text>        typing into an InputField (ends the edit), or a value for a Slider
//   toggle <object path>             a click on a Toggle
//   click <object path>              a click on a Button (a list row's, say)
//   key <KeyCode>[+<KeyCode>...]     keys pressed together in the next frame
//   wait <seconds>                   frames for that much game time
//   show [<object>]                  the active texts under the object (all when none): what the screen shows; the music playing
//   quit                             ends the program
// An object name that holds blanks is written in double quotes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static bool Quit;

    /// <summary>Does Unity's part: wires the scene and prefab tables into the stand-in and loads StartScene.</summary>
    public static void boot()
    {
        Quit = false;
        UnityEngine.Engine.Reset();
        Steamworks.SteamUserStats.ResetAllStats(true);
        UnityEngine.Engine.Scenes = SceneTable.Names;
        UnityEngine.Engine.SceneBuilder = SceneTable.build;
        UnityEngine.Engine.PrefabBuilder = SceneTable.buildPrefab;
        UnityEngine.Engine.Quit = () => Quit = true;
        UnityEngine.Engine.LoadScene("StartScene");
        UnityEngine.Engine.Frame(0f);
    }

    public static void execute(string sLine, TextWriter kOut)
    {
        List<string> asWords = words(sLine);
        try
        {
            switch (asWords[0])
            {
                case "call": call(asWords[1], asWords[2], asWords.Skip(3).ToArray()); break;
                case "type": type(asWords[1], string.Join(" ", asWords.Skip(2))); break;
                case "toggle": find<Toggle>(asWords[1]).OnPointerClick(null); break;
                case "click": find<Button>(asWords[1]).OnPointerClick(null); break;
                case "key": Input.press(asWords[1].Split('+').Select(s => (KeyCode)Enum.Parse(typeof(KeyCode), s)).ToArray()); break;
                case "wait": UnityEngine.Engine.Run(float.Parse(asWords[1], CultureInfo.InvariantCulture)); return;
                case "show": show(asWords.Count > 1 ? find<Transform>(asWords[1]).gameObject : null, kOut); return;
                case "quit": Quit = true; return;
                default: kOut.WriteLine("unknown command: " + asWords[0]); return;
            }
        }
        catch (Exception e)
        {
            kOut.WriteLine("! " + (e is TargetInvocationException ? e.InnerException : e));
        }
        UnityEngine.Engine.Run(0.1f);
    }

    // words split on blanks; "a b" in double quotes is one word (object names may hold blanks)
    private static List<string> words(string sLine)
    {
        List<string> asWords = new List<string>();
        foreach (Match m in Regex.Matches(sLine, "\"([^\"]*)\"|(\\S+)"))
            asWords.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
        return asWords;
    }

    // typing into an InputField (the edit ends), or setting a Slider to a value
    private static void type(string sPath, string sText)
    {
        Slider kSlider = find<Slider>(sPath);
        if (kSlider != null) kSlider.value = float.Parse(sText, CultureInfo.InvariantCulture);
        else find<InputField>(sPath).type(sText);
    }

    private static T find<T>(string sPath) where T : Component
    {
        GameObject go = GameObject.Find(sPath);
        if (go == null) throw new ArgumentException("no active object " + sPath);
        return go.GetComponent<T>() ?? go.GetComponentInChildren<T>();
    }

    /// <summary>Calls the method on the first component of the object that has it, the arguments converted to its parameters; where the
    /// scene wires Buttons to that method, a click on the shown one that passes the arguments instead, refused while none is shown or it
    /// is disabled.</summary>
    public static void call(string sObject, string sMethod, params string[] asArgs)
    {
        GameObject go = GameObject.Find(sObject);
        if (go == null) throw new ArgumentException("no active object " + sObject);
        foreach (Component k in go.GetComponents<Component>())
        {
            MethodInfo m = k.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == sMethod && x.GetParameters().Length == asArgs.Length);
            if (m == null) continue;
            var akWired = SceneTable.Wired.Where(w => w.kScript == k && w.sMethod == sMethod).ToArray();
            if (akWired.Length > 0)
            {
                Button[] akButtons = akWired.Where(w => w.sArgument == null || w.sArgument == string.Join(" ", asArgs)).Select(w => w.kButton).ToArray();
                if (akButtons.Length == 0) throw new InvalidOperationException("refused: no Button passes " + string.Join(" ", asArgs));
                Button kButton = akButtons.FirstOrDefault(b => b.isActiveAndEnabled) ?? akButtons[0];
                if (!kButton.isActiveAndEnabled || !kButton.interactable)
                    throw new InvalidOperationException("refused: " + path(kButton.transform) + (kButton.isActiveAndEnabled ? " is disabled" : " is hidden"));
                kButton.OnPointerClick(null);
                return;
            }
            ParameterInfo[] ak = m.GetParameters();
            object[] ao = new object[ak.Length];
            for (int i = 0; i < ak.Length; i++) ao[i] = convert(asArgs[i], ak[i].ParameterType);
            object o = m.Invoke(k, ao);
            if (o is System.Collections.IEnumerator && k is MonoBehaviour) ((MonoBehaviour)k).StartCoroutine((System.Collections.IEnumerator)o);
            return;
        }
        throw new ArgumentException("no method " + sMethod + " with " + asArgs.Length + " arguments on " + sObject);
    }

    private static object convert(string s, Type t)
    {
        if (t.IsEnum) return Enum.Parse(t, s);
        if (t == typeof(string)) return s;
        if (typeof(UnityEngine.Object).IsAssignableFrom(t))
        {
            GameObject go = GameObject.Find(s);
            return t == typeof(GameObject) ? (object)go : go.GetComponent(t);
        }
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints "path: text" for each active, non-empty Text and InputField under the object (or in the scene), and each
    /// AudioSource playing.</summary>
    public static void show(GameObject goRoot, TextWriter kOut)
    {
        foreach (GameObject go in roots(goRoot))
        {
            foreach (Text k in go.GetComponentsInChildren<Text>())
                if (k.enabled && k.text.Trim().Length > 0) kOut.WriteLine(path(k.transform) + ": " + k.text.Replace("\n", " / "));
            foreach (InputField k in go.GetComponentsInChildren<InputField>())
                kOut.WriteLine(path(k.transform) + " [input]: " + k.text);
            foreach (AudioSource k in go.GetComponentsInChildren<AudioSource>())
                if (k.isPlaying && k.clip != null) kOut.WriteLine(path(k.transform) + " [playing]: " + k.clip.name + ", volume " + k.volume.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }

    private static GameObject[] roots(GameObject go)
    {
        if (go != null) return new[] { go };
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
    }

    private static string path(Transform k)
    {
        return k.parent == null ? k.name : path(k.parent) + "/" + k.name;
    }
}
