/*
 * Builds a help box on the "Hud Canvas", made of a sliced background image with a text child, and
 * shows or hides it by moving it vertically. The GameManager's HelpSystemID and HelpSystemActive
 * record what is shown. Awake builds the box unless GameData turns help off, and
 * createCodeBasedHelpSystem runs the same build on request. The show and hide methods call
 * setDefault first to reset the layout and then move the box into view.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpSystem : MonoBehaviour
{

    /// <summary>
    /// Key passed to Texts.HelpSystem, and compared with GameManager.HelpSystemID so the same text
    /// is not shown twice in a row.
    /// </summary>
    public int nTextID;
    private Image m_kBackground;
    private Text m_kText;

    public void createCodeBasedHelpSystem()
    {
        GameObject kParent = new GameObject("HelpSystemBox");
        kParent.transform.SetParent(Tools.findGameObject<RectTransform>("Hud Canvas"), false);
        m_kBackground = kParent.AddComponent<Image>();
        m_kBackground.rectTransform.SetParent(kParent.transform.parent, false);
        GameObject kText = new GameObject("HelpSystemText");
        kText.transform.SetParent(kParent.GetComponent<Image>().rectTransform, false);
        m_kText = kText.AddComponent<Text>();
        m_kText.rectTransform.SetParent(kParent.transform, false);
        Sprite kSprite = (Sprite)Resources.Load("Textures/_HelperGraphics/info_icon_box4", typeof(Sprite));
        m_kBackground.sprite = kSprite;
        m_kBackground.type = Image.Type.Sliced;
        m_kText.fontSize = 22;
        m_kText.resizeTextForBestFit = false;
        m_kText.alignment = TextAnchor.UpperLeft;
        m_kText.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        m_kText.color = Color.black;
        // setDefault needs both m_kBackground and m_kText, so it must run after they are created.
        setDefault();
    }

    void Awake()
    {
        // When help is off, the object is disabled before anything is built, so both UI fields
        // stay null.
        if (!GameData.Instance.HelpSystem)
        {
            gameObject.SetActive(false);
            return;
        }
        GameObject kParent = new GameObject("HelpSystemBox");
        kParent.transform.SetParent(Tools.findGameObject<RectTransform>("Hud Canvas"), false);
        m_kBackground = kParent.AddComponent<Image>();
        m_kBackground.rectTransform.SetParent(kParent.transform.parent, false);
        GameObject kText = new GameObject("HelpSystemText");
        kText.transform.SetParent(kParent.GetComponent<Image>().rectTransform, false);
        m_kText = kText.AddComponent<Text>();
        m_kText.rectTransform.SetParent(kParent.transform, false);
        Sprite kSprite = (Sprite)Resources.Load("Textures/_HelperGraphics/info_icon_box4", typeof(Sprite));
        m_kBackground.sprite = kSprite;
        m_kBackground.type = Image.Type.Sliced;
        m_kText.fontSize = 22;
        m_kText.resizeTextForBestFit = false;
        m_kText.alignment = TextAnchor.UpperLeft;
        m_kText.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
        m_kText.color = Color.black;
        setDefault();
    }

    /// <summary>
    /// set default values
    /// </summary>
    private void setDefault()
    {
        //background
        m_kBackground.rectTransform.pivot = new Vector2(1.0f, 0.0f);
        m_kBackground.rectTransform.anchorMin = new Vector2(1.0f, 0.0f);
        m_kBackground.rectTransform.anchorMax = new Vector2(1.0f, 0.0f);
        m_kBackground.rectTransform.sizeDelta = new Vector2(600.0f, 350.0f);
        // Pivot and anchor are both at the bottom-right, so y = -350 (the box height) puts the top
        // edge exactly on the canvas bottom, which keeps the box out of view.
        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -350);

        //text
        m_kText.rectTransform.pivot = new Vector2(1.0f, 0.0f);
        // Text stretches over the background; with sizeDelta -80 and offset (-40, 40) it is
        // 520x270, leaving a 40-unit margin on every side.
        m_kText.rectTransform.anchorMin = new Vector2(0f, 0.0f);
        m_kText.rectTransform.anchorMax = new Vector2(1f, 1f);
        m_kText.rectTransform.sizeDelta = new Vector2(-80f, -80f);
        m_kText.rectTransform.anchoredPosition = new Vector2(-40, 40);
    }

    /// <summary>
    /// show HelpSystem
    /// </summary>
    public void onShowHelpSystem(string sText)
    {
        setDefault();
        m_kText.text = sText;
        // Resetting the ID to 0 keeps a later parameterless call with a non-zero nTextID from
        // being skipped.
        Tools.findGameObject<GameManager>("GameManager").HelpSystemID = 0;
        // Raising y from -350 to -50 brings 300 of the 350 units above the bottom edge.
        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -50);
        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = true;
    }

    public void onShowHelpSystem()
    {
        setDefault();
        // On a repeat call, setDefault has already lowered the box out of view and
        // HelpSystemActive is left unchanged.
        if (Tools.findGameObject<GameManager>("GameManager").HelpSystemID == nTextID) // the same text
            return;

        Tools.findGameObject<GameManager>("GameManager").HelpSystemID = nTextID;
        m_kText.text = Texts.HelpSystem(nTextID.ToString());
        m_kBackground.rectTransform.anchoredPosition = new Vector2(-40, -50);
        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = true;
    }

    /// <summary>
    /// hide HelpSystem
    /// </summary>
    public void onHideHelpSystem()
    {
        // HelpSystemID is kept, so showing the same nTextID right after hiding returns early.
        Tools.findGameObject<GameManager>("GameManager").HelpSystemActive = false;
        setDefault();
    }
}
