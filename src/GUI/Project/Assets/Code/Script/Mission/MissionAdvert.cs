/*
 * Runs a scripted adviser dialogue for campaign mission 4 on the advert screen. m_nTextID steps
 * through adviser lines, and each line is shown, voiced and animated. At each step makeChange sets
 * the Next and Back buttons, the guide arrows and the Advert block flags. Steps advance from the
 * buttons or from coroutines that poll until a given panel opens. Some steps store the current ID
 * in GameData.MISSION_TEXT, and Awake resumes one past that value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MissionAdvert : MonoBehaviour
{
	public Text m_kMissionAdvice;
	
	public Button m_kMissionNext;
	public Button m_kMissionBack;
	
	public Text m_kMissionNextText;
	public Text m_kMissionBackText;
	
	/// <summary>
	/// Guide arrows read by makeChange at indexes 0 to 4: arrows 0 to 3 lead through the advert and
	/// product panels, and arrow 4 leads to the trade fair panel.
	/// </summary>
	public GameObject[] m_kArrowsStage1;
	
	public GameObject m_kAdviser;
	
	private Advert m_kAdvertScript;
	private AdvertGUIHelper m_kAdvertHelperScript;
	private Hud m_kHudScript;
	private Animation m_kAdviserAnim;
	private GameManager m_kGameManager;
	
	/// <summary>
	/// Current adviser text ID; its decimal string also names the voice clip, so ID 81 plays clip
	/// "81".
	/// </summary>
	private int m_nTextID;
	/// <summary>
	/// Number of pending StopGivingAdvice coroutines, so that overlapping voice lines switch the
	/// adviser to idle only once.
	/// </summary>
	private int m_nAnimStops;
	private float m_fSecondsToStop;
	private void Awake()
	{
		m_kAdvertScript = GameObject.Find("Scripts").GetComponent<Advert>();
		m_kAdvertHelperScript = GameObject.Find("Scripts").GetComponent<AdvertGUIHelper>();
		m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
		m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
		m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		m_nAnimStops = 0;
		m_fSecondsToStop = 0.0f;
		
		if (GameData.Instance.MISSION == true)
		{
			// Campaign missions from 6 on leave the Advert and HUD flags untouched.
			if (GameData.Instance.MISSION_NUMBER >= 6)
			{
				return;
			}
			
			// Einstellungen für die Kampagne
			m_kAdvertScript.bBlockEscape = true;
			m_kAdvertScript.bBlockAdvert = true;
			m_kAdvertScript.bBlockAdvertBack = true;
			m_kAdvertScript.bBlockCompany = true;
			m_kAdvertScript.bBlockProduct = true;
			m_kAdvertScript.bBlockTradefair = true;
			m_kAdvertScript.bBlockPopUp = true;
			m_kAdvertScript.bBlockPopUpBack = true;
			
			m_kHudScript.bBlockOptions = false;
			m_kHudScript.bBlockSpeed = true;
			
			//-------------------------------------- Missions Config Start --------------------------------------
			int nMissionNumber = GameData.Instance.MISSION_NUMBER;
			
			switch (nMissionNumber)
			{
			case (4):
				
				m_kMissionBackText.text = Texts.Menu("Back");
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNextText.text = Texts.Menu("Next");
				m_kMissionNext.gameObject.SetActive(true);
				
				// Resumes after the last stored step: with MISSION_TEXT at 81 the dialogue opens
				// at 82.
				m_nTextID = GameData.Instance.MISSION_TEXT + 1;
				
				GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
				GiveAdvice(m_nTextID);
				m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
				makeChange();
				break;
			}
		}
	}
	
	/// <summary>
	/// Applies the step for m_nTextID and then voices and shows its text; an ID without a case,
	/// such as 84, only speaks.
	/// </summary>
	private void makeChange()
	{
		m_kMissionBackText.text = Texts.Menu("Back");
		m_kMissionNextText.text = Texts.Menu("Next");
		
		int nMissionNumber = GameData.Instance.MISSION_NUMBER;
		switch (nMissionNumber)
		{
		case (4):
			
			switch (m_nTextID)
			{
			case (80):
				m_kMissionBack.gameObject.SetActive(false);
				break;
			case (81):
				GameData.Instance.MISSION_TEXT = m_nTextID;
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(false);
				m_kArrowsStage1[0].SetActive(true);
				m_kArrowsStage1[1].SetActive(true);
				
				m_kAdvertScript.bBlockAdvert = false;
				m_kAdvertScript.bBlockProduct = false;
				// Each coroutine polls a panel. Once the advert panel opens, arrows 0 and 1 are
				// hidden and arrow 2 is shown. Once the product panel opens, arrow 2 gives way to
				// arrow 3. The third coroutine also waits for the product panel and then moves on
				// to step 82 without a button press.
				StartCoroutine(ChangeCanvas(new int[]{0,1}, new int[]{2}, 0.1f, m_kAdvertScript.m_kAdvertPanel, true)); //set Arrow 1 and 2 off
				StartCoroutine(ChangeCanvas(new int[]{2}, new int[]{3}, 0.1f, m_kAdvertScript.m_kProductPanel, true));
				StartCoroutine(ChangeCanvas(new int[]{}, 0.1f, m_kAdvertScript.m_kProductPanel, true));
				break;
			case (82):
				m_kAdvertScript.bBlockAdvert = true;
				m_kAdvertScript.bBlockProduct = true;
				break;
			case (83):
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(false);
				
				m_kArrowsStage1[3].SetActive(false);
				m_kArrowsStage1[4].SetActive(true);
				
				m_kAdvertScript.bBlockTradefair = false;
				StartCoroutine(ChangeCanvas(new int[]{4}, 0.1f, m_kAdvertScript.m_kTradefairPanel, true));
				break;
			case (85):
				// Jumps from 85 to 124, the final step; there Next reads Quit and onNext archives
				// the mission.
				m_nTextID = 124;
				
				GameData.Instance.MISSION_TEXT = m_nTextID;
				m_kMissionBack.gameObject.SetActive(false);
				m_kMissionNext.gameObject.SetActive(true);
				
				m_kAdvertScript.bBlockTradefair = true;
				m_kMissionNextText.text = Texts.Menu("Quit");
				break;
			}
			
			GiveAdvice(m_nTextID);
			m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
			
			break;
		}
	}
	
	private void GiveAdvice(int nID)
	{
		m_kAdviserAnim.Play("Advisor_speak");
		m_kAdviserAnim.wrapMode = WrapMode.Loop;
		
		try
		{
			// playVoice returns the clip length in seconds. Any exception is swallowed and no stop
			// is scheduled, so the speaking loop keeps running.
			float fTime = m_kGameManager.Sound.playVoice(nID.ToString());
			StartCoroutine(StopGivingAdvice(fTime));
		}
		catch{}
	}
	
	/// <summary>
	/// Polls every fTimeInSeconds by starting a fresh copy of itself until the panel's activeSelf
	/// equals bIsActive. It then hides the listed arrows and advances one step through makeChange.
	/// </summary>
	private IEnumerator ChangeCanvas(int[] anArrowIDToDeleted, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		if (kCanvasName.activeSelf == bIsActive)
		{
			for (int i = 0; i < anArrowIDToDeleted.Length; ++i)
				m_kArrowsStage1[anArrowIDToDeleted[i]].SetActive(false);
			
			m_kMissionBack.gameObject.SetActive(false);
			m_kMissionNext.gameObject.SetActive(true);
			
			m_nTextID++;
			makeChange();
		}
		else
		{
			StartCoroutine(ChangeCanvas(anArrowIDToDeleted, fTimeInSeconds, kCanvasName, bIsActive));
		}
	}
	
	/// <summary>
	/// Polls the same way, but only swaps arrows and never changes the step.
	/// </summary>
	private IEnumerator ChangeCanvas(int[] anArrowIDToDeleted, int[] anArrowIDToShow, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		if (kCanvasName.activeSelf == bIsActive)
		{
			for (int i = 0; i < anArrowIDToDeleted.Length; ++i)
				m_kArrowsStage1[anArrowIDToDeleted[i]].SetActive(false);
			
			for (int i = 0; i < anArrowIDToShow.Length; ++i)
				m_kArrowsStage1[anArrowIDToShow[i]].SetActive(true);
		}
		else
		{
			StartCoroutine(ChangeCanvas(anArrowIDToDeleted, anArrowIDToShow, fTimeInSeconds, kCanvasName, bIsActive));
		}
	}
	
	/// <summary>
	/// Polls the same way as ChangeCanvas, then hides one arrow.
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
	/// Switches to idle at 95% of the clip length. With two clips playing, the first to end drops
	/// the count from 2 to 1, and only the second crossfades to idle and resets the count to 0.
	/// </summary>
	private IEnumerator StopGivingAdvice(float fTimeInSeconds)
	{
		m_nAnimStops++;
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
		else
		{
			m_nAnimStops--;
		}
	}
	
	public void onNext()
	{
		// At step 124, Next ends the mission through archiveMission instead of advancing.
		if (GameData.Instance.MISSION_NUMBER == 4 && m_nTextID == 124)
		{
			Tools.findGameObject<GameManager>("GameManager").archiveMission(4);
		}
		else
		{
			m_nTextID++;
			makeChange();
		}
	}
	
	public void onBack()
	{
		// No lower bound; makeChange hides the Back button at the steps it handles.
		m_nTextID--;
		makeChange();
	}
}
