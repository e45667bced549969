// Stand-in for Unity (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour): not the engine,
// only what the game's scripts call. A registry of live objects with their components and hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_bDestroyed;
        private string m_sName = string.Empty;

        public virtual string name { get { return m_sName; } set { m_sName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool bANull = ReferenceEquals(a, null) || a.m_bDestroyed;
            bool bBNull = ReferenceEquals(b, null) || b.m_bDestroyed;
            if (bANull || bBNull) return bANull && bBNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static Object Instantiate(Object kOriginal)
        {
            if (kOriginal is GameObject) return ((GameObject)kOriginal).clone(null);
            if (kOriginal is Component) return ((Component)kOriginal).gameObject.clone(null).GetComponent(kOriginal.GetType());
            return kOriginal;
        }
        public static T Instantiate<T>(T kOriginal) where T : Object { return (T)Instantiate((Object)kOriginal); }

        public static void Destroy(Object k)
        {
            if (ReferenceEquals(k, null)) return;
            if (k is GameObject) ((GameObject)k).destroy();
            else if (k is Component) ((Component)k).destroyComponent();
            else k.m_bDestroyed = true;
        }

        public static void DontDestroyOnLoad(Object k)
        {
            GameObject go = k is GameObject ? (GameObject)k : (k as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_bKeep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return GameObject.components(typeof(T), false).Cast<T>().ToArray(); }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_akAll = new List<GameObject>();
        internal readonly List<Component> m_akComponents = new List<Component>();
        internal bool m_bActive = true;
        internal bool m_bKeep;
        private readonly RectTransform m_kTransform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string sName)
        {
            name = sName;
            m_kTransform = new RectTransform();
            m_kTransform.m_kGameObject = this;
            m_akComponents.Add(m_kTransform);
            if (Engine.s_nBuildingAssets == 0) s_akAll.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_kTransform; } }
        public bool activeSelf { get { return m_bActive; } }
        public bool activeInHierarchy
        {
            get { return m_bActive && !m_bDestroyed && (m_kTransform.parent == null || m_kTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool bActive)
        {
            if (m_bActive == bActive) return;
            bool bWas = activeInHierarchy;
            m_bActive = bActive;
            if (!bWas && activeInHierarchy) Engine.activated(this);
            else if (bWas && !activeInHierarchy) Engine.deactivated(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return m_kTransform;
            // the nearest parameterless constructor runs: a script that has none (MarketingOption) gets its fields' defaults, as in Unity
            Component k = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (Type b = t; ; b = b.BaseType)
            {
                System.Reflection.ConstructorInfo c = b.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (c != null) { c.Invoke(k, null); break; }
            }
            k.m_kGameObject = this;
            m_akComponents.Add(k);
            Engine.added(k);
            return k;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return m_akComponents.FirstOrDefault(k => t.IsInstanceOfType(k) && !k.m_bDestroyed); }
        public T[] GetComponents<T>() { return m_akComponents.Where(k => k is T && !k.m_bDestroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T GetComponentInChildren<T>(bool bIncludeInactive) { return GetComponentsInChildren<T>(bIncludeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool bIncludeInactive)
        {
            List<T> ak = new List<T>();
            collect(bIncludeInactive, ak);
            return ak.ToArray();
        }
        private void collect<T>(bool bIncludeInactive, List<T> ak)
        {
            if (!bIncludeInactive && !activeInHierarchy) return;
            ak.AddRange(GetComponents<T>());
            foreach (Transform k in m_kTransform.m_akChildren.ToArray()) k.gameObject.collect(bIncludeInactive, ak);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform k = m_kTransform; k != null; k = k.parent)
            {
                T c = k.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>Finds an active object by name, or by path "a/b" (as Unity's GameObject.Find).</summary>
        public static GameObject Find(string sName)
        {
            if (string.IsNullOrEmpty(sName)) return null;
            string[] asParts = sName.Trim('/').Split('/');
            foreach (GameObject go in s_akAll.ToArray())
            {
                if (go.m_bDestroyed || !go.activeInHierarchy || go.name != asParts[asParts.Length - 1]) continue;
                Transform k = go.transform;
                bool bMatch = true;
                for (int i = asParts.Length - 2; i >= 0 && bMatch; i--)
                {
                    k = k.parent;
                    bMatch = k != null && k.name == asParts[i];
                }
                if (bMatch && (!sName.StartsWith("/") || k.parent == null)) return go;
            }
            return null;
        }

        internal static IEnumerable<Component> components(Type t, bool bIncludeInactive)
        {
            foreach (GameObject go in s_akAll.ToArray())
            {
                if (go.m_bDestroyed || (!bIncludeInactive && !go.activeInHierarchy)) continue;
                foreach (Component k in go.m_akComponents.Where(c => t.IsInstanceOfType(c) && !c.m_bDestroyed).ToArray()) yield return k;
            }
        }

        internal GameObject clone(Transform kParent)
        {
            GameObject go = new GameObject(kParent == null ? name + "(Clone)" : name);
            go.m_bActive = m_bActive;
            RectTransform src = m_kTransform, dst = (RectTransform)go.transform;
            dst.copyFrom(src);
            if (kParent != null) dst.SetParent(kParent, false);
            foreach (Component k in m_akComponents)
            {
                if (k is Transform) continue;
                Component c = (Component)Activator.CreateInstance(k.GetType(), true);
                c.m_kGameObject = go;
                go.m_akComponents.Add(c);
            }
            foreach (Transform k in src.m_akChildren.ToArray()) k.gameObject.clone(dst);
            // copy field values: references inside the cloned tree point to the clones (as in Unity); the transform
            // (component 0) keeps the clone's own parent, its values are copied above
            for (int i = 1; i < m_akComponents.Count; i++) Prefab.copyFields(m_akComponents[i], go.m_akComponents[i], this, go);
            if (kParent == null)
                foreach (GameObject g in go.transform.tree()) foreach (Component c in g.m_akComponents) Engine.added(c);
            return go;
        }

        internal void destroy()
        {
            if (m_bDestroyed) return;
            foreach (Transform k in m_kTransform.m_akChildren.ToArray()) k.gameObject.destroy();
            if (activeInHierarchy) Engine.deactivated(this);
            foreach (Component k in m_akComponents.ToArray()) Engine.destroyed(k);
            m_bDestroyed = true;
            foreach (Component k in m_akComponents) k.m_bDestroyed = true;
            m_kTransform.SetParent(null);
            s_akAll.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject m_kGameObject;

        public GameObject gameObject { get { return m_kGameObject; } }
        public Transform transform { get { return m_kGameObject?.transform; } }
        public override string name { get { return m_kGameObject?.name; } set { if (m_kGameObject != null) m_kGameObject.name = value; } }

        public T GetComponent<T>() { return m_kGameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return m_kGameObject.GetComponent(t); }
        public T[] GetComponents<T>() { return m_kGameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_kGameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool b) { return m_kGameObject.GetComponentInChildren<T>(b); }
        public T[] GetComponentsInChildren<T>() { return m_kGameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return m_kGameObject.GetComponentInParent<T>(); }

        internal void destroyComponent()
        {
            if (m_bDestroyed || this is Transform) return;
            if (m_kGameObject.activeInHierarchy) Engine.disable(this);
            Engine.destroyed(this);
            m_bDestroyed = true;
            m_kGameObject.m_akComponents.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_bEnabled = true;
        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value) return;
                m_bEnabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value) Engine.enable(this); else Engine.disable(this);
                }
            }
        }
        public bool isActiveAndEnabled { get { return m_bEnabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator kRoutine) { return Engine.startCoroutine(this, kRoutine); }
        public void StopAllCoroutines() { Engine.stopCoroutines(this); }
        public void StopCoroutine(Coroutine kRoutine) { kRoutine.m_bDone = true; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string s) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}
