// Stand-in for Unity's scenes and prefabs: not the engine. Copies a prefab's serialized fields into its clone and gives
// every null serialized field of a UnityEngine type a fresh object, as a scene built in the editor would have held.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Prefab
    {
        internal static readonly Dictionary<string, GameObject> s_akCache = new Dictionary<string, GameObject>();

        /// <summary>The template of a prefab path, built once by Engine.PrefabBuilder; null when the table has none.</summary>
        public static GameObject load(string sPath)
        {
            GameObject go;
            if (s_akCache.TryGetValue(sPath, out go)) return go;
            if (Engine.PrefabBuilder == null) return null;
            Engine.s_nBuildingAssets++;
            try { go = Engine.PrefabBuilder(sPath); }
            finally { Engine.s_nBuildingAssets--; }
            if (go != null)
            {
                s_akCache[sPath] = go;
            }
            return go;
        }

        private static IEnumerable<FieldInfo> serialized(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    bool bEngine = t.Assembly == typeof(Prefab).Assembly;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (bEngine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
                }
        }

        internal static void copyFields(Component kFrom, Component kTo, GameObject goFrom, GameObject goTo)
        {
            foreach (FieldInfo f in serialized(kFrom.GetType()))
            {
                object o = f.GetValue(kFrom);
                if (o is Object) f.SetValue(kTo, map((Object)o, goFrom, goTo));
                else if (o is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    Array a = (Array)((Array)o).Clone();
                    for (int i = 0; i < a.Length; i++) a.SetValue(map((Object)a.GetValue(i), goFrom, goTo), i);
                    f.SetValue(kTo, a);
                }
                else if (o == null || f.FieldType.IsValueType || o is string) f.SetValue(kTo, o);
            }
        }

        private static Object map(Object k, GameObject goFrom, GameObject goTo)
        {
            GameObject go = k is GameObject ? (GameObject)k : (k as Component)?.gameObject;
            if (go == null || !go.transform.IsChildOf(goFrom.transform)) return k;
            List<int> anPath = new List<int>();
            for (Transform t = go.transform; t != goFrom.transform; t = t.parent) anPath.Insert(0, t.GetSiblingIndex());
            Transform kTo = goTo.transform;
            foreach (int i in anPath) kTo = kTo.GetChild(i);
            if (k is GameObject) return kTo.gameObject;
            int n = Array.IndexOf(go.GetComponents<Component>(), (Component)k);
            return kTo.gameObject.GetComponents<Component>()[n];
        }

        /// <summary>Gives each null serialized field of a UnityEngine type a fresh object under the component's object;
        /// a field of a script's type gets the scene's object of that type, if there is one. arrayLength(field) gives an
        /// array's length.</summary>
        public static void fill(Component k, Func<FieldInfo, int> arrayLength)
        {
            foreach (FieldInfo f in serialized(k.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(Prefab).Assembly) continue;
                Type t = f.FieldType;
                if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()))
                {
                    Array a = (Array)f.GetValue(k);
                    if (a != null && a.Length > 0) continue;
                    int n = arrayLength(f);
                    a = Array.CreateInstance(t.GetElementType(), n);
                    for (int i = 0; i < n; i++) a.SetValue(fresh(k, t.GetElementType(), f.Name + i), i);
                    f.SetValue(k, a);
                }
                else if (typeof(Object).IsAssignableFrom(t) && (object)(f.GetValue(k) as Object) == null)
                {
                    f.SetValue(k, fresh(k, t, f.Name));
                }
            }
        }

        private static Object fresh(Component k, Type t, string sName)
        {
            // a script's own UI control (a namespaced component such as Talmevia.uGUI.ComboBox) is made like Unity's
            if (t.Assembly != typeof(Prefab).Assembly && (t.Namespace == null || !typeof(Component).IsAssignableFrom(t)))
            {
                Object[] ak = GameObject.components(t, true).ToArray();
                return ak.Length > 0 ? ak[0] : null;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject go = new GameObject(sName);
                go.transform.SetParent(k.transform, false);
                if (t == typeof(GameObject)) return go;
                if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
                return go.AddComponent(t.IsAbstract ? typeof(UI.Image) : t);
            }
            if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            Object o = (Object)Activator.CreateInstance(t);
            o.name = sName;
            return o;
        }
    }
}
