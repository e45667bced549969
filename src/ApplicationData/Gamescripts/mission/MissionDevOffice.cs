/*
 * Runs a step-by-step adviser tutorial inside the developer office for missions 1 and 5. On Awake
 * it locks parts of the office, sets up the Back and Next buttons, and shows the first adviser
 * line. m_nTextID is the shared step cursor. onNext and onBack move it, and makeChange remaps
 * skipped IDs, toggles arrows, unlocks office features and plays the voice line. GiveAdvice and
 * StopGivingAdvice share a counter so the speaking animation goes back to idle only when the last
 * pending voice wait finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MissionDevOffice : MonoBehaviour {

	private DeveloperOffice m_kDevOfficeScript;
	private DeveloperOfficeGuiHelper m_kDevOfficeHelperScript;
	private Hud m_kHudScript;

	public Text m_kMissionAdvice;

	private Animation m_kAdviserAnim;
	public GameObject m_kAdviser;

	private GameManager m_kGameManager;

	public Button m_kMissionNext;
	public Button m_kMissionBack;

	public Text m_kMissionNextText;
	public Text m_kMissionBackText;

	private int m_nTextID;

	private bool m_bCompletedStage1;

	/// <summary>
	/// m_nAnimStops counts StopGivingAdvice coroutines still waiting. It lets overlapping voice
	/// lines keep the adviser speaking.
	/// </summary>
	private int m_nAnimStops;
	private float m_fSecondsToStop;

	public GameObject[] m_kArrowsStage1;

	private void Awake() {
		m_kDevOfficeScript = GameObject.Find("DeveloperOffice").GetComponent<DeveloperOffice>();
		m_kDevOfficeHelperScript = GameObject.Find("DeveloperOfficeGuiHelper").GetComponent<DeveloperOfficeGuiHelper>();
		m_kHudScript = GameObject.Find("Hud").GetComponent<Hud>();
		m_kAdviserAnim = m_kAdviser.GetComponent<Animation>();
		m_kGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		m_nAnimStops = 0;
		m_fSecondsToStop = 0.0f;

		if (GameData.Instance.MISSION) {

			// Check if last MISSIONS has started
			if(GameData.Instance.MISSION_NUMBER >= 6) {
				// Returning here skips all office blocking and adviser setup, so the office stays
				// at its own defaults.
				return;
			}

			// Block office
			m_kDevOfficeScript.bBlockOffice = true;
			m_kDevOfficeScript.bBlockProject = true;
			m_kDevOfficeScript.bBlockServer = true;
			m_kDevOfficeScript.bBlockEscape = true;
		
			// Block some GUI stuff
			m_kHudScript.bBlockOptions = false;
			m_kHudScript.bBlockSpeed = true;

			m_bCompletedStage1 = false;

			switch (GameData.Instance.MISSION_NUMBER) {

				case 1:
					m_kMissionBackText.text = Texts.Menu("Back");
					m_kMissionBack.gameObject.SetActive(false);
					
					m_kMissionNextText.text = Texts.Menu("Next");
					m_kMissionNext.gameObject.SetActive(true);

					// Mission 1 starts one past the stored MISSION_TEXT. makeChange then raises
					// anything below 45 to 45; for example, a stored 0 gives 1, which becomes 45.
					m_nTextID = GameData.Instance.MISSION_TEXT + 1;
			
					GameObject.Find("Mission").GetComponent<MissionMap>().disableArrows();
					GiveAdvice(m_nTextID);
					m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
					makeChange();
					break;

				case 5:
					m_kMissionBackText.text = Texts.Menu("Back");
					m_kMissionBack.gameObject.SetActive(false);
					
					m_kMissionNextText.text = Texts.Menu("Next");
					m_kMissionNext.gameObject.SetActive(false);

					// Mission 5 starts on the stored text itself, with Next hidden until a step
					// shows it again.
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

	private void makeChange() {
		m_kMissionBackText.text = Texts.Menu("Back");
		m_kMissionNextText.text = Texts.Menu("Next");

		switch (GameData.Instance.MISSION_NUMBER) {

			case 1:
			if (!m_bCompletedStage1) {
				if(m_nTextID == 45) {
					m_kMissionBack.gameObject.SetActive(false);	
				} else if(m_nTextID < 45) {
					m_nTextID = 45;
				} else if(m_nTextID > 45) {
					m_kMissionBack.gameObject.SetActive(true);
					// Next from 48 reaches 49 and jumps to 52. Back from 52 reaches 51 and jumps
					// to 48. This skips 49 to 51 in both directions, and Next from 53 skips 54.
					if(m_nTextID == 49) {
						m_nTextID = 52;
					} else if(m_nTextID == 51) {
						m_nTextID = 48;
					} else if(m_nTextID == 54) {
						m_nTextID = 55;
					}
				}

				// Every stage arrow is hidden first, so at most the arrow for the current step is
				// shown.
				foreach( GameObject item in m_kArrowsStage1 ) {
					item.SetActive(false);
				}

				switch (m_nTextID) {
					case 45:
						m_kArrowsStage1[0].SetActive(true);
						break;
					case 46:
						m_kArrowsStage1[1].SetActive(true);
						break;

					case 47: // Here starts the game
						// Storing 47 records progress. Both buttons are hidden, and the tutorial
						// waits in ChangeCanvas until the start-project panel opens, then moves on
						// to 48.
						GameData.Instance.MISSION_TEXT = m_nTextID;
						m_kMissionBack.gameObject.SetActive(false);
						m_kMissionNext.gameObject.SetActive(false);
						m_kDevOfficeScript.bBlockProject = false;
						m_kArrowsStage1[0].SetActive(true);
						StartCoroutine(ChangeCanvas(1, 1, 1.0f, m_kDevOfficeScript.m_kStartProjectPanel));
						break;

					case 55: 
						m_kMissionNextText.text = Texts.Menu("Quit");
						m_kMissionBack.gameObject.SetActive(false);
						break;

					default:
						break;
				}
			}
		
			GiveAdvice(m_nTextID);
			m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
			break;

			case 5:
			switch (m_nTextID) {
				// Step 131 unlocks the server panel and polls every 0.1 seconds until it is open,
				// then advances to 132.
				case 131:
					m_kArrowsStage1[1].SetActive(true);
					StartCoroutine(ChangeCanvas(1, 1, 0.1f, m_kDevOfficeScript.m_kPanelServer));
					m_kDevOfficeScript.bBlockServer = false;
					GameData.Instance.MISSION_TEXT = 132;
					break;
				// Step 134 locks the server again, frees escape and the office, and hides Next, so
				// the player leaves the tutorial through the office itself.
				case 134:
					m_kDevOfficeScript.bBlockServer = true;
					m_kDevOfficeScript.bBlockEscape = false;
					m_kDevOfficeScript.bBlockOffice = false;
					m_kMissionNext.gameObject.SetActive(false);
					GameData.Instance.MISSION_TEXT = 133;
					break;

				default:
					break;
			}
			
			GiveAdvice(m_nTextID);
			m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText(m_nTextID);
			break;

			default:
				break;
		}


	}

	private void GiveAdvice(int nID) {
		m_kAdviserAnim.Play("Advisor_speak");
		m_kAdviserAnim.wrapMode = WrapMode.Loop;
		float fTimeInSeconds = m_kGameManager.Sound.playVoice(nID.ToString());
		StartCoroutine(StopGivingAdvice(fTimeInSeconds));
	}

	/// <summary>
	/// ChangeCanvas waits fTimeInSeconds. If the panel is still inactive, it starts a fresh copy of
	/// itself with the same arguments, so it polls until the panel is active. It then hides the
	/// stage arrow, shows only Next, and advances one step.
	/// </summary>
	private IEnumerator ChangeCanvas(int nStage, int nArrowID, float fTimeInSeconds, GameObject kCanvasName) {
		yield return new WaitForSeconds(fTimeInSeconds);
		if (kCanvasName.activeSelf) {

			if(nStage == 1) {
				m_kArrowsStage1[nArrowID].SetActive(false);
			}

			m_kMissionBack.gameObject.SetActive(false);
			m_kMissionNext.gameObject.SetActive(true);

			m_nTextID++;
			makeChange();

			yield break;
		} else {
			StartCoroutine(ChangeCanvas(nStage, nArrowID, fTimeInSeconds, kCanvasName));
		}
	}
	
	private IEnumerator StopGivingAdvice(float fTimeInSeconds) {

		m_nAnimStops++;
		if(fTimeInSeconds > m_fSecondsToStop) {
			m_fSecondsToStop = fTimeInSeconds;
		}

		// Waiting 95% of the clip length lets the idle cross-fade begin just before the voice
		// ends.
		yield return new WaitForSeconds(fTimeInSeconds * 0.95f);
		// Only the last pending stop switches to idle; earlier ones just decrement the counter.
		if(m_nAnimStops == 1) {
			m_kAdviserAnim.CrossFade("Advisor_idle");
			m_kAdviserAnim.wrapMode = WrapMode.Loop;
			m_nAnimStops = 0;
		}else {
			m_nAnimStops--;
		}
	}


	//------------------------------------------------------------------------------- Client Callback
	public void onNext(){
		// On step 55 the Next button reads Quit and archives mission 1 instead of advancing.
		if(GameData.Instance.MISSION_NUMBER == 1 && m_nTextID == 55) {
			Tools.findGameObject<GameManager>("GameManager").archiveMission(1);
		} else {
			m_nTextID++;
			makeChange();
		}
	}

	public void onBack(){
		// onBack has no lower bound here. In mission 1, makeChange raises any ID below 45 back to
		// 45.
		m_nTextID--;
		makeChange();
	}
}
