// Stand-in for Unity's UI (UnityEngine.UI, .Events, .EventSystems): not the engine. Controls keep their state and raise
// their events (Button.onClick, Toggle.onValueChanged under its ToggleGroup, Slider and InputField events); layout and
// drawing members only store their values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        public int GetPersistentEventCount() { return 0; }
    }
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> m_akCalls = new List<UnityAction>();
        public void AddListener(UnityAction k) { m_akCalls.Add(k); }
        public void RemoveListener(UnityAction k) { m_akCalls.Remove(k); }
        public void RemoveAllListeners() { m_akCalls.Clear(); }
        public void Invoke() { foreach (UnityAction k in m_akCalls.ToArray()) k(); }
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> m_akCalls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> k) { m_akCalls.Add(k); }
        public void RemoveListener(UnityAction<T0> k) { m_akCalls.Remove(k); }
        public void RemoveAllListeners() { m_akCalls.Clear(); }
        public void Invoke(T0 a) { foreach (UnityAction<T0> k in m_akCalls.ToArray()) k(a); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public enum PointerInputButton { Left, Right, Middle }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
        public Vector2 position;
        public GameObject pointerEnter;
        public GameObject pointerPress;
        public int clickCount = 1;
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData e); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData e); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData e); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData e); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData e); }
    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get { return FindObjectOfType<EventSystem>(); } }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject go) { currentSelectedGameObject = go; }
        public bool IsPointerOverGameObject() { return false; }
    }
}

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        public void CrossFadeAlpha(float fAlpha, float fDuration, bool bIgnoreTimeScale) { color.a = fAlpha; }
        public void CrossFadeColor(Color c, float fDuration, bool bIgnoreTimeScale, bool bUseAlpha) { color = c; }
        public void SetAllDirty() { }
        public virtual void SetNativeSize() { }
    }
    public abstract class MaskableGraphic : Graphic { }

    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public class Text : MaskableGraphic
    {
        private string m_sText = string.Empty;
        public virtual string text { get { return m_sText; } set { m_sText = value ?? string.Empty; } }
        public Font font;
        public int fontSize = 14;
        public UnityEngine.FontStyle fontStyle;
        public TextAnchor alignment;
        public bool resizeTextForBestFit;
        public int resizeTextMaxSize = 40;
        public int resizeTextMinSize = 10;
        public bool supportRichText = true;
        public float lineSpacing = 1f;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return (text.Count(c => c == '\n') + 1) * fontSize * 1.2f; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite;
        public Sprite overrideSprite;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount = 1f;
        public bool preserveAspect;
        public bool fillClockwise = true;
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock { get { return new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white, disabledColor = Color.gray, colorMultiplier = 1f, fadeDuration = 0.1f }; } }
    }
    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        private bool m_bInteractable = true;
        public bool interactable { get { return m_bInteractable; } set { m_bInteractable = value; } }
        public Graphic targetGraphic;
        public Transition transition = Transition.ColorTint;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public SpriteState spriteState;
        public Navigation navigation;
        /// <summary>The control's own Image (a control made in the editor carries one).</summary>
        public Image image
        {
            get { if (targetGraphic == null) targetGraphic = GetComponent<Image>() ?? gameObject.AddComponent<Image>(); return targetGraphic as Image; }
            set { targetGraphic = value; }
        }
        public bool IsInteractable() { return m_bInteractable; }
        public virtual void Select() { EventSystem e = EventSystem.current; if (e != null) e.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A click: runs onClick when the button can be pressed.</summary>
        public void OnPointerClick(PointerEventData e) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public enum ToggleTransition { None, Fade }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;
        public ToggleTransition toggleTransition;
        private ToggleGroup m_kGroup;
        private bool m_bIsOn;

        public ToggleGroup group
        {
            get { return m_kGroup; }
            set
            {
                if (m_kGroup != null) m_kGroup.m_akToggles.Remove(this);
                m_kGroup = value;
                if (value != null) { value.m_akToggles.Add(this); if (m_bIsOn) value.NotifyToggleOn(this); }
            }
        }
        public bool isOn { get { return m_bIsOn; } set { set(value, true); } }

        internal void set(bool bOn, bool bSend)
        {
            if (m_bIsOn == bOn) return;
            if (m_kGroup != null && !bOn && !m_kGroup.allowSwitchOff && m_kGroup.m_akToggles.All(t => t == this || !t.isOn) && isActiveAndEnabled) return;
            m_bIsOn = bOn;
            if (bOn && m_kGroup != null) m_kGroup.NotifyToggleOn(this);
            if (graphic != null) graphic.color.a = bOn ? 1f : 0f;
            if (bSend) onValueChanged.Invoke(bOn);
        }
        /// <summary>A click: switches the toggle (on only, inside a group that does not allow switching off).</summary>
        public void OnPointerClick(PointerEventData e) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> m_akToggles = new List<Toggle>();
        public bool allowSwitchOff;
        public void RegisterToggle(Toggle t) { if (!m_akToggles.Contains(t)) m_akToggles.Add(t); }
        public void UnregisterToggle(Toggle t) { m_akToggles.Remove(t); }
        public void NotifyToggleOn(Toggle t)
        {
            foreach (Toggle k in m_akToggles.ToArray()) if (k != t && k.isOn) { bool b = allowSwitchOff; allowSwitchOff = true; k.isOn = false; allowSwitchOff = b; }
        }
        public bool AnyTogglesOn() { return m_akToggles.Any(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return m_akToggles.Where(t => t.isOn).ToArray(); }
        public void SetAllTogglesOff() { bool b = allowSwitchOff; allowSwitchOff = true; foreach (Toggle t in m_akToggles.ToArray()) t.isOn = false; allowSwitchOff = b; }
    }

    public class Slider : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue;
        public float maxValue = 1f;
        public bool wholeNumbers;
        public Direction direction;
        public RectTransform fillRect, handleRect;
        private float m_fValue;
        public float value
        {
            get { return m_fValue; }
            set
            {
                float f = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) f = Mathf.Round(f);
                if (f == m_fValue) return;
                m_fValue = f;
                onValueChanged.Invoke(f);
            }
        }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, m_fValue); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float size = 0.2f;
        public int numberOfSteps;
        private float m_fValue;
        public float value { get { return m_fValue; } set { float f = Mathf.Clamp01(value); if (f == m_fValue) return; m_fValue = f; onValueChanged.Invoke(f); } }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnChangeEvent onValueChange { get { return onValueChanged; } }
        public int characterLimit;
        public ContentType contentType;
        public LineType lineType;
        public bool readOnly;
        public Text textComponent;
        private Graphic m_kPlaceholder;
        private string m_sText = string.Empty;
        public bool isFocused { get; private set; }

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
            set { m_kPlaceholder = value; }
        }
        public string text
        {
            get { return m_sText; }
            set
            {
                string s = value ?? string.Empty;
                if (characterLimit > 0 && s.Length > characterLimit) s = s.Substring(0, characterLimit);
                if (s == m_sText) return;
                m_sText = s;
                if (textComponent != null) textComponent.text = s;
                onValueChanged.Invoke(s);
            }
        }
        /// <summary>Typing ends: the text is set and onEndEdit raised.</summary>
        public void type(string s) { text = s; onEndEdit.Invoke(m_sText); }
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { isFocused = false; }
        public void MoveTextEnd(bool b) { }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public float scrollSensitivity = 1f;
        public Scrollbar horizontalScrollbar, verticalScrollbar;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 velocity;
        public Vector2 normalizedPosition = new Vector2(0f, 1f);
        public float horizontalNormalizedPosition { get { return normalizedPosition.x; } set { normalizedPosition.x = value; } }
        public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = value; } }
        public void StopMovement() { velocity = Vector2.zero; }
    }

    public class LayoutElement : UIBehaviour
    {
        public float minWidth = -1, minHeight = -1, preferredWidth = -1, preferredHeight = -1, flexibleWidth = -1, flexibleHeight = -1;
        public bool ignoreLayout;
    }
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
        public TextAnchor childAlignment;
    }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
        public bool childForceExpandWidth = true, childForceExpandHeight = true;
    }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize, spacing;
    }
    public class ContentSizeFitter : UIBehaviour { }
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic = true;
    }
    public class Outline : UIBehaviour
    {
        public Color effectColor;
    }
    public class Shadow : UIBehaviour
    {
        public Color effectColor;
    }
    public class CanvasScaler : UIBehaviour { }
    public class GraphicRaycaster : UIBehaviour { }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int l, int r, int t, int b) { left = l; right = r; top = t; bottom = b; }
    }
}
