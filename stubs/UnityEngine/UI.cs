// Stand-in for Unity's UI (UnityEngine.UI, .Events, .EventSystems): not the engine. Controls keep their state and raise
// their events (Button.onClick, Toggle.onValueChanged under its ToggleGroup, Slider and InputField events); layout and
// drawing members only store their values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> m_akCalls = new List<UnityAction>();
        public void AddListener(UnityAction k) { m_akCalls.Add(k); }
        public void Invoke() { foreach (UnityAction k in m_akCalls.ToArray()) k(); }
    }
    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_akCalls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> k) { m_akCalls.Add(k); }
        public void Invoke(T0 a) { foreach (UnityAction<T0> k in m_akCalls.ToArray()) k(a); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        private string m_sText = string.Empty;
        public string text { get { return m_sText; } set { m_sText = value ?? string.Empty; } }
        public Font font;
        public int fontSize = 14;
        public UnityEngine.FontStyle fontStyle;
        public TextAnchor alignment;
        public bool resizeTextForBestFit;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        public float fillAmount = 1f;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
    }
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
        public Navigation navigation;
        private Image m_kImage;

        /// <summary>The control's own Image (a control made in the editor carries one).</summary>
        public Image image
        {
            get { if (m_kImage == null) m_kImage = GetComponent<Image>() ?? gameObject.AddComponent<Image>(); return m_kImage; }
            set { m_kImage = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A click: runs onClick when the button can be pressed.</summary>
        public void OnPointerClick(PointerEventData e) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        private bool m_bIsOn;

        public bool isOn
        {
            get { return m_bIsOn; }
            set
            {
                if (m_bIsOn == value) return;
                if (group != null && !value && !group.allowSwitchOff && isActiveAndEnabled) return;
                m_bIsOn = value;
                if (value && group != null) group.switchOffOthers(this);
                onValueChanged.Invoke(value);
            }
        }
        /// <summary>A click: switches the toggle (on only, inside a group that does not allow switching off).</summary>
        public void OnPointerClick(PointerEventData e) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        internal void switchOffOthers(Toggle t)
        {
            bool b = allowSwitchOff;
            allowSwitchOff = true;
            foreach (Toggle k in FindObjectsOfType<Toggle>().Where(k => k.group == this && k != t)) k.isOn = false;
            allowSwitchOff = b;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        private float m_fValue;
        public float value
        {
            get { return m_fValue; }
            set
            {
                float f = Mathf.Clamp(value, 0f, 1f);
                if (f == m_fValue) return;
                m_fValue = f;
                onValueChanged.Invoke(f);
            }
        }
    }

    public class Scrollbar : Selectable { }

    public class InputField : Selectable
    {
        private Graphic m_kPlaceholder;
        private string m_sText = string.Empty;

        /// <summary>The placeholder text shown while the field is empty (a child "Placeholder" with a Text).</summary>
        public Graphic placeholder
        {
            get
            {
                if (m_kPlaceholder == null)
                {
                    GameObject go = new GameObject("Placeholder");
                    go.transform.SetParent(transform, false);
                    m_kPlaceholder = go.AddComponent<Text>();
                }
                return m_kPlaceholder;
            }
        }
        public string text { get { return m_sText; } set { m_sText = value ?? string.Empty; } }
        /// <summary>Typing ends: the text is set.</summary>
        public void type(string s) { text = s; }
        public void ActivateInputField() { }
    }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition = 1f;
    }

    public class LayoutElement : MonoBehaviour
    {
        public float minHeight = -1;
    }
    public class Mask : MonoBehaviour { }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
