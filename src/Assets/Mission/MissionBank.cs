/*
 * Runs the bank screen's scripted tutorial steps for missions 2 and 5. Awake locks bank actions
 * and HUD speed, then resumes at a saved adviser text id. makeChange maps that id to arrows,
 * button states and unlocked bank actions. Polling coroutines watch panels or holdings and advance
 * the id when the player has done the task. onNext and onBack step the id by hand.
 * GameData.Instance.MISSION_TEXT stores checkpoint ids, so Awake can resume the tutorial there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MissionBank : MonoBehaviour
{
    public Text m_kMissionAdvice;
    public Button m_kMissionNext;
    public Button m_kMissionBack;
    public Text m_kMissionNextText;
    public Text m_kMissionBackText;

    /// <summary>
    /// Tutorial pointers addressed by index; the steps below use indexes 0 to 6.
    /// </summary>
    public GameObject[] m_kArrowsStage1;
    public GameObject m_kAdviser;

    private Bank m_kBankScript;
    private BankGUIHelper m_kBankHelperScript;
    private Hud m_kHudScript;
    private Animation m_kAdviserAnim;
    private GameManager m_kGameManager;

    /// <summary>
    /// Current adviser text id; it also serves as the voice key in GiveAdvice and selects the step
    /// in makeChange.
    /// </summary>
    private int m_nTextID;
    /// <summary>
    /// Count of pending StopGivingAdvice coroutines, so only the last one to finish returns the
    /// adviser to idle.
    /// </summary>
    private int m_nAnimStops;
    private float m_fSecondsToStop;

    private void Awake()
    {
        m_kBankScript = GameObject.Find("BankScripts").GetComponent<Bank>();
        m_kBankHelperScript = GameObject.Find("BankScripts").GetComponent<BankGUIHelper>();
        m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        
        m_nAnimStops = 0;
        m_fSecondsToStop = 0.0f;

        // Missions 6 and above return before any bank action is locked, so this script leaves
        // their bank screen untouched.
        if (GameData.Instance.MISSION == true)
        {
            if (GameData.Instance.MISSION_NUMBER >= 6)
            {
                return;
            }

            //Blocking all Functions from Start
            m_kBankScript.bBlockFinance = true;
            m_kBankScript.bBlockFinanceBack = true;
            m_kBankScript.bBlockShares = true;
            m_kBankScript.bBlockSharesBack = true;
            m_kBankScript.bBlockEscape = true;
            m_kBankScript.bBlockCredit = true;
            m_kBankScript.bBlockCreditNew = true;
            m_kBankScript.bBlockInvestment = true;
            m_kBankScript.bBlockInvestmentNew = true;
            m_kBankScript.bBlockBankBook = true;
            m_kBankScript.bBlockBankBookIn = true;
            m_kBankScript.bBlockBankBookOut = true;
            m_kBankScript.bBlockSharesShares = true;
            m_kBankScript.bBlockSharesPublic = true;

            m_kHudScript.bBlockOptions = false;
            m_kHudScript.bBlockSpeed = true;

            switch (GameData.Instance.MISSION_NUMBER)
            {
                case 2:
                    m_kMissionBackText.text = Texts.Menu("Back");
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNextText.text = Texts.Menu("Next");
                    m_kMissionNext.gameObject.SetActive(true);
                    // Mission 2 resumes one past its saved checkpoint. For example, a saved 110
                    // gives 111, which makeChange remaps to 67.
                    m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                    GiveAdvice(m_nTextID);
                    // makeChange below runs GiveAdvice again, so two advice timers overlap here.
                    // The m_nAnimStops counter handles that.
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

                    makeChange();

                    break;
                case 5:
                    m_kMissionBackText.text = Texts.Menu("Back");
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNextText.text = Texts.Menu("Next");
                    m_kMissionNext.gameObject.SetActive(true);
                    // Mission 5 resumes at the saved id itself, not one past it.
                    m_nTextID = GameData.Instance.MISSION_TEXT;

                    GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();

                    GiveAdvice(m_nTextID);
                    m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

                    makeChange();

                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Applies the step for m_nTextID: remaps some ids, sets arrows, buttons and bank locks, and
    /// starts any watcher coroutine. It then plays and shows the advice for the final id, so a
    /// remapped id's own text is never shown.
    /// </summary>
    private void makeChange()
    {
        m_kMissionBackText.text = Texts.Menu("Back");
        m_kMissionNextText.text = Texts.Menu("Next");

        switch (GameData.Instance.MISSION_NUMBER)
        {
            case 2:
                // Any id below the first mission-2 step is clamped to 64.
                if (m_nTextID < 64)
                {
                    m_nTextID = 64;
                }
                if (m_nTextID == 64)
                {
                    m_kMissionNext.gameObject.SetActive(true);
                    m_kMissionBack.gameObject.SetActive(false);
                }
                else if(m_nTextID == 67)
                {
                    m_nTextID = 110;
                }
                else if(m_nTextID == 109)
                {
                    m_nTextID = 66;
                }
                else if(m_nTextID == 111)
                {
                    m_nTextID = 67;
                }
                else if (m_nTextID > 64)
                {
                    m_kMissionNext.gameObject.SetActive(true);
                    m_kMissionBack.gameObject.SetActive(true);
                }

                // Every arrow is cleared first, so each case only turns on the arrows it needs.
                foreach (GameObject kArrow in m_kArrowsStage1)
                {
                    kArrow.SetActive(false);
                }

                switch (m_nTextID)
                {
                    // Hides Next so the player must open the finance panel. ChangeCanvas then
                    // advances to 65 on its own.
                    case 64:
                        m_kArrowsStage1[0].SetActive(true);
                        m_kArrowsStage1[1].SetActive(true);
                        m_kMissionNext.gameObject.SetActive(false);
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        
                        m_kBankScript.bBlockFinance = false;

                        m_kBankScript.bBlockCredit = false;
                        m_kBankScript.bBlockCreditNew = false;

                        // When the finance panel is open, arrow 0 is hidden and the step advances;
                        // arrow 1 stays on until 65 clears it.
                        StartCoroutine(ChangeCanvas(0, 0.1f, m_kBankScript.m_kFinancePanel));

                        m_kBankScript.bBlockFinanceBack = true;
                        m_kBankScript.bBlockEscape = true;
                        break;
                    case 65:
                        m_kArrowsStage1[0].SetActive(false);
                        m_kArrowsStage1[1].SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);

                        m_kArrowsStage1[2].SetActive(true);
                        m_kArrowsStage1[3].SetActive(true);
                        m_kArrowsStage1[4].SetActive(true);

                        m_kBankScript.bBlockFinanceBack = true;
                        break;
                    // Both buttons are hidden; CheckCredits alone moves on, to 67 and so to 110,
                    // once enough credit is taken.
                    case 66:
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kArrowsStage1[2].SetActive(false);
                        m_kArrowsStage1[3].SetActive(false);
                        m_kArrowsStage1[4].SetActive(false);
                        m_kArrowsStage1[5].SetActive(true);

                        StartCoroutine(KillArrow(5, 0.1f, m_kBankScript.m_kPopUpPanel));
                        StartCoroutine(CheckCredits(5, 0.1f));

                        m_kBankScript.bBlockFinanceBack = true;
                        break;
                    // Saves 110 as a checkpoint, swaps the credit unlock for shares, and waits for
                    // the share panel. That advances to 111, which maps back to 67.
                    case 110:
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);

                        m_kBankScript.bBlockCredit = true;
                        m_kBankScript.bBlockCreditNew = true;
                        m_kBankScript.bBlockFinanceBack = false;

                        m_kBankScript.bBlockShares = false;
                        m_kBankScript.bBlockSharesShares = false;
                        m_kBankScript.bBlockFinanceBack = false;

                        StartCoroutine(ChangeCanvas(0, 0.1f, m_kBankScript.m_kSharePanel));
                        break;
                    case 67:
                        m_kMissionNext.gameObject.SetActive(true);
                        m_kMissionBack.gameObject.SetActive(false);
                        break;
                    // Three arrows are hidden one by one when the popup panel shows. CheckShares
                    // advances to 69 once a large enough share position exists.
                    case 68:
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kArrowsStage1[2].SetActive(true);
                        m_kArrowsStage1[3].SetActive(true);
                        m_kArrowsStage1[5].SetActive(true);

                        m_kBankScript.bBlockFinanceBack = true;

                        m_kBankScript.bBlockShares = true;

                        StartCoroutine(KillArrow(2, 0.1f, m_kBankScript.m_kPopUpPanel));
                        StartCoroutine(KillArrow(3, 0.1f, m_kBankScript.m_kPopUpPanel));
                        StartCoroutine(KillArrow(5, 0.1f, m_kBankScript.m_kPopUpPanel));
                        StartCoroutine(CheckShares(2, 0.1f));

                        break;
                    case 69:
                        m_kMissionBack.gameObject.SetActive(false);

                        m_kBankScript.bBlockSharesShares = true;

                        m_kArrowsStage1[2].SetActive(false);
                        m_kArrowsStage1[3].SetActive(false);
                        m_kArrowsStage1[5].SetActive(false);

                        break;
                    // Saves the last checkpoint and relabels Next as Quit; onNext handles 70 by
                    // archiving the mission.
                    case 70:
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        m_kMissionNextText.text = Texts.Menu("Quit");
                        m_kMissionBack.gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }

                GiveAdvice(m_nTextID);
                m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

                break;
            case 5:
                // Mission 5 changes state only at these ids; other ids keep whatever buttons and
                // locks are already set, and just show their advice.
                if(m_nTextID == 105)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kBankScript.bBlockFinance = false;

                    m_kArrowsStage1[0].SetActive(true);

                    StartCoroutine(ChangeCanvas(0, 0.1f, m_kBankScript.m_kFinancePanel));
                }
                else if (m_nTextID == 106)
                {
                    m_kMissionNext.gameObject.SetActive(false);

                    // Remaps 106 to 125. Opening the private finance panel then advances to 126
                    // and re-enables Next.
                    m_nTextID = 125;

                    m_kArrowsStage1[6].SetActive(true);
                    m_kBankScript.bBlockPrivate = false;

                    StartCoroutine(ChangeCanvas(6, 0.1f, m_kBankScript.m_kFinancePrivatePanel));
                }
                else if (m_nTextID == 127)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kBankScript.bBlockFinanceBack = false;
                    m_kBankScript.bBlockFinance = true;
                    m_kBankScript.bBlockPrivate = true;
                    m_kBankScript.bBlockShares = false;
                    m_kBankScript.bBlockSharesShares = false;

                    StartCoroutine(ChangeCanvas(1, 0.1f, m_kBankScript.m_kSharePanel));
                }
                else if (m_nTextID == 130)
                {
                    // Remaps 130 to 131, the final checkpoint, and unlocks leaving the share
                    // screen and escaping.
                    m_nTextID = 131;

                    m_kMissionNext.gameObject.SetActive(false);
                    m_kBankScript.bBlockFinanceBack = true;
                    m_kBankScript.bBlockShares = true;
                    m_kBankScript.bBlockSharesBack = false;
                    m_kBankScript.bBlockEscape = false;

                    GameData.Instance.MISSION_TEXT = m_nTextID;
                }

                GiveAdvice(m_nTextID);
                m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// Loops the speak animation, then schedules its stop from the voice clip length returned by
    /// playVoice.
    /// </summary>
    private void GiveAdvice(int nID)
    {
        m_kAdviserAnim.Play("Advisor_speak");
        m_kAdviserAnim.wrapMode = WrapMode.Loop;

        // Any exception from the voice call is swallowed. No stop is then scheduled for this line,
        // and speaking loops until another line's timer ends.
        try
        {
            float fTime = m_kGameManager.Sound.playVoice(nID.ToString());
            StartCoroutine(StopGivingAdvice(fTime));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Polls every fTimeInSeconds until the panel's activeSelf equals bIsActive, then hides the
    /// arrow, shows only Next and advances one step. Each failed check starts a fresh copy of this
    /// coroutine rather than looping.
    /// </summary>
    private IEnumerator ChangeCanvas(int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
    {
        yield return new WaitForSeconds(fTimeInSeconds);

        if (kCanvasName.activeSelf == bIsActive)
        {
            m_kArrowsStage1[nArrowID].SetActive(false);
            m_kMissionBack.gameObject.SetActive(false);
            m_kMissionNext.gameObject.SetActive(true);
            m_nTextID++;
            
            makeChange();
        }
        else
        {
            StartCoroutine(ChangeCanvas(nArrowID, fTimeInSeconds, kCanvasName, bIsActive));
        }
    }

    /// <summary>
    /// Same polling as ChangeCanvas, but only hides the arrow and never changes the step.
    /// </summary>
    private IEnumerator KillArrow(int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
    {
        yield return new WaitForSeconds(fTimeInSeconds);

        if (kCanvasName.activeSelf == bIsActive)
        {
            m_kArrowsStage1[nArrowID].SetActive(false);
        }
        else
        {
            StartCoroutine(KillArrow(nArrowID, fTimeInSeconds, kCanvasName, bIsActive));
        }
    }

    /// <summary>
    /// Waits until the summed credit values reach 100000, then advances one step with both buttons
    /// hidden. A null Financials list just retries.
    /// </summary>
    private IEnumerator CheckCredits(int nArrowID, float fTimeInSeconds)
    {
        yield return new WaitForSeconds(fTimeInSeconds);

        if (GameData.Instance.Financials != null)
        {
            int nlocalAmount = 0;

            foreach (FinancialItem item in GameData.Instance.Financials)
            {
                if (item.Type == FinancialType.Credit)
                {
                    // Each value is truncated to int before summing. For example, credits of 60000
                    // and 50000 give 110000, which passes.
                    nlocalAmount += (int)item.Value;
                }
            }

            if (nlocalAmount >= 100000)
            {
                m_kArrowsStage1[nArrowID].SetActive(false);
                m_kMissionBack.gameObject.SetActive(false);
                m_kMissionNext.gameObject.SetActive(false);
                m_nTextID++;
                makeChange();
            }
            else
            {
                StartCoroutine(CheckCredits(nArrowID, fTimeInSeconds));
            }
        }
        else
        {
            StartCoroutine(CheckCredits(nArrowID, fTimeInSeconds));
        }
    }

    /// <summary>
    /// Waits until any single share position is worth at least 10000, then advances and shows Next.
    /// The total of all positions does not count.
    /// </summary>
    private IEnumerator CheckShares(int nArrowID, float fTimeInSeconds)
    {
        yield return new WaitForSeconds(fTimeInSeconds);

        if (GameData.Instance.Financials != null)
        {
            bool bReturn = false;

            foreach (FinancialItem item in GameData.Instance.Financials)
            {
                // For example, 50 shares at a current value of 200 give 10000 and pass. 40 at 200
                // give 8000 and do not.
                if (item.Type == FinancialType.Share && item.getCurrentShareValue() * item.Amount >= 10000.0f)
                {
                    m_kArrowsStage1[nArrowID].SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kMissionNext.gameObject.SetActive(true);
                    m_nTextID++;
                    makeChange();
                    bReturn = true;
                    // Stops at the first passing share, so makeChange runs once per check.
                    break;
                }
            }

            if (bReturn == false)
            {
                StartCoroutine(CheckShares(nArrowID, fTimeInSeconds));
            }
        }
        else
        {
            StartCoroutine(CheckShares(nArrowID, fTimeInSeconds));
        }
    }

    /// <summary>
    /// Each advice call adds one pending stop. For example, with two overlapping lines the first to
    /// end lowers the count from 2 to 1, and only the second crossfades to idle.
    /// </summary>
    private IEnumerator StopGivingAdvice(float fTimeInSeconds)
    {
        //skip Voices and just replace the time with that of the longest voice
        m_nAnimStops++;
        if (fTimeInSeconds > m_fSecondsToStop)
        {
            m_fSecondsToStop = fTimeInSeconds;
        }

        // Ends slightly before the clip does: 95 percent of its length, so a 4-second line stops
        // after 3.8 seconds.
        yield return new WaitForSeconds(fTimeInSeconds * 0.95f);

        if (m_nAnimStops == 1)
        {
            m_kAdviserAnim.CrossFade("Advisor_idle");
            m_kAdviserAnim.wrapMode = WrapMode.Loop;
            m_nAnimStops = 0;
        }
        else
        {
            m_nAnimStops--;
        }
    }

    /// <summary>
    /// At mission 2's final step the Next button acts as Quit and archives the mission; otherwise
    /// it advances one text id.
    /// </summary>
    public void onNext()
    {
        if (GameData.Instance.MISSION_NUMBER == 2 && m_nTextID == 70)
        {
            Tools.findGameObject<GameManager>("GameManager").archiveMission(2);
        }
        else
        {
            m_nTextID++;
            makeChange();
        }
    }

    /// <summary>
    /// Steps back one id; the remaps in makeChange may then move it further, as 109 does to 66.
    /// </summary>
    public void onBack()
    {
        m_nTextID--;
        makeChange();
    }
}
