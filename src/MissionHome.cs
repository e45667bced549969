/*
 * Drives the adviser's step-by-step text on the home screen during a mission, keyed by an integer
 * text id that selects both the adviser line and the voice clip. Awake locks input on the Home and
 * HUD scripts, resumes one step past the saved MISSION_TEXT, and calls makeChange. makeChange
 * applies the side effects for the current id, then speaks and shows that line. The Next and Back
 * buttons and the polling coroutines all change the id and call makeChange again. GiveAdvice and
 * StopGivingAdvice share a counter, so the adviser returns to idle only after the last overlapping
 * voice ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionHome : MonoBehaviour
{
    public Text m_kMissionAdvice;
    public Button m_kMissionNext;
    public Button m_kMissionBack;
    public Text m_kMissionNextText;
    public Text m_kMissionBackText;
    public GameObject[] m_kArrowsStage1;
    public GameObject m_kAdviser;

    private Home m_kHomeScript;
    private HomeGUIHelper m_kHomeHelperScript;
    private Hud m_kHudScript;

    private Animation m_kAdviserAnim;

    private GameManager m_kGameManager;

    /// <summary>
    /// Current step. It is the key passed to GetAdviserText, and its decimal digits name the clip
    /// passed to playVoice.
    /// </summary>
    int m_nTextID;

    /// <summary>
    /// Count of StopGivingAdvice coroutines still waiting. Only the coroutine that finds it at 1
    /// switches the adviser to idle.
    /// </summary>
    int m_nAnimStops;
    float m_fSecondsToStop;

    void Awake()
    {
        //get game/scripts
        m_kHomeScript = GameObject.Find("Scripts").GetComponent<Home>();
        m_kHomeHelperScript = GameObject.Find("Scripts").GetComponent<HomeGUIHelper>();
        m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();

        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();

        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        m_nAnimStops = 0;
        m_fSecondsToStop = 0.0f;

        if (GameData.Instance.MISSION)
        {
            // Missions below 6 lock Escape and the speed control but leave the options menu
            // usable. Only mission 5 starts a text sequence here.
            if (GameData.Instance.MISSION_NUMBER < 6)
            {
                m_kHomeScript.bBlockEscape = true;

                m_kHudScript.bBlockOptions = false;
                m_kHudScript.bBlockSpeed = true;

                switch (GameData.Instance.MISSION_NUMBER)
                {
                    case 5:
                        m_kMissionBackText.text = Texts.Menu("Back");
                        m_kMissionBack.gameObject.SetActive(false);

                        m_kMissionNextText.text = Texts.Menu("Next");
                        m_kMissionNext.gameObject.SetActive(true);

                        // Resumes one past the saved id, so a saved 104 reopens the home screen at
                        // 105.
                        m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                        GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
                        GiveAdvice(m_nTextID);
                        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                        // makeChange speaks and sets the text again for the same id, so two voices
                        // overlap. The stop counter keeps the speak animation running until the
                        // later voice ends.
                        makeChange();
                        break;
                }
            }
        }
    }

    void makeChange()
    {
        m_kMissionBackText.text = Texts.Menu("Back");
        m_kMissionNextText.text = Texts.Menu("Next");

        switch (GameData.Instance.MISSION_NUMBER)
        {
            case 5:
                switch (m_nTextID)
                {
                    // At 104 and 105, control goes back to the player. Next is hidden, Escape is
                    // unlocked, and the id is saved so that Awake resumes after it.
                    case 104:
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kHomeScript.bBlockEscape = false;
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        break;
                    case 105:
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kHomeScript.bBlockEscape = false;
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        break;
                    default:
                        break;
                }
                GiveAdvice(m_nTextID);
                m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                break;
        }
    }

    /// <summary>
    /// Loops the speak animation and plays the clip for this id. It then schedules the return to
    /// idle using the clip length that playVoice returns. If that call throws, the exception is
    /// discarded and no idle switch is scheduled for this call.
    /// </summary>
    void GiveAdvice(int nID)
    {
        m_kAdviserAnim.Play("Advisor_speak");
        m_kAdviserAnim.wrapMode = WrapMode.Loop;

        try
        {
            float fCurrentVoiceLenth = m_kGameManager.Sound.playVoice(nID.ToString());
            StartCoroutine(StopGivingAdvice(fCurrentVoiceLenth));
        }
        catch { }
    }

    /// <summary>
    /// Polls every fTimeInSeconds until the panel's own active flag equals bIsActive. Each miss
    /// starts a fresh coroutine instead of looping. On a match, it hides the arrow, shows only Next
    /// and advances one step.
    /// </summary>
    IEnumerator ChangeCanvas(int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if (kCanvasName.activeSelf == bIsActive)
        {
            m_kArrowsStage1[nArrowID].SetActive(false);
            m_kMissionBack.gameObject.SetActive(false);
            m_kMissionNext.gameObject.SetActive(true);
            m_nTextID += 1;
            makeChange();
        }
        else { StartCoroutine(ChangeCanvas(nArrowID, fTimeInSeconds, kCanvasName, bIsActive)); }
    }

    /// <summary>
    /// Same poll as ChangeCanvas, but a match only hides the arrow and leaves the step unchanged.
    /// </summary>
    IEnumerator KillArrow(int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if (kCanvasName.activeSelf == bIsActive)
        {
            m_kArrowsStage1[nArrowID].SetActive(false);
        }
        else { StartCoroutine(KillArrow(nArrowID, fTimeInSeconds, kCanvasName, bIsActive)); }
    }

    /// <summary>
    /// Polls until the credits total at least 100000. It keeps polling while Financials is null or
    /// the sum is short.
    /// </summary>
    IEnumerator CheckCredits(int nArrowID, float fTimeInSeconds)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if(GameData.Instance.Financials != null)
        {
            int nlocalAmount = 0;
            foreach (FinancialItem financialItem in GameData.Instance.Financials)
            {
                if (financialItem.Type == FinancialType.Credit)
                {
                    // Each Credit value is converted with Convert.ToInt32 before summing. For
                    // example, credits of 60000 and 40000 sum to 100000 and pass.
                    nlocalAmount += System.Convert.ToInt32(financialItem.Value);
                }
            }
            if (nlocalAmount >= 100000)
            {
                m_kArrowsStage1[nArrowID].SetActive(false);
                m_kMissionBack.gameObject.SetActive(false);
                // Unlike ChangeCanvas, this hides Next as well, and makeChange for mission 5 never
                // shows it again.
                m_kMissionNext.gameObject.SetActive(false);
                m_nTextID += 1;
                makeChange();
            }
            else { StartCoroutine(CheckCredits(nArrowID, fTimeInSeconds)); }
        }
        else { StartCoroutine(CheckCredits(nArrowID, fTimeInSeconds)); }
    }

    /// <summary>
    /// Polls until a Share item's Value times StartDate.SaveData.Year times Amount reaches 10000.
    /// It then hides the arrow, shows Next and advances a step.
    /// </summary>
    IEnumerator CheckShares(int nArrowID, float fTimeInSeconds)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if (GameData.Instance.Financials != null)
        {
            bool bReturn = false;

            foreach (FinancialItem financialItem in GameData.Instance.Financials)
            {
                if (financialItem.Type == FinancialType.Share)
                {
                    if (financialItem.Value * financialItem.StartDate.SaveData.Year * financialItem.Amount >= 10000f)
                    {
                        m_kArrowsStage1[nArrowID].SetActive(false);
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kMissionNext.gameObject.SetActive(true);
                        m_nTextID += 1;
                        makeChange();

                        bReturn = true;
                    }
                }
            }

            // bReturn tells whether any share passed in this pass. If none did, polling continues.
            if (!bReturn) { StartCoroutine(CheckShares(nArrowID, fTimeInSeconds)); }
        }
        else { StartCoroutine(CheckShares(nArrowID, fTimeInSeconds)); }
    }

    /// <summary>
    /// Adds one pending stop, then waits 95% of the clip length. Example: clips of 4 s and 3 s
    /// started 1 s apart raise the count to 2. The first to wake (3.8 s) drops the count to 1. The
    /// second (3.85 s) finds 1, cross-fades to idle and resets the count to 0.
    /// </summary>
    IEnumerator StopGivingAdvice(float fTimeInSeconds)
    {
        m_nAnimStops += 1;
        if (fTimeInSeconds > m_fSecondsToStop)
        {
            m_fSecondsToStop = fTimeInSeconds;
        }

        yield return new WaitForSeconds(fTimeInSeconds * 0.95f);
        if (m_nAnimStops == 1)
        {
            m_kAdviserAnim.CrossFade("Advisor_idle");
            m_kAdviserAnim.wrapMode = WrapMode.Loop;
            m_nAnimStops = 0;
        }
        else { m_nAnimStops -= 1; }
    }

    public void onNext()
    {
        // In mission 2, Next on step 70 archives the mission through GameManager instead of
        // advancing.
        if (GameData.Instance.MISSION_NUMBER == 2 && m_nTextID == 70) //handle transition tutorial 2 -> tutorial 3
            Tools.findGameObject<GameManager>("GameManager").archiveMission(2);
        else
        {
            m_nTextID += 1;
            makeChange();
        }
    }

    /// <summary>
    /// Steps back one id and reapplies makeChange for that earlier step.
    /// </summary>
    public void onBack()
    {
        m_nTextID -= 1;
        makeChange();
    }
}
