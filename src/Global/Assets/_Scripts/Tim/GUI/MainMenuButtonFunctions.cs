/*
 * Drives a persistent main-menu canvas: it switches between the main and game panels, applies
 * option changes to GameData and PlayerPrefs, builds save and load lists, confirms actions through
 * one alert dialog, scrolls the credits and shows a level-loading bar. Several fields carry state
 * between button handlers: m_nActiveGameState picks the mode (0, 1 or 2), m_nActiveSaveLoadState
 * records whether the load (1) or save (2) panel was opened last, m_sSelectedSaveData holds the
 * chosen file path, and m_nAlertState tells onCheckAlert which action to confirm. Save files are
 * found by scanning the working directory for "*.gt2s" and matching a mode token inside each file
 * name. onSubMenuLoad or onSubMenuSave must run before the load, save or remove buttons, because
 * those methods set the state that the buttons' guards check.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

public class MainMenuButtonFunctions : MonoBehaviour
{
    public Transform kSaveListParent;
    public SaveDataScrollList kSaveList;
    public SaveEntry kNewSaveSlot;
    public InputField kNewSaveName;

    public Transform kLoadListParent;
    public SaveDataScrollList kLoadList;

    public Text kLbSaveHeader;
    public Text kLbSaveCount;
    public Text kLbLoadHeader;
    public Text kLbLoadCount;
    public Button kBtnSave;

    /// <summary>
    /// Index 0 is enabled by checkForFiles only when saves for the active mode exist; index 1 is
    /// enabled by onShowGamePanel only when a matching game is already running.
    /// </summary>
    public Button[] akBtnGamePanel;

    public GameObject m_kLoadingScreen;

    public GameObject m_kAlertPanel;
    public Image m_kAlertImg;
    public Text m_kAlertHeader;
    public Text m_kAlertBody;
    public Button[] m_akAlertBtn;
    public Text m_kAlertBtnVariable;

    public GameObject m_kMainMenuPanel;

    public GameObject kPanelSave;
    public GameObject kPanelLoad;

    public Image kImgSubMenuBackground;
    public GameObject[] akSubMenus;
    public GameObject[] akSubPanels;

    public GameObject kCredits;
    public Text[] akLbCredits;

    public GameObject m_kChars;

    public Text m_kVersionInfo;

    public Slider m_kSfxSlider;
    public Slider m_kMusicSlider;

    /// <summary>
    /// Created in Start and handed to GameManager.loadMission for every non-endless load.
    /// </summary>
    private MissionData m_kMissions;
    /// <summary>
    /// Shared between LoadALevelWithLoadingScreen, which assigns it, and LoadingBar, which reads
    /// its progress.
    /// </summary>
    private AsyncOperation m_aoAsync;
    /// <summary>
    /// Cleared by onResume and the sub-menu openers; playCredits checks it after each frame and
    /// stops the scroll once it is false.
    /// </summary>
    private bool m_bPlayCredits;
    /// <summary>
    /// Y position at which the credits scroll stops, taken in Start as the negated starting y.
    /// </summary>
    private float m_fCreditsEnd;
    /// <summary>
    /// Starting position of the credits, restored whenever the scroll ends so the next run starts
    /// from the same place.
    /// </summary>
    private Vector3 m_kCreditsPosition;

    Canvas m_kMenu;
    string m_sSelectedSaveData;
    /// <summary>
    /// 0 before any save or load panel has opened, 1 after onSubMenuLoad, 2 after onSubMenuSave;
    /// the load, save and remove buttons do nothing while it is 0.
    /// </summary>
    int m_nActiveSaveLoadState;
    int m_nActiveGameState; // 0 Tutorial, 1 Mission, 2 Endless
    /// <summary>
    /// 0 when no alert is open; otherwise the ID passed to onOpenAlert, which onCheckAlert uses to
    /// choose the confirmed action.
    /// </summary>
    int m_nAlertState;

    #region Public Properties

    /// <summary>
    /// Lets other scripts read or set the mode directly; setting it does not refresh any panel.
    /// </summary>
    public int ActiveGameState
    {
        get { return m_nActiveGameState; }
        set { m_nActiveGameState = value; }
    }

    #endregion Public Properties

    #region Unity Functions

    void Awake()
    {
        // Keeps this menu object, and with it all the selection and mode fields, alive across
        // scene loads.
        DontDestroyOnLoad(this.gameObject);

        m_sSelectedSaveData = string.Empty;
        m_nActiveSaveLoadState = 0;
        // -1 matches no case in the file-counting switches, so until a mode is chosen the count
        // stays 0 and the first game-panel button is disabled.
        m_nActiveGameState = -1;
        m_nAlertState = 0;
    }

    void Start()
    {
        m_kMenu = Tools.findGameObject<Canvas>("Menu Canvas");
        m_bPlayCredits = false;
        // Negating the starting y sets the stop point as far above zero as the credits start below
        // it; a start y of -600 gives a stop y of 600.
        m_fCreditsEnd = kCredits.GetComponent<RectTransform>().position.y * -1f;
        m_kMissions = new MissionData();
        m_kLoadingScreen.SetActive(false);

        m_kCreditsPosition = kCredits.transform.position;

        // Reads the version from the GameManager object found by name, so that object must exist
        // when Start runs.
        m_kVersionInfo.text = "v. " + Tools.findGameObject<GameManager>("GameManager").VERSION;
    }

    #endregion Unity Functions

    #region Public Functions

    /// <summary>
    /// Counts the saves of the active mode and enables the first game-panel button only when at
    /// least one exists.
    /// </summary>
    public void checkForFiles()
    {
        // Only the current working directory is scanned, not its subfolders.
        List<string> kSaveDataFiles = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.gt2s").ToList();
        int nSaveCounter = 0;
        switch (this.m_nActiveGameState)
        {
            case 0:
                foreach (string sFilename in kSaveDataFiles)
                {
                    try
                    {
                        // The path separator depends on the platform flag: '/' when Defines.MAC is
                        // set, '\' otherwise.
                        if (Defines.MAC)
                        {
                            // Takes the file name after the last separator, splits it on '_' and
                            // compares the third part from the end;
                            // "C:\Games\My_missionData_1_2.gt2s" splits into My, missionData, 1,
                            // 2.gt2s, so index 1 ("missionData") is the one tested.
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            case 1:
                foreach (string sFilename in kSaveDataFiles)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            case 2:
                foreach (string sFilename in kSaveDataFiles)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            default:
                break;
        }
        if (nSaveCounter > 0)
        {
            akBtnGamePanel[0].interactable = true;
        }
        else
        {
            akBtnGamePanel[0].interactable = false;
        }
    }

    /// <summary>
    /// Opens one sub-panel and closes the rest; calling it again for a panel that is already open
    /// closes that panel as well, so the same button toggles.
    /// </summary>
    public void onShowSubPanel(int nID)
    {
        // Sub-panel 0 is handled as the options panel: leaving it applies the chosen resolution
        // through onHideOptions before anything else is hidden.
        if (this.akSubPanels[0].activeSelf)
        {
            this.onHideOptions();
        }
        // The open state has to be read before the loop below turns every panel off, or the toggle
        // could never close a panel.
        bool bIsActive = false;
        if (this.akSubPanels[nID].activeSelf)
        {
            bIsActive = true;
        }
        foreach (GameObject kPanel in this.akSubPanels)
        {
            kPanel.SetActive(false);
        }
        if (bIsActive)
        {
            return;
        }
        this.akSubPanels[nID].SetActive(true);
    }

    /// <summary>
    /// Stores the chosen mode, refreshes the helper's button labels, then lays out the game panel
    /// for that mode.
    /// </summary>
    public void onShowGamePanel(int nID)
    {
        m_nActiveGameState = nID;
        Tools.findGameObject<MainMenuHelper>("MainMenuScripts").updateButtonTexts();
        onShowGamePanel();
    }

    /// <summary>
    /// Swaps the main-menu group for the game-menu group and sets each game button's visibility and
    /// interactability for m_nActiveGameState.
    /// </summary>
    public void onShowGamePanel()
    {
        Tools.findGameObjectChild(m_kMainMenuPanel, "GoMainMenu").gameObject.SetActive(false);
        Tools.findGameObjectChild(m_kMainMenuPanel, "GoGameMenu").gameObject.SetActive(true);
        
        // Reset first so each branch below only has to turn on the cases it allows.
        this.checkForFiles();
        this.akBtnGamePanel[1].interactable = false;

        if (m_nActiveGameState == 0)
        {
            // In mode 0 every game-panel button is hidden.
            foreach (Button kBtn in akBtnGamePanel)
            {
                kBtn.gameObject.SetActive(false);
            }
        }
        else if (m_nActiveGameState == 1)
        {
            foreach (Button kBtn in akBtnGamePanel)
            {
                kBtn.gameObject.SetActive(true);
            }
            // In mode 1 the second button becomes usable only when a game is running in mission
            // mode and MISSION_NUMBER is above 5, so missions 1 to 5 never enable it here.
            if (GameData.Instance.GameStarted && GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER > 5)
            {
                this.akBtnGamePanel[1].interactable = true;
            }
        }
        else
        {
            foreach (Button kBtn in akBtnGamePanel)
            {
                kBtn.gameObject.SetActive(true);
            }
            // Every value other than 0 and 1 lands here, and the button is enabled only when a
            // running game is not in mission mode.
            if (GameData.Instance.GameStarted && !GameData.Instance.MISSION)
            {
                this.akBtnGamePanel[1].interactable = true;
            }
        }
    }

    public void onYesQuitGame()
    {
        Application.Quit();
    }

    public void onNoQuitGame()
    {
        this.akSubPanels[1].SetActive(false);
    }

    /// <summary>
    /// Fills the helper's combo boxes and sets the helper's sliders from GameData, so the options
    /// panel opens showing the stored volumes.
    /// </summary>
    public void onShowOptions()
    {
        Tools.findGameObject<MainMenuHelper>("MainMenuScripts").initializeComboxBoxes();
        Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMusicSlider.value = GameData.Instance.MusicVolume;
        Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kSfxSlider.value = GameData.Instance.SfxVolume;
    }

    /// <summary>
    /// Applies the resolution picked in the helper and switches to full screen; a zero vector means
    /// nothing was picked and the method leaves the screen alone.
    /// </summary>
    public void onHideOptions()
    {
        MainMenuHelper kHelper = Tools.findGameObject<MainMenuHelper>("MainMenuScripts");
        if (kHelper.Resolution == Vector2.zero)
        {
            return;
        }

        GameData.screenResolution(new Vector2((int)kHelper.Resolution.x, (int)kHelper.Resolution.y));

        Screen.SetResolution((int)kHelper.Resolution.x, (int)kHelper.Resolution.y, true);
        // The follow-up work runs in a coroutine so it happens after the resolution change has
        // taken effect at the end of the frame.
        StartCoroutine(applyResolution());
    }

    /// <summary>
    /// After one frame it recalculates the camera through AspectRatioEnforcer, re-runs
    /// Defines.initialize and tells the current scene, if any, about the new resolution.
    /// </summary>
    private IEnumerator applyResolution()
    {
        yield return new WaitForEndOfFrame();
        AspectRatioEnforcer.SetCamera();
        
        Defines.initialize();
        
        // GameManager.Scene can be null in the menu, and the check avoids calling changeResolution
        // on nothing.
        if (Tools.findGameObject<GameManager>("GameManager").Scene != null)
        {
            Tools.findGameObject<GameManager>("GameManager").Scene.changeResolution();
        }
    }

    /// <summary>
    /// Maps the two message toggles to a single setting: All wins when both are on, ImportantOnly
    /// is next, and None is used when both are off.
    /// </summary>
    public void onAllMessages()
    {
        if (Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemAll.isOn)
        {
            GameData.Instance.InformationMessageStop = InformationMessageStop.All;
        }
        else if (Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemImportantOnly.isOn)
        {
            GameData.Instance.InformationMessageStop = InformationMessageStop.ImportantOnly;
        }
        else
        {
            GameData.Instance.InformationMessageStop = InformationMessageStop.None;
        }
    }

    /// <summary>
    /// Turning ImportantOnly off also turns the All toggle off and sets None; when ImportantOnly is
    /// on, the second test holds and ImportantOnly is stored.
    /// </summary>
    public void onImportantMessages()
    {
        if (!Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemImportantOnly.isOn)
        {
            Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemAll.isOn = false;
            GameData.Instance.InformationMessageStop = InformationMessageStop.None;
        }
        else if (Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemImportantOnly.isOn || !Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kMessageSystemAll.isOn)
        {
            GameData.Instance.InformationMessageStop = InformationMessageStop.ImportantOnly;
        }
        else
        {
            GameData.Instance.InformationMessageStop = InformationMessageStop.All;
        }
    }

    public void onHelpSystem()
    {
        GameData.Instance.HelpSystem = Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kHelpSystem.isOn;
    }

    public void onAA()
    {
        GameData.Instance.AntiAliasing = Tools.findGameObject<MainMenuHelper>("MainMenuScripts").m_kAntiAliasingToggle.isOn;
    }

    /// <summary>
    /// Flips the stored value on every call without reading any toggle, so each call must match
    /// exactly one change of the control.
    /// </summary>
    public void onSubtitles()
    {
        GameData.Instance.Subtitles = !GameData.Instance.Subtitles;
    }

    /// <summary>
    /// Stores the volume both in GameData for the running game and in PlayerPrefs under "SfxVolume"
    /// so it survives a restart.
    /// </summary>
    public void onSfxSliderChanged()
    {
        GameData.Instance.SfxVolume = m_kSfxSlider.value;
        PlayerPrefs.SetFloat("SfxVolume", m_kSfxSlider.value);
    }
    
    /// <summary>
    /// Unlike the effects slider, the music volume is also pushed to the sound system at once, so
    /// playing music changes while the slider moves.
    /// </summary>
    public void onMusicSliderChanged()
    {
        GameData.Instance.MusicVolume = m_kMusicSlider.value;
        PlayerPrefs.SetFloat("MusicVolume", m_kMusicSlider.value);
        Tools.findGameObject<GameManager>("GameManager").Sound.musicVolume(m_kMusicSlider.value);
    }

    /// <summary>
    /// Hides the main panel and every sub-panel, stops any credits scroll through the flag, and
    /// lets GameManager close the menu.
    /// </summary>
    public void onResume()
    {
        m_kMainMenuPanel.SetActive(false);
        foreach (GameObject kItem in akSubPanels)
        {
            kItem.SetActive(false);
        }
        m_bPlayCredits = false;
        Tools.findGameObject<GameManager>("GameManager").hideMenu();
    }

    /// <summary>
    /// The three game-menu buttons forward the current mode to the matching sub-menu opener.
    /// </summary>
    public void onBtnGameMenu_New()
    {
        onSubMenuNew(m_nActiveGameState);
    }

    public void onBtnGameMenu_Load()
    {
        onSubMenuLoad(m_nActiveGameState);
    }

    public void onBtnGameMenu_Save()
    {
        onSubMenuSave(m_nActiveGameState);
    }

    /// <summary>
    /// Closes both save and load panels and their background, shows the main panel again and drops
    /// any selected save.
    /// </summary>
    public void onBtnGameMenu_Back()
    {
        this.kPanelLoad.SetActive(false);
        this.kPanelSave.SetActive(false);
        this.kImgSubMenuBackground.gameObject.SetActive(false);
        m_kMainMenuPanel.SetActive(true);
        m_sSelectedSaveData = string.Empty;
    }

    public void onBtnGameMenu_MainMenu()
    {
        Tools.findGameObjectChild(m_kMainMenuPanel, "GoMainMenu").gameObject.SetActive(true);
        Tools.findGameObjectChild(m_kMainMenuPanel, "GoGameMenu").gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a new game of mode nID: mode 2 only sets the endless flag, while modes 0 and 1 pick
    /// the next mission from the progress returned by checkMissionProgress.
    /// </summary>
    public void onSubMenuNew(int nID)
    {
        foreach (GameObject kPanel in this.akSubPanels)
        {
            kPanel.SetActive(false);
        }
        m_kMainMenuPanel.SetActive(false);
        m_bPlayCredits = false;
        if (nID == 2)
        {
            GameData.Instance.EndlessGame = true;
        }
        else
        {
            GameData.Instance.EndlessGame = false;
            int[] nResult = Tools.findGameObject<MissionSettingFunctions>("SettingScripts").checkMissionProgress();
            if (nID == 0)
            {
                // Index 0 of the progress array drives mode 0: at most 4 selects that number plus
                // one, for example 2 selects mission 3, and anything above 4 is capped at mission
                // 5.
                if(nResult[0] > 4)
                {
                    Tools.findGameObject<MissionSettingFunctions>("SettingScripts").onMissionSelect(5);
                }
                else
                {
                    Tools.findGameObject<MissionSettingFunctions>("SettingScripts").onMissionSelect(nResult[0] + 1);
                }
            }
            else
            {
                // Index 1 drives mode 1 and never selects below mission 6: a value of 3 selects 6,
                // and a value of 8 selects 9.
                if(nResult[1] < 6)
                {
                    Tools.findGameObject<MissionSettingFunctions>("SettingScripts").onMissionSelect(6);
                }
                else
                {
                    Tools.findGameObject<MissionSettingFunctions>("SettingScripts").onMissionSelect(nResult[1] + 1);
                }
            }
        }
        this.kImgSubMenuBackground.gameObject.SetActive(true);
        // akSubMenus is indexed by mode, so it needs an entry for each mode value passed in.
        this.akSubMenus[nID].SetActive(true);
    }

    /// <summary>
    /// Opens the load panel for mode nID, lists that mode's save files and shows how many of the 10
    /// slots are free.
    /// </summary>
    public void onSubMenuLoad(int nID)
    {
        foreach (GameObject kPanel in this.akSubPanels)
        {
            kPanel.SetActive(false);
        }
        m_kMainMenuPanel.SetActive(false);
        m_bPlayCredits = false;
        this.kImgSubMenuBackground.gameObject.SetActive(true);
        this.kPanelLoad.SetActive(true);
        List<string> kSaveData = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.gt2s").ToList();
        List<string> kSaveDataTutorial = new List<string>();
        // Passed to SaveDataScrollList; it is true for modes 0 and 1 and stays false for mode 2.
        bool bNeedsCheck = false;
        // Records the load panel as the last one opened so onCheckAlert rebuilds this panel after
        // a delete.
        m_nActiveSaveLoadState = 1;
        m_nActiveGameState = nID;
        int nSaveCounter = 0;

        switch (nID)
        {
            case 0:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            // Same name test as in checkForFiles, but matching paths are also
                            // collected for the list.
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        
                    }
                    catch
                    { }
                }
                bNeedsCheck = true;
                break;
            case 1:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch
                    { }
                }
                bNeedsCheck = true;
                break;
            case 2:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch
                    { }
                }
                break;
            default:
                break;
        }


        // The old list is cleared before a new one replaces it, and the new list reports clicks to
        // selectSaveData.
        if (kLoadList != null)
        {
            kLoadList.clear();
        }

        kLoadList = new SaveDataScrollList(kSaveDataTutorial, bNeedsCheck, (arg) => { selectSaveData(arg); }, kLoadListParent);
        
        kLbLoadHeader.text = Texts.Menu("Load game");
        // The slot count is always 10 minus the matches, so 3 saves show "7 / 10"; more than 10
        // matches would show a negative number.
        kLbLoadCount.text = Texts.Menu("Free savegame slots:") + " " + (10 - nSaveCounter).ToString() + " / 10";
    }

    /// <summary>
    /// Opens the save panel for mode nID, lists the existing saves that can be overwritten, and
    /// prepares the entry for a new save.
    /// </summary>
    public void onSubMenuSave(int nID)
    {
        // Enabled at the start and disabled again at the end only when all 10 slots are used.
        kBtnSave.interactable = true;
        foreach (GameObject kPanel in this.akSubPanels)
        {
            kPanel.SetActive(false);
        }
        m_kMainMenuPanel.SetActive(false);
        m_bPlayCredits = false;
        this.kImgSubMenuBackground.gameObject.SetActive(true);
        this.kPanelSave.SetActive(true);
        List<string> kSaveData = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.gt2s").ToList();
        List<string> kSaveDataTutorial = new List<string>();
        bool bNeedsCheck = false;
        // Records the save panel so a later delete rebuilds this panel rather than the load panel.
        m_nActiveSaveLoadState = 2;
        m_nActiveGameState = nID;

        // Both the placeholder and the typed name are emptied so no old name carries over into a
        // new save.
        kNewSaveName.placeholder.GetComponent<Text>().text = string.Empty;
        kNewSaveName.text = string.Empty;
        int nSaveCounter = 0;

        switch (nID)
        {
            case 0:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        
                    }
                    catch
                    { }
                }
                bNeedsCheck = true;
                break;
            case 1:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }

                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }

                        }
                    }
                    catch
                    { }
                }
                bNeedsCheck = true;
                break;
            case 2:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                kSaveDataTutorial.Add(sFilename);
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch
                    { }
                }
                break;
            default:
                break;
        }
        if (kSaveList != null)
        {
            kSaveList.clear();
        }
        
        kSaveList = new SaveDataScrollList(kSaveDataTutorial, bNeedsCheck, (arg) => { selectSaveData(arg); }, kSaveListParent);
        
        // No existing save is selected on opening, so the save button starts on the new-slot path.
        m_sSelectedSaveData = string.Empty;
        kNewSaveSlot.kImgBackground.enabled = true;
        kNewSaveSlot.kImgBackground.sprite = null;
        // The highlight sprite is set as an override so the new slot looks selected at once.
        kNewSaveSlot.kImgBackground.overrideSprite = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
        // Day and month are padded to two digits with "00", so day 5 shows as "05".
        kNewSaveSlot.kLbSceneName.text = Application.loadedLevelName + " - " + Timeline.Instance.Time.Day.ToString("00") + "." + Timeline.Instance.Time.Month.ToString("00") + "." + Timeline.Instance.Time.Year.ToString();
        // The account balance is formatted to two decimals before being passed to
        // Tools.getMoneyNumber.
        kNewSaveSlot.kLbAccountBalance.text = Tools.getMoneyNumber(GameData.Instance.CorporateAccount.ToString("0.00"), 2);
        kNewSaveSlot.kImgSceneView.sprite = (Sprite)Resources.Load("Textures/SaveScreens/" + Application.loadedLevelName.ToString(), typeof(Sprite));
        kNewSaveSlot.kBtn.onClick.AddListener(() => { selectNewSaveSlot(); });
        
        kLbSaveHeader.text = Texts.Menu("Save game");
        kLbSaveCount.text = Texts.Menu("Free savegame slots:") + " " + (10 - nSaveCounter).ToString() + " / 10";

        // At 10 or more matching saves only an existing save can be chosen, which the save button
        // then overwrites after confirmation.
        if (nSaveCounter >= 10)
        {
            kBtnSave.interactable = false;
        }
    }

    /// <summary>
    /// Called by either list when an entry is clicked; stores the path and highlights it in
    /// whichever list exists.
    /// </summary>
    public void selectSaveData(string sPath)
    {
        m_sSelectedSaveData = sPath;
        // Each list call sits in its own try because only one panel's list may exist; an exception
        // from the save list skips the new-slot and button changes but still lets the load list be
        // updated.
        try
        {
            kSaveList.setActive(sPath);
            // Choosing an existing save removes the new-slot highlight and enables the save
            // button, so saving now goes through the overwrite alert.
            kNewSaveSlot.kImgBackground.enabled = false;
            kBtnSave.interactable = true;
        }
        catch
        { }
        try
        {
            kLoadList.setActive(sPath);
        }
        catch
        { }
    }

    /// <summary>
    /// Switches the save panel back to the new-slot entry: clears the selection, highlights the
    /// slot and un-highlights every list entry with an empty path.
    /// </summary>
    public void selectNewSaveSlot()
    {
        if (kSaveList == null)
        {
            return;
        }
        m_sSelectedSaveData = string.Empty;
        kNewSaveSlot.kImgBackground.enabled = true;
        kSaveList.setActive(string.Empty);

        // Counts the active mode's saves again so the save button is disabled when all 10 slots
        // are in use.
        List<string> kSaveData = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.gt2s").ToList();
        int nSaveCounter = 0;
        switch (this.m_nActiveGameState)
        {
            case 0:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "tutorialData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            case 1:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "missionData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            case 2:
                foreach (string sFilename in kSaveData)
                {
                    try
                    {
                        if (Defines.MAC)
                        {
                            if (sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_')[sFilename.Split('/')[sFilename.Split('/').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                nSaveCounter ++;
                            }
                        }
                        else
                        {
                            if (sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_')[sFilename.Split('\\')[sFilename.Split('\\').Length - 1].Split('_').Length - 3] == "endlessData")
                            {
                                nSaveCounter ++;
                            }
                        }
                    }
                    catch {}
                }
                break;
            default:
                break;
        }
        
        if (nSaveCounter >= 10)
        {
            this.kBtnSave.interactable = false;
        }
    }

    /// <summary>
    /// Loads the selected file once a save or load panel has been opened; mode 2 goes through
    /// loadGame and the other modes through loadMission with m_kMissions.
    /// </summary>
    public void onBtnLoadgame()
    {
        if (m_sSelectedSaveData == null) { return; }
        if (m_sSelectedSaveData == string.Empty) { return; }
        if (m_nActiveSaveLoadState != 1 && m_nActiveSaveLoadState != 2) { return; }

        bool bResult = false;
        if (m_nActiveGameState == 2)
        {
            bResult = Tools.findGameObject<GameManager>("GameManager").loadGame(m_sSelectedSaveData);
        }
        else
        {
            bResult = Tools.findGameObject<GameManager>("GameManager").loadMission(m_kMissions, m_sSelectedSaveData);
        }

        // A false result from either loader opens alert 1 instead of loading.
        if (!bResult)
        {
            onOpenAlert(1);
        }
    }

    /// <summary>
    /// Saving into the new slot needs an empty selection and a non-empty name; if an existing save
    /// is selected, alert 2 asks for confirmation and onCheckAlert performs the overwrite.
    /// </summary>
    public void onBtnSavegame()
    {
        bool bSavePossible = false;
        if (m_sSelectedSaveData == null) bSavePossible = true;
        if (m_sSelectedSaveData == string.Empty) bSavePossible = true;
        // This check comes after bSavePossible is set but before it is used, so no save happens
        // while no panel has been opened.
        if (m_nActiveSaveLoadState != 1 && m_nActiveSaveLoadState != 2) { return; }

        if (bSavePossible)
        {
            // A blank name aborts quietly and leaves the panel open.
            if (this.kNewSaveName.text == string.Empty) { return; }
            if (m_nActiveGameState == 2)
            {
                Tools.findGameObject<GameManager>("GameManager").saveGame(Application.loadedLevelName, this.kNewSaveName.text);
            }
            else
            {
                // Non-endless modes save with the current mission number and mission text along
                // with the level name and the typed name.
                Tools.findGameObject<GameManager>("GameManager").saveMission(GameData.Instance.MISSION_NUMBER, Application.loadedLevelName, GameData.Instance.MISSION_TEXT, this.kNewSaveName.text);
            }
        }
        else
        {
            onOpenAlert(2);
            return;
        }
        // Only a completed new-slot save reaches this point; the panel, its background and the
        // menu are then closed.
        this.kPanelSave.SetActive(false);
        this.kImgSubMenuBackground.gameObject.SetActive(false);
        Tools.findGameObject<GameManager>("GameManager").hideMenu();
    }

    /// <summary>
    /// Only asks for confirmation through alert 3; the file is deleted in onCheckAlert once the
    /// user agrees.
    /// </summary>
    public void onBtnRemoveSavegame()
    {
        if (m_sSelectedSaveData == null) { return; }
        if (m_sSelectedSaveData == string.Empty) { return; }
        if (m_nActiveSaveLoadState != 1 && m_nActiveSaveLoadState != 2) { return; }

        this.onOpenAlert(3);
    }

    /// <summary>
    /// Hides the character display, fills the credit labels and starts the scroll.
    /// </summary>
    public void onCredits()
    {
        m_kChars.SetActive(false);
        this.kCredits.gameObject.SetActive(true);

        // The labels are filled by fixed index from 0 to 34, so akLbCredits needs at least 35
        // entries or an IndexOutOfRangeException is thrown.
        this.akLbCredits[0].text = Texts.Credits("1");
        this.akLbCredits[1].text = "Alex Brenner";
        this.akLbCredits[2].text = Texts.Credits("2");
        this.akLbCredits[3].text = "Jonas Feld";
        this.akLbCredits[4].text = Texts.Credits("3");
        this.akLbCredits[5].text = "Alex Brenner";
        this.akLbCredits[6].text = "Niko Hart";
        this.akLbCredits[7].text = Texts.Credits("4");
        this.akLbCredits[8].text = "Paul Werner";
        this.akLbCredits[9].text = "Lukas Stein";
        this.akLbCredits[10].text = "Alex Brenner";
        this.akLbCredits[11].text = "Nora Lind";

        this.akLbCredits[12].text = Texts.Credits("5");
        this.akLbCredits[13].text = "Paul Werner";
        this.akLbCredits[14].text = "Lukas Stein";

        this.akLbCredits[15].text = Texts.Credits("7");
        this.akLbCredits[16].text = "Eli Rosen";
        this.akLbCredits[17].text = Texts.Credits("9");
        this.akLbCredits[18].text = "Example Testing Services";
        this.akLbCredits[19].text = "Sample Quality Group Ltd.";
        this.akLbCredits[20].text = "Finn Vogel";
        this.akLbCredits[21].text = "Mia Kovac";

        this.akLbCredits[22].text = Texts.Credits("10");
        this.akLbCredits[23].text = Texts.Menu("English");
        this.akLbCredits[24].text = "Placeholder Audio Studio";
        this.akLbCredits[25].text = Texts.Menu("French") + ", " + Texts.Menu("Italian");
        this.akLbCredits[26].text = "Example Translation House";
        this.akLbCredits[27].text = Texts.Menu("Spanish");
        this.akLbCredits[28].text = "Diego Alvar";
        this.akLbCredits[29].text = "Anja Holm";
        this.akLbCredits[30].text = Texts.Menu("German");
        this.akLbCredits[31].text = "R. Bauer";

        this.akLbCredits[32].text = Texts.Credits("11");
        this.akLbCredits[33].text = "Anna, Clara, Emma, Greta, Ida, Jana";
        this.akLbCredits[34].text = Texts.Credits("12");

        // The flag is set before the coroutine starts because playCredits checks it after each
        // frame.
        m_bPlayCredits = true;
        StartCoroutine(playCredits());
    }

    /// <summary>
    /// Sets up the shared alert for one of three cases and stores the ID for onCheckAlert; any
    /// other ID is stored without showing anything.
    /// </summary>
    public void onOpenAlert(int nID)
    {
        m_nAlertState = nID;
        switch (nID)
        {
            case 1:
                this.m_kAlertPanel.gameObject.SetActive(true);
                this.m_kAlertImg.gameObject.SetActive(true);
                this.m_kAlertImg.sprite = (Sprite)Resources.Load("Textures/Menu/savegame_old_icon", typeof(Sprite));
                this.m_kAlertHeader.text = Texts.Misc("37");
                this.m_kAlertBody.text = Texts.Misc("38");
                this.m_kAlertBtnVariable.text = string.Empty;
                // Alert 1 shows only the middle button, while alerts 2 and 3 show buttons 0 and 2
                // and label the variable button with the alert's header text.
                this.m_akAlertBtn[0].gameObject.SetActive(false);
                this.m_akAlertBtn[1].gameObject.SetActive(true);
                this.m_akAlertBtn[2].gameObject.SetActive(false);
                break;
            case 2:
                this.m_kAlertPanel.gameObject.SetActive(true);
                this.m_kAlertImg.gameObject.SetActive(true);
                this.m_kAlertImg.sprite = (Sprite)Resources.Load("Textures/Buttons/engine_icon", typeof(Sprite));
                this.m_kAlertHeader.text = Texts.Misc("210");
                this.m_kAlertBody.text = Texts.Misc("211");
                this.m_kAlertBtnVariable.text = Texts.Misc("210");
                this.m_akAlertBtn[0].gameObject.SetActive(true);
                this.m_akAlertBtn[1].gameObject.SetActive(false);
                this.m_akAlertBtn[2].gameObject.SetActive(true);
                break;
            case 3:
                this.m_kAlertPanel.gameObject.SetActive(true);
                this.m_kAlertImg.gameObject.SetActive(true);
                this.m_kAlertImg.sprite = (Sprite)Resources.Load("Textures/_HelperGraphics/bin_open", typeof(Sprite));
                this.m_kAlertHeader.text = Texts.Misc("213");
                this.m_kAlertBody.text = Texts.Misc("212");
                this.m_kAlertBtnVariable.text = Texts.Misc("213");
                this.m_akAlertBtn[0].gameObject.SetActive(true);
                this.m_akAlertBtn[1].gameObject.SetActive(false);
                this.m_akAlertBtn[2].gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Carries out the action of the open alert, then always closes it; alert 1 and the closed
    /// state do nothing besides closing.
    /// </summary>
    public void onCheckAlert()
    {
        switch (m_nAlertState)
        {
            case 2: // save
                if (m_nActiveGameState == 2)
                {
                    // The selected path is passed in place of a name, with the last argument set
                    // to true, to overwrite the chosen save.
                    Tools.findGameObject<GameManager>("GameManager").saveGame(Application.loadedLevelName, m_sSelectedSaveData, true);
                }
                else
                {
                    Tools.findGameObject<GameManager>("GameManager").saveMission(GameData.Instance.MISSION_NUMBER, Application.loadedLevelName, GameData.Instance.MISSION_TEXT, m_sSelectedSaveData, true);
                }
                kPanelSave.SetActive(false);
                this.kImgSubMenuBackground.gameObject.SetActive(false);
                Tools.findGameObject<GameManager>("GameManager").hideMenu();
                break;
            case 3: // delete
                // After the file is deleted the panel that was open is rebuilt, so the list and
                // free-slot count no longer include it.
                File.Delete(m_sSelectedSaveData);
                if (m_nActiveSaveLoadState == 1)
                {
                    this.onSubMenuLoad(m_nActiveGameState);
                }
                else
                {
                    this.onSubMenuSave(m_nActiveGameState);
                }
                break;
            default:
                break;
        }
        // Resets the alert state to 0, so a confirm that arrives with no alert open does nothing.
        this.onCloseAlert();
    }

    /// <summary>
    /// Hides every alert part, clears the texts and sets the state back to 0.
    /// </summary>
    public void onCloseAlert()
    {
        m_kAlertPanel.gameObject.SetActive(false);
        m_kAlertImg.gameObject.SetActive(false);
        m_kAlertHeader.text = string.Empty;
        m_kAlertBody.text = string.Empty;
        m_akAlertBtn[0].gameObject.SetActive(false);
        m_akAlertBtn[1].gameObject.SetActive(false);
        m_akAlertBtn[2].gameObject.SetActive(false);
        m_nAlertState = 0;
    }

    /// <summary>
    /// Starts the progress-bar loop, then loads the level asynchronously and waits for it to
    /// finish.
    /// </summary>
    public IEnumerator LoadALevelWithLoadingScreen(string levelName)
    {
        // LoadingBar first waits a second, so m_aoAsync is assigned on the next line before
        // LoadingBar reads it.
        StartCoroutine(LoadingBar());
        m_aoAsync = Application.LoadLevelAsync(levelName);
        yield return m_aoAsync;
    }

    /// <summary>
    /// Once a second it copies the load progress into the "Progress" image fill, and while progress
    /// is below 1 it starts a new copy of itself and ends.
    /// </summary>
    private IEnumerator LoadingBar()
    {
        yield return new WaitForSeconds(1.0f);
        Tools.findGameObject<Image>("Progress").fillAmount = m_aoAsync.progress;
        if (m_aoAsync.progress < 1)
        { StartCoroutine(LoadingBar()); yield break; }
    }

    #endregion Public Functions

    #region Private Functions

    /// <summary>
    /// Moves the credits up by 0.25 units per second, scaled by frame time, until their y reaches
    /// m_fCreditsEnd or the flag is cleared.
    /// </summary>
    private IEnumerator playCredits()
    {
        while (kCredits.GetComponent<RectTransform>().position.y < m_fCreditsEnd)
        {
            kCredits.transform.Translate(Vector3.up * Time.deltaTime * 0.25f);

            yield return new WaitForEndOfFrame();

            // The flag is checked after each frame, so a handler that clears it stops the scroll
            // within one frame and the credits are reset at once.
            if (!m_bPlayCredits)
            {
                this.kCredits.gameObject.SetActive(false);
                this.kCredits.GetComponent<RectTransform>().position = m_kCreditsPosition;
                m_kChars.SetActive(true);
                yield break;
            }
        }

        // A finished scroll clears the flag itself and restores the same state as an early stop:
        // credits hidden, original position, characters shown.
        m_bPlayCredits = false;
        this.kCredits.gameObject.SetActive(false);
        this.kCredits.GetComponent<RectTransform>().position = m_kCreditsPosition;
        m_kChars.SetActive(true);
        yield break;
    }

    #endregion Private Functions
}
