// Stand-in for Unity (Transform, RectTransform): the object hierarchy; positions are only stored.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_kParent;
        internal readonly List<Transform> m_akChildren = new List<Transform>();

        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return m_kParent; } set { SetParent(value); } }
        internal Transform root { get { Transform k = this; while (k.m_kParent != null) k = k.m_kParent; return k; } }
        public int childCount { get { return m_akChildren.Count; } }
        internal Transform GetChild(int i) { return m_akChildren[i]; }
        internal int GetSiblingIndex() { return m_kParent == null ? 0 : m_kParent.m_akChildren.IndexOf(this); }

        public void SetParent(Transform kParent) { SetParent(kParent, true); }
        public void SetParent(Transform kParent, bool bWorldPositionStays)
        {
            if (m_kParent == kParent) return;
            if (kParent != null && kParent.IsChildOf(this)) { Debug.LogError("SetParent: " + name + " would become its own child"); return; }
            bool bWas = gameObject.activeInHierarchy;
            if (m_kParent != null) m_kParent.m_akChildren.Remove(this);
            m_kParent = kParent;
            if (kParent != null) kParent.m_akChildren.Add(this);
            bool bNow = gameObject.activeInHierarchy;
            if (bWas && !bNow) Engine.deactivated(gameObject);
            else if (!bWas && bNow) Engine.activated(gameObject);
        }

        public Transform Find(string sPath)
        {
            Transform k = this;
            foreach (string s in sPath.Split('/'))
            {
                Transform kFound = null;
                foreach (Transform c in k.m_akChildren) if (c.name == s) { kFound = c; break; }
                if (kFound == null) return null;
                k = kFound;
            }
            return k;
        }
        public Transform FindChild(string s) { return Find(s); }
        internal bool IsChildOf(Transform k) { for (Transform t = this; t != null; t = t.m_kParent) if (t == k) return true; return false; }

        public void Translate(Vector3 v) { position += v; localPosition += v; }
        public void Translate(Vector3 v, Space e) { Translate(v); }

        public IEnumerator GetEnumerator() { return m_akChildren.ToArray().GetEnumerator(); }

        internal IEnumerable<GameObject> tree()
        {
            yield return gameObject;
            foreach (Transform k in m_akChildren.ToArray()) foreach (GameObject g in k.tree()) yield return g;
        }

        internal void copyFrom(Transform k)
        {
            position = k.position; localPosition = k.localPosition; localScale = k.localScale;
            rotation = k.rotation;
        }
    }

    public enum Space { World, Self }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform k, Vector2 p, Camera c, out Vector2 v)
        {
            v = p - (Vector2)k.position;
            return true;
        }
    }

    public class RectTransform : Transform
    {

        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }

        internal new void copyFrom(Transform k)
        {
            base.copyFrom(k);
            RectTransform r = k as RectTransform;
            if (r == null) return;
            sizeDelta = r.sizeDelta; anchoredPosition = r.anchoredPosition; anchorMin = r.anchorMin;
            anchorMax = r.anchorMax; pivot = r.pivot;
        }
    }
}
