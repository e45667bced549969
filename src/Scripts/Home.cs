/*
 * Sets up the home scene on load. After the base Scene setup it finds the HomeGUIHelper on the
 * Scripts object and shows the mission canvas during missions numbered below 6. It then starts the
 * home music unless that track is already playing, refreshes labels, and has the helper check
 * furniture. Back opens the map unless bBlockEscape is set.
 */
using UnityEngine;

public class Home : Scene
{
    // ---VARIABLES---
    public GameObject m_kMissionCanvas;

    public bool bBlockEscape;

    private HomeGUIHelper m_kHomeHelper;
    // ---VARIABLES---

    // ---INITIALIZATION MANAGEMENT---
    protected override void Awake()
    {
        base.Awake();

        // Without a game manager the rest of setup is skipped and m_kHomeHelper stays null.
        if (m_kGameManager == null)
        {
            return;
        }

        // GUIHelper
        m_kHomeHelper = Tools.findGameObject<HomeGUIHelper>("Scripts");

        // Mission
        if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6)
        {
            m_kMissionCanvas.SetActive(true);
        }
        // Unlike the trade fair scene, escape is unblocked on every load, even during a mission.
        bBlockEscape = false;

        // MUSIC
        if (m_kGameManager.m_sActiveMusic != "Home-Music" || !m_kGameManager.Sound.isSoundPlaying())
        {
            m_kGameManager.m_sActiveMusic = "Home-Music";
            StartCoroutine(m_kGameManager.Sound.playMusic("Home-Music", true, GameData.Instance.MusicVolume));
        }

        // EVENTS
        m_kHomeHelper.changeLanguage();

        // FURNITURE
        m_kHomeHelper.checkFurniture();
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
        m_kHomeHelper.changeLanguage();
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
        if (!this.bBlockEscape)
        {
            m_kGameManager.Map.visible(true, false);
        }
    }
    // ---GUI MANAGEMENT---
}
