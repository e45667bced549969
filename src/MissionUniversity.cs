/*
 * Runs the adviser tutorial for mission 1 on the university screen, where staff are hired. Awake
 * blocks the employee board, kiosk, escape and employee back navigation, resumes at the step after
 * the saved MISSION_TEXT, and calls makeChange. makeChange maps m_nTextID to arrows, buttons and
 * board access and plays the matching adviser line. onNext and onBack shift the ID by one, while
 * ChangeCanvas and checkEmployee advance or unlock by polling once the player has acted.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionUniversity : MonoBehaviour {

	public Text m_kMissionAdvice;
	public Button m_kMissionNext;
	public Button m_kMissionBack;
	public Text m_kMissionNextText;
	public Text m_kMissionBackText;

	public GameObject[] m_kArrowsStage1;
	public GameObject m_kAdviser;
	
	private University m_kUniversityScript;
	private Hud m_kHudScript;
	
	private Animation m_kAdviserAnim;
	private GameManager m_kGameManager;
	private int m_nTextID;
	private bool m_bCompletedStage1;
	private bool m_bCompletedStage2;
	private int m_nAnimStops;
	private float m_fSecondsToStop;
	
	public void Awake()
	{
		this.m_kUniversityScript = GameObject.Find("University").GetComponent<University>();
		this.m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
		this.m_kAdviserAnim = this.m_kAdviser.GetComponent<Animation>();
		this.m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		this.m_nAnimStops = 0;
		this.m_fSecondsToStop = 0;
		
		if ( GameData.Instance.MISSION )
		{
			// Missions from 6 on skip every block and the tutorial.
			if ( GameData.Instance.MISSION_NUMBER >= 6)
			{
				return;
			}
			this.m_kUniversityScript.bBlockEscape = true;
			this.m_kUniversityScript.bBlockEmployeeBoard = true;
			this.m_kUniversityScript.bBlockKiosk = true;
			this.m_kUniversityScript.bBlockEmployeeBack = true;
			this.m_kHudScript.bBlockOptions = false;
			this.m_kHudScript.bBlockSpeed = true;
			this.m_bCompletedStage1 = false;
			this.m_bCompletedStage2 = false;
			
			switch ( GameData.Instance.MISSION_NUMBER )
			{
			case 1:
				this.m_kMissionBackText.text = Texts.Menu("Back");
				this.m_kMissionBack.gameObject.SetActive(false);
				this.m_kMissionNextText.text = Texts.Menu("Next");
				this.m_kMissionNext.gameObject.SetActive(true);
				// Resumes after the last saved checkpoint; e.g. a saved 40 reopens at 41.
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
		case 1:
			if ( !this.m_bCompletedStage1 )
			{
				// IDs below 37 are clamped to the first step, where Back is hidden; any later ID
				// shows Back until a case below hides it.
				if ( this.m_nTextID == 37 )
				{
					this.m_kMissionBack.gameObject.SetActive(false);
				}
				else if ( this.m_nTextID < 37 )
				{
					this.m_nTextID = 37; //first step ready to go
				}
				else if ( this.m_nTextID > 37 )
				{
					this.m_kMissionBack.gameObject.SetActive(true);
				}
				// Every arrow is cleared first, so only the arrow for the current step stays
				// visible.
				foreach ( GameObject goArrow in this.m_kArrowsStage1)
				{
					goArrow.SetActive(false);
				}
				switch ( this.m_nTextID )
				{
				case 37:
					this.m_kArrowsStage1[0].SetActive(true);
					break;
				// At 40, both buttons hide, the board unlocks and progress is saved. ChangeCanvas
				// then polls every second for the hire panel, hides arrow 1 and advances to 41.
				case 40:
					this.m_kArrowsStage1[1].SetActive(true);
					this.m_kMissionBack.gameObject.SetActive(false);
					this.m_kMissionNext.gameObject.SetActive(false);
					this.m_kUniversityScript.bBlockEmployeeBoard = false;
					GameData.Instance.MISSION_TEXT = this.m_nTextID;
					StartCoroutine( this.ChangeCanvas( 1, 1, 1.0f, this.m_kUniversityScript.m_kHireEmployeePanel ) );
					break;
				// Back stays hidden at 41, so the tutorial cannot step back into 40.
				case 41:
					this.m_kUniversityScript.bBlockEmployeeBoard = false;
					this.m_kMissionBack.gameObject.SetActive(false);
					break;
				// Both buttons hide, and checkEmployee polls every second until at least one
				// programmer, one graphic artist and one sound designer are hired.
				case 42:
					this.m_kUniversityScript.bBlockEmployeeBoard = false;
					this.m_kMissionBack.gameObject.SetActive(false);
					this.m_kMissionNext.gameObject.SetActive(false);
					GameData.Instance.MISSION_TEXT = this.m_nTextID;
					StartCoroutine( checkEmployee(1.0f,1,1,1));
					break;
				default:
					break;
				}
			}
			GiveAdvice(this.m_nTextID);
			this.m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(this.m_nTextID);
			break;
		}
	}
	private void GiveAdvice( int nID)
	{
		this.m_kAdviserAnim.Play("Advisor_speak");
		this.m_kAdviserAnim.wrapMode = WrapMode.Loop;
		// This call has no try/catch, so an exception from playVoice escapes from GiveAdvice and
		// stops before StopGivingAdvice is started.
		float fSeconds = this.m_kGameManager.Sound.playVoice(nID.ToString());
		StartCoroutine(StopGivingAdvice( fSeconds));
	}
	private IEnumerator checkEmployee( float fTimeInSeconds, int nCountProgrammer, int nCountArtist, int nCountMusican)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		// The counts are minimums, so hiring several of one kind also passes.
		if ( ( GameData.Instance.Programmers.Count >= nCountProgrammer ) &&  (GameData.Instance.GraphicArtists.Count >= nCountArtist) && (GameData.Instance.SoundDesigner.Count >= nCountMusican) )
		{
			// Only back, escape and board are released; the kiosk block set in Awake is left as it
			// is.
			this.m_kUniversityScript.bBlockEmployeeBack = false;
			this.m_kUniversityScript.bBlockEscape = false;
			this.m_kUniversityScript.bBlockEmployeeBoard = false;
		}
		else
		{
			StartCoroutine( checkEmployee(fTimeInSeconds,nCountProgrammer,nCountArtist,nCountMusican));
		}
	}
	
	
	private IEnumerator ChangeCanvas( int nStage, int nArrowID, float fTimeInSeconds, GameObject kCanvasName)
	{
		yield return new WaitForSeconds(fTimeInSeconds);
		if ( kCanvasName.activeSelf )
		{
			// Only stage 1 has an arrow array here; any other stage skips hiding an arrow.
			if ( nStage == 1 )
			{
				this.m_kArrowsStage1[nArrowID].SetActive(false);
			}
			this.m_kMissionBack.gameObject.SetActive(false);
			this.m_kMissionNext.gameObject.SetActive(true);
			this.m_nTextID += 1;
			makeChange();
		}
		else
		{
			StartCoroutine(ChangeCanvas( nStage, nArrowID, fTimeInSeconds, kCanvasName ));
		}
	}
	
	private IEnumerator StopGivingAdvice( float fTimeInSeconds)
	{
		this.m_nAnimStops += 1;
		if ( fTimeInSeconds > this.m_fSecondsToStop )
		{
			this.m_fSecondsToStop = fTimeInSeconds;
		}
		// Idle starts at 95% of the voice length, e.g. after 1.9 s for a 2 s clip. Overlapping
		// calls only decrement m_nAnimStops, until the last one resets it.
		yield return new WaitForSeconds(fTimeInSeconds*0.95f);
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
		// No bound is checked here; makeChange clamps IDs below 37 up to 37.
		this.m_nTextID += 1;
		this.makeChange();
	}
	public void onBack()
	{
		this.m_nTextID -= 1;
		this.makeChange();
	}
}
