using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class contains all game logic for the Law scene.
/// </summary>
public class Law : Scene {
  public GameObject m_kNotarDoor1;
  public GameObject m_kNotarDoor2;
  public GameObject m_kLawDoor1;
  public GameObject m_kLawDoor2;
  public GameObject m_kMissionCanvas;
  public GameObject m_kNotaryPanel, m_kLawyerPanel,
                    m_kNotarySubpanel1, m_kNotarySubpanel2,
                    m_kNotarySubSubpanel1, m_kNotarySubSubpanel2,
                    m_kLawyerSubpanel1, m_kLawyerSubpanel2, m_kLawyerSubpanel3;
  public Toggle[] m_kTglNotary, m_kTglLawyer;
  private LawGUIHelper m_kLawHelper;
  // Animations
  private Animation m_kNotarDoor1Animation, m_kNotarDoor2Animation;
  private Animation m_kLawDoor1Animation, m_kLawDoor2Animation;
  // Logic
  private bool m_bSigned;
  private int m_nActiveLawyerPanel;
  private bool m_bSoldEngine;
  private bool m_bUpdated;
  public bool bBlockNotar, bBlockNotarBack;
  public bool bBlockLawyer, bBlockLawyerBack;
  public bool bBlockEscape;
  public bool bBlockRenegotiate;

  /// <summary>
  /// Initializes scene.
  /// </summary>
  protected override void Awake() {
    base.Awake();
    // Everything below uses the game manager or the scene references; when it is null,
    // initialization stops here and the remaining fields keep their defaults.
    if (m_kGameManager == null)
      return;

    // Get LawGUIHelper class
    m_kLawHelper = Tools.findGameObject<LawGUIHelper>("Scripts");
    // Get scene components
    m_kNotarDoor1Animation = m_kNotarDoor1.GetComponent<Animation>();
    m_kNotarDoor2Animation = m_kNotarDoor2.GetComponent<Animation>();
    m_kLawDoor1Animation = m_kLawDoor1.GetComponent<Animation>();
    m_kLawDoor2Animation = m_kLawDoor2.GetComponent<Animation>();

    // Initialize 3D objects
    m_akUseObject.Add(m_kNotarDoor1.GetComponent<UseObject>());
    m_akUseObject.Add(m_kNotarDoor2.GetComponent<UseObject>());
    m_akUseObject.Add(m_kLawDoor1.GetComponent<UseObject>());
    m_akUseObject.Add(m_kLawDoor2.GetComponent<UseObject>());

    // Show the mission dialog during the early missions
    if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6) {
      m_kMissionCanvas.SetActive(true);
    } else {
      // Outside the early missions every block flag is cleared, so flag values set elsewhere only
      // take effect while the mission dialog is shown.
      bBlockNotar = false;
      bBlockNotarBack = false;
      bBlockLawyer = false;
      bBlockLawyerBack = false;
      bBlockEscape = false;
      bBlockRenegotiate = false;
    }

    // Initialize background music, when the player comes from a special
    // scene, like the Boss Battle
    if (m_kGameManager.m_sActiveMusic != "Law-Music" ||
        !m_kGameManager.Sound.isSoundPlaying()) {
      // The track is only restarted when another track is active or nothing is playing, so
      // re-entering the scene does not restart the current music.
      m_kGameManager.m_sActiveMusic = "Law-Music";
      StartCoroutine(m_kGameManager.Sound.playMusic(
          "Law-Music", true, GameData.Instance.MusicVolume ));
    }

    // Initialize logic variables
    m_bSigned = false;
    m_nActiveLawyerPanel = 0;
    m_bSoldEngine = false;
    m_bUpdated = false;
  }

  /// <summary>
  /// Update scene.
  /// </summary>
  protected override void Update() {
    // Check player engine
    if (m_kNotarySubSubpanel2.activeSelf) {
      // Engine changes are checked every frame while the sell subpanel is visible.
      m_kLawHelper.checkEngineChanges();
    }

    // Refreshes the lawyer panel once while Day is 20 and the panel is open. The latch is only
    // cleared on day 21, so reopening the panel later on day 20 does not refresh again.
    if (m_kLawyerPanel.activeSelf && Timeline.Instance.Day == 20 &&
        !m_bUpdated) {
      if (!m_bSigned) {
        m_kLawHelper.initializeLabels();
        m_kLawHelper.initializeLawyerSubpanel(m_nActiveLawyerPanel);      
        m_kLawHelper.initializeLawyerScrollList(m_nActiveLawyerPanel,
          m_bSigned, true);
      }

      // Avoid multiple updates
      m_bUpdated = true;
    }

    // Reset update trigger
    if (Timeline.Instance.Day == 21)
      m_bUpdated = false;
  }

  /// <summary>
  /// Change language of all labels of this scene.
  /// </summary>
  public override void changeLanguage() {
    base.changeLanguage();

    m_kLawHelper.initializeButtons();
    m_kLawHelper.initializeLabels();
  }

  /// <summary>
  /// Mouse hovered 3d objects.
  /// </summary>
  /// <param name="nIndex">Index of 3d object so which the mouse hovered.</param>
  public override void hovered3dObject(int nIndex) {
    // While a panel is open, door hovers are ignored so the doors don't animate behind the panel.
    if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf)
      return;

    if (nIndex == 0 || nIndex == 1) {
      // Play door animation (open)
      m_kNotarDoor1Animation["law_door_anim_1"].speed = 1;
      // If the clip is still running (e.g. mid-close), CrossFade keeps its current time, so the
      // door reverses from its present pose instead of jumping.
      if (!m_kNotarDoor1Animation.IsPlaying("law_door_anim_1")) {
        m_kNotarDoor1Animation.Play("law_door_anim_1");
      } else {
        m_kNotarDoor1Animation.CrossFade("law_door_anim_1");
      }

      m_kNotarDoor2Animation["law_door_anim_1"].speed = 1;
      if (!m_kNotarDoor2Animation.IsPlaying("law_door_anim_1")) {
        m_kNotarDoor2Animation.Play("law_door_anim_1");
      } else {
        m_kNotarDoor2Animation.CrossFade("law_door_anim_1");
      }

      Tools.findGameObject<GameManager>("GameManager").Hud.onHover(19);
    } else if (nIndex == 2 || nIndex == 3) {
      // Play door animation (open)
      m_kLawDoor1Animation["law_door_anim"].speed = 1;
      if (!m_kLawDoor1Animation.IsPlaying("law_door_anim")) {
        m_kLawDoor1Animation.Play("law_door_anim");
      } else {
        m_kLawDoor1Animation.CrossFade("law_door_anim");
      }

      m_kLawDoor2Animation["law_door_anim"].speed = 1;
      if (!m_kLawDoor2Animation.IsPlaying("law_door_anim")) {
        m_kLawDoor2Animation.Play("law_door_anim");
      } else {
        m_kLawDoor2Animation.CrossFade("law_door_anim");
      }

      Tools.findGameObject<GameManager>("GameManager").Hud.onHover(20);
    }
  }

  /// <summary>
  /// Mouse left 3d objects.
  /// </summary>
  /// <param name="nIndex">Index of 3d object so which the mouse hovered.</param>
  public override void unHovered3dObject(int nIndex) {
    if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf)
      return;

    if (nIndex == 0 || nIndex == 1) {
      // Play door animation (close)
      m_kNotarDoor1Animation["law_door_anim_1"].speed = -1;
      if (!m_kNotarDoor1Animation.IsPlaying("law_door_anim_1")) {
        // With speed -1 a stopped clip must start at its end, otherwise it would begin at time 0
        // and finish at once without visibly closing.
        m_kNotarDoor1Animation["law_door_anim_1"].time =
          m_kNotarDoor1Animation["law_door_anim_1"].length;
        m_kNotarDoor1Animation.Play("law_door_anim_1");
      } else {
        m_kNotarDoor1Animation.CrossFade("law_door_anim_1");
      }

      m_kNotarDoor2Animation["law_door_anim_1"].speed = -1;
      if (!m_kNotarDoor2Animation.IsPlaying("law_door_anim_1")) {
        m_kNotarDoor2Animation["law_door_anim_1"].time =
          m_kNotarDoor2Animation["law_door_anim_1"].length;
        m_kNotarDoor2Animation.Play("law_door_anim_1");
      } else {
        m_kNotarDoor2Animation.CrossFade("law_door_anim_1");
      }

      Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
    } else if (nIndex == 2 || nIndex == 3) {
      // Play door animation (close)
      m_kLawDoor1Animation["law_door_anim"].speed = -1;
      if (!m_kLawDoor1Animation.IsPlaying("law_door_anim")) {
        m_kLawDoor1Animation["law_door_anim"].time =
          m_kLawDoor1Animation["law_door_anim"].length;
        m_kLawDoor1Animation.Play("law_door_anim");
      } else {
        m_kLawDoor1Animation.CrossFade("law_door_anim");
      }

      m_kLawDoor2Animation["law_door_anim"].speed = -1;
      if (!m_kLawDoor2Animation.IsPlaying("law_door_anim")) {
        m_kLawDoor2Animation["law_door_anim"].time =
          m_kLawDoor2Animation["law_door_anim"].length;
        m_kLawDoor2Animation.Play("law_door_anim");
      } else {
        m_kLawDoor2Animation.CrossFade("law_door_anim");
      }

      Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
    }
  }

  /// <summary>
  /// Click on 3d objects.
  /// </summary>
  /// <param name="nIndex">Index of 3d object where the player clicked.</param>
  public override void on3dObject(int nIndex) {
    if (m_kLawyerPanel.activeSelf || m_kNotaryPanel.activeSelf)
      return;

    if (nIndex == 0 || nIndex == 1) {
      if (!bBlockNotar) {
        // Colliders are disabled while a panel is open; onBack re-enables them when the panel
        // closes.
        setCollider(false);
        m_kNotaryPanel.SetActive(true);
        m_kLawHelper.initializeNotaryPanel();
        m_kGameManager.Hud.setOverviewVisibility(false);
      }
    } else if (nIndex == 2 || nIndex == 3) {
      if (!bBlockLawyer) {
        setCollider(false);
        m_kLawyerPanel.SetActive(true);
        m_kLawHelper.initializeLawyerPanel();
        m_kGameManager.Hud.setOverviewVisibility(false);
      }
    }
  }

  /// <summary>
  /// Back button of game GUI is clicked.
  /// </summary>
  public override void onBack() {
    if (m_kLawyerPanel.activeSelf && !bBlockLawyerBack) {
      m_bSigned = false;
      m_nActiveLawyerPanel = 0;
      // All toggles are cleared and the first is re-selected, so the panel reopens on the first
      // tab; signed filter and active panel are reset as well.
      foreach (Toggle kTgl in m_kTglLawyer)
        kTgl.isOn = false;
      m_kLawHelper.cbxLawyerBack();
      m_kTglLawyer[0].isOn = true;
      m_kLawyerPanel.SetActive(false);
      m_kLawyerSubpanel1.SetActive(false);
      m_kLawyerSubpanel2.SetActive(false);
      m_kLawyerSubpanel3.SetActive(false);
      m_kGameManager.Hud.setOverviewVisibility(true);
      setCollider(true);
      // This must come after the panel is deactivated, otherwise the panel guard in
      // unHovered3dObject returns early and the lawyer doors stay open.
      unHovered3dObject(2);
    } else if (m_kNotaryPanel.activeSelf && !bBlockNotarBack) {
      foreach (Toggle kTgl in m_kTglNotary)
        kTgl.isOn = false;
      m_kTglNotary[0].isOn = true;

      // The notary-specific back handling only runs when the sell subpanel was open.
      if (m_kNotarySubSubpanel2.activeSelf) {
        m_kLawHelper.cbxNotaryBack();
      }

      m_kNotaryPanel.SetActive(false);
      m_kNotarySubpanel1.SetActive(false);
      m_kNotarySubpanel2.SetActive(false);
      m_kNotarySubSubpanel1.SetActive(false);
      m_kNotarySubSubpanel2.SetActive(false);
      m_kGameManager.Hud.setOverviewVisibility(true);
      setCollider(true);
      // Called after the panel is hidden for the same reason; index 0 closes both notary doors.
      unHovered3dObject(0);
    } else if (!bBlockEscape) {
      // Back to map
      m_kGameManager.Map.visible(true, false);
    }
  }

  /// <summary>
  /// Tooglebutton of notary panel is clicked.
  /// </summary>
  /// <param name="nID">The button ID.</param>
  public void onBtnNotaryClick(int nID) {
    // All subpanels are hidden first so only the chosen one stays visible; an unknown nID leaves
    // them all hidden but still initializes the subpanel.
    m_kNotarySubpanel1.SetActive(false);
    m_kNotarySubpanel2.SetActive(false);
    m_kNotarySubSubpanel1.SetActive(false);
    m_kNotarySubSubpanel2.SetActive(false);

    switch (nID) {
      case 0:
        // Highscore table
        m_kNotarySubpanel1.SetActive(true);
        break;
      case 1:
        // Buy engine
        m_kNotarySubpanel2.SetActive(true);
        m_kNotarySubSubpanel1.SetActive(true);
        // This flag decides whether onScrollNotaryEngine selects a public engine to buy or an
        // engine to sell.
        m_bSoldEngine = false;
        break;
      case 2:
        // Sell engine
        m_kNotarySubpanel2.SetActive(true);
        m_kNotarySubSubpanel2.SetActive(true);
        m_bSoldEngine = true;
        break;
      default:
        break;
    }

    m_kLawHelper.initializeNotarySubpanel(nID);
  }

  /// <summary>
  /// Tooglebutton of lawyer panel is clicked.
  /// </summary>
  /// <param name="nID">The button ID.</param>
  public void onBtnLawyerClick(int nID) {
    // An nID of 0 keeps the current tab and just refreshes it; other IDs map to panel nID - 1, so
    // nID 2 selects panel 1.
    if (nID != 0)
      m_nActiveLawyerPanel = nID - 1;

    // The first subpanel is only shown for unsigned contracts; the second only for signed ones on
    // panel 0.
    m_kLawyerSubpanel1.SetActive(!m_bSigned);

    if (m_nActiveLawyerPanel == 0) {
      m_kLawyerSubpanel2.SetActive(m_bSigned);
      m_kLawyerSubpanel3.SetActive(false);
    } else {
      m_kLawyerSubpanel2.SetActive(false);
      m_kLawyerSubpanel3.SetActive(false);
    }
    m_kLawHelper.initializeLabels();
    m_kLawHelper.initializeLawyerSubpanel(m_nActiveLawyerPanel);
    m_kLawHelper.initializeLawyerScrollList(m_nActiveLawyerPanel, m_bSigned, true);
  }

  /// <summary>
  /// First/Second subpanel of lawyer panel is clicked.
  /// </summary>
  /// <param name="bSubpanel2">The subpanel ID (true = second).</param>
  public void setLawyerSubpanel(bool bSubpanel2) {
    m_kLawyerSubpanel2.SetActive(bSubpanel2);
    m_kLawyerSubpanel3.SetActive(!bSubpanel2);
  }

  /// <summary>
  /// Scrollbar button in lawyer panel is clicked.
  /// </summary>
  /// <param name="sArgs">Button id (the contract name).
  /// </param>
  public void onScrollLawyerClick(string sArgs) {
    // The first contract with a matching name is shown; no match leaves the details unchanged.
    foreach (Contract kContract in GameData.Instance.Contracts) {
      if (kContract.sContractName == sArgs) {
        m_kLawHelper.initializeContractDetails(kContract);
        return;
      }
    }
  }

  /// <summary>
  /// Signed toggle is clicked in lawyer panel.
  /// </summary>
  public void onBtnLawyerSignedClick() {
    // Flips the signed filter, then refreshes the current tab through nID 0 so the active panel
    // index is kept.
    m_bSigned = !m_bSigned;
    onBtnLawyerClick(0);
    m_kLawHelper.changeSignedButton(m_bSigned);
  }

  /// <summary>
  /// The player wants to sign a contract.
  /// </summary>
  public void onBtnLawyerSign() {
    m_kLawHelper.signContract();
  }

  /// <summary>
  /// The player wants to renegotiate a signed contract.
  /// </summary>
  public void onBtnLawyerRenegotiate() {
    if (!bBlockRenegotiate) {
      m_kLawHelper.renegotiateContract();
    }
  }

  /// <summary>
  /// The player wants to publish a game.
  /// </summary>
  public void onBtnLawyerPublishGame() {
    m_kLawHelper.publishGame();
  }

  /// <summary>
  /// The player wants to publish a job milestone game.
  /// </summary>
  public void onBtnLawyerPublishJobMilestone() {
    m_kLawHelper.publishJobMilestone();
  }

  /// <summary>
  /// The player wants to publish a job game.
  /// </summary>
  public void onBtnLawyerPublishJobGame() {
    m_kLawHelper.publishJobGame();
  }

  /// <summary>
  /// Scrollbar button in notary panel is clicked.
  /// </summary>
  /// <param name="sArgs">The button id.</param>
  public void onScrollNotaryLicense(string sArgs) {
    foreach (License kLicense in GameData.Instance.Licenses) {
      // sArgs must be an integer string; int.Parse throws a FormatException otherwise. When no
      // license matches, nothing happens.
      if (kLicense.nID == int.Parse(sArgs)) {
        m_kLawHelper.initializeLicenseDetails(kLicense);
        return;
      }
    }
  }

  /// <summary>
  /// Scrollbar button in notary panel is clicked.
  /// </summary>
  /// <param name="sArgs">The button id.</param>
  public void onScrollNotaryEngine(string sArgs) {
    // The first engine with a matching name is used; no match does nothing.
    foreach (Engine kEngine in GameData.Instance.PublicEngines) {
      if (kEngine.Name == sArgs) {
        if (m_bSoldEngine) {
          m_kLawHelper.selectSoldEngine(kEngine);
        } else {
          m_kLawHelper.selectPublicEngine(kEngine);
        }
        return;
      }
    }
  }

  /// <summary>
  /// Buy engine button is clicked.
  /// </summary>
  public void onBtnNotaryEngineBuy() {
    m_kLawHelper.buyEngine();
  }

  /// <summary>
  /// Sell engine button is clicked.
  /// </summary>
  public void onBtnNotaryEngineSell(bool bStop) {
    m_kLawHelper.sellEngine(bStop);
  }

  /// <summary>
  /// Buy license button is clicked.
  /// </summary>
  public void onBtnNotaryLicenseBuy() {
    m_kLawHelper.buyLicense();
  }
}
