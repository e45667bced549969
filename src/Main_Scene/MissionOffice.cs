/*
 * Runs the scripted tutorial missions in the office scene. On Awake, if a mission is loaded and
 * its number is below 6, it locks most Office and Hud interactions and resumes from the advice
 * step saved in GameData.Instance.MISSION_TEXT. makeChange is the one state machine: for the
 * current mission it maps the text ID m_nTextID to the step to show, toggles arrows and the
 * Back/Next buttons, unlocks Office features and sometimes writes progress back to MISSION_TEXT.
 * onNext and onBack move m_nTextID by one and call makeChange. ChangeCanvas polls a panel and,
 * once it is open or closed as required, advances the ID and calls makeChange itself, so some
 * steps advance without a button press. Each makeChange ends in GiveAdvice, which plays the
 * speaking animation and voice, and StopGivingAdvice later returns the adviser to idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//
// Implements all mission logic for the office.
//
public class MissionOffice : MonoBehaviour {
    /// <summary>
    /// Adviser speech text, filled from MISSION_DATA.GetAdviserText for the final m_nTextID at the
    /// end of every makeChange and once in Awake.
    /// </summary>
    public Text m_kMissionAdvice;
    /// <summary>
    /// The Next and Back buttons are hidden while a step waits for the player to open or close a
    /// panel, so only ChangeCanvas can move the mission on at that step.
    /// </summary>
    public Button m_kMissionNext;
    public Button m_kMissionBack;
    public Text m_kMissionNextText;
    public Text m_kMissionBackText;
    /// <summary>
    /// Arrows are addressed by fixed index in makeChange: mission 1 stage 1 uses indexes 0 to 12,
    /// stage 3 uses index 9 and mission 5 uses 7 and 9, so the array needs at least 13 entries in
    /// that order.
    /// </summary>
    public GameObject[] m_kArrowsStage1;
    /// <summary>
    /// Stage 2 arrows of mission 1; makeChange uses indexes 0 to 14.
    /// </summary>
    public GameObject[] m_kArrwosStage2;
    /// <summary>
    /// Mission 2 arrows; indexes 0 to 3 are used.
    /// </summary>
    public GameObject[] m_kArrowsStage3;
    /// <summary>
    /// Mission 3 arrow; only index 0 is used.
    /// </summary>
    public GameObject[] m_kArrowsStage4;
    /// <summary>
    /// Shown and hidden by remapped IDs: this one is shown when 14 jumps to 137 and hidden at 136
    /// and 138, the second shows when stage 2 starts at 145 and hides on 146, and the third shows
    /// on 138→146 and hides on 147→15.
    /// </summary>
    public GameObject m_kSpecialArrow;
    public GameObject m_kSpecialArrow2;
    public GameObject m_kSpecialArrow3;
    /// <summary>
    /// Must carry an Animation component with the clips Advisor_speak and Advisor_idle, which
    /// GiveAdvice and StopGivingAdvice play by name.
    /// </summary>
    public GameObject m_kAdviser;

    /// <summary>
    /// Office holds every bBlock flag and the panel objects (kPanelPC, kPanelResearch and others)
    /// that ChangeCanvas watches.
    /// </summary>
    private Office m_kOfficeScript;
    private OfficeGUIHelper m_kOfficeHelperScript;
    /// <summary>
    /// Used for the reputation changes, the note at step 12 and the options and speed locks.
    /// </summary>
    private Hud m_kHudScript;
    private Animation m_kAdviserAnim;
    /// <summary>
    /// Its Sound member plays the voice clip for each advice and reports its length.
    /// </summary>
    private GameManager m_kGameManager;
    /// <summary>
    /// Current advice ID. It is the key for the adviser text, the voice clip name and the step
    /// counter of makeChange. It is not strictly sequential, because some values are remapped to
    /// detour ranges in the 130s and 140s and back.
    /// </summary>
    private int m_nTextID;
    /// <summary>
    /// For mission 1 these flags decide which block of makeChange runs. Each is set when its
    /// stage's last step is reached and is cleared only in Awake.
    /// </summary>
    private bool m_bCompletedStage1;
    private bool m_bCompletedStage2;
    private bool m_bCompletedStage3;

    private int m_nAnimStops;                       // If the advisor speaks so fast, that voices overlap, the advisor will stop before all voices end
    private float m_fSecondsToStop;                 // With the help of these variables we only allow the cycle of the animation once

    //
    // Loads all needed manager.
    //
    void Awake() {
        // GameObject.Find returns null when no object has that name, so the scene needs objects
        // named "Scripts", "Hud" and "GameManager", or Awake throws at the GetComponent call.
        m_kOfficeScript = GameObject.Find("Scripts").GetComponent<Office>();
        m_kOfficeHelperScript = GameObject.Find("Scripts").GetComponent<OfficeGUIHelper>();
        m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Starts with no pending advice stops, so the first StopGivingAdvice sees a count of 1 and
        // switches the adviser to idle.
        m_nAnimStops = 0;
        m_fSecondsToStop = 0;

        // Check whether a mission has been loaded
        if (GameData.Instance.MISSION == true) {

            // Mission end
            if (GameData.Instance.MISSION_NUMBER >= 6)
                return;

            // Setup mission environment
            m_kOfficeScript.bBlockEmployee = true;
            // Every office interaction starts blocked. makeChange clears individual flags only
            // when the mission text reaches the step that needs them.
            m_kOfficeScript.bBlockStatistics = true;
            m_kOfficeScript.bBlockResearch = true;
            m_kOfficeScript.bBlockDevOffice = true;
            m_kOfficeScript.bBlockPC = true;
            m_kOfficeScript.bBlockBook = true;
            m_kOfficeScript.bBlockEscape = true;
            m_kOfficeScript.bBlockPCBack = true;
            m_kOfficeScript.bBlockPCNewGame = true;
            m_kOfficeScript.bBlockPCNewEngine = true;
            m_kOfficeScript.bBlockPCGameTitle = true;
            m_kOfficeScript.bBlockPCGameGenres = true;
            m_kOfficeScript.bBlockPCGameLicence = true;
            m_kOfficeScript.bBlockPCGameBack = true;
            m_kOfficeScript.bBlockPCGameNext = true;
            m_kOfficeScript.bBlockPCSkillsBack = true;
            m_kOfficeScript.bBlockPCSkillsNext = true;
            m_kOfficeScript.bBlockPCFeaturesBack = true;
            m_kOfficeScript.bBlockPCFeaturesNext = true;
            m_kOfficeScript.bBlockPCGameSettingsBack = true;
            m_kOfficeScript.bBlockPCGameSettingsNext = true;
            m_kOfficeScript.bBlockMessageLog = true;
            m_kOfficeScript.bBlockEndResult = true;
            // Options stay usable during a mission, while game speed stays locked.
            m_kHudScript.bBlockOptions = false;
            m_kHudScript.bBlockSpeed = true;

            // Cleared here and then derived from the saved text in mission 1, so a reload rebuilds
            // the stage state from MISSION_TEXT alone.
            m_bCompletedStage1 = false;
            m_bCompletedStage2 = false;
            m_bCompletedStage3 = false;
            
            // Setup mission 
            switch(GameData.Instance.MISSION_NUMBER) {

                // Mission 1: Reputation, Setup
                case(1): 

                    m_kMissionBackText.text = Texts.Menu("Back");
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNextText.text = Texts.Menu("Next");
                    m_kMissionNext.gameObject.SetActive(true);
                    // MISSION_TEXT holds the last step saved as reached, so play resumes at the
                    // step after it. For example, stage 1 saves 22 when it completes, which gives
                    // 23 here.
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                    // Disable city arrows
                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
                    
                    // Perform special text exceptions
                    if(m_nTextID == 14) {
                        m_nTextID = 137;
                        m_kSpecialArrow.gameObject.SetActive(true);
                    } else if(m_nTextID == 18) {
                        m_nTextID = 20;
                    } else if(m_nTextID == 19) {
                        m_nTextID = 17;
                    } else if(m_nTextID == 107) {
                        m_nTextID = 13;
                    } else if(m_nTextID == 110) {
                        m_nTextID = 14;
                    } else if(m_nTextID == 136) {
                        m_nTextID = 13;
                        m_kSpecialArrow.gameObject.SetActive(false);
                    } else if(m_nTextID == 138) {
                        m_nTextID = 146;
                        m_kSpecialArrow.gameObject.SetActive(false);
                        m_kSpecialArrow3.gameObject.SetActive(true);
                    } else if(m_nTextID == 145) {
                        m_nTextID = 137;
                    } else if(m_nTextID == 147) {
                        m_nTextID = 15;
                        m_kSpecialArrow3.gameObject.SetActive(false);
                    }

                    // Give first advice and load first animation
                    GiveAdvice(m_nTextID);
                    // Set here for the first advice. makeChange overwrites it at its end if it
                    // changes the ID.
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

                    // Check whether the user has reloaded the mission and updates the texts and arrows
                    if(m_nTextID > 22)
                        m_bCompletedStage1 = true;
                    if(m_nTextID > 35)
                        m_bCompletedStage2 = true;
                    if(m_nTextID > 44)
                        m_bCompletedStage3 = true;
                    // Applies the arrows, buttons and unlocks of the resumed step and plays its
                    // advice again, now for the ID makeChange settles on.
                    makeChange();
                
                    break;
                
                // Mission 2: Licence
                case(2):
                    m_kMissionBackText.text = Texts.Menu("Back");
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNextText.text = Texts.Menu("Next");
                    m_kMissionNext.gameObject.SetActive(true);
                    // Mission 2 starts at 56. A saved value of 55 would give 55 here, so it is
                    // moved to 56 before the first advice. makeChange also clamps lower values to
                    // 56.
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                    // Disable city arrows
                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                    // Perform special text exceptions
                    if(m_nTextID == 55)
                        m_nTextID = 56;

                    // Give first advice and load first animation
                    GiveAdvice(m_nTextID);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;

                // Mission 3: Message Log
                case(3):
                    m_kMissionBackText.text = Texts.Menu("Back");
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNextText.text = Texts.Menu("Next");
                    m_kMissionNext.gameObject.SetActive(true);
                    // Mission 3 starts at 71, and makeChange clamps any value up to 71 to 71.
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                    // Disable city arrows
                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                     // Perform special text exceptions
                    if(m_nTextID == 70)
                        m_nTextID = 71;

                    // Give first advice and load first animation
                    GiveAdvice(m_nTextID);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;
                
                // Mission 4: Booktype
                case(4):
                    // Missions 4 and 5 do not set the button labels here, because makeChange sets
                    // them at its start. Unlike missions 1 to 3, they also write the incremented
                    // ID straight back to MISSION_TEXT.
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(true);
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;
                    GameData.Instance.MISSION_TEXT = GameData.Instance.MISSION_TEXT + 1;

                    // Disable city arrows
                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                     // Give first advice and load first animation
                    GiveAdvice(m_nTextID);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;

                // Mission 5: Additional Module
                case(5):
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(true);
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;
                    GameData.Instance.MISSION_TEXT = GameData.Instance.MISSION_TEXT + 1;

                    // Disable city arrows
                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                    // Give first advice and load first animation
                    GiveAdvice(m_nTextID);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                    makeChange();

                    break;

                // Any other mission number, including 0, leaves the office locked as set above,
                // with no advice and no buttons updated.
                default:
                    break;
            }
        }   
    }

    //
    // Updates back and next button and handles correct advices and arrows
    // Will be endless recursiv until internal if-statements allow to cycle
    // Every step for the button-pressed-event starts here
    //
    private void makeChange() {

        // Labels are reset on every call, so the "Quit" label set at mission 5 step 136 turns back
        // into "Next" once the ID moves away from 136.
        m_kMissionBackText.text = Texts.Menu("Back");
        m_kMissionNextText.text = Texts.Menu("Next");
        switch (GameData.Instance.MISSION_NUMBER) {

            // Mission #1
            case(1):

                // Section until pc is opened the first time
                if(m_bCompletedStage1 == false) {

                    // ID 1 is the first step, so Back is hidden there and lower values are clamped
                    // to 1. Above 1 the remaps build detours: Next from 13 gives 14→137, then
                    // 138→146, then 147→15, and Back reverses this through 145→137 and 136→13.
                    // Likewise 17 and 20 skip 18 and 19 in both directions.
                    if(m_nTextID == 1) {
                        m_kMissionBack.gameObject.SetActive(false);
                    }  else if(m_nTextID < 1) {
                        m_nTextID = 1;
                    } else if(m_nTextID > 1) {
                        m_kMissionBack.gameObject.SetActive(true);
                        if(m_nTextID == 14) {
                            m_nTextID = 137;
                            m_kSpecialArrow.gameObject.SetActive(true);
                        } else if(m_nTextID == 18) {
                            m_nTextID = 20;
                        } else if(m_nTextID == 19) {
                            m_nTextID = 17;
                        } else if(m_nTextID == 107) {
                            m_nTextID = 13;
                        } else if(m_nTextID == 110) {
                            m_nTextID = 14;
                        } else if(m_nTextID == 136) {
                            m_nTextID = 13;
                            m_kSpecialArrow.gameObject.SetActive(false);
                        } else if(m_nTextID == 138) {
                            m_nTextID = 146;
                            m_kSpecialArrow.gameObject.SetActive(false);
                            m_kSpecialArrow3.gameObject.SetActive(true);
                        } else if(m_nTextID == 145) {
                            m_nTextID = 137;
                        } else if(m_nTextID == 147) {
                            m_nTextID = 15;
                            m_kSpecialArrow3.gameObject.SetActive(false);
                        }
                    }

                    // Deactivate all arrows in mission stage 1
                    foreach(GameObject o in m_kArrowsStage1) {
                        o.SetActive(false);
                    }

                    // Activate current arrow
                    switch(m_nTextID) {
                        case(4):
                            m_kArrowsStage1[0].SetActive(true);
                            m_kHudScript.changeReputationAbsolute(100);
                            break;
                        case(5):
                            m_kArrowsStage1[1].SetActive(true);
                            m_kHudScript.changeReputationAbsolute(5);
                            break;
                        case(6):
                            m_kHudScript.changeReputationAbsolute(100);
                            break;
                        case(7):
                            m_kArrowsStage1[2].SetActive(true);
                            break;
                        case(9):
                            m_kArrowsStage1[3].SetActive(true);
                            break;
                        case(10):
                            m_kArrowsStage1[4].SetActive(true);
                            break;
                        case(12):
                            m_kArrowsStage1[5].SetActive(true);
                            m_kHudScript.showNote(Texts.Misc("36"));
                            break;
                        case(13):
                            // Step 13 uses the last arrow, index 12, which sits outside the
                            // otherwise ascending order of indexes.
                            m_kArrowsStage1[12].SetActive(true);
                            break;
                        case(15):
                            m_kArrowsStage1[6].SetActive(true);
                            break;
                        case(16):
                            m_kArrowsStage1[7].SetActive(true);
                            break;
                        case(17):
                            m_kArrowsStage1[8].SetActive(true);
                            break;
                        case(20):
                            m_kArrowsStage1[9].SetActive(true);
                            break;
                        case(21):
                            m_kArrowsStage1[10].SetActive(true);
                            break;
                        // Last step of stage 1. Both buttons are hidden, so only opening the PC
                        // continues. The stage flag is set before the coroutine's first wait, so
                        // when ChangeCanvas sees kPanelPC active it moves to 23 and makeChange
                        // enters the stage 2 block.
                        case(22):
                            m_kArrowsStage1[11].SetActive(true);
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;

                            // Save progress
                            m_bCompletedStage1 = true;
                            GameData.Instance.MISSION_TEXT = m_nTextID;
                            StartCoroutine(ChangeCanvas(m_kArrowsStage1, 11, 0.1f, m_kOfficeScript.kPanelPC));
                            break;
                        default:
                            break;
                    }
                // Section after pc is used the first time
                } else if(m_bCompletedStage2 == false) {

                    // Stage 2 opens on the detour 145 with the second special arrow. The path then
                    // runs 145→146→23→24→130→131→24: 24 leads into the 130 detour, and Back from
                    // 23 returns to 145 through 22, which is clamped.
                    if(m_nTextID == 23) {
                        m_kMissionBack.gameObject.SetActive(false);

                        m_nTextID = 145;
                        m_kSpecialArrow2.gameObject.SetActive(true);
                    } else if(m_nTextID < 23) {
                        m_nTextID = 145;
                    } else if(m_nTextID == 24) {
                        m_nTextID = 130;
                    } else if(m_nTextID == 129) {
                        m_nTextID = 23;
                    } else if(m_nTextID == 131) {
                        m_nTextID = 24;
                        m_kMissionBack.gameObject.SetActive(true);
                    } else if(m_nTextID == 146) {
                        m_nTextID = 23;
                        m_kSpecialArrow2.gameObject.SetActive(false);
                    } else if(m_nTextID > 24) {
                        m_kMissionBack.gameObject.SetActive(true);
                    }

                    // Deactivate all arrows in mission stage 2
                    foreach(GameObject o in m_kArrwosStage2) {
                        o.SetActive(false);
                    }

                    // Activate current arrow
                    switch(m_nTextID) {
                        case(24):
                            m_kArrwosStage2[0].SetActive(true);
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;

                            // Waits until the genre panel is open, then hides arrow 0 and advances
                            // to 25.
                            StartCoroutine(ChangeCanvas(m_kArrwosStage2, 0, 0.1f, m_kOfficeScript.kPanelPC_Genre));
                            break;
                        case(25):
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCSkillsNext = false;

                            // The coroutine waits at least 0.1 s before checking, so the arrows
                            // activated after it are already visible when it runs. Arrow 14
                            // appears with arrow 1 here and is hidden again at step 26.
                            StartCoroutine(ChangeCanvas(m_kArrwosStage2, 1, 0.1f, m_kOfficeScript.kPanelPC_Skills));
                            m_kArrwosStage2[1].SetActive(true);
                            m_kArrwosStage2[14].SetActive(true);
                            break;
                        case(26):
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;

                            m_kArrwosStage2[14].SetActive(false);

                            StartCoroutine(ChangeCanvas(m_kArrwosStage2, 2, 0.1f, m_kOfficeScript.kPanelPC_Technology));
                            break;
                        case(27):
                            m_kMissionBack.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;

                            m_kArrwosStage2[2].SetActive(true);
                            break;
                        case(29):
                            m_kMissionBack.gameObject.SetActive(true);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;

                            m_kArrwosStage2[3].SetActive(true);
                            m_kArrwosStage2[4].SetActive(true);
                            m_kArrwosStage2[5].SetActive(true);
                            break;
                        case(30):
                            m_kArrwosStage2[6].SetActive(true);
                            m_kArrwosStage2[7].SetActive(true);

                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);
                            
                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;
                            m_kOfficeScript.bBlockPCFeaturesNext = false;

                            StartCoroutine(ChangeCanvas(m_kArrwosStage2, 0, 0.1f, m_kOfficeScript.kPanelPC_Settings));
                            break;
                        case(31):
                            m_kArrwosStage2[8].SetActive(true);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;
                            m_kOfficeScript.bBlockPCFeaturesNext = false;

                            m_kMissionBack.gameObject.SetActive(false);
                            break;
                        case(32):
                            m_kMissionBack.gameObject.SetActive(true);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;
                            m_kOfficeScript.bBlockPCFeaturesNext = false;


                            m_kArrwosStage2[9].SetActive(true);
                            m_kArrwosStage2[10].SetActive(true);
                            m_kArrwosStage2[11].SetActive(true);
                            m_kArrwosStage2[12].SetActive(true);
                            break;
                        case(33):
                            m_kArrwosStage2[13].SetActive(true);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;
                            m_kOfficeScript.bBlockPCFeaturesNext = false;
                            break;
                        case(34):
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Unblock access to pc
                            m_kOfficeScript.bBlockPC = false;
                            m_kOfficeScript.bBlockPCNewGame = false;
                            m_kOfficeScript.bBlockPCGameGenres = false;
                            m_kOfficeScript.bBlockPCGameNext = false;
                            m_kOfficeScript.bBlockPCFeaturesNext = false;
                            m_kOfficeScript.bBlockPCGameSettingsNext = false;
                            
                            // Block access to pc, in order to allow wait after completion of the mission stage
                            m_kOfficeScript.bBlockPC = true;
                            StartCoroutine(ChangeCanvas(m_kArrwosStage2, 0, 0.1f, m_kOfficeScript.kPanelPC, false));
                            break;
                        // End of stage 2. Progress is stored as 35, so the next Awake computes 36,
                        // marks stages 1 and 2 done and reaches the stage 3 block. No coroutine is
                        // started here.
                        case(35):
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Save progress
                            m_bCompletedStage2 = true;
                            GameData.Instance.MISSION_TEXT = m_nTextID;

                            // Unblock escape
                            m_kOfficeScript.bBlockEscape = false;
                            break;
                        default:
                            break;
                    }
                
                // Section after game has been made     
                } else if(m_bCompletedStage3 == false) {

                    // Stage 3 begins at 44 and clamps anything lower to 44. It reuses the stage 1
                    // arrow array.
                    if(m_nTextID == 44) {
                        m_kMissionBack.gameObject.SetActive(false);
                    } else if(m_nTextID < 44) {
                        m_nTextID = 44;
                    } else if(m_nTextID > 44) {
                        m_kMissionBack.gameObject.SetActive(true);
                    }

                    // Deactivate all arrows in mission stage 3
                    foreach(GameObject o in m_kArrowsStage1) {
                        o.SetActive(false);
                    }

                    // Activate current arrow
                    switch(m_nTextID) {
                        // Shows arrow 9, hides both buttons, unlocks the DevOffice and saves 44. A
                        // reload then yields 45, and all three stage flags are set.
                        case(44):
                            m_kArrowsStage1[9].SetActive(true);
                            m_kMissionBack.gameObject.SetActive(false);
                            m_kMissionNext.gameObject.SetActive(false);

                            // Give access to DevOffice
                            m_kOfficeScript.bBlockDevOffice = false;

                            // Save progress
                            GameData.Instance.MISSION_TEXT = m_nTextID;
                            m_bCompletedStage3 = true;
                            break;
                        default:
                            break;
                    } 
                }
                break;

            // Mission 2
            case(2):

                // Mission 2 starts at 56, with Back hidden only there. Lower values are clamped.
                if(m_nTextID == 56) {
                    m_kMissionNext.gameObject.SetActive(true);
                    m_kMissionBack.gameObject.SetActive(false);
                } else if(m_nTextID < 56) {
                    m_nTextID = 56;
                } else if(m_nTextID > 56) {
                    m_kMissionNext.gameObject.SetActive(true);
                    m_kMissionBack.gameObject.SetActive(true);
                    
                }

                // Deactivate all arrows in mission stage 1
                foreach(GameObject o in m_kArrowsStage1) {
                    o.SetActive(false);
                }
                
                // Activate current arrow
                switch(m_nTextID) {
                    // Step 59 saves, unlocks research and waits for the research panel to open
                    // before moving to 60. A reload therefore resumes at 60.
                    case(59):
                        m_kArrowsStage3[0].SetActive(true);
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        GameData.Instance.MISSION_TEXT = m_nTextID;

                        // Unblock researching
                        m_kOfficeScript.bBlockResearch = false;

                        StartCoroutine(ChangeCanvas(m_kArrowsStage3, 0, 0.1f, m_kOfficeScript.kPanelResearch));
                        break;
                    case(60):
                        m_kArrowsStage3[1].SetActive(true);
                        m_kArrowsStage3[2].SetActive(true);
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        // Waits for the research panel to close before moving to 61. ChangeCanvas
                        // hides only arrow 1, which is why step 61 clears arrows 1 and 2 itself.
                        // On a reload at 60 with the panel already closed, this moves on after the
                        // first 0.1 s check.
                        StartCoroutine(ChangeCanvas(m_kArrowsStage3, 1, 0.1f, m_kOfficeScript.kPanelResearch, false));
                        m_kOfficeScript.bBlockEscape = true;
                        break;
                    case(61):
                        m_kArrowsStage3[1].SetActive(false);
                        m_kArrowsStage3[2].SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kOfficeScript.bBlockEscape = true;
                        break;
                    // Saves 62 and unlocks the settings book. Once the settings panel is open,
                    // ChangeCanvas hides arrow 3 and moves to 63.
                    case(62):
                        m_kArrowsStage3[3].SetActive(true);
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        GameData.Instance.MISSION_TEXT = m_nTextID;

                        // Unblock settings book
                        m_kOfficeScript.bBlockBook = false;
                        m_kOfficeScript.bBlockEscape = true;
                        StartCoroutine(ChangeCanvas(m_kArrowsStage3, 3, 0.1f, m_kOfficeScript.kPanelSettings));
                        break;
                    // Last step of mission 2. The book is blocked again, Escape is allowed and 63
                    // is saved, so a reload gives 64.
                    case(63):
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);

                        // Block settings book
                        m_kOfficeScript.bBlockBook = true;
                        m_kOfficeScript.bBlockEscape = false;
                        GameData.Instance.MISSION_TEXT = m_nTextID;

                        break;
                    default:
                        break;
                }
                break;

            // Mission 3
            case(3):

                // Every value up to 71, including 70 from a reload, becomes 71. At 71 the message
                // log is unlocked, and opening it moves to 72 through ChangeCanvas.
                if(m_nTextID <= 71)
                    m_nTextID = 71;

                // Activate current arrow
                if(m_nTextID == 71) {
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kOfficeScript.bBlockMessageLog = false;
                    m_kArrowsStage4[0].SetActive(true);
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    StartCoroutine(ChangeCanvas(m_kArrowsStage4, 0, 0.1f, m_kOfficeScript.kPanelMessageLog));
                } else if(m_nTextID == 72) {
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kOfficeScript.bBlockMessageLog = false;
                    m_kOfficeScript.bBlockEscape = false;
                }
                break;

            // Mission 4
            case(4):

                // Mission 4 is a run of Next presses with only advice changing. At 114 the step is
                // saved, Next is hidden and Escape is allowed.
                if(m_nTextID == 114) {
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kOfficeScript.bBlockEscape = false;
                }
                break;

            // Mission 5
            case(5):

                // Step 98 saves and allows Escape. Step 132 is turned back into 131 and saved as
                // 131. Awake adds one and saves, so every reload computes 132 again and lands back
                // on 131 with the DevOffice unlocked.
                if(m_nTextID == 98) {
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kOfficeScript.bBlockEscape = false;
                } else if(m_nTextID == 132) {
                    m_nTextID = 131;
                    m_kArrowsStage1[9].SetActive(true);
                    GameData.Instance.MISSION_TEXT = m_nTextID;
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kOfficeScript.bBlockDevOffice = false;
                } else if(m_nTextID == 134) {
                    m_kArrowsStage1[7].SetActive(true);
                    m_kMissionNext.gameObject.SetActive(false);
                    StartCoroutine(ChangeCanvas(m_kArrowsStage1, 7, 0.1f, m_kOfficeScript.kPanelStatistics));
                    m_kOfficeScript.bBlockStatistics = false;
                } else if(m_nTextID == 136) {
                    m_kMissionNextText.text = Texts.Menu("Quit");
                    m_kMissionBack.gameObject.SetActive(false);
                }
                break;

            default:
                break;
        }    

        // Runs after every branch, so the voice and text always follow the final, possibly
        // remapped ID. Each automatic advance from ChangeCanvas also ends here.
        GiveAdvice(m_nTextID);
        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
    }

    //
    // Gives an advice by loading the current animation and audio
    //
    // nID: ID of advice
    //
    private void GiveAdvice(int nID) {
        
        // Play animation and cylce
        m_kAdviserAnim.Play("Advisor_speak");
        // Looping keeps the mouth moving for the whole clip until StopGivingAdvice cross-fades to
        // idle.
        m_kAdviserAnim.wrapMode = WrapMode.Loop;
        
        // Play audio
        try {
            // The voice clip is named by the ID in decimal, for example "137", and the return
            // value is taken as its length. If playVoice throws, the exception is dropped and no
            // stop is scheduled for this advice, so the speaking loop lasts until another advice's
            // stop switches to idle.
            float fTimeInSeconds = m_kGameManager.Sound.playVoice(nID.ToString());
            StartCoroutine(StopGivingAdvice(fTimeInSeconds));
        } catch {
        }
    }

    //
    // Coroutine for changing the current mission stage
    //
    // goArrowStage:   List of all arrows in the current mission stage
    // nArrowID:       ID of current arrow
    // fTimeInSeconds: Time, how long the method should wait, before checking the correct activation of the canvas
    // kCanvasName:    Name of current canvas, which should be visited
    // bIsActive:      Is the canvas visited, if the user arrive the canvas or when he leave it
    //
    private IEnumerator ChangeCanvas(GameObject[] goArrowStage, int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive=true) {
        // Each attempt waits fTimeInSeconds and then either advances or starts a fresh coroutine
        // with the same arguments. The chain keeps polling for as long as the panel does not
        // match.
        yield return new WaitForSeconds(fTimeInSeconds);
            
        // Checks whether canvas is activated, if true, method can reach to the next side
        // if not, method cycles again after fTimeInSeconds
        if(kCanvasName.activeSelf == bIsActive) {
            // On a match, the arrow is hidden and Next is shown before stepping. The next step's
            // case in makeChange can hide Next again at once, for example 24→25.
            goArrowStage[nArrowID].SetActive(false);
            m_kMissionBack.gameObject.SetActive(false);
            m_kMissionNext.gameObject.SetActive(true);
            m_nTextID++;
            makeChange();
        } else
            StartCoroutine(ChangeCanvas(goArrowStage, nArrowID, fTimeInSeconds, kCanvasName, bIsActive));
    }

    //
    // Stops given advice after fTimeInSeconds
    //
    // fTimeInSeconds: Playtime of audio of given advice
    //
    private IEnumerator StopGivingAdvice(float fTimeInSeconds) {
        // Counts pending stops. The fTimeInSeconds > m_fSecondsToStop check keeps the longest
        // length seen so far.
        m_nAnimStops++;
        if(fTimeInSeconds > m_fSecondsToStop) {
            m_fSecondsToStop = fTimeInSeconds;
        }

        // Ends at 95% of the clip length, slightly before the audio finishes.
        yield return new WaitForSeconds(fTimeInSeconds * 0.95f); 

        // Only the last pending stop switches to idle. For example, advice A of 3 s starts at 0
        // and advice B of 2 s at 2: A's stop at 2.85 s sees 2 and decrements, and B's stop at 3.9
        // s sees 1 and goes idle.
        if(m_nAnimStops == 1) {
            m_kAdviserAnim.CrossFade("Advisor_idle");
            m_kAdviserAnim.wrapMode = WrapMode.Loop;
            m_nAnimStops = 0;
        } else
            m_nAnimStops--;
    }

    //
    // Performs actions when user presses next button
    // Jump to archive screen, if last mission has been quit
    //
    public void onNext() {
    
        // At the last step of mission 5 the Next ("Quit") button archives mission 5 through the
        // GameManager instead of stepping. Every other case advances one step.
        if(GameData.Instance.MISSION_NUMBER == 5 && m_nTextID == 136) {
            Tools.findGameObject<GameManager>("GameManager").archiveMission(5);
        } else {
            m_nTextID++;
            makeChange();
        }
    }

    //
    // Performs actions when user presses back button
    //
    public void onBack() {
        // No lower bound is applied here. makeChange clamps per mission, for example stage 1
        // resets values below 1 to 1. No step in makeChange shows Back for missions 4 and 5.
        m_nTextID--;
        makeChange();
    }
}
