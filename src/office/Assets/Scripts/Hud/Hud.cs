/// <summary>
/// Hud
/// 
/// This script is for controlling the main ui.
/// 
/// </summary>
//--------------------------------------------------------------------
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic; //used for list object
using System; // for serializable
using System.Linq;
using System.Text.RegularExpressions;
//--------------------------------------------------------------------
public class Hud : MonoBehaviour 
{
    //--------------------------------------------------------
    #region UI - MAIN NAVIGATION BTNS

    public Button[] akBtnNav;

    #endregion
    //--------------------------------------------------------
    #region INFO

    public GameObject kGoInfoPanel;
    public Image kImgExpander;

    public GameObject kGoInfoScrollView;
    public GameObject kGoInfoProgressBar;

    public Image kResearchTechImage;
    public Image kResearchProgressBar;
    public Image kResearchProgress;

    public Text kResearchTechName;

    public GameObject[] akInfoHelper;
    public Toggle[] akTglInfo;
    public Text[] akTglLbInfo;

    public Text kLbInfoHeader;

    public Text[] akLbScrollListHeader;

    public Transform kInfoScrollListParent;
    public InfoScrollList kInfoScrollList;

    #endregion
    //--------------------------------------------------------
    #region UI - CONSOLE

    public GameObject m_kConsole;
    public InputField m_kConsoleInput;

    #endregion
    //--------------------------------------------------------
    #region UI - FREE

    public Image m_kReputationBar;
    public Toggle m_kPauseButton;
    public Image m_kSpeedButtonImage;

    #endregion
    //--------------------------------------------------------
    #region UI - MIDDLE NOTE

    public GameObject kMiddleNote;
    public GameObject kGoBalanceSheet;
    public Text kLbIncomeTitle;
    public Text[] akLbsIncome;
    public Text[] akLbsIncomeContent;
    public Text kLbTOTALIncome;

    public Text kLbOutgoingsTitle;
    public Text[] akLbsOutgoings;
    public Text[] akLbsOutgoingsContent;
    public Text kLbTOTALOutgoings;

    public Image kImgMiddleNoteBackSystem;
    public Image kImgMiddleNoteBackRelease;
    public Image kImgMiddleNoteBackTrophy;
    public Image kImgMiddleNoteBackLoose;
    public Image kImgMiddleNoteBackWin;
    public Image kImgMiddleNoteBackBalanceSheet;
    public Image kImgMiddleNoteFadingSystem1;
    public Image kImgMiddleNoteFadingSystem2;
    public Image kImgMiddleNoteGameCompanyLogo;
    public Text kLbMiddleNoteGameName;
    public Text kLbMiddleNoteTitle;
    public Text kLbMiddleNoteTicker;
    public Text kLbMiddleNoteContentLeft;
    public Text kLbMiddleNoteContentBottom;
    public Text kLbMiddleNoteContentRight;
    public Text kBtnLbMiddleNoteOk;

    #endregion
    //--------------------------------------------------------
    #region Top Panel

    public Text m_kTimeText;
    public Text m_kMoneyText;
    public Image m_kCompanyImage;
    public Image m_kNote80;
    public Image m_kNote90;
    public Image m_kNote00;
    public Image m_kNote10;
    public Image m_kNote20;
    /// <summary>
    /// Shown balance, which trails GameData.Instance.CorporateAccount; whenever the two differ,
    /// updateMoney starts a counting animation that moves the displayed figure toward the account
    /// value.
    /// </summary>
    private decimal m_dMoney;
    /// <summary>
    /// Handle of the running money animation, so a newer balance change can stop it before starting
    /// its own.
    /// </summary>
    private Coroutine m_kMoneyCo;
    public Sprite kBlink;
    public Sprite kNoneBlink;

    #endregion
    //--------------------------------------------------------
    #region Overview

    public Image m_kOverviewBackground;
    public Text m_kOverviewInfo;

    #endregion
    //--------------------------------------------------------
    #region MEMBER VARIABLES

    // -- Reputation
    private float m_fReputationFillAmount = GameData.Instance.Reputation;

    // -- Time
    private float m_fMoneyTickSpeed = 5f;
    private float m_fReputationSpeed = 2f;
    private float m_fNoteSpeed = 5f;
    private float m_fMarqueeSpeed = 75f;

    // -- Notket panel stuff
    private GameManager m_kGameManager;
    private GameObject m_kMainMenuPanel;
    /// <summary>
    /// Text of the note now on screen; showNote ignores a repeat of it while it is still showing.
    /// </summary>
    private string m_sActiveNote = string.Empty;
    private bool m_bShowNote;
    /// <summary>
    /// Set to 1 by hideNoteOnClick so that a showNoteCo still running after its wait ends quietly
    /// instead of starting a second hideNote.
    /// </summary>
    private int m_nNoteHiddenOnClick;
    private bool m_bStopFading;
    /// <summary>
    /// Decade-specific note panel chosen by updateNotePanel; showNoteCo and hideNote slide this
    /// panel, so it must be set before the first note is shown.
    /// </summary>
    private Image m_kActiveNotePanel;
    /// <summary>
    /// Coroutine of the note currently displayed; startNoteCo sets it only for a call that will
    /// really show its text, not for a call that merely queues it, so hideNoteOnClick stops the
    /// right one.
    /// </summary>
    private Coroutine m_kNoteCo;

    // -- Saves the actual pixels per unit of the portraits
    private bool m_bSet90;
    private bool m_bSet00;
    private bool m_bSet10;
    private bool m_bSet20;
    private bool m_bSet20plus;

    // -- Info panel
    private int m_nInfoID;
    /// <summary>
    /// Whether the info panel is expanded; m_nInfoID is the 1-based tab, used as index m_nInfoID -
    /// 1 into akTglInfo and akInfoHelper.
    /// </summary>
    private bool m_bShowInfo;
    
    // -- Middle note
    public MiddleNodeType m_eActiveMiddleNoteType;
    /// <summary>
    /// True while a middle note is on screen; showMiddleNote polls it so that only one middle note
    /// shows at a time, and onHideMiddleNote clears it.
    /// </summary>
    private bool m_bMiddleNoteIsActive;
    private bool m_bMiddleNoteWaiting;
    private bool m_bNoteVisible;
    /// <summary>
    /// Notes waiting to be shown, oldest first; they are started one at a time when the current
    /// note finishes in showNoteCo or hideNote.
    /// </summary>
    private List<string> m_asNoteQueue = new List<string>();

    // -- Helpsystem
    public HelpSystem kInfoHelpSystem;

    // -- Can be used from outside to avoid opening the panel
    public bool bBlockOptions;
    /// <summary>
    /// While set, onChangeSpeed and onPauseGame do nothing.
    /// </summary>
    public bool bBlockSpeed;

    // - Blink btns
    private bool m_bBlink;
    /// <summary>
    /// Month in which the info list was last built; Update rebuilds the list when the timeline
    /// month moves past it.
    /// </summary>
    private int m_nInfoMonth;
    #endregion
    //--------------------------------------------------------
    #region Initialisation

    private void Awake() {

        // Cached here and used by Update, the speed controls and the info lists, so GameManager
        // must exist before this HUD wakes.
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");

        kInfoHelpSystem = new HelpSystem();
        kInfoHelpSystem.createCodeBasedHelpSystem();

        m_kMainMenuPanel = GameObject.Find("Menu Canvas").transform.FindChild("Main Menu Panel").gameObject;
		
        // The HUD starts in the paused look; setSpeed below corrects the toggle from the actual
        // timeline speed.
        m_kPauseButton.isOn = true;

        kBtnLbMiddleNoteOk.text = Texts.Misc("26");
        m_kOverviewInfo.text = string.Empty;

        // Sets the shown balance directly, so the first Update finds no difference and does not
        // animate from zero.
        setMoney(GameData.Instance.CorporateAccount);
        setSpeed();

        setCompanyLogo("Textures/Menu/GameSettings/logo_" + GameData.Instance.Logo);

        // Only the upper bound is clamped here; the reputation setters below keep
        // GameData.Instance.Reputation within 0 to 1.
        if (m_fReputationFillAmount > 1f) {
            m_fReputationFillAmount = 1f;
        }

        m_kReputationBar.fillAmount = m_fReputationFillAmount;
        m_kReputationBar.color = new Color32(41,191,28, 255);

        // Same colour rule as updateReputationBar: above half, green stays at 255 while red falls
        // from 255 toward 0 as the bar fills; at or below half, red stays at 255 while green rises
        // from 0 toward 255. The result runs from red through yellow to green.
        if (m_kReputationBar.fillAmount > 0.5f) {
            m_kReputationBar.color = new Color32(
                (byte)Calculator.Map(m_kReputationBar.fillAmount, 0.5f, 1f, 255f, 0f), 255, 0, 255
                );
        } else {
            m_kReputationBar.color = new Color32(255, (byte)Calculator.Map(m_kReputationBar.fillAmount, 0, 0.5f, 0f, 255f), 0, 255);
        }

        // Negative balances are drawn in dark red, others in dark grey; updateMoney and
        // changeMoneyDisplay repeat this rule.
        if (m_dMoney < 0) {
            m_kMoneyText.color = new Color(0.588f, 0, 0);
        } else {
            m_kMoneyText.color = new Color(0.196f, 0.196f, 0.196f);
        }

        m_bSet90 = false;
        m_bSet00 = false;
        m_bSet10 = false;
        m_bSet20 = false;
        m_bSet20plus = false;

        // The info panel opens on tab 1, the research progress view, the first time it is
        // expanded.
        m_nInfoID = 1;
        m_bShowInfo = false;
        changeLanguage();

        // Every navigation button is enabled first, then the one for the scene already loaded is
        // disabled. Scene index and button index do not run in step: for example, scene 5 disables
        // button 5, scene 6 disables button 4, and scene 8 disables button 9, which is the one
        // Update enables only during the fair periods.
        foreach (Button kBtn in akBtnNav) {
            kBtn.interactable = true;
        }

        switch (Application.loadedLevel) {
            case 1:
                akBtnNav[0].interactable = false;
                break;
            case 2:
                akBtnNav[1].interactable = false;
                break;
            case 3:
                akBtnNav[2].interactable = false;
                break;
            case 4:
                akBtnNav[3].interactable = false;
                break;
            case 5:
                akBtnNav[5].interactable = false;
                break;
            case 6:
                akBtnNav[4].interactable = false;
                break;
            case 7:
                akBtnNav[6].interactable = false;
                break;
            case 8:
                akBtnNav[9].interactable = false;
                break;
            case 9:
                akBtnNav[7].interactable = false;
                break;
            case 10:
                akBtnNav[8].interactable = false;
                break;
            default:
                break;
        }

        m_nInfoMonth = 0;
    }
    #endregion
    //--------------------------------------------------------
    #region Update

    /// @cond DOXYGEN_SHOW_INTERNAL

    private void Update() {

        // Nothing on the HUD updates during the intro state.
        if (m_kGameManager.GameState == GameState.Intro)
            return;

        updateNotePanel();
        updateReputationBar();
        updateTime();
        updateMoney();

        // Tab 1 shows progress on the first technology that is neither a feature nor owned and is
        // in research. Everything is reset first so that the prompt text shows when no such
        // research exists or its end date has passed.
        if (kGoInfoProgressBar.activeSelf) {
            kResearchProgressBar.gameObject.SetActive(false);
            kResearchTechImage.gameObject.SetActive(false);
            kResearchProgress.fillAmount = 0;
            kResearchTechName.text = Texts.Office("Research a technology!");
            if (GameData.Instance.Researched.Count != 0) {
                if (GameData.Instance.Researched.FindIndex(o => o.IsFeature == false
                    && o.InResearch == true && o.Own == false) >= 0) {
                    // End date is the research start date plus ProductionDays; the same Find is
                    // repeated for each property and always returns the same first match.
                    DateTime kEndTime = GameData.Instance.Researched.Find(o => o.IsFeature == false
                        && o.InResearch == true && o.Own == false).ResearchStartDate.AddDays(
                        (double)GameData.Instance.Researched.Find(o => o.IsFeature == false
                        && o.InResearch == true && o.Own == false).ProductionDays);
                    if (kEndTime >= Timeline.Instance.Time) {
                        kResearchTechName.text = Tools.findGameObject<GameManager>("GameManager")
                            .Technology.getTechnologyNameByID(GameData.Instance.Researched.Find(o => o.IsFeature == false
                           && o.InResearch == true && o.Own == false).ID);
                        kResearchTechImage.gameObject.SetActive(true);
                        kResearchTechImage.sprite = Tools.loadRessource<Sprite>("Textures/Technologies/" +
                            GameData.Instance.Researched.Find(o => o.IsFeature == false && o.InResearch == true && o.Own == false).TechnologyType.ToString() + "/" +
                            GameData.Instance.Researched.Find(o => o.IsFeature == false && o.InResearch == true && o.Own == false).ID);
                        kResearchProgressBar.gameObject.SetActive(true);
                        TimeSpan kSpan = kEndTime - GameData.Instance.Researched.Find(o => o.IsFeature == false
                            && o.InResearch == true && o.Own == false).ResearchStartDate;
                        TimeSpan kRestSpan = kEndTime - Timeline.Instance.Time;
                        // Progress equals 1 minus remaining time over total time. Example: a
                        // 100-day research with 25 days left gives 25 / 100 = 0.25, then (0.25 -
                        // 1) * -1 = 0.75 filled.
                        kResearchProgress.fillAmount = ((float)(kRestSpan.TotalDays / kSpan.TotalDays) - 1) * -1f;
                    }
                }
            }
        } else if (kGoInfoScrollView.activeSelf) {
            // When the month changes, the list is refreshed. The first call collapses the panel,
            // because the same tab is open; the second reopens it and rebuilds the list with
            // current data.
            if (m_nInfoMonth != Timeline.Instance.Month) {
                onShowInfo(m_nInfoID);
                onShowInfo(m_nInfoID);
            }
        }

        // m_bBlink keeps a single blink coroutine alive; blinkBtn clears it once the game is
        // unpaused, so the next pause starts a new one.
        if (!m_bBlink) {
            if (m_kPauseButton.isOn) {
                m_bBlink = true;
                StartCoroutine(blinkBtn());
            }
        }

        // From 1995 on, button 9 is usable only from the 10th to the 24th of May and of August,
        // and it is disabled on every other date. The pressed sprite is used while scene 8 is
        // loaded, which is the scene Awake ties to button 9.
        if (Timeline.Instance.Year >= 1995) {
            if (Timeline.Instance.Month == 5) { // may
                if (Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24) { // E3

                    akBtnNav[9].interactable = true; 
                    
                    if(Application.loadedLevel == 8) {
                        akBtnNav[9].image.sprite = (Sprite)Resources.Load("Textures/Hud/NaviIcon/NaviIcon_fair_pressed", typeof(Sprite));
                    } else {
                        akBtnNav[9].image.sprite = (Sprite)Resources.Load("Textures/Hud/NaviIcon/NaviIcon_fair", typeof(Sprite));
                    }
                } else {
                    akBtnNav[9].interactable = false;
                }
            } else if (Timeline.Instance.Month == 8) { // August
                if (Timeline.Instance.Day >= 10 && Timeline.Instance.Day <= 24) { // GC

                    akBtnNav[9].interactable = true;

                    if (Application.loadedLevel == 8) {
                        akBtnNav[9].image.sprite = (Sprite)Resources.Load("Textures/Hud/NaviIcon/NaviIcon_fair_pressed", typeof(Sprite));
                    } else {
                        akBtnNav[9].image.sprite = (Sprite)Resources.Load("Textures/Hud/NaviIcon/NaviIcon_fair", typeof(Sprite));
                    }
                } else {
                    akBtnNav[9].interactable = false;
                }
            } else {
                akBtnNav[9].interactable = false;
            }
        } else {
            akBtnNav[9].interactable = false;
        }
    }
    

    private IEnumerator blinkBtn() {

        while (m_kPauseButton.isOn) {
            // Index 1 is the second Image found in the pause toggle's hierarchy; it alternates
            // between the two sprites every half second, so one full blink cycle takes one second.
            m_kPauseButton.GetComponentsInChildren<Image>()[1].sprite = kBlink;
            yield return new WaitForSeconds(0.5f);
            m_kPauseButton.GetComponentsInChildren<Image>()[1].sprite = kNoneBlink;
            yield return new WaitForSeconds(0.5f);
        }

        m_bBlink = false;
    }

    public void changeLanguage() {
        
        // Reapplies every localised HUD label so the text can follow a language switch; Awake
        // calls it once at start.
        kBtnLbMiddleNoteOk.text = Texts.Misc("26");

        akTglLbInfo[0].text = Texts.Misc("135");
        akTglLbInfo[1].text = Texts.Misc("136");
        akTglLbInfo[2].text = Texts.Misc("137");
        akTglLbInfo[3].text = Texts.Misc("138");
    }

    private void updateReputationBar() {
        
        if (m_fReputationFillAmount > 1f) {
            m_fReputationFillAmount = 1f;
        }

        // Lerp with deltaTime times a speed of 2 covers a share of the remaining gap each frame,
        // so the bar eases toward the target and slows as it gets close instead of jumping to it.
        m_kReputationBar.fillAmount = Mathf.Lerp(m_kReputationBar.fillAmount, m_fReputationFillAmount, Time.deltaTime * m_fReputationSpeed);
        m_kReputationBar.color = new Color32(41, 191, 28, 255);
        if (m_kReputationBar.fillAmount > 0.5f) {
            m_kReputationBar.color = new Color32(
                (byte)Calculator.Map(m_kReputationBar.fillAmount, 0.5f, 1f, 255f, 0f), 255, 0, 255
                );
        } else {
            m_kReputationBar.color =  new Color32(255, (byte)Calculator.Map(m_kReputationBar.fillAmount, 0f, 0.5f, 0f, 255f), 0, 255);
        }
    }

    private void updateTime() {

        // Day and month are padded to two digits by hand. Example: 5 March 1992 is shown as
        // "05.03.1992".
        string sDay = Timeline.Instance.Time.Day < 10 ? "0" + Timeline.Instance.Time.Day : Timeline.Instance.Time.Day.ToString();
        string nMonth = Timeline.Instance.Time.Month < 10 ? "0" + Timeline.Instance.Time.Month : Timeline.Instance.Time.Month.ToString();

        string sTime = sDay + "." + nMonth + "." + Timeline.Instance.Time.Year;

        m_kTimeText.text = sTime;
    }

    private void updateMoney() {

        // Any difference between the shown balance and the account restarts the animation from the
        // current shown value; stopping the old coroutine keeps two animations from writing to the
        // text at once.
        if (m_dMoney != GameData.Instance.CorporateAccount) {
            if (m_kMoneyCo != null) {
                StopCoroutine(m_kMoneyCo);
            }
            m_kMoneyCo = StartCoroutine(changeMoneyDisplay(m_dMoney, GameData.Instance.CorporateAccount));
        }

        if (m_dMoney < 0) {
            m_kMoneyText.color = new Color(0.588f, 0, 0);
        } else {
            m_kMoneyText.color = new Color(0.196f, 0.196f, 0.196f);
        }
    }

    private IEnumerator changeMoneyDisplay(decimal dOld, decimal dNew) {

        // m_dMoney is set to the target at once so updateMoney does not restart the animation
        // every frame while the count is running.
        m_dMoney = GameData.Instance.CorporateAccount;

        // The step starts at 1 (or -1 when counting down) and grows tenfold after every 10 frames.
        // Example: 0 to 2500 steps by 1 up to 10, by 10 up to 110, by 100 up to 1110, then by 1000
        // to 2110 and 3110. That last step passes the target, so the text snaps to 2500 after
        // about 32 frames.
        int nMultiplier = 1;
        if(dOld > dNew) {
            nMultiplier = -1;
        }

        while (dOld != dNew) {

            for(int i = 1; i <= 10; i++) {

                dOld += nMultiplier;
                m_kMoneyText.text = Tools.getMoneyNumber(dOld.ToString("0"), 0, false);

                // Overshoot check by direction: once the running value reaches or passes the
                // target, the exact target is shown and both loops end.
                if (nMultiplier < 0) {
                    if (dOld <= dNew) {
                        m_kMoneyText.text = Tools.getMoneyNumber(dNew.ToString("0"), 0, false);
                        dOld = dNew;
                        break;
                    }
                } else {
                    if (dOld >= dNew) {
                        m_kMoneyText.text = Tools.getMoneyNumber(dNew.ToString("0"), 0, false);
                        dOld = dNew;
                        break;
                    }
                }

                if (dOld < 0) {
                    m_kMoneyText.color = new Color(0.588f, 0, 0);
                } else {
                    m_kMoneyText.color = new Color(0.196f, 0.196f, 0.196f);
                }

                yield return new WaitForEndOfFrame();
            }

            // The sign is kept, so a downward count stays negative while its size grows.
            nMultiplier *= 10;
        }

        yield return null;
    }

    public void updateNotePanel() {

        // Each decade range switches in its own panel and start position once, guarded by its
        // flag. Example: in 1995 the second branch activates m_kNote90 at (724, -648), sets
        // m_bSet00, and later frames in the 1990s skip the block.
        if (Timeline.Instance.Time.Year < 1990) {
            if (!m_bSet90) {
                m_kNote80.gameObject.SetActive(true);
                m_kNote90.gameObject.SetActive(false);
                m_kNote00.gameObject.SetActive(false);
                m_kNote10.gameObject.SetActive(false);
                m_kNote20.gameObject.SetActive(false);
                m_kActiveNotePanel = m_kNote80;
                m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(0, -496);
                m_bSet90 = true;
            }
        } else if (Timeline.Instance.Time.Year < 2000) {
            if (!m_bSet00) {
                m_kNote80.gameObject.SetActive(false);
                m_kNote90.gameObject.SetActive(true);
                m_kNote00.gameObject.SetActive(false);
                m_kNote10.gameObject.SetActive(false);
                m_kNote20.gameObject.SetActive(false);
                m_kActiveNotePanel = m_kNote90;
                m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(724, -648);
                m_bSet00 = true;
            }
        } else if (Timeline.Instance.Time.Year < 2010) {
            if (!m_bSet10) {
                m_kNote80.gameObject.SetActive(false);
                m_kNote90.gameObject.SetActive(false);
                m_kNote00.gameObject.SetActive(true);
                m_kNote10.gameObject.SetActive(false);
                m_kNote20.gameObject.SetActive(false);
                m_kActiveNotePanel = m_kNote00;
                m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(724, -604);
                m_bSet10 = true;
            }
        } else if (Timeline.Instance.Time.Year < 2020) {
            if (!m_bSet20) {
                m_kNote80.gameObject.SetActive(false);
                m_kNote90.gameObject.SetActive(false);
                m_kNote00.gameObject.SetActive(false);
                m_kNote10.gameObject.SetActive(true);
                m_kNote20.gameObject.SetActive(false);
                m_kActiveNotePanel = m_kNote10;
                m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(724, -648);
                m_bSet20 = true;
            }
        } else if (!m_bSet20plus && Timeline.Instance.Time.Year >= 2020) {
            m_kNote80.gameObject.SetActive(false);
            m_kNote90.gameObject.SetActive(false);
            m_kNote00.gameObject.SetActive(false);
            m_kNote10.gameObject.SetActive(false);
            m_kNote20.gameObject.SetActive(true);
            m_kActiveNotePanel = m_kNote20;
            m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(724, -648);
            m_bSet20plus = true;
        }
    }
  
    /// @endcond
    #endregion
    //--------------------------------------------------------
    #region Public interface

    /// <summary>
    /// changes the reputation abolute
    /// </summary>
    /// <param name="fAbsolutReputationInPercent"></param>
    public void changeReputationAbsolute(float fAbsolutReputationInPercent) {

        // Input is a percentage clamped to 0–100 and stored as a 0–1 fraction in both GameData and
        // the bar target. Example: 65 gives 0.65, and 130 gives 1.
        fAbsolutReputationInPercent = fAbsolutReputationInPercent < 0 ? 0 : fAbsolutReputationInPercent > 100 ? 100 : fAbsolutReputationInPercent;


        GameData.Instance.Reputation = m_fReputationFillAmount = fAbsolutReputationInPercent * 0.01f;
    }
	
    /// <summary>
    /// Changes the reputation bar relatively to the actual one
    /// </summary>
    /// <param name="fRelativeReputationInPercent"></param>
    public void changeReputationRelative(float fRelativeReputationInPercent) {

        // The percentage is added as a fraction and the sum is clamped to 0–1. Example: reputation
        // 0.4 and input -50 give 0.4 - 0.5 = -0.1, so the stored reputation becomes 0.
        if (GameData.Instance.Reputation + fRelativeReputationInPercent * 0.01f < 0) {
            GameData.Instance.Reputation = 0;
        } else if (GameData.Instance.Reputation + fRelativeReputationInPercent * 0.01f > 1) {
            GameData.Instance.Reputation = 1;
        } else {
            GameData.Instance.Reputation = GameData.Instance.Reputation + fRelativeReputationInPercent * 0.01f;
        }

        m_fReputationFillAmount = GameData.Instance.Reputation;
    }

    public void setMoney(decimal dMoney) {

        // Sets the shown balance with no animation; updateMoney animates only later differences
        // from this value.
        m_dMoney = dMoney;
        m_kMoneyText.text = Tools.getMoneyNumber(m_dMoney.ToString("0"), 0, false);
    }

    /// <summary>
    /// Sets the company logo by path
    /// </summary>
    /// <param name="sPath"></param>
    public void setCompanyLogo(string sPath) {

        // The sprite comes from Resources at the given path; setCompanyLogo is called in Awake
        // with the logo stored in GameData.
        m_kCompanyImage.sprite = (Sprite) Resources.Load(sPath, typeof(Sprite));
    }

    #endregion
    //--------------------------------------------------------
    #region Pause And Speed

    public void onChangeSpeed() {

        if (!bBlockSpeed) {
            int nSpeed;
            // When paused, the click resumes from the speed saved in HUDLastState and clears it,
            // so onPauseGame then treats the game as running.
            if (Timeline.Instance.Speed == 0) {
                nSpeed = m_kGameManager.HUDLastState;
                m_kPauseButton.isOn = false;
                m_kGameManager.HUDLastState = 0;
            } else {
                nSpeed = Timeline.Instance.Speed;
            }

            // Speeds cycle 1, 2, 3, 4 and back to 1: a value of 4 wraps to 0 before the +1. The
            // arrow sprite is picked by the old value, which is the new speed minus 1. Example:
            // speed 2 loads sprite 2 and sets speed 3.
            if (nSpeed == 4) {
                nSpeed = 0;
            }

            m_kSpeedButtonImage.sprite = (Sprite)Resources.Load("Textures/Hud/hud_button_speed_arrows_" + nSpeed, typeof(Sprite));
            Timeline.Instance.Speed = nSpeed + 1;
        }
    }

    public void onPauseGame() {

        if (!bBlockSpeed) {
            // HUDLastState is 0 while running and holds the speed from before the pause while
            // paused, so one button toggles both ways and resumes the earlier speed.
            if (m_kGameManager.HUDLastState == 0) {
                m_kPauseButton.isOn = true;
                m_kGameManager.HUDLastState = Timeline.Instance.Speed;
                Timeline.Instance.Speed = 0;
            } else {
                m_kPauseButton.isOn = false;
                Timeline.Instance.Speed = m_kGameManager.HUDLastState;
                m_kGameManager.HUDLastState = 0;
            }
        }
    }

    public void setSpeed() {

        int nSpeed;
        // Brings the buttons in line with the current timeline speed. If the game is paused with
        // no saved speed, 1 is stored so that resuming and the sprite index nSpeed - 1 have a
        // valid value.
        if (Timeline.Instance.Speed == 0) {
            m_kPauseButton.isOn = true;
            if (m_kGameManager.HUDLastState == 0) {
                m_kGameManager.HUDLastState = 1;
            }
            nSpeed = m_kGameManager.HUDLastState;
        } else {
            m_kPauseButton.isOn = false;
            nSpeed = Timeline.Instance.Speed;
        }

        m_kSpeedButtonImage.sprite = Tools.loadRessource<Sprite>("Textures/Hud/hud_button_speed_arrows_" + (nSpeed - 1));
    }

    #endregion
    //---------------------------------------------------------
    #region Public Interface

    public void showNote(string sText) {

        // Duplicates are dropped when the text is the note already showing or the last one queued;
        // any other text is started and logged with the current dd.mm.yyyy date, even if it only
        // joins the queue.
        if (m_bShowNote && m_sActiveNote == sText) {
            return;
        }

        if (m_asNoteQueue.Count != 0 && m_asNoteQueue[m_asNoteQueue.Count - 1] == sText) {
            return;
        }

        startNoteCo(sText);

        GameData.Instance.MessageLog.Add(Timeline.Instance.Day.ToString("00") + "." +
            Timeline.Instance.Month.ToString("00") + "." + Timeline.Instance.Year.ToString() + ";" + sText);
    }
    #endregion
    //---------------------------------------------------------
    #region Coroutine

    public IEnumerator showNoteCo(string sText) {

        // Every call re-reads the active panel's text, so a queued note uses whichever decade
        // panel is active when it is finally shown.
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        Text kNoteText = m_kActiveNotePanel.gameObject.GetComponentInChildren<Text>();
        float fTargetPosition;

        // A note already showing sends this text to the back of the queue; the coroutine then
        // ends, and hideNote or the pre-1990 branch starts it later.
        if (m_bShowNote) {
            m_asNoteQueue.Add(sText);
            yield break;
        }

        m_bShowNote = true;
        m_sActiveNote = sText;
        m_nNoteHiddenOnClick = 0;


        // Before 1990 the panel stays still and only its text scrolls: it rises at m_fMarqueeSpeed
        // units per second up to y 75, holds for 3 seconds, then sinks back to y 0. It then starts
        // the next queued note itself, without going through hideNote.
        if (Timeline.Instance.Time.Year < 1990) {

            kNoteText.text = " + + +  " + sText + "  + + + ";
            kNoteText.color = Color.white;
            // The text is white for a brief moment, about one hundredth of a second, before
            // switching to black.
            yield return new WaitForSeconds(0.01f);
            kNoteText.color = Color.black;
            if (kNoteText.rectTransform != null) {
                fTargetPosition = 75;
                while (kNoteText.rectTransform.anchoredPosition.y < fTargetPosition) {
                    // Movement waits while the game is paused, for example under a middle note;
                    // the 3-second hold uses WaitForSeconds and is not held back by the pause.
                    while (kGameManager.GameState == GameState.Pause) {
                        yield return null;
                    }
                    kNoteText.rectTransform.anchoredPosition = new Vector2(kNoteText.rectTransform.anchoredPosition.x, kNoteText.rectTransform.anchoredPosition.y + m_fMarqueeSpeed * Time.deltaTime);
                    yield return null;
                }

                kNoteText.rectTransform.anchoredPosition = new Vector2(0, fTargetPosition);
                yield return new WaitForSeconds(3f);
                fTargetPosition = 0;
                while (kNoteText.rectTransform.anchoredPosition.y > fTargetPosition) {
                    while (kGameManager.GameState == GameState.Pause) {
                        yield return null;
                    }
                    kNoteText.rectTransform.anchoredPosition = new Vector2(kNoteText.rectTransform.anchoredPosition.x, kNoteText.rectTransform.anchoredPosition.y - m_fMarqueeSpeed * Time.deltaTime);
                    yield return null;
                }
            }

            kNoteText.text = string.Empty;
            m_bShowNote = false;
            if (m_asNoteQueue.Count > 0) {
                startNoteCo(m_asNoteQueue[0]);
                m_asNoteQueue.RemoveAt(0);
            }
        } else {

            kNoteText.text = sText;

            // Target lifts the panel by its height less 102 units. The loop eases the panel in
            // until it is within 10 units of the target, then places it at target - 8. Example:
            // start y -648, height 300 gives target -450, and the panel rests at -458.
            fTargetPosition = m_kActiveNotePanel.rectTransform.anchoredPosition.y + m_kActiveNotePanel.rectTransform.rect.height - 102f;
            while (m_kActiveNotePanel.rectTransform.anchoredPosition.y < fTargetPosition - 10f) {

                while (kGameManager.GameState == GameState.Pause) {
                    yield return null;
                }

                m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(m_kActiveNotePanel.rectTransform.anchoredPosition.x,
                    Mathf.Lerp(m_kActiveNotePanel.rectTransform.anchoredPosition.y, fTargetPosition, Time.deltaTime * m_fNoteSpeed));
                yield return null;
            }

            m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(m_kActiveNotePanel.rectTransform.anchoredPosition.x, fTargetPosition - 8f);

            m_bNoteVisible = true;

            // Reading time is one second per 17 characters, clamped to 1–4 seconds. Example: 34
            // characters give 2 seconds, 10 give 1, and 100 give 4.
            float fTime = sText.Length / 17f;
            fTime = fTime < 1f ? 1f : fTime;
            fTime = fTime > 4f ? 4f : fTime;

            yield return new WaitForSeconds(fTime);


            // A click during the wait has already started hideNote; the flag is reset and this
            // coroutine ends without hiding the panel again.
            if (m_nNoteHiddenOnClick != 0) {
                m_nNoteHiddenOnClick = 0;
                yield break;
            }

            m_bNoteVisible = false;

            // Unity reports a destroyed component as equal to null, so no coroutine is started on
            // a HUD that was destroyed during the wait.
            if(this == null) {
                yield break;
            }

            StartCoroutine(hideNote());
        }
    }

    public void hideNoteOnClick() {

        // Acts only once the panel has finished sliding in and is still up; it stops the
        // displaying coroutine and slides the panel back at once.
        if (m_bNoteVisible && m_bShowNote) {
            m_nNoteHiddenOnClick = 1;
            m_bNoteVisible = false;
            StopCoroutine(m_kNoteCo);
            StartCoroutine(hideNote());
        }
    }

    private void startNoteCo(string sText) {

        // m_bShowNote is read before the coroutine starts, because showNoteCo sets it on its first
        // run. Only a coroutine that will really show its text is stored for hideNoteOnClick.
        bool bQueued = m_bShowNote;
        Coroutine kCo = StartCoroutine(showNoteCo(sText));
        if (!bQueued) {
            m_kNoteCo = kCo;
        }
    }

    public void setOverviewVisibility(bool bVisible) {

        m_kOverviewBackground.gameObject.SetActive(bVisible);
        m_kOverviewInfo.gameObject.SetActive(bVisible);
    }

    public IEnumerator startFadeMiddleNoteLogo() {
        // Waits one frame end so the images enabled in showMiddleNote are set before the fade
        // starts.
        yield return new WaitForEndOfFrame();
        StartCoroutine(fadeMiddleNoteLogo());
    }

    public IEnumerator fadeMiddleNoteLogo() {

        // m_bStopFading ends the chain. showMiddleNote sets it at the start of every note and
        // clears it only for the two system types that fade, so a fade left from an earlier note
        // stops.
        if (!m_bMiddleNoteIsActive || m_bStopFading) {
            yield break;
        }

        yield return new WaitForSeconds(0.05f);

        Color kColor1 = kImgMiddleNoteFadingSystem1.color;
        Color kColor2 = kImgMiddleNoteFadingSystem2.color;

        if(kColor1.a <= 0 && kColor2.a >= 1) {
            kImgMiddleNoteFadingSystem1.gameObject.SetActive(false);
            yield break;
        }
        
        // Each step, every 0.05 seconds, moves the two alphas in opposite directions by the
        // frame's deltaTime, then starts the next step. At 60 frames per second that is about
        // 0.017 per step, so a full cross-fade takes around 60 steps or 3 seconds, after which the
        // first image is turned off.
        kColor1.a -= Time.deltaTime;
        kColor2.a += Time.deltaTime;
        kImgMiddleNoteFadingSystem1.color = kColor1;
        kImgMiddleNoteFadingSystem2.color = kColor2;

        StartCoroutine(fadeMiddleNoteLogo());
    }

    public void startCoRoutineShowMiddleNote(MiddleNodeType eType, string sHeader, string sText, string sPathToImage1 = "", string sPathToImage2 = "", int nScore = 0, float fDelay = 0f, bool bWithoutData = false) {

        StartCoroutine(showMiddleNote(eType, sHeader, sText, sPathToImage1, sPathToImage2, nScore, fDelay, bWithoutData));
    }

    public IEnumerator showMiddleNote(MiddleNodeType eType, string sHeader, string sText, string sPathToImage1 = "", string sPathToImage2 = "", int nScore = 0, float fDelay = 0f, bool bWithoutData = false) {

        // Waits the delay, then polls every 0.05 seconds until no other middle note is active.
        // Notes waiting at the same time are not kept in order, so whichever poll runs first after
        // the close wins.
        yield return new WaitForSeconds(fDelay);

        while (m_bMiddleNoteIsActive) {
            m_bMiddleNoteWaiting = true;
            yield return new WaitForSeconds(0.05f);
        }

        m_bMiddleNoteIsActive = true;
        m_bStopFading = true;
        // Opening a middle note pauses the game with the message pause state; the note panels'
        // slide loops wait while it lasts.
        m_kGameManager.state(GameState.Pause, PauseState.Message);
        m_eActiveMiddleNoteType = eType;
        m_bMiddleNoteWaiting = true;
        kMiddleNote.SetActive(true);

        // Every part is hidden and the fade alphas are reset to 1 and 0 before the switch enables
        // just the parts for this type.
        kImgMiddleNoteBackSystem.gameObject.SetActive(false);
        kImgMiddleNoteBackRelease.gameObject.SetActive(false);
        kImgMiddleNoteBackTrophy.gameObject.SetActive(false);
        kImgMiddleNoteBackLoose.gameObject.SetActive(false);
        kImgMiddleNoteBackWin.gameObject.SetActive(false);
        kImgMiddleNoteBackBalanceSheet.gameObject.SetActive(false);
        kGoBalanceSheet.SetActive(false);

        kImgMiddleNoteFadingSystem1.gameObject.SetActive(false);
        kImgMiddleNoteFadingSystem2.gameObject.SetActive(false);

        kImgMiddleNoteGameCompanyLogo.gameObject.SetActive(false);
        kLbMiddleNoteGameName.gameObject.SetActive(false);

        kLbMiddleNoteTitle.gameObject.SetActive(false);
        kLbMiddleNoteTitle.text = sHeader;

        kLbMiddleNoteTicker.gameObject.SetActive(false);
        // The ticker starts at "0" because tickNote parses the label text as its starting count.
        kLbMiddleNoteTicker.text = "0";

        kLbMiddleNoteContentLeft.gameObject.SetActive(false);
        kLbMiddleNoteContentBottom.gameObject.SetActive(false);
        kLbMiddleNoteContentRight.gameObject.SetActive(false);

        kLbMiddleNoteContentLeft.text = sText;
        kLbMiddleNoteContentBottom.text = sText;
        kLbMiddleNoteContentRight.text = sText;

        Color kColor1 = kImgMiddleNoteFadingSystem1.color;
        kColor1.a = 1f;
        kImgMiddleNoteFadingSystem1.color = kColor1;

        Color kColor2 = kImgMiddleNoteFadingSystem2.color;
        kColor2.a = 0f;
        kImgMiddleNoteFadingSystem2.color = kColor2;

        switch (eType) {
            case MiddleNodeType.SystemAnnouncment:
                kImgMiddleNoteBackSystem.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);

                kImgMiddleNoteFadingSystem1.gameObject.SetActive(true);
                kLbMiddleNoteContentBottom.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.sprite = Tools.loadRessource<Sprite>(sPathToImage1);
                break;
            case MiddleNodeType.SystemRelease:
                kImgMiddleNoteFadingSystem2.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem2.sprite = Tools.loadRessource<Sprite>(sPathToImage2);
                // Release and disappear cases place the second image at slightly different x
                // offsets and cross-fade from the first image into it.
                kImgMiddleNoteFadingSystem2.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -255f);

                kImgMiddleNoteBackSystem.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);

                kImgMiddleNoteFadingSystem1.gameObject.SetActive(true);
                kLbMiddleNoteContentBottom.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.sprite = Tools.loadRessource<Sprite>(sPathToImage1);

                m_bStopFading = false;
                StartCoroutine(startFadeMiddleNoteLogo());
                break;
            case MiddleNodeType.SystemDisappear:

                kImgMiddleNoteFadingSystem2.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem2.sprite = Tools.loadRessource<Sprite>(sPathToImage2);

                kImgMiddleNoteFadingSystem2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -255f);

                kImgMiddleNoteBackSystem.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.gameObject.SetActive(true);
                kLbMiddleNoteContentBottom.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.sprite = Tools.loadRessource<Sprite>(sPathToImage1);
                m_bStopFading = false;
                StartCoroutine(startFadeMiddleNoteLogo());
                break;
            case MiddleNodeType.GameWin:
                kImgMiddleNoteBackWin.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                kLbMiddleNoteContentLeft.gameObject.SetActive(true);
                break;
            case MiddleNodeType.GameLose:
                kImgMiddleNoteBackLoose.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                kLbMiddleNoteContentRight.gameObject.SetActive(true);
                break;
            case MiddleNodeType.ProductReleased:
                kImgMiddleNoteBackRelease.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                StartCoroutine(tickNote(kLbMiddleNoteTicker, nScore));
                
                kLbMiddleNoteTicker.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.gameObject.SetActive(true);


                kImgMiddleNoteFadingSystem1.sprite = Tools.loadRessource<Sprite>(sPathToImage1);

                if (!bWithoutData) {
                    kImgMiddleNoteGameCompanyLogo.gameObject.SetActive(true);
                    kLbMiddleNoteGameName.gameObject.SetActive(true);
                    kImgMiddleNoteGameCompanyLogo.sprite = Tools.loadRessource<Sprite>("Textures/Menu/GameSettings/logo_" + GameData.Instance.Logo);
                    // Game name colour depends on the image path: black when its last character is
                    // '3', white otherwise. The name is the header text before its first '('.
                    if (sPathToImage1.Last<char>() == '3') {
                        kLbMiddleNoteGameName.color = Color.black;
                    } else {
                        kLbMiddleNoteGameName.color = Color.white;
                    }
                }
                kLbMiddleNoteGameName.text = sHeader.Split('(')[0];
                break;
            case MiddleNodeType.ProductInCharts:
            case MiddleNodeType.ProductGetsTrophy:
                kImgMiddleNoteBackTrophy.gameObject.SetActive(true);
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.gameObject.SetActive(true);
                kLbMiddleNoteContentBottom.gameObject.SetActive(true);
                kImgMiddleNoteFadingSystem1.sprite = Tools.loadRessource<Sprite>(sPathToImage1);
                break;
            case MiddleNodeType.BalanceSheet:
                kLbMiddleNoteTitle.gameObject.SetActive(true);
                kImgMiddleNoteBackBalanceSheet.gameObject.SetActive(true);
                kGoBalanceSheet.SetActive(true);
                // The balance sheet covers the previous year and deducts tax.
                showBalanceSheet(Timeline.Instance.Year, true);
                break;
        }

        // The log entry joins header, text and, when positive, the score, behind a dd.mm.yyyy date
        // and a ';'.
        GameData.Instance.MessageLog.Add(Timeline.Instance.Day.ToString("00") + "." +
           Timeline.Instance.Month.ToString("00") + "." + Timeline.Instance.Year.ToString() + ";" +
           sHeader + ": " + sText + (nScore > 0 ? nScore.ToString() : string.Empty));
    }

    #endregion
    //---------------------------------------------------------
    #region Call From Inspector
    
    /// <summary>
    /// This method is called from the graphical interface note panel
    /// </summary>
    public void onHideMiddleNote() {

        // - disable middle note 
        kMiddleNote.SetActive(false);
        // Clearing this lets the next waiting showMiddleNote take over, and setting m_bStopFading
        // ends a running logo fade.
        m_bMiddleNoteIsActive = false;
        m_bStopFading = true;

        // In mission mode, closing a win note archives the mission while the end of the mission is
        // awaited, and closing a loss note after a failed mission opens the menu and switches the
        // music. The type is reset only after these checks because they read it.
        if (GameData.Instance.MISSION) {
            if(GameData.Instance.WaitForMissionEnd && m_eActiveMiddleNoteType == MiddleNodeType.GameWin) {
                Tools.findGameObject<GameManager>("GameManager").archiveMission(GameData.Instance.MISSION_NUMBER);
            }

            if(GameData.Instance.MISSION_FAILED && m_eActiveMiddleNoteType == MiddleNodeType.GameLose) {

                Tools.findGameObject<GameManager>("GameManager").showMenu(false);
                Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";
            }
        }

        m_eActiveMiddleNoteType = MiddleNodeType.None;
    }
    /// <summary>
    /// Hide Note
    /// </summary>
    public IEnumerator hideNote() {

        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        Text kNoteText = m_kActiveNotePanel.gameObject.GetComponentInChildren<Text>();

        // Mirrors showNoteCo: the target lowers the panel by its height less 102, and the panel
        // stops at target + 8. Example: resting at -458 with height 300 gives target -656, and the
        // panel ends at -648, its start position.
        float fTargetPosition = m_kActiveNotePanel.rectTransform.anchoredPosition.y - m_kActiveNotePanel.rectTransform.rect.height + 102f;
        while (m_kActiveNotePanel.rectTransform.anchoredPosition.y > fTargetPosition + 10f) {

            while (kGameManager.GameState == GameState.Pause) {
                yield return null;
            }

            m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(m_kActiveNotePanel.rectTransform.anchoredPosition.x,
                Mathf.Lerp(m_kActiveNotePanel.rectTransform.anchoredPosition.y, fTargetPosition, Time.deltaTime * m_fNoteSpeed));
            yield return null;
        }
        
        m_kActiveNotePanel.rectTransform.anchoredPosition = new Vector2(m_kActiveNotePanel.rectTransform.anchoredPosition.x, fTargetPosition + 8f);
        kNoteText.text = string.Empty;
        // Clearing m_bShowNote before the queue is read lets startNoteCo start the next note as a
        // real display and store its coroutine.
        m_bShowNote = false;
        if(m_asNoteQueue.Count > 0) {
            startNoteCo(m_asNoteQueue[0]);
            m_asNoteQueue.RemoveAt(0);
        }

    }

    public IEnumerator tickNote(Text kText, int nScore) {

        // The starting count comes from the label text, so the label must hold an integer. The
        // loop ends once the count reaches nScore.
        int nCount = int.Parse(kText.text);

        if (nCount >= nScore)
            yield break;

        // One step per 0.025 seconds, each starting the next coroutine. Example: a score of 80
        // counts up over about 2 seconds.
        nCount++;
        kText.text = nCount.ToString();

        yield return new WaitForSeconds(0.025f);
        StartCoroutine(tickNote(kText, nScore));
    }
    /// <summary>
    /// Open options menu
    /// </summary>
    public void onOptions()  {

        if (!bBlockOptions) {
            Tools.findGameObject<GameManager>("GameManager").showMenu(true);
        }
    }
    /// <summary>
    /// Shows an hover info text
    /// </summary>
    /// <param name="nId"></param>
    public void onHover(int nId) {
        m_kOverviewInfo.text = Texts.Overview(nId.ToString());
    }

    public void outHover() {
        m_kOverviewInfo.text = string.Empty;
    }

    /// <summary>
    /// Method for entering a cheat
    /// </summary>
    public void enterCheat() {

        // The flag is true when the input matched a command that was applied, and it drives the
        // "Accepted" note below; an input that matches no command leaves it false.
        bool bInvalid = false;

        if (m_kConsoleInput.text == "show me your hotdog") {
            
            GameData.Instance.HomeInventory[1] = true;
            GameData.Instance.BitchPlease = true;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "robins tanke") { // Add one million to the corporate account

            // Money from this command is also booked as cheat income in the latest balance sheet,
            // so it appears on the cheat row that showBalanceSheet shows to cheaters.
            GameData.Instance.CorporateAccount = GameData.Instance.CorporateAccount + 1000000;
            GameData.Instance.BalanceSheets.Last().IncomeCheat += 1000000;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "mynameisvektor") { // Get all furnitures

            for (int i = 0; i < GameData.Instance.HomeInventory.Length; ++i) {
                GameData.Instance.HomeInventory[i] = true;
            }

            bInvalid = true;
        } else if (m_kConsoleInput.text == "the cake is a lie") {

            GameData.Instance.Mafia = true;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "shut up and take my money") { // Gain some money

            GameData.Instance.PrivateMoney += 100000;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "show me worldruler") { // Shows the easter egg

            GameData.Instance.Jalvizo = true;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "show me king robin of the gas station") { // Shows the easter egg

            GameData.Instance.Briviza = true;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "show me best graphics") { // Shows the easter egg

            GameData.Instance.Dalravik1 = true;
            bInvalid = true;
        } else if (m_kConsoleInput.text == "show me a dragon") { // Shows the easter egg

            GameData.Instance.Dalravik2 = true;
            bInvalid = true;
        } else if(m_kConsoleInput.text.Split('.')[0] == "show my enemies") { 

            string sEnemies = string.Empty;
            foreach(Company kComp in GameData.Instance.Companies) {
                if (kComp.IsEnemy) {
                    sEnemies += kComp.LongName;
                    sEnemies += ", ";
                }
            }
            showNote(sEnemies);
            bInvalid = true;
        } else if(m_kConsoleInput.text.Split('.')[0] == "dagobert duck") {
            // Text after the first '.' is parsed as a decimal factor for the account, and the gain
            // is booked as cheat income. Example: an account of 200000 with factor 3 becomes
            // 600000, and IncomeCheat rises by 400000.
            decimal dMoney = GameData.Instance.CorporateAccount;

            GameData.Instance.CorporateAccount *= decimal.Parse(m_kConsoleInput.text.Split('.')[1]);
            GameData.Instance.BalanceSheets.Last().IncomeCheat += (float)(dMoney * decimal.Parse(m_kConsoleInput.text.Split('.')[1]) - dMoney);

            bInvalid = true;
        } else if(m_kConsoleInput.text == "take gold") {
            m_kGameManager.Hud.showNote("Play Gold Rush! Anniversary to do this!");
        }

        // The input is cleared while the console is turned off, then put back, and is kept only
        // when the command was not accepted.
        string sShowConsoleInput = m_kConsoleInput.text;

        m_kConsoleInput.text = string.Empty;
        m_kConsole.SetActive(false);

        m_kConsoleInput.text = sShowConsoleInput;

        if (bInvalid) {
            m_kConsoleInput.text = string.Empty;
            showNote("Accepted - shame on you, you cheater!");
            GameData.Instance.Cheater = true;
        } else {
            showNote("Command unknown!");
        }

        // - Reopen the event system, so you can use the game now
        Tools.findGameObject<GameManager>("GameManager").InputHandler.bCheatConsoleOpened = false;
        // The console blocked normal input while open; these calls hand input back to the game.
        Tools.findGameObject<GameManager>("GameManager").InputHandler.setCheatsToDefault();
    }

    public void showBalanceSheet(int nYear, bool bTax = false) {

        // Labels are rewritten on every call so they follow the current language.
        kLbIncomeTitle.text = Texts.Misc("107");
        akLbsIncome[0].text = Texts.Misc("109");
        akLbsIncome[1].text = Texts.Misc("110");
        akLbsIncome[2].text = Texts.Misc("111");
        akLbsIncome[3].text = Texts.Misc("112");
        akLbsIncome[4].text = Texts.Misc("113");
        akLbsIncome[5].text = Texts.Misc("114");
        akLbsIncome[6].text = Texts.Misc("115");
        akLbsIncome[7].text = Texts.Misc("116");
        akLbsIncome[8].text = Texts.Misc("164");
        akLbsIncome[9].text = Texts.Misc("165");
        akLbsIncome[10].text = Texts.Misc("166");
        // Rows 3, 8 and 9 show only from the year 2000 on, and row 7, the cheat income, only when
        // the player has cheated. Both checks use the timeline year, not nYear.
        if (Timeline.Instance.Year >= 2000) {
            akLbsIncome[3].gameObject.SetActive(true);
            akLbsIncome[8].gameObject.SetActive(true);
            akLbsIncome[9].gameObject.SetActive(true);
        } else {
            akLbsIncome[3].gameObject.SetActive(false);
            akLbsIncome[8].gameObject.SetActive(false);
            akLbsIncome[9].gameObject.SetActive(false);
        }

        if (GameData.Instance.Cheater) {
            akLbsIncome[7].gameObject.SetActive(true);
        } else {
            akLbsIncome[7].gameObject.SetActive(false);
        }

        kLbOutgoingsTitle.text = Texts.Misc("108");
        akLbsOutgoings[0].text = Texts.Misc("117");
        akLbsOutgoings[1].text = Texts.Misc("118");
        akLbsOutgoings[2].text = Texts.Misc("119");
        akLbsOutgoings[3].text = Texts.Misc("120");
        akLbsOutgoings[4].text = Texts.Misc("121");
        akLbsOutgoings[5].text = Texts.Misc("122");
        akLbsOutgoings[6].text = Texts.Misc("123");
        akLbsOutgoings[7].text = Texts.Misc("124");
        akLbsOutgoings[8].text = Texts.Misc("125");
        akLbsOutgoings[9].text = Texts.Misc("126");
        akLbsOutgoings[10].text = Texts.Misc("127");
        akLbsOutgoings[11].text = Texts.Misc("128");
        akLbsOutgoings[12].text = Texts.Misc("113");
        akLbsOutgoings[13].text = Texts.Misc("114");
        akLbsOutgoings[14].text = Texts.Misc("115");

        float[] afIncome = new float[11];
        float[] afOutgoings = new float[15];

        // Sums every sheet dated the year before nYear. Example: called in 2001, it totals the
        // 2000 sheets.
        foreach (BalanceSheet obj in GameData.Instance.BalanceSheets.Where(o => o.Year == nYear - 1)) {

            afIncome[0] += obj.IncomePublisherJob;
            afIncome[1] += obj.IncomePublisher;
            afIncome[2] += obj.IncomeDistributor;
            afIncome[3] += obj.IncomeServer;
            afIncome[4] += obj.IncomeShares;
            afIncome[5] += obj.IncomeRent;
            afIncome[6] += obj.IncomeMisc;
            afIncome[7] += obj.IncomeCheat;
            afIncome[8] += obj.IncomeMobileFree;
            afIncome[9] += obj.IncomeMobilePurchase;
            afIncome[10] += obj.IncomeEngine;

            afOutgoings[0] += obj.OutgoingsPersonal;
            afOutgoings[1] += obj.OutgoingsPersonalAdditional;
            afOutgoings[2] += obj.OutgoingsOffice;
            afOutgoings[3] += obj.OutgoingsMaintenance;
            afOutgoings[4] += obj.OutgoingsResearch;
            afOutgoings[5] += obj.OutgoingsDevelopment;
            afOutgoings[6] += obj.OutgoingsProduction;
            afOutgoings[7] += obj.OutgoingsMarketing;
            afOutgoings[8] += obj.OutgoingsPR;
            afOutgoings[9] += obj.OutgoingsEngines;
            afOutgoings[10] += obj.OutgoingsLicenses;
            afOutgoings[11] += obj.OutgoingsPenalties;
            afOutgoings[12] += obj.OutgoingsShares;
            afOutgoings[13] += obj.OutgoingsRent;
            afOutgoings[14] += obj.OutgoingsMisc;

        }

        float fTOTALIncome = 0;
        for(int i = 0; i < afIncome.Length; i++) {
            akLbsIncomeContent[i].text = Tools.getMoneyNumber(afIncome[i].ToString("0.00"), 2, false);
            fTOTALIncome += afIncome[i];
        }

        kLbTOTALIncome.text = Tools.getMoneyNumber(fTOTALIncome.ToString("0.00"), 2, false);

        if(Timeline.Instance.Year >= 2000) {
            akLbsIncomeContent[3].gameObject.SetActive(true);
            akLbsIncomeContent[8].gameObject.SetActive(true);
            akLbsIncomeContent[9].gameObject.SetActive(true);
        } else {
            akLbsIncomeContent[3].gameObject.SetActive(false);
            akLbsIncomeContent[8].gameObject.SetActive(false);
            akLbsIncomeContent[9].gameObject.SetActive(false);
        }

        if (GameData.Instance.Cheater) {
            akLbsIncomeContent[7].gameObject.SetActive(true);
        } else {
            akLbsIncomeContent[7].gameObject.SetActive(false);
        }

        float fTOTALOutgoings = 0;
        for (int i = 0; i < afOutgoings.Length; i++) {
            akLbsOutgoingsContent[i].text = Tools.getMoneyNumber(afOutgoings[i].ToString("0.00"), 2, false);
            fTOTALOutgoings += afOutgoings[i];
        }

        kLbTOTALOutgoings.text = Tools.getMoneyNumber(fTOTALOutgoings.ToString("0.00"), 2, false);

        // With bTax, 25% of the profit is taken from the account. Example: income 1,000,000 and
        // outgoings 600,000 give a profit of 400,000 and a tax of 100,000. The note text gets the
        // profit in %X and the tax in %Y; with no profit, a different note is shown and nothing is
        // deducted.
        if (bTax) {
            float fTax = fTOTALIncome - fTOTALOutgoings;
            if (fTax > 0f) {
                showNote(Regex.Replace(Regex.Replace(Texts.Misc("185"), "%X", Tools.getMoneyNumber(fTax.ToString("0.00"), 2, false)), "%Y", Tools.getMoneyNumber((fTax * 0.25f).ToString("0.00"), 2, false)));
                GameData.Instance.CorporateAccount -= (decimal)(fTax * 0.25f);
            } else {
                showNote(Texts.Misc("186"));
            }
        }
    }

    public void onShowInfo(int nID) {

        for (int i = 0; i < akInfoHelper.Length; i++) {
            akInfoHelper[i].SetActive(false);
        }

        // An ID of 0 is the expander: it collapses the open panel (height 20), or opens it at 220
        // on the last tab. Any other ID picks a tab, and picking the open tab collapses the panel.
        // A collapse unchecks every toggle and returns before any list is built.
        if (nID == 0) {

            if (m_bShowInfo) {
                kGoInfoPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 20);
                m_bShowInfo = false;
                kImgExpander.transform.localScale = new Vector3(1, 1, 1);
                for (int i = 0; i < akTglInfo.Length; i++) {
                    akTglInfo[i].isOn = false;
                }
                return;
            } else {
                kGoInfoPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 220);
                m_bShowInfo = true;
                kImgExpander.transform.localScale = new Vector3(1, -1, 1);
                akTglInfo[m_nInfoID - 1].isOn = true;
            }
        } else {
            if (m_bShowInfo && m_nInfoID == nID) {
                kGoInfoPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 20);
                m_bShowInfo = false;
                kImgExpander.transform.localScale = new Vector3(1, 1, 1);
                for (int i = 0; i < akTglInfo.Length; i++) {
                    akTglInfo[i].isOn = false;
                }
                return;
            } else {
                kGoInfoPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(700, 220);
                m_bShowInfo = true;
                kImgExpander.transform.localScale = new Vector3(1, -1, 1);
                m_nInfoID = nID;
                akTglInfo[m_nInfoID - 1].isOn = true;
            }
        }

        // Index m_nInfoID - 1 is used again: the tab IDs run from 1 to the number of helpers and
        // toggles.
        akInfoHelper[m_nInfoID - 1].SetActive(true);
        // Stores the month for the refresh check in Update.
        m_nInfoMonth = Timeline.Instance.Month;

        // Tab 1 shows the research progress bar that Update fills; the other tabs use the scroll
        // list built below.
        if (m_nInfoID == 1) {

            kGoInfoProgressBar.SetActive(true);
            kGoInfoScrollView.SetActive(false);
        } else {
            kGoInfoProgressBar.SetActive(false);
            kGoInfoScrollView.SetActive(true);
        }
        // Header text IDs follow the tab: tab 1 uses "135", up to tab 4 with "138", the same IDs
        // changeLanguage uses for the toggle labels.
        kLbInfoHeader.text = Texts.Misc((134 + m_nInfoID).ToString());

        // Five parallel lists, one entry per row; each tab fills them with its own columns, which
        // may not match their names.
        List<string> asNames = new List<string>();
        List<string> asStates = new List<string>();
        List<string> asGenres = new List<string>();
        List<string> asInts = new List<string>();
        List<string> asInts2 = new List<string>();

        switch (m_nInfoID) {
            case 2:
                akLbScrollListHeader[0].text = Texts.Misc("143");
                akLbScrollListHeader[1].text = Texts.Misc("140");
                akLbScrollListHeader[2].text = Texts.Misc("144");
                akLbScrollListHeader[3].text = Texts.Misc("145");

                foreach(Game obj in GameData.Instance.Games) {
                    // Games up to Finalized are listed with their state text. Quality and bugs
                    // show "?" until the game is finalized.
                    if((int)obj.State <= (int)State.Finalized) {
                        asNames.Add(obj.Name);
                        asStates.Add(Texts.Misc((67 + (int)obj.State).ToString()));
                        asGenres.Add(Texts.Genre(((int)obj.Genre).ToString()));
                        if((int)obj.State < (int)State.Finalized) {
                            asInts.Add("?");
                            asInts2.Add("?");
                        } else {
                            asInts.Add("% " + Tools.getMoneyNumber(((int)obj.calculateGameQuality()).ToString(), 0, true));
                            asInts2.Add("% " + Tools.getMoneyNumber(obj.Bugs.ToString("0"), 0, true));
                        }
                    }
                }

                // The old list is cleared before a new one is made. With no rows, no new list is
                // built and the cleared one stays referenced.
                if (kInfoScrollList != null) {
                    kInfoScrollList.clear();
                }
                if (asNames.Count != 0) {
                    kInfoScrollList = new InfoScrollList(asNames, asStates, asGenres, asInts, asInts2, (string arg) => { onDetailInfoGame(arg); }, kInfoScrollListParent);
                }

                break;
            case 3:
                akLbScrollListHeader[0].text = Texts.Misc("139");
                akLbScrollListHeader[1].text = Texts.Misc("140");
                akLbScrollListHeader[2].text = Texts.Misc("141");
                akLbScrollListHeader[3].text = Texts.Misc("142");

                foreach(Contract obj in GameData.Instance.Contracts) {

                    if (obj.bSigned) {
                        asNames.Add(obj.sContractName);
                        asStates.Add(Texts.Misc((148 + (int)obj.eType).ToString()));
                        // Genre values below Action and a system of -1 both show the same fallback
                        // text, "82"; otherwise the system name comes from the platform's own
                        // lookup.
                        if((int)obj.eGenre < (int)Genre.Action) {
                            asGenres.Add(Texts.Misc("82"));
                        } else {
                            asGenres.Add(Texts.Genre(((int)obj.eGenre).ToString()));
                        }
                        if(obj.nSystem == -1) {
                            asInts.Add(Texts.Misc("82"));
                        } else {
                            switch (obj.ePlatform) {
                                case ProductPlatform.PC:
                                    asInts.Add(m_kGameManager.Pc.getName(obj.nSystem));
                                    break;
                                case ProductPlatform.Console:
                                    asInts.Add(m_kGameManager.Console.getName(obj.nSystem));
                                    break;
                                case ProductPlatform.Handheld:
                                    asInts.Add(m_kGameManager.HandHeld.getName(obj.nSystem));
                                    break;
                                case ProductPlatform.Smartphone:
                                    asInts.Add(m_kGameManager.Smartphone.getName(obj.nSystem));
                                    break;
                                case ProductPlatform.Browser:
                                    asInts.Add(m_kGameManager.BrowserPlatform.getName(obj.nSystem));
                                    break;
                                case ProductPlatform.Arcade:
                                    asInts.Add(m_kGameManager.Arcade.getName(obj.nSystem));
                                    break;
                            }
                        }
                        asInts2.Add(obj.nDeadlineDay.ToString("00") + "." + obj.nDeadlineMonth.ToString("00") + "." + obj.nDeadlineYear.ToString());
                    }
                }
                
                if (kInfoScrollList != null) {
                    kInfoScrollList.clear();
                }
                if (asNames.Count != 0) {
                    kInfoScrollList = new InfoScrollList(asNames, asStates, asGenres, asInts, asInts2, (string arg) => { onDetailInfoContract(arg); }, kInfoScrollListParent);
                }
                break;

            case 4:
                akLbScrollListHeader[0].text = Texts.Misc("146");
                akLbScrollListHeader[1].text = Texts.Misc("140");
                akLbScrollListHeader[2].text = Texts.Misc("147");
                akLbScrollListHeader[3].text = Texts.Misc("148");

                foreach (Box obj in GameData.Instance.Boxes) {
                    // Released boxes from mass production on come first, followed by games past
                    // Produced.
                    if((int)obj.eState >= (int)State.Mass_producing && obj.bRelease) {
                        asNames.Add(obj.sBoxName);
                        asStates.Add(obj.nReleaseDay.ToString("00") + "." + obj.nReleaseMonth.ToString("00") + "." + obj.nReleaseYear.ToString());
                        asGenres.Add(Texts.Genre(((int)obj.akIncludedProducts[0].Genre).ToString()));
                        asInts.Add(Tools.getMoneyNumber(obj.nSold.ToString(), 0, true));
                        asInts2.Add(Tools.getMoneyNumber(obj.nInStorage.ToString(), 0, true));
                    }
                }

                foreach(Game obj in GameData.Instance.Games) {
                    if((int)obj.State > (int)State.Produced) {
                        asNames.Add(obj.Name);
                        asStates.Add(obj.PublishingDate.Day.ToString("00") + "." + obj.PublishingDate.Month.ToString("00") + "." + obj.PublishingDate.Year.ToString());
                        asGenres.Add(Texts.Genre(((int)obj.Genre).ToString()));
                        // Publisher column: a publisher job shows text "152", a positive purchase
                        // value shows text "153", and otherwise the purchase value is shown
                        // negated as an amount.
                        asInts.Add(obj.Publisher.eType == ContractType.PublisherJob ? Texts.Misc("152") : (obj.Publisher.fPurchase > 0 ? Texts.Misc("153") : Tools.getMoneyNumber((obj.Publisher.fPurchase * -1f).ToString("0"), 0, true)));
                        if (obj.State == State.Published || obj.State == State.Sold) {
                            asInts2.Add(Texts.Misc("154"));
                        } else {
                            asInts2.Add(Texts.Misc("151"));
                        }
                    }
                }

                if (kInfoScrollList != null) {
                    kInfoScrollList.clear();
                }

                if (asNames.Count != 0) {
                    kInfoScrollList = new InfoScrollList(asNames, asStates, asGenres, asInts, asInts2, (string arg) => { onDetailInfoReleasedGame(arg); }, kInfoScrollListParent);
                }

                break;
            default:
                break;
        }
    }

    public void onDetailInfoGame(string sArg) {

        string sInfo = string.Empty;

        foreach(Game obj in GameData.Instance.Games) {
            // Detail for a game that is not yet past Finalized, found by name. Each platform with
            // systems adds one line listing its system names.
            if ((int)obj.State <= (int)State.Finalized && obj.Name == sArg) {

                sInfo += obj.Name + " - " + Texts.Misc("187") + "\n\n" + Texts.Misc("141") + ":\n";

                foreach (KeyValuePair<int, List<int>> pair in obj.Platforms) {

                    if (pair.Value.Count == 0) {
                        continue;
                    } else {
                        
                        sInfo += " - ";

                        foreach(int nSys in pair.Value) {
                            // Keys 1 to 6 are platform numbers, matched to the lookups named in
                            // the case comments; any other key adds only the separator.
                            switch (pair.Key) {
                                case 1: // PC
                                    sInfo += m_kGameManager.Pc.getName(nSys);
                                    break;
                                case 2: // CONSOLE
                                    sInfo += m_kGameManager.Console.getName(nSys);
                                    break;
                                case 3: // HANDHELD
                                    sInfo += m_kGameManager.HandHeld.getName(nSys);
                                    break;
                                case 4: // SMARTPHONE
                                    sInfo += m_kGameManager.Smartphone.getName(nSys);
                                    break;
                                case 5: // BROWSER
                                    sInfo += m_kGameManager.BrowserPlatform.getName(nSys);
                                    break;
                                case 6: // ARCADE
                                    sInfo += m_kGameManager.Arcade.getName(nSys);
                                    break;
                            }
                            sInfo += ", ";
                        }

                        // Drops the ", " after the last system name on the line.
                        sInfo = sInfo.Remove(sInfo.Length - 2);
                        sInfo += "\n";
                    }
                }
            }
        }

        // With no matching game, the help system is handed an empty string.
        kInfoHelpSystem.onShowHelpSystem(sInfo);
    }

    public void onDetailInfoContract(string sArg) {

        string sInfo = string.Empty;

        foreach(Contract obj in GameData.Instance.Contracts) {
            if(obj.bSigned && obj.sContractName == sArg) {

                sInfo += obj.sContractName + " - " + Texts.Misc("187") + "\n\n";
                sInfo += " - " + Texts.Law("Deadline") + ": " + obj.nDeadlineDay.ToString("00") + "." +  obj.nDeadlineMonth.ToString("00") + "." + obj.nDeadlineYear.ToString("0000") + "\n";

                if((int)obj.eGenre > (int)Genre.None) {
                    sInfo += " - " + Texts.Law("Genre") + ": " + Texts.Genre(((int)obj.eGenre).ToString()) + "\n";
                } else {
                    sInfo += " - " + Texts.Law("Genre") + ": " + Texts.Misc("82") + "\n";
                }

                switch (obj.ePlatform) {
                    case ProductPlatform.PC:
                        sInfo += " - " + Texts.Law("System") + ": " + m_kGameManager.Pc.getName(obj.nSystem) + "\n";
                        break;
                    case ProductPlatform.Console:
                        sInfo += " - " + Texts.Law("System") + ": " + m_kGameManager.Console.getName(obj.nSystem) + "\n";
                        break;
                    case ProductPlatform.Handheld:
                        sInfo += " - " + Texts.Law("System") + ": " + m_kGameManager.HandHeld.getName(obj.nSystem) + "\n";
                        break;
                    case ProductPlatform.Smartphone:
                        sInfo += " - " + Texts.Law("System") + ": " + m_kGameManager.Smartphone.getName(obj.nSystem) + "\n";
                        break;
                    case ProductPlatform.Browser:
                        sInfo += " - " + Texts.Law("System") + ": " + "Browser" + "\n";
                        break;
                    case ProductPlatform.Arcade:
                        sInfo += " - " + Texts.Law("System") + ": " + m_kGameManager.Arcade.getName(obj.nSystem) + "\n";
                        break;
                }
                // Quality and share are stored as fractions and shown as percentages. Example:
                // 0.75 shows as "% 75.00".
                sInfo += "\n - " + Texts.Law("Minimum quality") + ": % " + (obj.fQuality * 100).ToString("0.00") + "\n";
                sInfo += " - " + Texts.Law("Share/game") + ": % " + (obj.fShare * 100).ToString("0.00") + "\n";
                sInfo += " - " + Texts.Law("Contractual penalty") + ": " + Tools.getMoneyNumber(obj.fPenalty.ToString("0.00"), 2, false);
            }
        }

        kInfoHelpSystem.onShowHelpSystem(sInfo);
    }

    public void onDetailInfoReleasedGame(string sArg) {
        
    }

    public void onChangeScene(int nID) {

        // Early missions, numbers 1 to 5, keep the player in the current scene.
        if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER <= 5)
            return;

        // Loading the scene already open is skipped; HUD coroutines such as note slides and the
        // money count are stopped before the new level loads.
        if (Application.loadedLevel != nID) {
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel(nID);
        }
    }
    #endregion
    /// @endcond
}
