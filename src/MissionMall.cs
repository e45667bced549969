/*
 * Runs the mall part of mission 5, guiding the player from the game shop to the furniture store
 * and unlocking one shop at a time on the Mall script. Awake locks every shop, each shop's Back
 * action and Escape. It then resumes at the saved MISSION_TEXT itself, not one past it, and calls
 * makeChange. makeChange applies each step's arrows and locks, then speaks and shows the line.
 * ChangeCanvas advances when a shop panel opens, and CheckInventory waits for two home inventory
 * slots before releasing the furniture store.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionMall : MonoBehaviour
{
    public Text m_kMissionAdvice;
    public Button m_kMissionNext;
    public Button m_kMissionBack;
    public Text m_kMissionNextText;
    public Text m_kMissionBackText;
    public GameObject[] m_kArrowsStage1;
    public GameObject m_kAdviser;

    private Mall m_kMallScript;
    private MallGUIHelper m_kMallHelperScript;
    private Hud m_kHudScript;

    private Animation m_kAdviserAnim;

    private GameManager m_kGameManager;

    int m_nTextID;

    int m_nAnimStops;
    float m_fSecondsToStop;

    void Awake()
    {
        //get game/scripts
        m_kMallScript = GameObject.Find("Scripts").GetComponent<Mall>();
        m_kMallHelperScript = GameObject.Find("Scripts").GetComponent<MallGUIHelper>();
        m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();

        m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();

        m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        m_nAnimStops = 0;
        m_fSecondsToStop = 0.0f;

        if (GameData.Instance.MISSION)
        {
            if (GameData.Instance.MISSION_NUMBER < 6)
            {
                // Every shop, its Back action and Escape start locked. Only the options menu stays
                // usable, and speed stays blocked.
                m_kMallScript.bBlockArcade = true;
                m_kMallScript.bBlockArcadeBack = true;
                m_kMallScript.bBlockBoutique = true;
                m_kMallScript.bBlockBoutiqueBack = true;
                m_kMallScript.bBlockCarDealer = true;
                m_kMallScript.bBlockCarDealerBack = true;
                m_kMallScript.bBlockElectroStore = true;
                m_kMallScript.bBlockElectroStoreBack = true;
                m_kMallScript.bBlockEscape = true;
                m_kMallScript.bBlockFurniture = true;
                m_kMallScript.bBlockFurnitureBack = true;
                m_kMallScript.bBlockGameShop = true;
                m_kMallScript.bBlockGameShopBack = true;
                m_kMallScript.bBlockPizzeria = true;
                m_kMallScript.bBlockPizzeriaBack = true;
                m_kMallScript.bBlockPopUp = true;
                m_kMallScript.bBlockPopUpBack = true;
                m_kHudScript.bBlockOptions = false;
                m_kHudScript.bBlockSpeed = true;

                switch (GameData.Instance.MISSION_NUMBER)
                {
                    case 5:
                        m_kMissionBackText.text = Texts.Menu("Back");
                        m_kMissionBack.gameObject.SetActive(false);

                        m_kMissionNextText.text = Texts.Menu("Next");
                        m_kMissionNext.gameObject.SetActive(false);

                        // Uses the saved id as it is. Step 102 saves itself, so re-entry re-runs
                        // its unlock. Step 104 saves 105, so re-entry resumes at the inventory
                        // check.
                        m_nTextID = GameData.Instance.MISSION_TEXT;

                        GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
                        GiveAdvice(m_nTextID);
                        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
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
                    case 98:
                        // Step 98 points arrow 0 at the game shop and unlocks it. Opening the shop
                        // panel hides the arrow and advances to 99.
                        m_kArrowsStage1[0].SetActive(true);
                        m_kMallScript.bBlockGameShop = false;
                        StartCoroutine(ChangeCanvas(0, 0.1f, m_kMallScript.m_kPanelGameShop, true));
                        break;
                    case 101:
                        // At 101, Next is shown so the player moves on by hand.
                        m_kMissionNext.gameObject.SetActive(true);
                        break;
                    case 102:
                        // Step 102 hides Next, releases the game shop's Back and Escape, and saves
                        // 102.
                        m_kMissionNext.gameObject.SetActive(false);
                        m_kMallScript.bBlockGameShopBack = false;
                        m_kMallScript.bBlockEscape = false;
                        GameData.Instance.MISSION_TEXT = m_nTextID;
                        break;
                    case 104:
                        // Step 104 points arrow 1 at the furniture store and saves 105 in advance.
                        // Opening the furniture panel advances to 105.
                        m_kArrowsStage1[1].SetActive(true);
                        m_kMallScript.bBlockFurniture = false;
                        GameData.Instance.MISSION_TEXT = 105;
                        StartCoroutine(ChangeCanvas(1, 0.1f, m_kMallScript.m_kPanelFurniture, true));
                        break;
                    case 105:
                        // Step 105 hides Next, starts the inventory poll and resets the id to 104.
                        // The line and voice played below are therefore those of 104.
                        m_kMissionNext.gameObject.SetActive(false);
                        StartCoroutine(CheckInventory(0.1f));
                        m_nTextID = 104;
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
    /// Loops the speak animation and plays this id's clip. An exception from playVoice is
    /// discarded, and the animation then keeps looping for this call.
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
    /// Polls the panel's active flag every fTimeInSeconds. On a match, it hides the arrow, shows
    /// only Next and advances one step through makeChange.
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
    /// Keeps polling every 0.1 s, whatever the first delay was, until home inventory slots 0 and 7
    /// are both set.
    /// </summary>
    IEnumerator CheckInventory(float fTimeInSeconds)
    {
        yield return new WaitForSeconds(fTimeInSeconds);
        if(GameData.Instance.HomeInventory[0] && GameData.Instance.HomeInventory[7])
        {
            // The furniture store is relocked while its Back and Escape are released. The current
            // id is saved, which step 105 left at 104.
            m_kMallScript.bBlockFurnitureBack = false;
            m_kMallScript.bBlockFurniture = true;
            m_kMallScript.bBlockEscape = false;
            GameData.Instance.MISSION_TEXT = m_nTextID;
        }
        else { StartCoroutine(CheckInventory(0.1f)); }
    }

    /// <summary>
    /// Same poll as ChangeCanvas, but a match only hides the arrow and does not change the step.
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
    /// Adds a pending stop and waits 95% of the clip. Only the coroutine that finds the count at 1
    /// cross-fades to idle; the others just decrement the count.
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
    /// Steps back one id and reapplies makeChange, which for mission 5 handles only ids 98, 101,
    /// 102, 104 and 105.
    /// </summary>
    public void onBack()
    {
        m_nTextID -= 1;
        makeChange();
    }
}
