// Stand-in for Unity's player loop: not the engine. Runs the scripts' Awake/OnEnable/Start/Update/LateUpdate,
// coroutines and scene loads frame by frame; the start (start/) calls Frame and supplies the scene and prefab tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_kOwner;
        internal readonly Stack<IEnumerator> m_akStack = new Stack<IEnumerator>();
        internal object m_kWait;
        internal float m_fWaitUntil;
        internal bool m_bDone;
    }

    public static class Engine
    {
        private static readonly List<Behaviour> s_akBehaviours = new List<Behaviour>();
        private static readonly HashSet<Behaviour> s_akAwoken = new HashSet<Behaviour>();
        private static readonly HashSet<Behaviour> s_akStarted = new HashSet<Behaviour>();
        private static readonly List<Coroutine> s_akCoroutines = new List<Coroutine>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_akMethods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static string s_sPendingScene;
        internal static int s_nBuildingAssets;

        /// <summary>Builds a scene's objects by name (the start's scene table).</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Builds a prefab's template by its Resources path, or returns null (the start's prefab table).</summary>
        public static Func<string, GameObject> PrefabBuilder;
        /// <summary>The scenes in build order (Application.loadedLevel is the index).</summary>
        public static string[] Scenes = new string[0];
        /// <summary>Called by Application.Quit.</summary>
        public static Action Quit = () => { };
        // folder that holds Resources/ (beside the build)
        internal static readonly string ResourcesRoot = AppContext.BaseDirectory;

        // an exception thrown by a script is written out and the frame goes on, as in Unity
        private static void Error(Exception e) { Console.Error.WriteLine(e); }

        /// <summary>Runs one frame of dt seconds game time.</summary>
        public static void Frame(float dt)
        {
            Time.advance(dt);
            foreach (Behaviour k in live()) if (!s_akStarted.Contains(k)) { s_akStarted.Add(k); call(k, "Start"); }
            foreach (Behaviour k in live()) if (s_akStarted.Contains(k)) call(k, "FixedUpdate");
            foreach (Behaviour k in live()) if (s_akStarted.Contains(k)) call(k, "Update");
            foreach (Coroutine c in s_akCoroutines.ToArray()) if (ready(c)) step(c);
            foreach (Behaviour k in live()) if (s_akStarted.Contains(k)) call(k, "LateUpdate");
            s_akCoroutines.RemoveAll(c => c.m_bDone);
            Input.endFrame();
            if (s_sPendingScene != null) loadNow();
        }

        /// <summary>Runs frames for so many seconds of game time (60 a second).</summary>
        public static void Run(float fSeconds)
        {
            for (float t = 0f; t < fSeconds; t += 1f / 60f) Frame(1f / 60f);
        }

        /// <summary>Forgets every object and loads the named scene at once (start and tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_akAll.ToArray()) go.m_bKeep = false;
            foreach (GameObject go in GameObject.s_akAll.ToArray()) if (go.transform.parent == null) go.destroy();
            s_akBehaviours.Clear(); s_akAwoken.Clear(); s_akStarted.Clear(); s_akCoroutines.Clear();
            s_sPendingScene = null;
            Time.reset();
            Input.endFrame();
            Prefab.s_akCache.Clear();
        }

        public static void LoadScene(string sName)
        {
            s_sPendingScene = sName;
        }

        internal static void loadNow()
        {
            string sName = s_sPendingScene;
            s_sPendingScene = null;
            foreach (GameObject go in GameObject.s_akAll.ToArray())
                if (go.transform.parent == null && !go.m_bKeep) go.destroy();
            Application.s_sLoadedLevelName = sName;
            if (SceneBuilder != null) SceneBuilder(sName);
            foreach (Behaviour k in live()) call(k, "OnLevelWasLoaded", Application.loadedLevel);
        }

        private static IEnumerable<Behaviour> live()
        {
            return s_akBehaviours.Where(k => !k.m_bDestroyed && k.m_bEnabled && k.gameObject.activeInHierarchy).ToArray();
        }

        private static List<Behaviour> s_akLoading;

        /// <summary>While a scene is built, Awake and OnEnable wait until EndLoad, so that every object and field exists
        /// first (as in a scene that Unity loads).</summary>
        public static void BeginLoad() { s_akLoading = new List<Behaviour>(); }
        public static void EndLoad()
        {
            List<Behaviour> ak = s_akLoading;
            s_akLoading = null;
            foreach (Behaviour b in ak)
                if (!b.m_bDestroyed && b.gameObject.activeInHierarchy) { awake(b); if (b.m_bEnabled) call(b, "OnEnable"); }
        }

        internal static void added(Component k)
        {
            if (s_nBuildingAssets > 0 || !(k is Behaviour)) return;
            Behaviour b = (Behaviour)k;
            s_akBehaviours.Add(b);
            if (s_akLoading != null) { s_akLoading.Add(b); return; }
            if (k.gameObject.activeInHierarchy) { awake(b); if (b.m_bEnabled) call(b, "OnEnable"); }
        }

        internal static void activated(GameObject go)
        {
            if (s_nBuildingAssets > 0 || s_akLoading != null) return;
            foreach (GameObject g in go.transform.tree().ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Behaviour b in g.GetComponents<Behaviour>())
                {
                    awake(b);
                    if (b.m_bEnabled && !b.m_bDestroyed) call(b, "OnEnable");
                }
            }
        }

        internal static void deactivated(GameObject go)
        {
            foreach (GameObject g in go.transform.tree().ToArray())
                foreach (Behaviour b in g.GetComponents<Behaviour>())
                {
                    if (b is MonoBehaviour) stopCoroutines((MonoBehaviour)b);
                    if (b.m_bEnabled && s_akAwoken.Contains(b)) call(b, "OnDisable");
                }
        }

        internal static void enable(Behaviour b) { awake(b); call(b, "OnEnable"); }
        internal static void disable(Component k)
        {
            if (!(k is Behaviour)) return;
            if (k is MonoBehaviour) stopCoroutines((MonoBehaviour)k);
            if (s_akAwoken.Contains((Behaviour)k)) call((Behaviour)k, "OnDisable");
        }

        internal static void destroyed(Component k)
        {
            Behaviour b = k as Behaviour;
            if (b == null) return;
            if (s_akAwoken.Contains(b)) call(b, "OnDestroy");
            s_akBehaviours.Remove(b); s_akAwoken.Remove(b); s_akStarted.Remove(b);
            if (b is MonoBehaviour) stopCoroutines((MonoBehaviour)b);
        }

        private static void awake(Behaviour b)
        {
            if (s_akAwoken.Contains(b) || !s_akBehaviours.Contains(b)) return;
            s_akAwoken.Add(b);
            call(b, "Awake");
        }

        private static void call(Behaviour b, string sMethod, int nArg)
        {
            MethodInfo m = null;
            for (Type c = b.GetType(); c != null && m == null && c.Assembly != typeof(Engine).Assembly; c = c.BaseType)
                m = c.GetMethod(sMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { typeof(int) }, null);
            if (m == null || b.m_bDestroyed) return;
            try { m.Invoke(b, new object[] { nArg }); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }

        private static void call(Behaviour b, string sMethod)
        {
            if (b.m_bDestroyed) return;
            Type t = b.GetType();
            Dictionary<string, MethodInfo> ak;
            if (!s_akMethods.TryGetValue(t, out ak)) s_akMethods[t] = ak = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (!ak.TryGetValue(sMethod, out m))
            {
                for (Type c = t; c != null && m == null && c.Assembly != typeof(Engine).Assembly; c = c.BaseType)
                    m = c.GetMethod(sMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                ak[sMethod] = m;
            }
            if (m == null) return;
            try
            {
                object o = m.Invoke(b, null);
                if (o is IEnumerator && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine((IEnumerator)o);
            }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }

        internal static Coroutine startCoroutine(MonoBehaviour k, IEnumerator e)
        {
            Coroutine c = new Coroutine { m_kOwner = k };
            if (e == null) { c.m_bDone = true; return c; }
            c.m_akStack.Push(e);
            s_akCoroutines.Add(c);
            step(c);
            return c;
        }

        private static bool ready(Coroutine c)
        {
            if (c.m_bDone) return false;
            object w = c.m_kWait;
            if (w is WaitForSeconds) return Time.time >= c.m_fWaitUntil;
            if (w is Coroutine) return ((Coroutine)w).m_bDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        private static void step(Coroutine c)
        {
            try
            {
                while (c.m_akStack.Count > 0)
                {
                    IEnumerator e = c.m_akStack.Peek();
                    if (!e.MoveNext()) { c.m_akStack.Pop(); continue; }
                    object o = e.Current;
                    if (o is IEnumerator) { c.m_akStack.Push((IEnumerator)o); continue; }
                    c.m_kWait = o;
                    if (o is WaitForSeconds) c.m_fWaitUntil = Time.time + ((WaitForSeconds)o).m_fSeconds;
                    return;
                }
            }
            catch (Exception e) { Error(e); }
            c.m_bDone = true;
        }

        internal static void stopCoroutines(MonoBehaviour k)
        {
            foreach (Coroutine c in s_akCoroutines) if (c.m_kOwner == k) c.m_bDone = true;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_fSeconds;
        public WaitForSeconds(float fSeconds) { m_fSeconds = fSeconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        internal string m_sScene;
        public bool isDone { get { return Application.s_sLoadedLevelName == m_sScene; } }
        public float progress { get { return isDone ? 1f : 0.9f; } }
    }
}
