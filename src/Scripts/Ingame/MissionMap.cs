/*
 * Runs a scripted mission tutorial on the in-game map while a mission numbered below 6 is active.
 * Awake finds the mission canvas widgets and the adviser, sets all eleven map block flags, and
 * shows the starting adviser text. onNext and onBack move m_nTextID by one, then makeChange
 * matches the new ID against fixed IDs for the current mission. On a match it unblocks one
 * location, shows a guide arrow and saves progress to GameData.Instance.MISSION_TEXT. GiveAdvice
 * and the StopGivingAdvice coroutine share a counter, so overlapping advice returns the adviser to
 * idle only once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionMap : MonoBehaviour {
  /// <summary>
  /// makeChange reads these arrays at fixed indexes 0 and 1, so each must hold enough entries. The
  /// arrays are shared across missions: mission 4 uses a stage-3 arrow, and mission 5 uses stage-1
  /// and stage-2 arrows.
  /// </summary>
  public GameObject[] m_kArrowsStage1;
  public GameObject[] m_kArrowsStage2;
  public GameObject[] m_kArrowsStage3;
  public GameObject[] m_kArrowsStage4;
  public GameObject[] m_kArrowsStage5;

  private Text m_kMissionAdvice;
  private Button m_kMissionNext;
  private Button m_kMissionBack;
  private Text m_kMissionNextText;
  private Text m_kMissionBackText;

  private GameObject m_kAdviser;
  private Map m_kMapScript;
  private Animation m_kAdviserAnim;
  private GameManager m_kGameManager;
  /// <summary>
  /// Current adviser text ID. onNext and onBack move it, and makeChange reads it.
  /// </summary>
  private int m_nTextID;
  /// <summary>
  /// Mission 1 flags that make each unlock step in makeChange run only once.
  /// </summary>
  private bool m_bCompletedStage1;
  private bool m_bCompletedStage2;
  /// <summary>
  /// Number of StopGivingAdvice coroutines still waiting.
  /// </summary>
  private int m_nAnimStops;
  private float m_fSecondsToStop;

  public void Awake () {
    // When Awake returns early, here or in the catch below, the fields that makeChange and
    // GiveAdvice use stay unassigned.
    if (!GameData.Instance.MISSION) {
      return;
    }

    if (GameData.Instance.MISSION_NUMBER >= 6) {
      return;
    }

    // If any canvas child is missing, Awake ends silently and no map location is blocked.
    try {
      m_kMissionAdvice = Tools.findChild ("Mission Canvas", "Advice").GetComponent<Text> ();
      m_kMissionNext = Tools.findChild ("Mission Canvas", "Btn_Next").GetComponent<Button> ();
      m_kMissionBack = Tools.findChild ("Mission Canvas", "Btn_Back").GetComponent<Button> ();

      // The buttons are switched on first because GetComponentInChildren skips inactive objects.
      // They are hidden again once their labels are found.
      m_kMissionNext.gameObject.SetActive (true);
      m_kMissionBack.gameObject.SetActive (true);

      m_kMissionNextText = m_kMissionNext.GetComponentInChildren<Text> ();
      m_kMissionBackText = m_kMissionBack.GetComponentInChildren<Text> ();

      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);

      m_kAdviser = Tools.findGameObjectChild (Tools.findChild ("Mission Canvas", "Adviser").gameObject, "Berater_Ingame");
    }
    catch {
      return;
    }

    m_kMapScript = GameObject.Find ("Map").GetComponent<Map> ();
    m_kAdviserAnim = m_kAdviser.GetComponent<Animation> ();
    m_kGameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();

    m_nAnimStops = 0;
    m_fSecondsToStop = 0.0f;

    if (GameData.Instance.MISSION) {

      if (GameData.Instance.MISSION_NUMBER >= 6) {
        return;
      }

      // Every location starts blocked, and makeChange reopens them one by one as the text ID
      // advances.
      m_kMapScript.bBlockAdvert = true;
      m_kMapScript.bBlockBank = true;
      m_kMapScript.bBlockHome = true;
      m_kMapScript.bBlockLawyer = true;
      m_kMapScript.bBlockMall = true;
      m_kMapScript.bBlockOffice = true;
      m_kMapScript.bBlockOffice2 = true;
      m_kMapScript.bBlockProduction = true;
      m_kMapScript.bBlockRecovery = true;
      m_kMapScript.bBlockUniversity = true;
      m_kMapScript.bBlockTradefair = true;

      m_bCompletedStage1 = false;
      m_bCompletedStage2 = false;

      m_kMissionBackText.text = Texts.Menu ("Back");
      m_kMissionNextText.text = Texts.Menu ("Next");

      switch (GameData.Instance.MISSION_NUMBER) {
        case 1:
          m_kMissionBack.gameObject.SetActive (false);
          m_kMissionNext.gameObject.SetActive (false);

          // Mission 1 resumes at the text after the saved one and plays its voice. For example,
          // saved 36 gives 37, so makeChange shows Back.
          m_nTextID = GameData.Instance.MISSION_TEXT + 1;

          // makeChange calls GiveAdvice again for mission 1, so two stop coroutines run at once
          // and the counter sorts them out.
          GiveAdvice (m_nTextID);

          m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);
          makeChange ();
      break;
    case 2:
          m_kMissionBack.gameObject.SetActive (false);
          m_kMissionNext.gameObject.SetActive (false);

          // Missions 2 to 5 resume at the saved ID itself and start advice without a voice.
          m_nTextID = GameData.Instance.MISSION_TEXT;

          GiveAdvice (m_nTextID, true);

          m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);
          makeChange ();
      break;
    case 3:
          m_kMissionBack.gameObject.SetActive (false);
          m_kMissionNext.gameObject.SetActive (false);

          m_nTextID = GameData.Instance.MISSION_TEXT;

          GiveAdvice (m_nTextID, true);

          m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);

          makeChange ();
      break;
    case 4:
          m_kMissionBack.gameObject.SetActive (false);
          m_kMissionNext.gameObject.SetActive (false);

          m_nTextID = GameData.Instance.MISSION_TEXT;

          GiveAdvice (m_nTextID, true);

          m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);

          makeChange ();
      break;
    case 5:
          m_kMissionBack.gameObject.SetActive (false);
          m_kMissionNext.gameObject.SetActive (false);

          m_nTextID = GameData.Instance.MISSION_TEXT;

          GiveAdvice (m_nTextID, true);

          m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);

          makeChange ();
      break;
    default:
      break;
      }
    }
  }

  /// <summary>
  /// Applies the effects of m_nTextID for the current mission and relabels both buttons.
  /// </summary>
  private void makeChange () {
    m_kMissionBackText.text = Texts.Menu ("Back");
    m_kMissionNextText.text = Texts.Menu ("Next");

    switch (GameData.Instance.MISSION_NUMBER) {
      case 1:
        if (!m_bCompletedStage1) {

          // Before stage 1 is done, any ID below 36 is raised to 36. ID 36 hides Back and any ID
          // above 36 shows it. For example, onBack from 37 gives 36, which hides Back, shows arrow
          // 0 and unblocks the university.
          if (m_nTextID == 36) {
            m_kMissionBack.gameObject.SetActive (false);

          }
          else if (m_nTextID < 36) {
            m_nTextID = 36;

          }
          else if (m_nTextID > 36) {
            m_kMissionBack.gameObject.SetActive (true);
          }

          // All stage-1 arrows are cleared before the one for this ID is shown.
          foreach (GameObject goArrow in m_kArrowsStage1) {
            goArrow.SetActive (false);
          }

          switch (m_nTextID) {
            case 36:
              m_kArrowsStage1 [0].SetActive (true);
              m_kMapScript.bBlockUniversity = false;
              m_kMissionNext.gameObject.SetActive (false);
              GameData.Instance.MISSION_TEXT = m_nTextID;
              // Once this flag is set, the clamp and Back handling above stop running, so Back
              // keeps the visibility it last had.
              m_bCompletedStage1 = true;
          break;
          }
        }
        if (!m_bCompletedStage2) {
          // At ID 43 the office is unblocked and arrow 1 is shown. Arrow 0 stays lit, because the
          // clearing loop only runs while stage 1 is unfinished.
          if (m_nTextID == 43) {
            m_kMissionBack.gameObject.SetActive (false);
            m_kArrowsStage1 [1].SetActive (true);
            GameData.Instance.MISSION_TEXT = m_nTextID;
            m_kMapScript.bBlockOffice = false;
            m_bCompletedStage2 = true;
          }
        }
        // Only mission 1 refreshes the advice text and voice here. The other missions change only
        // buttons, arrows and block flags.
        GiveAdvice (m_nTextID);

        m_kMissionAdvice.text = GameData.Instance.MISSION_DATA.GetAdviserText (m_nTextID);
    break;
  case 2:
    // Mission 2 has one step: ID 63 unblocks the bank.
    if (m_nTextID == 63) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage2 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockBank = false;
    }
    break;
  case 3:

    // Mission 3: ID 72 unblocks the lawyer, and ID 85 blocks the lawyer again and unblocks
    // production.
    if (m_nTextID == 72) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage3 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockLawyer = false;
    } else if (m_nTextID == 85) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage3 [1].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockLawyer = true;
      m_kMapScript.bBlockProduction = false;

    }
    break;
  case 4:

    // Mission 4: ID 114 unblocks the lawyer using the stage-3 arrow, and ID 79 moves the player on
    // to advert.
    if (m_nTextID == 114) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage3 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockLawyer = false;
    } else if (m_nTextID == 79) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage4 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockLawyer = true;
      m_kMapScript.bBlockAdvert = false;

    }
    break;
  case 5:

    // Mission 5 moves the player through mall, home, bank and office. Each step blocks the
    // location before and opens the next.
    if (m_nTextID == 98) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage5 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockMall = false;
    } else if (m_nTextID == 102) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage5 [1].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockMall = true;
      m_kMapScript.bBlockHome = false;

    } else if (m_nTextID == 104) {
      // At ID 104 the path depends on HomeInventory[0]. If it is set, the player is sent home as
      // at ID 102. If not, the mall opens again and home is blocked.
      if (GameData.Instance.HomeInventory[0] == true) {
        m_kMissionNext.gameObject.SetActive (false);
        m_kMissionBack.gameObject.SetActive (false);
        m_kArrowsStage5 [1].SetActive (true);
        GameData.Instance.MISSION_TEXT = m_nTextID;
        m_kMapScript.bBlockMall = true;
        m_kMapScript.bBlockHome = false;

      } else {
        m_kMissionNext.gameObject.SetActive (false);
        m_kMissionBack.gameObject.SetActive (false);
        m_kArrowsStage5 [0].SetActive (true);
        GameData.Instance.MISSION_TEXT = m_nTextID;
        m_kMapScript.bBlockMall = false;
        m_kMapScript.bBlockHome = true;
      }
    } else if (m_nTextID == 105) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage2 [0].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockHome = true;
      m_kMapScript.bBlockBank = false;
    } else if (m_nTextID == 131) {
      m_kMissionNext.gameObject.SetActive (false);
      m_kMissionBack.gameObject.SetActive (false);
      m_kArrowsStage1 [1].SetActive (true);
      GameData.Instance.MISSION_TEXT = m_nTextID;
      m_kMapScript.bBlockBank = true;
      m_kMapScript.bBlockOffice = false;
    }
    break;
  default:
    break;
    }
  }

  /// <summary>
  /// Hides every arrow in all five arrays. makeChange clears only stage-1 arrows itself, so any
  /// other arrow stays visible until this runs.
  /// </summary>
  public void disableArrows () {
    foreach (GameObject goArrow in m_kArrowsStage1) {
      goArrow.SetActive (false);
    }

    foreach (GameObject goArrow in m_kArrowsStage2) {
      goArrow.SetActive (false);
    }

    foreach (GameObject goArrow in m_kArrowsStage3) {
      goArrow.SetActive (false);
    }

    foreach (GameObject goArrow in m_kArrowsStage4) {
      goArrow.SetActive (false);
    }

    foreach (GameObject goArrow in m_kArrowsStage5) {
      goArrow.SetActive (false);
    }
  }

  /// <summary>
  /// Starts the looping speak animation. With sound, the idle switch waits for the time playVoice
  /// returns for the ID as a string. Without sound the wait is 0, so the adviser goes idle almost
  /// at once.
  /// </summary>
  private void GiveAdvice (int nID, bool bWithoutSound = false) {
    m_kAdviserAnim.Play ("Advisor_speak");
    m_kAdviserAnim.wrapMode = WrapMode.Loop;

    float fTimeInSeconds;
    if (bWithoutSound) {
      fTimeInSeconds = 0;
    } else {
      fTimeInSeconds = m_kGameManager.Sound.playVoice (nID.ToString ());
    }

    StartCoroutine (StopGivingAdvice (fTimeInSeconds));
  }

  /// <summary>
  /// Waits 95% of the voice length so the idle crossfade starts just before speech ends. Example:
  /// two calls raise the counter to 2. The first to finish lowers it to 1, and the second sees 1,
  /// crossfades to idle and resets it to 0.
  /// </summary>
  IEnumerator StopGivingAdvice (float fTimeInSeconds) {

    m_nAnimStops++;
    if (fTimeInSeconds > m_fSecondsToStop) {
      m_fSecondsToStop = fTimeInSeconds;
    }
    // Uses the duration passed into this call, not m_fSecondsToStop.
    yield return new WaitForSeconds (fTimeInSeconds * 0.95f);
    if (m_nAnimStops == 1) {
      try {
        m_kAdviserAnim.CrossFade ("Advisor_idle");
        m_kAdviserAnim.wrapMode = WrapMode.Loop;

        m_nAnimStops = 0;
      }
      catch {}
    } else {
      m_nAnimStops--;
    }
  }

  /// <summary>
  /// No bounds are checked here. Only mission 1, before stage 1 is done, raises IDs below 36;
  /// otherwise makeChange just ignores IDs it does not list.
  /// </summary>
  public void onNext () {
    m_nTextID++;
    makeChange ();
  }

  /// <summary>
  /// Mirrors onNext by stepping the ID back one and reapplying makeChange.
  /// </summary>
  public void onBack () {
    m_nTextID--;
    makeChange ();
  }
}
