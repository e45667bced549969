/*
 * Drives the step-by-step adviser tutorial on the production screen during mission 3. Awake locks
 * most production panels and the game-speed control, then resumes at the step after the saved
 * MISSION_TEXT and hands off to makeChange. makeChange redirects some IDs and toggles arrows,
 * buttons and blocks, then shows the adviser line and voice for the resulting m_nTextID. onNext
 * and onBack move the ID by one. On steps that need player action the buttons are hidden, and
 * polling coroutines advance the ID once the expected panel opens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionProduction : MonoBehaviour {

	public Text m_kMissionAdvice;
	public Button m_kMissionNext;
	public Button m_kMissionBack;
	public Text m_kMissionNextText;
	public Text m_kMissionBackText;

	public GameObject[] m_kArrowsStage1;
	public GameObject m_kAdviser;
	
	private Production m_kProductionScript;
	private ProductionGUIHelper m_kProductionHelperScript;
	private Hud m_kHudScript;
	
	private Animation m_kAdviserAnim;
	private GameManager m_kGameManager;
	/// <summary>
	/// Adviser text and voice ID of the current step; it is also the tutorial state that makeChange
	/// branches on.
	/// </summary>
	private int m_nTextID;
	/// <summary>
	/// Number of StopGivingAdvice coroutines still waiting; only the last one to finish returns the
	/// adviser to idle.
	/// </summary>
	private int m_nAnimStops;
	private float m_fSecondsToStop;
	
	private void Awake()
	{
		this.m_kProductionScript = GameObject.Find("Scripts").GetComponent<Production>();
		this.m_kProductionHelperScript = GameObject.Find("Scripts").GetComponent<ProductionGUIHelper>();
		this.m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
		this.m_kAdviserAnim = this.m_kAdviser.GetComponent<Animation>();
		this.m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		this.m_nAnimStops = 0;
		this.m_fSecondsToStop = 0;
		
		if ( GameData.Instance.MISSION )
		{
			// From mission 6 on, nothing here is blocked and the tutorial stays inactive.
			if ( GameData.Instance.MISSION_NUMBER >= 6)
			{
				return;
			}
			this.m_kProductionScript.bBlockEscape = true;
			this.m_kProductionScript.bBlockPackaging = true;
			this.m_kProductionScript.bBlockPackagingBack = true;
			this.m_kProductionScript.bBlockProduction = true;
			this.m_kProductionScript.bBlockProductionBack = true;
			this.m_kProductionScript.bBlockStorage = true;
			this.m_kProductionScript.bBlockStorageBack = true;
			this.m_kHudScript.bBlockOptions = false;
			this.m_kHudScript.bBlockSpeed = true;
			
			this.m_kMissionBackText.text = Texts.Menu("Back");
			this.m_kMissionNextText.text = Texts.Menu("Next");

			switch ( GameData.Instance.MISSION_NUMBER )
			{
			case 3:
				this.m_kMissionBack.gameObject.SetActive(false);
				this.m_kMissionNext.gameObject.SetActive(true);
				// Resumes at the step after the last checkpoint saved in MISSION_TEXT, e.g. a
				// saved 87 reopens at 88.
				this.m_nTextID = GameData.Instance.MISSION_TEXT + 1;
				GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
				GiveAdvice(this.m_nTextID);
				this.m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(this.m_nTextID);
				makeChange();
				break;
			}
		}
	}

	private void makeChange()
	{
		this.m_kMissionBackText.text = Texts.Menu("Back");
		this.m_kMissionNextText.text = Texts.Menu("Next");

		switch ( GameData.Instance.MISSION_NUMBER )
		{
		case 3:

			// IDs below 86 are pulled up to the first step, so Back from 86 (giving 85) lands on
			// 86 again.
			if ( this.m_nTextID < 86 )
			{
				this.m_nTextID = 86; //first step ready to go
			}
			if ( this.m_nTextID == 86 )
			{
				this.m_kMissionBack.gameObject.SetActive(false);
				this.m_kMissionNext.gameObject.SetActive(true);
				this.m_kArrowsStage1[0].SetActive(true);
			}
			else if ( this.m_nTextID == 87 )
			{
				// Next from 86 gives 87, which jumps into the 111–113 block; Back from 111 gives
				// 110, which the branch below sends back to 86.
				this.m_nTextID = 111;
				this.m_kArrowsStage1[0].SetActive(false);
				this.m_kArrowsStage1[1].SetActive(true);
			}
			else if ( this.m_nTextID == 110 )
			{
				this.m_nTextID = 86;
			}
			else if ( this.m_nTextID == 112 )
			{
				this.m_kArrowsStage1[1].SetActive(false);
				this.m_kArrowsStage1[2].SetActive(true);
			}
			else if ( this.m_nTextID == 113 )
			{
				// Reaching 113 ends that block. The ID returns to 87, progress is saved and
				// packaging is unlocked, and ChangeCanvas moves to 88 once the packaging panel is
				// open.
				this.m_nTextID = 87;
				this.m_kArrowsStage1[2].SetActive(false);
				this.m_kArrowsStage1[1].SetActive(true);
				
				this.m_kMissionBack.gameObject.SetActive(false);
				this.m_kMissionNext.gameObject.SetActive(false);
				GameData.Instance.MISSION_TEXT = this.m_nTextID;
				this.m_kProductionScript.bBlockPackaging = false;
				StartCoroutine( this.ChangeCanvas( this.m_kArrowsStage1, 1, 0.1f, this.m_kProductionScript.m_kPackagingPanel, true ) );
			}
			else if ( this.m_nTextID == 88 )
			{
				//from packaging to production
				this.m_kAdviser.gameObject.SetActive(false);
				// The adviser returns only after the packaging panel closes (EnableAdvisor with
				// false). Meanwhile ChangeCanvas waits for the production panel to open and then
				// moves to 89.
				this.m_kMissionNext.gameObject.SetActive(false);
				this.m_kProductionScript.bBlockPackaging = true;
				this.m_kProductionScript.bBlockProduction = false;
				StartCoroutine( this.EnableAdvisor( 0.1f, this.m_kProductionScript.m_kPackagingPanel, false ) );
				StartCoroutine( this.ChangeCanvas( this.m_kArrowsStage1, 1, 0.1f, this.m_kProductionScript.m_kProductionPanel, true ) );
			}
			else if ( this.m_nTextID == 89 )
			{
				this.m_kProductionScript.bBlockPackagingBack = true;
				GameData.Instance.MISSION_TEXT = this.m_nTextID;
				this.m_kProductionScript.bBlockProduction = false;
				// Game speed is unlocked here so production can run.
				this.m_kHudScript.bBlockSpeed = false;
			}
			else if ( this.m_nTextID == 90 )
			{
				this.m_kMissionNext.gameObject.SetActive(false);
				// Next stays hidden while CheckProduction polls for a running box and ChangeCanvas
				// waits for the storage panel before moving to 91.
				StartCoroutine(CheckProduction());
				this.m_kProductionScript.bBlockStorage = false;
				StartCoroutine( this.ChangeCanvas( this.m_kArrowsStage1, 1, 0.1f, this.m_kProductionScript.m_kStoragePanel, true ) );
			}
			else if ( this.m_nTextID == 93 )
			{
				// 93 and 94 form a skip pair: Next from 92 lands on 93 and jumps to 95, and Back
				// from 95 lands on 94 and jumps to 92.
				this.m_nTextID = 95;
			}
			else if ( this.m_nTextID == 94 )
			{
				this.m_nTextID = 92;
			}
			else if ( this.m_nTextID == 96 )
			{
				// On this last step, onNext archives the mission instead of advancing.
				this.m_kMissionNextText.text = Texts.Menu("Quit");
				this.m_kMissionBack.gameObject.SetActive(false);
			}
			break;
		}
		// Runs after every branch, so the voice and text use the final, possibly redirected,
		// m_nTextID.
		GiveAdvice(this.m_nTextID);
		this.m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(this.m_nTextID);
	}
	private void GiveAdvice(int nID)
	{
		this.m_kAdviserAnim.Play("Advisor_speak");
		this.m_kAdviserAnim.wrapMode = WrapMode.Loop;
		// Any exception from playVoice is swallowed. In that case no stop is scheduled, and the
		// speak loop runs until another StopGivingAdvice finishes.
		try
		{
			float fSeconds = this.m_kGameManager.Sound.playVoice(nID.ToString());
			StartCoroutine(StopGivingAdvice( fSeconds));
		}
		catch
		{
		}
	}
	
	private IEnumerator CheckProduction()
	{
		// Polls every 0.1 s, each time by starting a fresh coroutine, until some box is in the
		// Production state; then leaving the production panel is allowed.
		foreach ( Box kBox in GameData.Instance.Boxes )
		{
			if ( kBox.eState == ProductionState.Production )
			{
				this.m_kProductionScript.bBlockProductionBack = false;
				yield break;
			}
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(CheckProduction());
	}
	
	private IEnumerator EnableAdvisor( float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = false)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		// Polls until the panel's active state equals bIsActive, so passing false waits for the
		// panel to close.
		if ( kCanvasName.activeSelf == bIsActive )
		{
			this.m_kAdviser.gameObject.SetActive(true);
			// Tops the corporate account up to 300000 / 10 = 30000 if it is lower.
			if ( GameData.Instance.CorporateAccount < ( (decimal)300000f / 10) )
			{
				GameData.Instance.CorporateAccount = (decimal)300000f / 10;
			}
			
		}
		else
		{
			StartCoroutine(EnableAdvisor( fTimeInSeconds, kCanvasName, bIsActive));
		}
	}

	private IEnumerator ChangeCanvas( GameObject[] goArrowStage, int nArrowID, float fTimeInSeconds, GameObject kCanvasName, bool bIsActive = true)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		// Same polling pattern: on a match, the arrow at nArrowID is hidden, Next is shown, and
		// the step advances through makeChange.
		if ( kCanvasName.activeSelf == bIsActive )
		{
			goArrowStage[nArrowID].SetActive(false);
			this.m_kMissionBack.gameObject.SetActive(false);
			this.m_kMissionNext.gameObject.SetActive(true);
			this.m_nTextID += 1;
			makeChange();
		}
		else
		{
			StartCoroutine(ChangeCanvas( goArrowStage, nArrowID, fTimeInSeconds, kCanvasName, bIsActive));
		}
	}
	
	private IEnumerator StopGivingAdvice( float fTimeInSeconds)
	{
		
		this.m_nAnimStops += 1;
		if ( fTimeInSeconds > this.m_fSecondsToStop )
		{
			this.m_fSecondsToStop = fTimeInSeconds;
		}
		// Switches to idle slightly before the voice ends, at 95% of its length, e.g. after 0.95 s
		// for a 1 s clip.
		yield return new WaitForSeconds(fTimeInSeconds*0.95f);
		// With overlapping advice, earlier stops only decrement the counter, so only the last one
		// crossfades to idle.
		if ( this.m_nAnimStops == 1 )
		{
			this.m_kAdviserAnim.CrossFade("Advisor_idle");
			this.m_kAdviserAnim.wrapMode = WrapMode.Loop;
			this.m_nAnimStops = 0;
		}
		else
		{
			this.m_nAnimStops -= 1;
		}
	}
	
	public void onNext()
	{
		if ( GameData.Instance.MISSION_NUMBER == 3 )
		{
			if ( this.m_nTextID == 96 )
			{
				Tools.findGameObject<GameManager>("GameManager").archiveMission(3);
			}
			else
			{
				this.m_nTextID += 1;
				this.makeChange();
			}
		}
		else
		{
			this.m_nTextID += 1;
			this.makeChange();
		}
	}
	public void onBack()
	{
		this.m_nTextID -= 1;
		this.makeChange();
	}
}
