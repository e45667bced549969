// Stand-in for Unity (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour): not the engine,
// only what the game's scripts call. A registry of live objects with their components and hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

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
        public static Object Instantiate(Object kOriginal, Transform kParent)
        {
            Object k = Instantiate(kOriginal);
            GameObject go = k is GameObject ? (GameObject)k : (k as Component)?.gameObject;
            if (go != null) go.transform.SetParent(kParent, false);
            return k;
        }
        public static Object Instantiate(Object kOriginal, Vector3 position, Quaternion rotation) { return Instantiate(kOriginal); }
        public static T Instantiate<T>(T kOriginal) where T : Object { return (T)Instantiate((Object)kOriginal); }
        public static T Instantiate<T>(T kOriginal, Transform kParent) where T : Object { return (T)Instantiate((Object)kOriginal, kParent); }

        public static void Destroy(Object k) { Destroy(k, 0f); }
        public static void Destroy(Object k, float fDelay)
        {
            if (ReferenceEquals(k, null)) return;
            if (k is GameObject) ((GameObject)k).destroy();
            else if (k is Component) ((Component)k).destroyComponent();
            else k.m_bDestroyed = true;
        }
        public static void DestroyImmediate(Object k) { Destroy(k); }
        public static void DontDestroyOnLoad(Object k)
        {
            GameObject go = k is GameObject ? (GameObject)k : (k as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_bKeep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type t) { return GameObject.components(t, false).ToArray(); }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_akAll = new List<GameObject>();
        internal readonly List<Component> m_akComponents = new List<Component>();
        internal bool m_bActive = true;
        internal bool m_bKeep;
        private readonly RectTransform m_kTransform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string sName) : this(sName, new Type[0]) { }
        public GameObject(string sName, params Type[] akComponents)
        {
            name = sName;
            m_kTransform = new RectTransform();
            m_kTransform.m_kGameObject = this;
            m_akComponents.Add(m_kTransform);
            if (Engine.s_nBuildingAssets == 0) s_akAll.Add(this);
            foreach (Type t in akComponents) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_kTransform; } }
        public bool activeSelf { get { return m_bActive; } }
        public bool activeInHierarchy
        {
            get { return m_bActive && !m_bDestroyed && (m_kTransform.parent == null || m_kTransform.parent.gameObject.activeInHierarchy); }
        }
        public bool isStatic;

        public void SetActive(bool bActive)
        {
            if (m_bActive == bActive) return;
            bool bWas = activeInHierarchy;
            m_bActive = bActive;
            if (!bWas && activeInHierarchy) Engine.activated(this);
            else if (bWas && !activeInHierarchy) Engine.deactivated(this);
        }

        public bool CompareTag(string sTag) { return tag == sTag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component k = t == typeof(Transform) || t == typeof(RectTransform) ? m_kTransform : (Component)Activator.CreateInstance(t, true);
            if (k == m_kTransform) return k;
            k.m_kGameObject = this;
            m_akComponents.Add(k);
            Engine.added(k);
            return k;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return m_akComponents.FirstOrDefault(k => t.IsInstanceOfType(k) && !k.m_bDestroyed); }
        public Component GetComponent(string sType) { return m_akComponents.FirstOrDefault(k => k.GetType().Name == sType && !k.m_bDestroyed); }
        public T[] GetComponents<T>() { return m_akComponents.Where(k => k is T && !k.m_bDestroyed).Cast<T>().ToArray(); }
        public Component[] GetComponents(Type t) { return m_akComponents.Where(k => t.IsInstanceOfType(k) && !k.m_bDestroyed).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T GetComponentInChildren<T>(bool bIncludeInactive) { return GetComponentsInChildren<T>(bIncludeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type t) { return GetComponentsInChildren(t, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool bIncludeInactive) { return GetComponentsInChildren(typeof(T), bIncludeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInChildren(Type t, bool bIncludeInactive = false)
        {
            List<Component> ak = new List<Component>();
            collect(t, bIncludeInactive, ak);
            return ak.ToArray();
        }
        private void collect(Type t, bool bIncludeInactive, List<Component> ak)
        {
            if (!bIncludeInactive && !activeInHierarchy) return;
            ak.AddRange(GetComponents(t));
            foreach (Transform k in m_kTransform.m_akChildren.ToArray()) k.gameObject.collect(t, bIncludeInactive, ak);
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type t)
        {
            for (Transform k = m_kTransform; k != null; k = k.parent)
            {
                Component c = k.gameObject.GetComponent(t);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool bIncludeInactive)
        {
            List<T> ak = new List<T>();
            for (Transform k = m_kTransform; k != null; k = k.parent) ak.AddRange(k.gameObject.GetComponents<T>());
            return ak.ToArray();
        }

        public void SendMessage(string sMethod) { SendMessage(sMethod, null); }
        public void SendMessage(string sMethod, object kValue)
        {
            foreach (Component k in m_akComponents.ToArray())
            {
                MethodInfo m = k.GetType().GetMethod(sMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null) m.Invoke(k, m.GetParameters().Length == 0 ? null : new[] { kValue });
            }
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
        public static GameObject FindWithTag(string sTag) { return s_akAll.FirstOrDefault(go => !go.m_bDestroyed && go.activeInHierarchy && go.tag == sTag); }
        public static GameObject FindGameObjectWithTag(string sTag) { return FindWithTag(sTag); }

        internal static IEnumerable<Component> components(Type t, bool bIncludeInactive)
        {
            foreach (GameObject go in s_akAll.ToArray())
            {
                if (go.m_bDestroyed || (!bIncludeInactive && !go.activeInHierarchy)) continue;
                foreach (Component k in go.GetComponents(t)) yield return k;
            }
        }

        internal GameObject clone(Transform kParent)
        {
            GameObject go = new GameObject(kParent == null ? name + "(Clone)" : name);
            go.m_bActive = m_bActive;
            go.tag = tag;
            go.layer = layer;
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
            // copy field values: references inside the cloned tree point to the clones (as in Unity)
            for (int i = 0; i < m_akComponents.Count; i++) Prefab.copyFields(m_akComponents[i], go.m_akComponents[i], this, go);
            if (kParent == null)
                foreach (GameObject g in go.transform.tree()) foreach (Component c in g.m_akComponents) Engine.added(c);
            return go;
        }

        internal void destroy()
        {
            if (m_bDestroyed) return;
            foreach (Transform k in m_kTransform.m_akChildren.ToArray()) k.gameObject.destroy();
            bool bWasActive = activeInHierarchy;
            if (bWasActive) Engine.deactivated(this);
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
        public string tag { get { return m_kGameObject.tag; } set { m_kGameObject.tag = value; } }
        public bool CompareTag(string sTag) { return m_kGameObject.CompareTag(sTag); }

        public T GetComponent<T>() { return m_kGameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return m_kGameObject.GetComponent(t); }
        public Component GetComponent(string s) { return m_kGameObject.GetComponent(s); }
        public T[] GetComponents<T>() { return m_kGameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_kGameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool b) { return m_kGameObject.GetComponentInChildren<T>(b); }
        public T[] GetComponentsInChildren<T>() { return m_kGameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool b) { return m_kGameObject.GetComponentsInChildren<T>(b); }
        public T GetComponentInParent<T>() { return m_kGameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return m_kGameObject.GetComponentsInParent<T>(); }
        public void SendMessage(string s) { m_kGameObject.SendMessage(s); }
        public void SendMessage(string s, object v) { m_kGameObject.SendMessage(s, v); }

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
        public Coroutine StartCoroutine(string sMethod)
        {
            MethodInfo m = GetType().GetMethod(sMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine k) { Engine.stopCoroutine(k); }
        public void StopCoroutine(IEnumerator k) { Engine.stopCoroutine(this, k); }
        public void StopAllCoroutines() { Engine.stopCoroutines(this); }
        public void Invoke(string sMethod, float fDelay) { StartCoroutine(invoke(sMethod, fDelay)); }
        private IEnumerator invoke(string sMethod, float fDelay)
        {
            yield return new WaitForSeconds(fDelay);
            GetType().GetMethod(sMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        }
        public static void print(object o) { Debug.Log(o); }
    }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string s) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float f) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string s) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
}
