// Stand-in for Unity's assets and scene components (TextAsset, Sprite, Texture2D, AudioClip, Font, Material, AudioSource,
// Animation, Camera, Renderer, Canvas): not the engine. Art and sound are blank placeholders; nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_sText;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string sText) { m_sText = sText; }
        public string text { get { return m_sText; } }
    }

    public class Texture : Object
    {
        public int width = 1;
        public int height = 1;
    }
    public class Texture2D : Texture
    {
        public Color GetPixel(int x, int y) { return Color.white; }
    }
    public class Sprite : Object
    {
        public Texture2D texture = new Texture2D();
        public Rect textureRect = new Rect(0, 0, 1, 1);
        public Vector4 border;
    }
    public class AudioClip : Object
    {
        public float length;
    }
    public class Font : Object { }
    public class Material : Object
    {
        public Shader shader;
        public void SetTextureOffset(string s, Vector2 v) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        private bool m_bPlaying;
        private float m_fStarted;
        public bool isPlaying { get { return m_bPlaying && (loop || clip == null || Time.time - m_fStarted < clip.length); } }
        public void Play() { m_bPlaying = true; m_fStarted = Time.time; }
        public void PlayOneShot(AudioClip kClip, float fVolumeScale) { }
        public void Stop() { m_bPlaying = false; }
        public void Pause() { m_bPlaying = false; }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationState
    {
        public float speed = 1f;
        public float time;
        public float length = 1f;
    }
    /// <summary>Legacy animation: a played clip counts as playing for one second of game time.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> m_akStates = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;
        private string m_sPlaying;
        private float m_fStarted;
        public AnimationState this[string sName]
        {
            get { AnimationState k; if (!m_akStates.TryGetValue(sName, out k)) m_akStates[sName] = k = new AnimationState(); return k; }
        }
        public IEnumerator GetEnumerator() { return m_akStates.Values.GetEnumerator(); }
        public bool Play() { return Play("default"); }
        public bool Play(string sName) { m_sPlaying = sName; m_fStarted = Time.time; return true; }
        public void CrossFade(string sName) { Play(sName); }
        public bool IsPlaying(string sName) { return m_sPlaying == sName && isPlaying; }
        public bool isPlaying { get { return m_sPlaying != null && (wrapMode == WrapMode.Loop || Time.time - m_fStarted < 1f); } }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }

    public class Collider2D : Behaviour { }
    public class PolygonCollider2D : Collider2D { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
