/*
 * Runs the law-office part of missions 3 and 4. The adviser text id moves through a fixed sequence
 * while lawyer, notary and renegotiate actions on the Law script are locked and unlocked step by
 * step. Awake locks every action and resumes one past the saved MISSION_TEXT. In mission 4 it also
 * unlocks the lawyer and waits for its panel. makeChange applies each step's locks, arrows and id
 * jumps, then speaks and shows the line. Update watches the contract list to advance the steps
 * that depend on signing or removing a contract.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionLaw : MonoBehaviour
{
    public Text m_kMissionAdvice;
    public Button m_kMissionNext;
    public Button m_kMissionBack;
    public Text m_kMissionNextText;
    public Text m_kMissionBackText;
    public GameObject[] m_kArrowsStage1;
    public GameObject m_kAdviser;

    private Law m_kLawScript;
    private LawGUIHelper m_kLawHelperScript;
    private Hud m_kHudScript;

    private Animation m_kAdviserAnim;

    private GameManager m_kGameManager;

    /// <summary>
    /// Current step. makeChange reacts to specific values and may rewrite it. Update polls
    /// contracts only while it is 75, 121 or 122.
    /// </summary>
    int m_nTextID;

    int m_nAnimStops;
    float m_fSecondsToStop;

    void Awake()
    {
        //get game/scripts
        m_kLawScript = GameObject.Find("Scripts").GetComponent<Law>();
        m_kLawHelperScript = GameObject.Find("Scripts").GetComponent<LawGUIHelper>();
        m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();

        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();

        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        m_nAnimStops = 0;
        m_fSecondsToStop = 0.0f;

        if (GameData.Instance.MISSION)
        {
            if (GameData.Instance.MISSION_NUMBER < 6)
            {
                // Every law-office action starts locked. makeChange and Update unlock them one at
                // a time as their steps are reached.
                m_kLawScript.bBlockEscape = true;
                m_kLawScript.bBlockLawyer = true;
                m_kLawScript.bBlockLawyerBack = true;
                m_kLawScript.bBlockNotar = true;
                m_kLawScript.bBlockNotarBack = true;
                m_kLawScript.bBlockRenegotiate = true;
                m_kHudScript.bBlockOptions = false;
                m_kHudScript.bBlockSpeed = true;

                m_kMissionBackText.text = Texts.Menu("Back");
                m_kMissionNextText.text = Texts.Menu("Next");

                switch (GameData.Instance.MISSION_NUMBER)
                {
                    case 3:
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kMissionNext.gameObject.SetActive(true);

                        // Resumes one past the saved id. makeChange then raises anything at or
                        // below 73 to 73, so a saved 70 still starts at 73.
                        m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                        GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
                        GiveAdvice(m_nTextID);
                        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
                        makeChange();
                        break;
                    case 4:
                        m_kMissionBack.gameObject.SetActive(false);
                        m_kMissionNext.gameObject.SetActive(false);

                        m_nTextID = GameData.Instance.MISSION_TEXT + 1;

                        GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
                        GiveAdvice(m_nTextID);
                        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);

                        // Mission 4 opens with only the lawyer unlocked and arrow 0 pointing at
                        // it. ChangeCanvas waits for the lawyer panel to open, then advances one
                        // step.
                        m_kLawScript.bBlockLawyer = false;
                        m_kArrowsStage1[0].SetActive(true);
                        StartCoroutine(ChangeCanvas(m_kArrowsStage1, 0, 0.1f, m_kLawScript.m_kLawyerPanel, true));
                        makeChange();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Per-frame checks for steps that advance on contract state rather than on a button press.
    /// </summary>
    void Update()
    {
        //stage 3
        if (m_nTextID == 75 && m_kLawScript.bBlockLawyerBack)
        {
            // While step 75 waits, the lawyer is kept unlocked every frame. Once the contract
            // named Tutorial Contract is signed, the lawyer is relocked and lawyer Back and the
            // notary are unlocked. Opening the notary panel then advances to 76. Clearing
            // bBlockLawyerBack also stops this branch from firing again.
            m_kLawScript.bBlockLawyer = false;
            foreach (Contract cTmp in GameData.Instance.Contracts)
            {
                if (cTmp.sContractName == "Tutorial Contract" && cTmp.bSigned == true)
                {
                    m_kArrowsStage1[2].SetActive(false);
                    m_kArrowsStage1[3].SetActive(false);

                    m_kLawScript.bBlockLawyer = true;
                    m_kLawScript.bBlockLawyerBack = false;
                    m_kLawScript.bBlockNotar = false;

                    StartCoroutine(ChangeCanvas(m_kArrowsStage1, 0, 0.1f, m_kLawScript.m_kNotaryPanel, true));
                }
            }
        }

        //stage 4
        else if (m_nTextID == 121)
        {
            // Step 121 advances once a contract named Tutorial-Publisher is signed.
            foreach (Contract cTmp in GameData.Instance.Contracts)
            {
                if (cTmp.sContractName == "Tutorial-Publisher" && cTmp.bSigned)
                {
                    m_nTextID += 1;
                    makeChange();
                }
            }
        }

        else if (m_nTextID == 122)
        {
            // The flag stays true only when no contract named Tutorial-Publisher remains in the
            // list, and only then does 122 move on to 123.
            bool bFoundContract = true;
            foreach (Contract cTmp in GameData.Instance.Contracts)
            {
                if (cTmp.sContractName == "Tutorial-Publisher") { bFoundContract = false; }
            }

            if (bFoundContract) 
            {
                m_nTextID += 1;
                makeChange(); 
            }
        }
    }

    /// <summary>
    /// Applies the current step's side effects first, and these may rewrite m_nTextID. It speaks
    /// and shows the line only afterwards, so the adviser always uses the rewritten id.
    /// </summary>
    void makeChange()
    {
        m_kMissionBackText.text = Texts.Menu("Back");
        m_kMissionNextText.text = Texts.Menu("Next");

        //tutorial 3
        switch (GameData.Instance.MISSION_NUMBER)
        {
            case 3:
                // Ids at or below 73 are raised to 73, so Back never goes below the first step of
                // mission 3.
                if (m_nTextID <= 73) {m_nTextID = 73; }
                if (m_nTextID == 73)
                {
                    m_kMissionNext.gameObject.SetActive(true);
                    m_kMissionBack.gameObject.SetActive(false);

                    m_kArrowsStage1[0].SetActive(true);
                    m_kArrowsStage1[1].SetActive(true);
                }
                else if (m_nTextID == 74)
                {
                    // Step 74 hides both buttons and arrow 1, saves progress, unlocks the lawyer
                    // and waits for its panel. Opening the panel hides arrow 0 and advances to 75.
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);

                    m_kArrowsStage1[1].SetActive(false);

                    GameData.Instance.MISSION_TEXT = m_nTextID;

                    StartCoroutine(ChangeCanvas(m_kArrowsStage1, 0, 0.1f, m_kLawScript.m_kLawyerPanel, true));

                    m_kLawScript.bBlockLawyer = false;
                }
                else if (m_nTextID == 75)
                {
                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);

                    // Arrows 2 and 3 point the player at signing the contract, and Update takes
                    // over from here.
                    m_kArrowsStage1[2].SetActive(true);
                    m_kArrowsStage1[3].SetActive(true);
                }
                else if (m_nTextID == 76)
                {
                    // At 76, the lawyer Back and notary that Update unlocked are locked again.
                    m_kLawScript.bBlockLawyerBack = true;
                    m_kLawScript.bBlockNotar = true;
                }
                else if (m_nTextID == 79)
                {
                    // Step 79 jumps to 85 and saves it. It then hides both buttons and releases
                    // notary Back and Escape.
                    m_nTextID = 85;
                    GameData.Instance.MISSION_TEXT = m_nTextID;

                    m_kMissionNext.gameObject.SetActive(false);
                    m_kMissionBack.gameObject.SetActive(false);
                    m_kLawScript.bBlockNotarBack = false;
                    m_kLawScript.bBlockEscape = false;
                }
                else if (m_nTextID == 84)
                {
                    // Back from 85 lands on 84, which becomes 78. Next from 78 gives 79, which
                    // returns to 85.
                    m_nTextID = 78;
                }
                
                break;
            //tutorial 4
            case 4:
                if (m_nTextID == 121)
                {
                    // The saved id is already 122 here, so Awake, which adds one, would resume at
                    // 123.
                    GameData.Instance.MISSION_TEXT = 122;

                    m_kLawScript.bBlockLawyer = true;
                    m_kMissionNext.gameObject.SetActive(false);
                }
                else if (m_nTextID == 122)
                {
                    // At 122, arrow 0 is hidden and Update waits for the publisher contract to
                    // leave the list.
                    m_kArrowsStage1[0].SetActive(false);
                    m_kMissionNext.gameObject.SetActive(false);
                }
                else if (m_nTextID == 123)
                {
                    // Next appears only at 123, after Update has seen the contract go.
                    m_kMissionNext.gameObject.SetActive(true);
                }
                else if (m_nTextID == 124)
                {
                    // Step 124 jumps back to 79 and saves it, then unlocks lawyer Back and Escape.
                    // The line shown is therefore that of 79.
                    m_nTextID = 79;

                    GameData.Instance.MISSION_TEXT = m_nTextID;

                    m_kMissionNext.gameObject.SetActive(false);
                    m_kLawScript.bBlockLawyerBack = false;
                    m_kLawScript.bBlockEscape = false;
                }
                break;
        }
        GiveAdvice(m_nTextID);
        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
    }

    /// <summary>
    /// Loops the speak animation and plays this id's clip. The idle switch is scheduled only if
    /// playVoice returns without throwing.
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
    /// Same panel poll as in the other mission screens, but the arrow array is passed in. Every
    /// call in this class passes m_kArrowsStage1.
    /// </summary>
    IEnumerator ChangeCanvas(GameObject[] goArrowStage, int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if (kCanvasName.activeSelf == bIsActive)
        {
            goArrowStage[nArrowID].SetActive(false); 
            m_kMissionBack.gameObject.SetActive(false);
            m_kMissionNext.gameObject.SetActive(true);
            m_nTextID += 1;
            makeChange();
        }
        else { StartCoroutine(ChangeCanvas(goArrowStage, nArrowID, fTimeInSeconds, kCanvasName, bIsActive)); }
    }


    /// <summary>
    /// Each pending clip holds one count on m_nAnimStops. The adviser idles only when the last
    /// pending coroutine wakes, after 95% of its clip.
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

    /// <summary>
    /// Advances one step, and makeChange may redirect it; for example, 79 becomes 85 in mission 3.
    /// </summary>
    public void onNext()
    {
        m_nTextID += 1;
        makeChange();
    }

    /// <summary>
    /// Steps back one id. In mission 3, makeChange raises ids below 73 to 73 and maps 84 to 78.
    /// </summary>
    public void onBack()
    {
        m_nTextID -= 1;
        makeChange();
    }
}
