// Stand-in for Unity's assets and scene components (TextAsset, Sprite, Texture2D, AudioClip, Font, Material, AudioSource,
// Animation, Camera, Renderer, Canvas): not the engine. Art and sound are blank placeholders; nothing is drawn or heard.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_sText;
        public TextAsset() : this(string.Empty) { }
        public TextAsset(string sText) { m_sText = sText; }
        public string text { get { return m_sText; } }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_sText); } }
    }

    public class Texture : Object
    {
        public int width = 1;
        public int height = 1;
        public FilterMode filterMode;
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int w, int h) { width = w; height = h; }
        public Color GetPixel(int x, int y) { return Color.white; }
    }
    public class Sprite : Object
    {
        public Texture2D texture = new Texture2D();
        public Rect rect = new Rect(0, 0, 1, 1);
        public Rect textureRect { get { return rect; } }
        public Vector4 border;
        public static Sprite Create(Texture2D t, Rect r, Vector2 p) { return new Sprite { texture = t, rect = r }; }
    }
    public class AudioClip : Object
    {
        public float length;
    }
    public class Font : Object { }
    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Shader s) { shader = s; }
        public void SetTextureOffset(string s, Vector2 v) { }
        public void SetColor(string s, Color c) { color = c; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool mute;
        public float pitch = 1f;
        public bool playOnAwake;
        private bool m_bPlaying;
        private float m_fStarted;
        public bool isPlaying { get { return m_bPlaying && (loop || clip == null || Time.time - m_fStarted < clip.length); } }
        public float time { get { return Time.time - m_fStarted; } set { } }
        public void Play() { m_bPlaying = true; m_fStarted = Time.time; }
        public void Stop() { m_bPlaying = false; }
        public void Pause() { m_bPlaying = false; }
        public void UnPause() { m_bPlaying = true; }
        public void PlayOneShot(AudioClip k) { }
        public void PlayOneShot(AudioClip k, float f) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time;
        public float length = 1f;
        public float normalizedTime;
        public WrapMode wrapMode;
    }
    /// <summary>Legacy animation: a played clip counts as playing for one second of game time.</summary>
    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        private readonly System.Collections.Generic.Dictionary<string, AnimationState> m_akStates = new System.Collections.Generic.Dictionary<string, AnimationState>();
        public AnimationState this[string sName]
        {
            get { AnimationState k; if (!m_akStates.TryGetValue(sName, out k)) m_akStates[sName] = k = new AnimationState { name = sName }; return k; }
        }
        public System.Collections.IEnumerator GetEnumerator() { return m_akStates.Values.GetEnumerator(); }
        public WrapMode wrapMode;
        private string m_sPlaying;
        private float m_fStarted;
        public bool Play() { return Play("default"); }
        public bool Play(string sName) { m_sPlaying = sName; m_fStarted = Time.time; return true; }
        public void CrossFade(string sName) { Play(sName); }
        public void Stop() { m_sPlaying = null; }
        public bool IsPlaying(string sName) { return m_sPlaying == sName && (wrapMode == WrapMode.Loop || Time.time - m_fStarted < 1f); }
        public bool isPlaying { get { return m_sPlaying != null && IsPlaying(m_sPlaying); } }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Rect textureRect { get { return rect; } }
        public Vector4 border;
        public Color backgroundColor;
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        public Vector3 ScreenToWorldPoint(Vector3 v) { return v; }
        public Vector3 WorldToScreenPoint(Vector3 v) { return v; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour { }
    public class PolygonCollider2D : Collider2D { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
        public RenderMode renderMode;
        public int sortingOrder;
        public float scaleFactor = 1f;
    }
}
