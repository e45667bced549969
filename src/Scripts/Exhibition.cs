/*
 * Drives the trade fair scene. On load it lets the base Scene set up, finds the
 * ExhibitionGUIHelper on the Scripts object, applies mission blocking, starts the trade fair
 * music, and has the helper build the fair and its labels. UI callbacks then route through here:
 * onTradefairStand opens the stand panel, and onTradefairOptions switches between the merchandise,
 * contest and hostess sub-panels. Quality and order clicks pass straight to the helper. The bBlock
 * flags gate escaping and opening or closing the stand, and they keep their scene values only
 * while a mission numbered below 6 runs.
 */
using UnityEngine;

public class Exhibition : Scene
{
    // ---VARIABLES---
    public GameObject kMissionCanvas;

    public GameObject kTradefairPanel;
    public GameObject kBackgroundContest;
    public GameObject kBackgroundHostess;

    public bool bBlockEscape;
    public bool bBlockStand;
    public bool bBlockStandBack;
    public bool bBlockContest;
    public bool bBlockHostess;

    private ExhibitionGUIHelper m_kExhibitionHelper;
    // ---VARIABLES---

    // ---INITIALIZATION MANAGEMENT---
    protected override void Awake()
    {
        base.Awake();

        // Without a game manager the rest of setup is skipped, which leaves m_kExhibitionHelper
        // null.
        if (m_kGameManager == null)
        {
            return;
        }

        // GUIHelper
        m_kExhibitionHelper = Tools.findGameObject<ExhibitionGUIHelper>("Scripts");

        // Mission
        if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6)
        {
            kMissionCanvas.SetActive(true);
        }
        else
        {
            // Outside a mission, or from mission 6 on, every block flag is cleared so the whole
            // scene is usable.
            this.bBlockEscape = false;
            this.bBlockStand = false;
            this.bBlockStandBack = false;
            this.bBlockContest = false;
            this.bBlockHostess = false;
        }

        // MUSIC
        if (m_kGameManager.m_sActiveMusic != "Tradefair-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Tradefair-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Tradefair-Music", true, GameData.Instance.MusicVolume));
        }

        // INITIALIZE
        m_kExhibitionHelper.initializeTradefair();

        // EVENTS
        m_kExhibitionHelper.changeLanguage();
    }
    // ---INITIALIZATION MANAGEMENT---

    // ---UPDATE MANAGEMENT---
    protected override void Update()
    {
        return;
    }
    // ---UPDATE MANAGEMENT---

    // ---LANGUAGE MANAGEMENT---
    public override void changeLanguage()
    {
        base.changeLanguage();

        // EVENTS
        m_kExhibitionHelper.changeLanguage();
    }
    // ---LANGUAGE MANAGEMENT---

    // ---GUI MANAGEMENT---
    public override void hovered3dObject(int nIndex)
    {
        return;
    }

    public override void unHovered3dObject(int nIndex)
    {
        return;
    }

    public override void on3dObject(int nIndex)
    {
        return;
    }

    public override void onBack()
    {
        // Back closes an open stand panel unless closing is blocked. If the panel is closed, or
        // closing is blocked, it falls through and opens the map unless escape is blocked.
        if (kTradefairPanel.activeSelf && !this.bBlockStandBack)
        {
            // The sub-panel reset runs first, re-enabling the quality toggles and switching on the
            // first one, before the panel reset selects the first menu entry.
            m_kExhibitionHelper.deinitializeSubPanel();
            m_kExhibitionHelper.deinitializeTradefairPanel();

            // Only one background is hidden here, since onTradefairOptions clears both before
            // showing at most one.
            if (kBackgroundContest.activeSelf)
            {
                kBackgroundContest.SetActive(false);
            }
            else if (kBackgroundHostess.activeSelf)
            {
                kBackgroundHostess.SetActive(false);
            }

            kTradefairPanel.SetActive(false);

            m_kGameManager.Hud.setOverviewVisibility(true);
        }
        else if (!this.bBlockEscape)
        {
            m_kGameManager.Map.visible(true, false);
        }
    }

    // ---TRADEFAIR
    public void onTradefairStand()
    {
        if (!this.bBlockStand)
        {
            // The HUD overview is hidden while the panel is open and shown again by onBack. The
            // panel always opens on the merchandise sub-panel (1).
            m_kGameManager.Hud.setOverviewVisibility(false);
            kTradefairPanel.SetActive(true);

            m_kExhibitionHelper.initializeTradefairPanel();
            m_kExhibitionHelper.initializeSubPanels(1);
        }
    }

    // ---TRADEFAIR---

    // ---SUBPANELS
    public void onTradefairOptions(int nID)
    {
        // Option ids are shifted by one into sub-panel ids: 0 gives merchandise (1), 1 gives
        // contest (2) with its background, 2 gives hostesses (3) with its background. Any other id
        // leaves only both backgrounds hidden.
        kBackgroundContest.SetActive(false);
        kBackgroundHostess.SetActive(false);

        switch (nID)
        {
            case 0:
                m_kExhibitionHelper.initializeSubPanels(1);
                break;
            case 1:
                kBackgroundContest.SetActive(true);
                m_kExhibitionHelper.initializeSubPanels(2);
                break;
            case 2:
                kBackgroundHostess.SetActive(true);
                m_kExhibitionHelper.initializeSubPanels(3);
                break;
            default:
                break;
        }
    }

    public void onChangeQuality(int nID)
    {
        // Quality and order clicks only forward to the helper, which keeps track of the active
        // sub-panel and quality.
        m_kExhibitionHelper.changeQuality(nID);
    }
    // ---SUBPANELS---

    // ---ORDER
    public void onOrder()
    {
        m_kExhibitionHelper.orderOption();
    }
    // ---ORDER---
    // ---GUI MANAGEMENT---
}
