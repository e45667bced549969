/*
 * Runs the university scene, where the door object opens a kiosk panel with paid magazines and an
 * employee board hires staff. Awake registers the door as a UseObject and starts the university
 * music if it is not already playing. Hiring goes through onEmployeeBoard or
 * onChangeEmployeeBoard, which copy GameData's candidate lists. onEmployee then uses those copies,
 * indexed by board ID and node index, to charge project-based hires and move the candidate into
 * GameData's staff lists. onBack closes one open panel per call in a fixed order, and the bBlock
 * flags gate the board, kiosk, escape and back during missions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

public class University : Scene {

	public Button		m_kEmployeeBoardButton;
	public GameObject	m_kDoor;
	public GameObject	m_kHireEmployeePanel;
	public GameObject	m_kKioskPanel;
	public GameObject	m_kMagazineMarket;
	public GameObject	m_kMagazineGame;
	public GameObject	m_kGenreDetail;
	public GameObject	m_kMissionCanvas;

	private Animation	m_kDoorAnimation;
	private UniversityGuiHelper	kGuiHelper;
	/// <summary>
	/// Selects which candidate list the board shows: 0 programmers, 1 graphic artists, 2 sound
	/// designers, matching the cases in onEmployee.
	/// </summary>
	private int m_nActiveEmployeeBoardID;
	/// <summary>
	/// Copies of GameData's available lists taken when the board opens or changes; because
	/// onEmployee indexes these, a node index still maps to the same candidate after a hire removes
	/// someone from GameData.
	/// </summary>
	private List<Employee> m_akProgrammer;
	private List<Employee> m_akGraphicArtists;
	private List<Employee> m_akSoundDesigner;
	/// <summary>
	/// Awake resets all four to false except in missions numbered below 6, where they keep their
	/// current values.
	/// </summary>
	public bool bBlockEmployeeBoard, bBlockKiosk, bBlockEscape, bBlockEmployeeBack;

	protected override void Awake () {
		base.Awake();
		this.m_kDoorAnimation = this.m_kDoor.GetComponent<Animation>();
		this.m_akUseObject.Add(this.m_kDoor.GetComponent<UseObject>());
		this.kGuiHelper = Tools.findGameObject<UniversityGuiHelper>("University Helper");

		if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6) {
			this.m_kMissionCanvas.SetActive(true);
		}
		else {
			this.bBlockEmployeeBoard = false;
			this.bBlockKiosk = false;
			this.bBlockEscape = false;
			this.bBlockEmployeeBack = false;
		}

		// Starts Uni-Music only if another track is active or nothing is playing, so an already
		// running Uni-Music track is not restarted.
		if (Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Uni-Music" || !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying()) {
			Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Uni-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic ("Uni-Music", true, GameData.Instance.MusicVolume));
		}

		this.m_nActiveEmployeeBoardID = 0;
	}

	public void onEmployeeBoard() {
		// Opening the board hides the overview, disables the 2D colliders so the scene behind
		// cannot be clicked, and always starts on board 0.
		if (!this.bBlockEmployeeBoard) {
			this.setCollider (false);
			Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
			this.m_kHireEmployeePanel.SetActive(true);
			
			this.m_nActiveEmployeeBoardID = 0;
			
			this.m_akProgrammer = new List<Employee>(GameData.Instance.AvailableProgrammer);
			this.m_akGraphicArtists = new List<Employee>(GameData.Instance.AvailableGraphicArtists);
			this.m_akSoundDesigner = new List<Employee>(GameData.Instance.AvailableSoundDesigner);
			
			this.kGuiHelper.initializeEmployeeBoard(this.m_nActiveEmployeeBoardID);
		}
	}

	public void onChangeEmployeeBoard(int nID) {
		// nID is a step that wraps over 0..2: 0 + (-1) = -1 becomes 2, and 2 + 1 = 3 becomes 0.
		this.m_nActiveEmployeeBoardID = this.m_nActiveEmployeeBoardID + nID;

		if (this.m_nActiveEmployeeBoardID < 0) {
			this.m_nActiveEmployeeBoardID = 2;
		}
		else if (this.m_nActiveEmployeeBoardID > 2) {
			this.m_nActiveEmployeeBoardID = 0;
		}
		
		// The lists are copied again, so candidates hired since the board opened are gone from the
		// new view.
		this.m_akProgrammer = new List<Employee>(GameData.Instance.AvailableProgrammer);
		this.m_akGraphicArtists = new List<Employee>(GameData.Instance.AvailableGraphicArtists);
		this.m_akSoundDesigner = new List<Employee>(GameData.Instance.AvailableSoundDesigner);
		
		this.kGuiHelper.initializeEmployeeBoard(this.m_nActiveEmployeeBoardID);
	}
	/// <summary>
	/// Checks in order: hire panel, market magazine, game magazine, kiosk; with none open it shows
	/// the map unless bBlockEscape is set. While bBlockEmployeeBack is set the hire panel stays
	/// open and the later branches are not tried.
	/// </summary>
	public override void onBack() {
		if (this.m_kHireEmployeePanel.activeSelf) {
			if (!this.bBlockEmployeeBack) {
				this.m_kGameManager.Hud.setOverviewVisibility(true);
				this.setCollider(true);
				this.m_kHireEmployeePanel.SetActive(false);
			}
		}
		else if (this.m_kMagazineMarket.activeSelf) {
			this.m_kGenreDetail.SetActive(false);
			this.m_kMagazineMarket.SetActive(false);
		}
		else if (this.m_kMagazineGame.activeSelf) {
			this.m_kGenreDetail.SetActive(false);
			this.m_kMagazineGame.SetActive(false);
		}
		else if (this.m_kKioskPanel.activeSelf) {
			this.m_kGameManager.Hud.setOverviewVisibility(true);
			this.setCollider(true);
			this.m_kKioskPanel.SetActive(false);
		}
		else {
			if (!this.bBlockEscape) {
				this.m_kGameManager.Map.visible(true, false);
			}
		}
	}

	/// <summary>
	/// Each call charges 20 and books it as a misc outgoing on the latest balance sheet, then shows
	/// genre 1's details.
	/// </summary>
	public void onBtnMagazineMarket() {
		this.m_kGenreDetail.SetActive(false);
		this.m_kMagazineGame.SetActive(false);
		this.m_kMagazineMarket.SetActive(true);

		this.kGuiHelper.initializeGenres();
		this.onBtnGenre(1);
		// The account is decimal and the balance sheet field float, hence the two literal types.
		GameData.Instance.CorporateAccount -= 20.0m;
		GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 20.0f;
	}

	public void onBtnMagazineGame() {
		this.m_kGenreDetail.SetActive(false);
		this.m_kMagazineMarket.SetActive(false);
		this.m_kMagazineGame.SetActive(true);

		this.kGuiHelper.initializeGames();
		GameData.Instance.CorporateAccount -= 20.0m;
		GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 20.0f;
	}

	public void onBtnGenre(int nGenreID) {
		this.m_kGenreDetail.SetActive(true);

		this.kGuiHelper.initializeGenreDetails(nGenreID);
	}

	/// <summary>
	/// Project-based contracts pay the wage at once; if the account is below the wage, a note is
	/// shown and nothing else changes. For a wage of 500, an account of 400 aborts, while 600 drops
	/// to 100 and adds 500 to personal outgoings.
	/// </summary>
	public void onEmployee(int nId) {
		switch (this.m_nActiveEmployeeBoardID) {
		case 0:
			if (this.m_akProgrammer[nId].Contract == EmployeeContract.Projectbased) {
				if (GameData.Instance.CorporateAccount < (decimal)this.m_akProgrammer[nId].Wage) {
					this.m_kGameManager.Hud.showNote(Texts.Misc("160"));
					return;
				}
				else {
					GameData.Instance.CorporateAccount -= (decimal)this.m_akProgrammer[nId].Wage;
					GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += this.m_akProgrammer[nId].Wage;
				}
			}

			// The hire date is stamped from the current timeline before the employee joins the
			// staff list.
			this.m_akProgrammer[nId].YearOfHiring = Timeline.Instance.Year;
			this.m_akProgrammer[nId].MonthOfHiring = Timeline.Instance.Month;
			this.m_akProgrammer[nId].DayOfHiring = Timeline.Instance.Day;
			GameData.Instance.Programmers.Add(this.m_akProgrammer[nId]);

			// Mission 21 records the names of hires whose Position value is 2 or less, each name
			// once.
			if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER == 21) {
				if ((int)this.m_akProgrammer[nId].Position <= 2 && !GameData.Instance.MISSION_STRINGS.Contains(this.m_akProgrammer[nId].Name)) {
					GameData.Instance.MISSION_STRINGS.Add(this.m_akProgrammer[nId].Name);
				}
			}

			// Removal matches the same object reference, so the local copy still holds this
			// candidate at nId.
			GameData.Instance.AvailableProgrammer.Remove(this.m_akProgrammer[nId]);

			break;
		case 1:
			if (this.m_akGraphicArtists[nId].Contract == EmployeeContract.Projectbased) {
				if (GameData.Instance.CorporateAccount < (decimal)this.m_akGraphicArtists[nId].Wage) {
					this.m_kGameManager.Hud.showNote(Texts.Misc("160"));
					return;
				}
				else {
					GameData.Instance.CorporateAccount -= (decimal)this.m_akGraphicArtists[nId].Wage;
					GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += this.m_akGraphicArtists[nId].Wage;
				}
			}

			this.m_akGraphicArtists[nId].YearOfHiring = Timeline.Instance.Year;
			this.m_akGraphicArtists[nId].MonthOfHiring = Timeline.Instance.Month;
			this.m_akGraphicArtists[nId].DayOfHiring = Timeline.Instance.Day;
			GameData.Instance.GraphicArtists.Add(this.m_akGraphicArtists[nId]);

			if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER == 21) {
				if ((int)this.m_akGraphicArtists[nId].Position <= 2 && !GameData.Instance.MISSION_STRINGS.Contains(this.m_akGraphicArtists[nId].Name)) {
					GameData.Instance.MISSION_STRINGS.Add(this.m_akGraphicArtists[nId].Name);
				}
			}

			GameData.Instance.AvailableGraphicArtists.Remove(this.m_akGraphicArtists[nId]);

			break;
		case 2:
			if (this.m_akSoundDesigner[nId].Contract == EmployeeContract.Projectbased) {
				if (GameData.Instance.CorporateAccount < (decimal)this.m_akSoundDesigner[nId].Wage) {
					this.m_kGameManager.Hud.showNote(Texts.Misc("160"));
					return;
				}
				else {
					GameData.Instance.CorporateAccount -= (decimal)this.m_akSoundDesigner[nId].Wage;
					GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += this.m_akSoundDesigner[nId].Wage;
				}
			}

			this.m_akSoundDesigner[nId].YearOfHiring = Timeline.Instance.Year;
			this.m_akSoundDesigner[nId].MonthOfHiring = Timeline.Instance.Month;
			this.m_akSoundDesigner[nId].DayOfHiring = Timeline.Instance.Day;
			GameData.Instance.SoundDesigner.Add(this.m_akSoundDesigner[nId]);

			if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER == 21) {
				if ((int)this.m_akSoundDesigner[nId].Position <= 2 && !GameData.Instance.MISSION_STRINGS.Contains(this.m_akSoundDesigner[nId].Name)) {
					GameData.Instance.MISSION_STRINGS.Add(this.m_akSoundDesigner[nId].Name);
				}
			}

			GameData.Instance.AvailableSoundDesigner.Remove(this.m_akSoundDesigner[nId]);
			
			break;
		default:
			break;
		}

		// Reached only after a hire; the early returns skip hiding the node and the reputation
		// gain of 1.
		this.kGuiHelper.akEmployeeNodes[nId].gameObject.SetActive(false);
		this.m_kGameManager.Hud.changeReputationRelative(1.0f);
	}

	public override void hovered3dObject(int nIndex) {
		// Index 0 is the door; hovering is ignored while the kiosk or hire panel is open. Speed 1
		// plays the open clip forward, and if it is already playing, for example while closing, it
		// carries on from its current time in the new direction.
		if ((nIndex == 0) && !this.m_kKioskPanel.activeSelf && !this.m_kHireEmployeePanel.activeSelf) {
			this.m_kDoorAnimation["Office_door_open_ANimation"].speed = 1.0f;
			
			if (!this.m_kDoorAnimation.IsPlaying("Office_door_open_ANimation")) {
				this.m_kDoorAnimation.Play("Office_door_open_ANimation");
			}
			else {
				this.m_kDoorAnimation.CrossFade("Office_door_open_ANimation");
			}
			
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(10);
		}
	}

	public override void unHovered3dObject(int nIndex) {
		if ((nIndex == 0) && !this.m_kKioskPanel.activeSelf && !this.m_kHireEmployeePanel.activeSelf) {
			// Negative speed plays the clip backward to close the door; when the clip is idle,
			// time is first moved to its end so backward play starts from fully open.
			this.m_kDoorAnimation["Office_door_open_ANimation"].speed = -1.0f;
			if (!this.m_kDoorAnimation.IsPlaying("Office_door_open_ANimation")) {
				this.m_kDoorAnimation["Office_door_open_ANimation"].time = this.m_kDoorAnimation["Office_door_open_ANimation"].length;
				this.m_kDoorAnimation.Play("Office_door_open_ANimation");
			}
			else {
				this.m_kDoorAnimation.CrossFade("Office_door_open_ANimation");
			}
			
			Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
		}
	}

	public override void on3dObject(int nIndex) {
		// Same guards as hovering, plus bBlockKiosk.
		if ((nIndex == 0) && !this.m_kKioskPanel.activeSelf && !this.m_kHireEmployeePanel.activeSelf && !this.bBlockKiosk) {
			this.setCollider (false);
			Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
			this.m_kKioskPanel.SetActive(true);
			// Time just above 0 with negative speed brings the door to its closed start almost at
			// once as the kiosk opens.
			this.m_kDoorAnimation["Office_door_open_ANimation"].time = 0.01f;
			this.m_kDoorAnimation["Office_door_open_ANimation"].speed = -1.0f;
			this.m_kDoorAnimation.CrossFade("Office_door_open_ANimation");
		}
	}
}
