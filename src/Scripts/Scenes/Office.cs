/*
 * Runs the office room: hovering the 3D monitor, doors, folder and pendulum animates them, and
 * clicking them opens the PC, research or settings panels or loads the developer office. Office
 * decides which panel is open from each panel's activeSelf, and hands all UI filling and most game
 * rules to OfficeGUIHelper through paired initialize and deinitialize calls. The PC panel is a
 * wizard whose route depends on the project type. A game goes Start, Genre, Skills, Technology,
 * Settings; an add-on goes Start, Skills; an engine goes Start, Technology. m_bAddOnInCreation and
 * m_bEngineInCreation record the route so onBack can retrace it. Hiring, training, promoting and
 * dismissing staff change GameData.Instance directly, and tutorial bBlock flags can switch off
 * individual actions.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Office : Scene
{
	/// <summary>
	/// Mission canvas, shown only during the early tutorial missions (see Awake).
	/// </summary>
	public GameObject kCanvasMission;
	/// <summary>
	/// Browser tab toggles, indexed by browser ID minus one, so ID 1 maps to element 0.
	/// </summary>
	public Toggle[] akTglBrowser;
	public GameObject kPanelPC, kPanelPC_Start, kPanelPC_Genre, kPanelPC_Skills , kPanelPC_Technology, kPanelPC_Technology_Features, kPanelPC_Settings, kPanelPC_ProjectOverview, kPanelPC_Jobportal, kPanelPC_Stats, kPanelPC_Exit;
	public GameObject kPanelResearch;
	public GameObject kPanelEmployee;
	public GameObject kPanelPopUp;
	public GameObject kPanelSettings;
	public GameObject kPanelStatistics;
	public GameObject kPanelMessageLog;
	public GameObject kPanelBalanceSheet;
	public GameObject k3DObjectMonitor1, k3DObjectMonitor2, k3DObjectDoorDev, k3DObjectDoorResearch, k3DObjectFolder, k3DObjectPendulum;
	/// <summary>
	/// Tutorial gates: while a flag is true, the matching click, back step or wizard step is
	/// ignored. Awake clears every flag unless a mission below number 6 is running, so the values
	/// set in the inspector only apply during those missions.
	/// </summary>
	public bool bBlockEmployee;
	public bool bBlockStatistics;
	public bool bBlockResearch;
	public bool bBlockDevOffice;
	public bool bBlockPC;
	public bool bBlockBook;
	public bool bBlockEscape;
	public bool bBlockPCBack;
	public bool bBlockPCNewGame;
	public bool bBlockPCNewEngine;
	public bool bBlockPCGameTitle;
	public bool bBlockPCGameGenres;
	public bool bBlockPCGameLicence;
	public bool bBlockPCSkillsBack;
	public bool bBlockPCSkillsNext;
	public bool bBlockPCGameBack;
	public bool bBlockPCGameNext;
	public bool bBlockPCFeaturesBack;
	public bool bBlockPCFeaturesNext;
	public bool bBlockPCGameSettingsBack;
	public bool bBlockPCGameSettingsNext;
	public bool bBlockMessageLog;
	public bool bBlockEndResult;
	private Animation m_kAnimMonitor1;
	private Animation m_kAnimMonitor2;
	private Animation m_kAnimDoorDev;
	private Animation m_kAnimDoorResearch;
	private Animation m_kAnimFolder;
	private Animation m_kAnimPendulum;
	private OfficeGUIHelper m_kOfficeHelper;
	/// <summary>
	/// Records which wizard route is in progress: an engine (Start to Technology) or an add-on
	/// (Start to Skills). onBack and the Next handlers read these to pick the previous or next
	/// panel. Both false means the full game route.
	/// </summary>
	private bool m_bEngineInCreation;
	private bool m_bAddOnInCreation;
	
	//PC
	public int m_nActivePCEmployeeID;
	/// <summary>
	/// Job-portal candidates for each discipline. onBtn_Jobportal_Employee picks a list from
	/// m_nActivePCEmployeeID (1, 2 or 3) and indexes it with the clicked node ID.
	/// </summary>
	public List<Employee> m_akProgrammer;
	public List<Employee> m_akGraphicArtists;
	public List<Employee> m_akSoundDesigner;
	
	//Employee-Management
	private EmployeeScrollListState m_eScrollListEmployees;
	/// <summary>
	/// Scroll list of the tab currently shown. createScrollList clears it before building a new
	/// one, so rows do not pile up under m_kEmployeeListParent.
	/// </summary>
	private EmployeeScrollList m_kScrollList;
	public Transform m_kEmployeeListParent;
	/// <summary>
	/// Employee selected in the employee panel and the target of the educate, promote, dismiss and
	/// pop-up handlers. It is set back to null after a dismissal, so those handlers return early
	/// until another row is picked.
	/// </summary>
	private Employee m_kEmployee;
	
	//Balance-Management
	private int m_nBalanceYear;
	
	//Browser
	private int m_nBrowserID;
	
	//PopUp
	public bool bPopUpBack;
	/// <summary>
	/// Pop-up intent flags, set before the confirm button is pressed and read by onPopUpOK.
	/// initializeEmployeeVariables resets all five flags.
	/// </summary>
	public bool bHireHim;
	public bool bPromoteHim;
	/// <summary>
	/// m_bCanLearn arms a training course and m_bLearnQuality picks quality (true) or speed
	/// (false). Both are set by onAddQuality and onAddSpeed.
	/// </summary>
	public bool m_bCanLearn = false;
	public bool m_bLearnQuality = false;
	
	//Office Options
	public ToggleGroup m_kFileToggleGroup;
	public GameObject m_kFileToggleGroup2;
	
	protected override void Awake()
	{
		base.Awake();
		
		// Stops here when no game manager exists, so none of the references below get wired.
		if(m_kGameManager == null) return;
		
		m_kOfficeHelper = Tools.findGameObject<OfficeGUIHelper>("Scripts");
		m_kAnimMonitor1 = k3DObjectMonitor1.GetComponent<Animation>();
		m_kAnimMonitor2 = k3DObjectMonitor2.GetComponent<Animation>();
		m_kAnimDoorDev = k3DObjectDoorDev.GetComponent<Animation>();
		m_kAnimDoorResearch = k3DObjectDoorResearch.GetComponent<Animation>();
		m_kAnimFolder = k3DObjectFolder.GetComponent<Animation>();
		m_kAnimPendulum = k3DObjectPendulum.GetComponent<Animation>();
		
		// The objects are added in the same order as the nIndex cases in the hover and click
		// handlers: 0 is the monitor, 1 the dev door, 2 the research door, 3 the folder, 4 the
		// pendulum. Monitor 2 is not added, so both monitors share case 0, and the case checks
		// which monitor object the helper has active.
		m_akUseObject.Add(k3DObjectMonitor1.GetComponent<UseObject>());
		m_akUseObject.Add(k3DObjectDoorDev.GetComponent<UseObject>());
		m_akUseObject.Add(k3DObjectDoorResearch.GetComponent<UseObject>());
		m_akUseObject.Add(k3DObjectFolder.GetComponent<UseObject>());
		m_akUseObject.Add(k3DObjectPendulum.GetComponent<UseObject>());
		
		// A negative speed plays the switch-on clips backwards, so both monitors begin in their
		// unlit pose. hovered3dObject later flips the speed to +5.
		m_kAnimMonitor1["SwitchOn_1980"].speed = -5;
		m_kAnimMonitor1.Play("SwitchOn_1980");
		m_kAnimMonitor2["SwitchOn_2000"].speed = -5;
		m_kAnimMonitor2.Play("SwitchOn_2000");
		// Speed 0 and time 1.0 freeze the pendulum clip on its frame at one second until the
		// pendulum is hovered.
		m_kAnimPendulum["Take 001"].speed = 0.0f;
		m_kAnimPendulum["Take 001"].time = 1.0f;
		m_kAnimPendulum.CrossFade("Take 001");
		
		// Tutorial
		if(GameData.Instance.MISSION == true && GameData.Instance.MISSION_NUMBER < 6)
		{
			kCanvasMission.SetActive(true);
		}
		else
		{
			bBlockEmployee = false;
			bBlockStatistics = false;
			bBlockResearch = false;
			bBlockDevOffice = false;
			bBlockPC = false;
			bBlockBook = false;
			bBlockEscape = false;
			bBlockPCBack = false;
			bBlockPCNewGame = false;
			bBlockPCNewEngine = false;
			bBlockPCGameTitle = false;
			bBlockPCGameGenres = false;
			bBlockPCGameLicence = false;
			bBlockPCGameBack = false;
			bBlockPCGameNext = false;
			bBlockPCSkillsBack = false;
			bBlockPCSkillsNext = false;
			bBlockPCFeaturesBack = false;
			bBlockPCFeaturesNext = false;
			bBlockPCGameSettingsBack = false;
			bBlockPCGameSettingsNext = false;
			bBlockMessageLog = false;
			bBlockEndResult = false;
		}
		
		// Dev-Music is restarted only when another track is set as active or nothing is playing.
		// Re-entering the office therefore does not restart a track that is already running.
		if(Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Dev-Music" || !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying())
		{
			Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Dev-Music";
			StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Dev-Music", true, GameData.Instance.MusicVolume));
		}
		
		// On the first office visit of a new game, the music is stopped and the map is shown.
		// NewGame is cleared so this branch runs only once.
		if(GameData.Instance.NewGame)
		{
			Tools.findGameObject<GameManager>("GameManager").Sound.stopMusic();
			GameData.Instance.NewGame = false;
			m_kGameManager.Map.visible(true, false);
		}
		
		m_bEngineInCreation = false;
		m_bAddOnInCreation = false;
		m_nBalanceYear = 0;
		m_nBrowserID = 1;
	}
	
	/// <summary>
	/// Called every frame. While the genre panel is open the licence details are refreshed, and
	/// while the balance sheet is open it is rebuilt for the helper's nBalanceActiveYear.
	/// </summary>
	protected override void Update()
	{
		if(kPanelPC_Genre.activeSelf)
			m_kOfficeHelper.checkPC_Genre_LicenseDetails();
		
		if(kPanelBalanceSheet.activeSelf)
			m_kOfficeHelper.initializeBalanceSheet(m_kOfficeHelper.nBalanceActiveYear);
	}
	
	public override void changeLanguage()
	{
		base.changeLanguage();
		m_kOfficeHelper.changeLanguage();
	}
	
	public override void hovered3dObject(int nIndex)
	{
		// No hover feedback is given while any full-screen panel is open, so objects behind the UI
		// do not animate.
		if(kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelEmployee.activeSelf || kPanelPopUp.activeSelf || kPanelSettings.activeSelf || kPanelStatistics.activeSelf || kPanelMessageLog.activeSelf)
			return;
		
		if(nIndex == 0 && m_kOfficeHelper.kGoMonitor1.activeSelf)
		{
			// Setting time to the clip length and speed to +5 makes the CrossFade play the
			// switch-on clip forward. Hud.onHover(6) shows the monitor's hover label.
			m_kAnimMonitor1["SwitchOn_1980"].time = m_kAnimMonitor1["SwitchOn_1980"].length;
			m_kAnimMonitor1["SwitchOn_1980"].speed = 5;
			m_kAnimMonitor1.CrossFade("SwitchOn_1980");
			
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(6);
		}
		else if(nIndex == 0 && m_kOfficeHelper.kGoMonitor2.activeSelf)
		{
			m_kAnimMonitor2["SwitchOn_2000"].time = m_kAnimMonitor2["SwitchOn_2000"].length;
			m_kAnimMonitor2["SwitchOn_2000"].speed = 5;
			m_kAnimMonitor2.CrossFade("SwitchOn_2000");
			
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(6);
		}
		else if(nIndex == 1)
		{
			// The door and folder clips play forward at normal speed. Play starts a clip that is
			// idle, and CrossFade takes over one that is still running, such as a close half way
			// through, so the motion turns around smoothly.
			m_kAnimDoorDev["Office_door_open_ANimation"].speed = 1;
			if(!m_kAnimDoorDev.IsPlaying("Office_door_open_ANimation"))
			{
				m_kAnimDoorDev.Play("Office_door_open_ANimation");
			}
			else
			{
				m_kAnimDoorDev.CrossFade("Office_door_open_ANimation");
			}
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(4);
		}
		else if(nIndex == 2)
		{
			m_kAnimDoorResearch["research_door_open_animation"].speed = 1;
			if(!m_kAnimDoorResearch.IsPlaying("research_door_open_animation"))
			{
				m_kAnimDoorResearch.Play("research_door_open_animation");
			}
			else
			{
				m_kAnimDoorResearch.CrossFade("research_door_open_animation");
			}
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(3);
		}
		else if(nIndex == 3)
		{
			m_kAnimFolder["FolderCover_anim"].speed = 1;
			if(!m_kAnimFolder.IsPlaying("FolderCover_anim"))
			{
				m_kAnimFolder.Play("FolderCover_anim");
			}
			else
			{
				m_kAnimFolder.CrossFade("FolderCover_anim");
			}
			Tools.findGameObject<GameManager>("GameManager").Hud.onHover(5);
		}
		else if(nIndex == 4)
		{
			// Releases the frozen pendulum (speed 0 in Awake) so it swings while hovered. The
			// pendulum is the only object with no Hud.onHover label.
			m_kAnimPendulum["Take 001"].speed = 1.0f;
			m_kAnimPendulum.CrossFade("Take 001");
		}
	}
	
	public override void unHovered3dObject(int nIndex)
	{
		if(kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelEmployee.activeSelf || kPanelPopUp.activeSelf || kPanelSettings.activeSelf || kPanelStatistics.activeSelf || kPanelMessageLog.activeSelf)
			return;
		
		// Mirrors hovered3dObject with negative speeds, so each clip plays back toward its closed
		// or unlit pose. Hud.outHover runs for every index, including the pendulum.
		if(nIndex == 0 && m_kOfficeHelper.kGoMonitor1.activeSelf)
		{
			if(!m_kAnimMonitor1.isPlaying) m_kAnimMonitor1["SwitchOn_1980"].time = m_kAnimMonitor1["SwitchOn_1980"].length;
			m_kAnimMonitor1["SwitchOn_1980"].time = 1;
			m_kAnimMonitor1["SwitchOn_1980"].speed = -5;
			m_kAnimMonitor1.CrossFade("SwitchOn_1980");
		}
		else if(nIndex == 0 && m_kOfficeHelper.kGoMonitor2.activeSelf)
		{
			if(!m_kAnimMonitor2.isPlaying) m_kAnimMonitor2["SwitchOn_2000"].time = m_kAnimMonitor2["SwitchOn_2000"].length;
			m_kAnimMonitor2["SwitchOn_2000"].time = 1;
			m_kAnimMonitor2["SwitchOn_2000"].speed = -5;
			m_kAnimMonitor2.CrossFade("SwitchOn_2000");
		}
		else if(nIndex == 1)
		{
			// For an idle clip, time is first set to its length so the reverse playback starts
			// from the fully open pose. A clip that is still running is reversed in place by
			// CrossFade.
			m_kAnimDoorDev["Office_door_open_ANimation"].speed = -1;
			if(!m_kAnimDoorDev.IsPlaying("Office_door_open_ANimation"))
			{
				m_kAnimDoorDev["Office_door_open_ANimation"].time = m_kAnimDoorDev["Office_door_open_ANimation"].length;
				m_kAnimDoorDev.Play("Office_door_open_ANimation");
			}
			else
			{
				m_kAnimDoorDev.CrossFade("Office_door_open_ANimation");
			}
		}
		else if(nIndex == 2)
		{
			m_kAnimDoorResearch["research_door_open_animation"].speed = -1;
			if(!m_kAnimDoorResearch.IsPlaying("research_door_open_animation"))
			{
				m_kAnimDoorResearch["research_door_open_animation"].time = m_kAnimDoorResearch["research_door_open_animation"].length;
				m_kAnimDoorResearch.Play("research_door_open_animation");
			}
			else
			{
				m_kAnimDoorResearch.CrossFade("research_door_open_animation");
			}
		}
		else if(nIndex == 3)
		{
			m_kAnimFolder["FolderCover_anim"].speed = -1;
			if(!m_kAnimFolder.IsPlaying("FolderCover_anim"))
			{
				m_kAnimFolder["FolderCover_anim"].time = m_kAnimFolder["FolderCover_anim"].length;
				m_kAnimFolder.Play("FolderCover_anim");
			}
			else
			{
				m_kAnimFolder.CrossFade("FolderCover_anim");
			}
		}
		else if(nIndex == 4)
		{
			// Freezes the pendulum again on the same one-second frame used in Awake.
			m_kAnimPendulum["Take 001"].speed = 0.0f;
			m_kAnimPendulum["Take 001"].time = 1.0f;
		}
		
		Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
	}
	
	public override void on3dObject(int nIndex)
	{
		// A click only does something when no panel is open. Index 4, the pendulum, has no click
		// action.
		if(!kPanelBalanceSheet.activeSelf && !kPanelEmployee.activeSelf && !kPanelPC.activeSelf && !kPanelResearch.activeSelf && !kPanelSettings.activeSelf && !kPanelMessageLog.activeSelf && !kPanelStatistics.activeSelf)
		{
			if(nIndex == 0 && bBlockPC == false)
			{
				onBtnPC();
				
				Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
			}
			else if(nIndex == 1 && bBlockDevOffice == false)
			{
				// HUD coroutines are stopped before loading DeveloperOffice so that none keep
				// running across the scene change.
				Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
				Application.LoadLevel("DeveloperOffice");
			}
			else if(nIndex == 2 && bBlockResearch == false)
			{
				onStartResearch();
				
				Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
			}
			else if(nIndex == 3 && bBlockBook == false)
			{
				onStartGeneralEmployeeSettings();
				
				Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
			}
		}
	}
	
	/// <summary>
	/// Closes one layer per call, in priority order. The balance sheet closes and returns at once.
	/// A pop-up is dismissed and then falls through, so the panel under it also steps back in the
	/// same call. When no panel is open and escape is not blocked, the map is shown.
	/// </summary>
	public override void onBack()
	{
		if(kPanelBalanceSheet.activeSelf)
		{
			kPanelBalanceSheet.SetActive(false);
			
			return;
		}
		else if(kPanelPopUp.activeSelf)
		{
			onPopUpBack();
			
			kPanelPopUp.SetActive(false);
		}
		
		if(kPanelPC.activeSelf)
		{
			// Steps the PC wizard back one page. Leaving Start, Jobportal or Stats closes the
			// whole PC panel and restores the HUD overview and the 3D colliders.
			if(kPanelPC_Start.activeSelf && !bBlockPCBack)
			{
				m_kOfficeHelper.deinitializePC_Start();
				kPanelPC_Start.SetActive(false);
				kPanelPC.SetActive(false);
				m_kGameManager.Hud.setOverviewVisibility(true);
				setCollider(true);
			}
			else if(kPanelPC_Genre.activeSelf && !bBlockPCGameBack)
			{
				// Genre goes back to Start, and the exit button that onBtn_Start_GameNew hid is
				// shown again.
				m_kOfficeHelper.deinitializePC_Genre();
				kPanelPC_Genre.SetActive(false);
				kPanelPC_Start.SetActive(true);
				m_kOfficeHelper.initializePC_Start();
				kPanelPC_Exit.SetActive(true);
			}
			else if(kPanelPC_Skills.activeSelf && !bBlockPCSkillsBack)
			{
				m_kOfficeHelper.deinitializePC_Skills();
				kPanelPC_Skills.SetActive(false);
				kPanelPC_ProjectOverview.SetActive(false);
				// An add-on began at Skills, so going back from Skills returns to Start and ends
				// the add-on route. A game goes back to Genre. In both cases the project overview
				// is hidden.
				if(m_bAddOnInCreation == true)
				{
					kPanelPC_ProjectOverview.SetActive(false);
					kPanelPC_Start.SetActive(true);
					kPanelPC_Exit.SetActive(true);
					m_kOfficeHelper.initializePC_Start();
					m_bAddOnInCreation = false;
				}
				else
				{
					kPanelPC_Genre.SetActive(true);
				}
			}
			else if(kPanelPC_Technology.activeSelf && !bBlockPCFeaturesBack)
			{
				m_kOfficeHelper.deinitializePC_Technology();
				kPanelPC_Technology.SetActive(false);
				// An engine began at Technology, so going back returns to Start and ends the
				// engine route. A game goes back to Skills.
				if(m_bEngineInCreation == true)
				{
					kPanelPC_ProjectOverview.SetActive(false);
					kPanelPC_Start.SetActive(true);
					kPanelPC_Exit.SetActive(true);
					m_kOfficeHelper.initializePC_Start();
					m_bEngineInCreation = false;
				}
				else
				{
					kPanelPC_Skills.SetActive(true);
				}
			}
			else if(kPanelPC_Settings.activeSelf && !bBlockPCGameSettingsBack)
			{
				m_kOfficeHelper.deinitializePC_Settings();
				kPanelPC_Settings.SetActive(false);
				kPanelPC_Technology.SetActive(true);
			}
			else if(kPanelPC_Jobportal.activeSelf)
			{
				m_kOfficeHelper.deinitializePC_Jobportal();
				kPanelPC_Jobportal.SetActive(false);
				kPanelPC.SetActive(false);
				m_kGameManager.Hud.setOverviewVisibility(true);
				setCollider(true);
			}
			else if(kPanelPC_Stats.activeSelf)
			{
				m_kOfficeHelper.deinitializePC_Stats();
				kPanelPC_Stats.SetActive(false);
				kPanelPC.SetActive(false);
				m_kGameManager.Hud.setOverviewVisibility(true);
				setCollider(true);
			}
		}
		else if(kPanelResearch.activeSelf && !bBlockResearch)
		{
			m_kOfficeHelper.deinitializeResearchPanel();
			kPanelResearch.SetActive(false);
			m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider(true);
		}
		else if(kPanelEmployee.activeSelf && !bBlockEmployee)
		{
			m_kOfficeHelper.deinitializeEmployeePanel();
			kPanelEmployee.SetActive(false);
			m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider(true);
		}
		else if(kPanelSettings.activeSelf && !bBlockBook)
		{
			kPanelSettings.SetActive(false);
			m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider(true);
		}
		else if(kPanelStatistics.activeSelf && !bBlockStatistics)
		{
			m_kOfficeHelper.deinitializieStatistics();
			kPanelStatistics.SetActive(false);
			m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider(true);
		}
		else if(kPanelMessageLog.activeSelf && !bBlockMessageLog)
		{
			kPanelMessageLog.SetActive(false);
			m_kGameManager.Hud.setOverviewVisibility(true);
			setCollider(true);
		}
		else if(!bBlockEscape)
		{
			m_kGameManager.Map.visible(true, false);
		}
	}
	
	/// <summary>
	/// Opens the PC panel on its Start page and disables the 3D colliders so clicks cannot reach
	/// the room behind the UI.
	/// </summary>
	public void onBtnPC()
	{
		if(bBlockPC) return;
		
		kPanelPC.SetActive(true);
		kPanelPC_Start.SetActive(true);
		setCollider(false);
		m_kOfficeHelper.initializePC_Start();
	}
	
	public void onBtnStatistics()
	{
		// Opens only when nothing else is open and the tutorial allows it. onBtnMessageLog and
		// onBtnEndResult use the same guard.
		if(bBlockStatistics || kPanelBalanceSheet.activeSelf || kPanelEmployee.activeSelf || kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelSettings.activeSelf || kPanelMessageLog.activeSelf || kPanelStatistics.activeSelf) return;
		
		setCollider(false);
		kPanelStatistics.SetActive(true);
		m_kGameManager.Hud.setOverviewVisibility(false);
		m_kOfficeHelper.initializeStatistics();
	}
	
	public void onBtnMessageLog()
	{
		if(bBlockMessageLog || kPanelBalanceSheet.activeSelf || kPanelEmployee.activeSelf || kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelSettings.activeSelf || kPanelMessageLog.activeSelf || kPanelStatistics.activeSelf) return;
		
		setCollider(false);
		kPanelMessageLog.SetActive(true);
		m_kGameManager.Hud.setOverviewVisibility(false);
		m_kOfficeHelper.initializeMessageLog();
	}
	
	public void onBtnEndResult()
	{
		if(bBlockEndResult || kPanelBalanceSheet.activeSelf || kPanelEmployee.activeSelf || kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelSettings.activeSelf || kPanelMessageLog.activeSelf || kPanelStatistics.activeSelf) return;
		
		// Opens the balance sheet at the current in-game year. onBtnShowBalanceSheet then pages
		// from here.
		m_nBalanceYear = Timeline.Instance.Year;
		
		kPanelBalanceSheet.gameObject.SetActive(true);
		m_kOfficeHelper.initializeBalanceSheet(m_nBalanceYear);
	}
	
	/// <summary>
	/// Pages the balance-sheet year by nValue, clamped between the save's start year and the
	/// current year. Example: with a start of 1980 and a current year of 1985, stepping -1 from
	/// 1980 gives 1979, which is clamped back to 1980.
	/// </summary>
	public void onBtnShowBalanceSheet(int nValue)
	{
		m_nBalanceYear += nValue;
		
		if(m_nBalanceYear < GameData.Instance.StartDate.SaveData.Year)
			m_nBalanceYear = GameData.Instance.StartDate.SaveData.Year;
		else if(m_nBalanceYear > Timeline.Instance.Year)
			m_nBalanceYear = Timeline.Instance.Year;
		
		m_kOfficeHelper.initializeBalanceSheet(m_nBalanceYear);
	}
	
	public void onBtn_Start_GameNew()
	{
		// When checkPC_Start passes, the game route begins at Genre, and
		// checkPC_Start_GameSuccessor's result is passed to initializePC_Genre. Otherwise the
		// add-on route begins: the flow jumps straight to Skills with the project overview, and
		// m_bAddOnInCreation lets Skills Next and Back act accordingly.
		if(m_kOfficeHelper.checkPC_Start())
		{
			m_kOfficeHelper.deinitializePC_Start();
			bool bRet = m_kOfficeHelper.checkPC_Start_GameSuccessor();
			m_bEngineInCreation = false;
			m_bAddOnInCreation = false;
			kPanelPC_Start.SetActive(false);
			kPanelPC_Genre.SetActive(true);
			kPanelPC_Exit.SetActive(false);
			m_kOfficeHelper.initializePC_Genre(bRet);
		}
		else
		{
			m_kOfficeHelper.deinitializePC_Start();
			m_bEngineInCreation = false;
			m_bAddOnInCreation = true;
			kPanelPC_Start.SetActive(false);
			kPanelPC_Skills.SetActive(true);
			kPanelPC_ProjectOverview.SetActive(true);
			kPanelPC_Exit.SetActive(false);
			m_kOfficeHelper.initializePC_Skills(true);
			m_kOfficeHelper.initializePC_ProjectOverview();
		}
	}
	
	public void onBtn_Start_EngineNew()
	{
		// The engine route starts at Technology with the features sub-panel hidden. The game route
		// shows it when it reaches Technology (see onBtn_Skills_Next). m_bEngineInCreation sends
		// Back to Start and completion through Technology_Close.
		if(!bBlockPCNewEngine)
		{
			m_kOfficeHelper.checkPC_Start();
			m_kOfficeHelper.deinitializePC_Start();
			m_bEngineInCreation = true;
			m_bAddOnInCreation = false;
			kPanelPC_Start.SetActive(false);
			kPanelPC_Technology.SetActive(true);
			kPanelPC_ProjectOverview.SetActive(true);
			kPanelPC_Exit.SetActive(false);
			kPanelPC_Technology_Features.SetActive(false);
			m_kOfficeHelper.initializePC_Technology(true);
			m_kOfficeHelper.initializePC_ProjectOverview();
		}
	}
	
	public void onBtn_Genre_Genre(int nGenreID)
	{
		m_kOfficeHelper.initializePC_Genre_GenreDetails(nGenreID, false);
	}
	
	public void onBtn_Genre_Next()
	{
		// Moves on only when checkPC_Genre accepts the current genre selection.
		if(m_kOfficeHelper.checkPC_Genre())
		{
			kPanelPC_Genre.SetActive(false);
			kPanelPC_Skills.SetActive(true);
			kPanelPC_ProjectOverview.SetActive(true);
			m_kOfficeHelper.initializePC_Skills(false);
			m_kOfficeHelper.initializePC_ProjectOverview();
		}
	}

	public void onBtn_Skills_Difficulty(int nValue)
	{
		m_kOfficeHelper.checkPC_Skills(Skills.Difficulty, nValue);
	}
	
	public void onBtn_Skills_Speed(int nValue)
	{
		m_kOfficeHelper.checkPC_Skills(Skills.Speed, nValue);
	}
	
	public void onBtn_Skills_Story(int nValue)
	{
		m_kOfficeHelper.checkPC_Skills(Skills.Story, nValue);
	}
	
	public void onBtn_Skills_Gameplay(int nValue)
	{
		m_kOfficeHelper.checkPC_Skills(Skills.Gameplay, nValue);
	}
	
	public void onBtn_Skills_Next()
	{
		// For an add-on, Skills is the last page: finishPC_AddOn must succeed before the wizard
		// closes, and a failure keeps the page open. For a game, the flow continues to Technology
		// with the features sub-panel visible.
		if(m_bAddOnInCreation)
		{
			if(!m_kOfficeHelper.finishPC_AddOn()) return;
			
			m_bAddOnInCreation = false;
			m_kOfficeHelper.deinitializePC_Skills();
			kPanelPC_Skills.SetActive(false);
			kPanelPC_ProjectOverview.SetActive(false);
			kPanelPC.SetActive(false);
		}
		else
		{
			kPanelPC_Skills.SetActive(false);
			kPanelPC_Technology_Features.SetActive(true);
			kPanelPC_Technology.SetActive(true);
			m_kOfficeHelper.initializePC_Technology(false);
		}
	}
	
	public void onBtn_Technologies(int nID)
	{
		m_kOfficeHelper.initializePC_Technologies((FeatureTechnology)nID);
	}
	
	public void onBtn_Technology_Next()
	{
		// Moves to Settings only when checkPC_Technology passes and the tutorial allows it.
		if(m_kOfficeHelper.checkPC_Technology() && !bBlockPCFeaturesNext)
		{
			kPanelPC_Technology.SetActive(false);
			kPanelPC_Settings.SetActive(true);
			m_kOfficeHelper.initializePC_Settings();
		}
	}
	
	/// <summary>
	/// Completes the engine route. The panels close only if finishPC_Engine succeeds.
	/// </summary>
	public void Technology_Close()
	{
		if(!m_kOfficeHelper.finishPC_Engine()) return;
		
		m_bEngineInCreation = false;
		m_kOfficeHelper.deinitializePC_Technology();
		kPanelPC_Technology.SetActive(false);
		kPanelPC_ProjectOverview.SetActive(false);
		kPanelPC.SetActive(false);
	}
	
	public void onBtn_Settings_Platforms(int nID)
	{
		m_kOfficeHelper.initializePC_Settings_Platforms((ProductPlatform)nID);
	}
	
	public void onBtn_Settings_Systems(int nID)
	{
		m_kOfficeHelper.selectPC_System(nID);
	}
	
	public void onBtn_Settings_Language(int nID)
	{
		m_kOfficeHelper.selectPC_Languages(nID);
	}
	
	public void onBtn_Settings_Resolution(int nID)
	{
		m_kOfficeHelper.selectPC_Resolution(nID);
	}
	
	public void onBtn_Settings_Budget(int nID)
	{
		m_kOfficeHelper.selectPC_Budget(nID);
	}
	
	public void onBtn_Settings_USK(int nID)
	{
		m_kOfficeHelper.selectPC_USK(nID);
	}

	public void onBtn_Settings_Betaphase(int nID)
	{
		m_kOfficeHelper.selectPC_Betaphase(nID);
	}

	public void onBtn_Settings_FinishGame()
	{
		// After finishPC_Game succeeds, the wizard is torn down in the order Settings, Genre,
		// Skills, Technology. Each panel is switched on just before its deinitialize call and off
		// right after, so every deinitialize runs while its panel is active. The whole PC panel is
		// then closed.
		if(!bBlockPCGameSettingsNext)
		{
			if(!m_kOfficeHelper.finishPC_Game()) return;
			
			m_kOfficeHelper.deinitializePC_Settings();
			kPanelPC_Settings.SetActive(false);
			kPanelPC_Genre.SetActive(true);
			m_kOfficeHelper.deinitializePC_Genre();
			kPanelPC_Genre.SetActive(false);
			kPanelPC_Skills.SetActive(true);
			m_kOfficeHelper.deinitializePC_Skills();
			kPanelPC_Skills.SetActive(false);
			kPanelPC_Technology.SetActive(true);
			m_kOfficeHelper.deinitializePC_Technology();
			kPanelPC_Technology.SetActive(false);
			kPanelPC_ProjectOverview.SetActive(false);
			kPanelPC.SetActive(false);
		}
	}
	
	/// <summary>
	/// Adjusts the team size for a discipline (0 programmers, 1 graphics, 2 sound) by nValue,
	/// through checkPC_ProjectOverview.
	/// </summary>
	public void onBtn_ProjectOverview_Programmer(int nValue)
	{
		m_kOfficeHelper.checkPC_ProjectOverview(0, nValue);
	}
	
	public void onBtn_ProjectOverview_Graphics(int nValue)
	{
		m_kOfficeHelper.checkPC_ProjectOverview(1, nValue);
	}
	
	public void onBtn_ProjectOverview_Sounds(int nValue)
	{
		m_kOfficeHelper.checkPC_ProjectOverview(2, nValue);
	}
	
	public void onBtn_BrowserChange(int nID)
	{
		// Tabs can only change on a browser page (Start, Jobportal or Stats). Inside the wizard,
		// the previous tab's toggle is switched back on and nothing else changes.
		if(!kPanelPC_Start.activeSelf && !kPanelPC_Jobportal.activeSelf && !kPanelPC_Stats.activeSelf)
		{
			akTglBrowser[m_nBrowserID - 1].isOn = true;
			return;
		}
		
		// Toggle IDs are 1-based, so nID 2 checks akTglBrowser[1]. A non-interactable tab is
		// ignored.
		if(!akTglBrowser[nID - 1].interactable) return;
		
		if(!bBlockPC)
		{
			m_nBrowserID = nID;
			kPanelPC_Start.SetActive(false);
			kPanelPC_Jobportal.SetActive(false);
			kPanelPC_Stats.SetActive(false);
			
			switch(nID)
			{
				case 1 :
					kPanelPC_Start.SetActive(true);
					m_kOfficeHelper.initializePC_Start();
					break;
				// The job portal and stats pages are deinitialized before being rebuilt at page 1,
				// so any entries from an earlier visit are cleared first.
				case 2 :
					kPanelPC_Jobportal.SetActive(true);
					m_kOfficeHelper.deinitializePC_Jobportal();
					m_kOfficeHelper.initializePC_Jobportal(1);
					break;
				case 3 :
					kPanelPC_Stats.SetActive(true);
					m_kOfficeHelper.deinitializePC_Stats();
					m_kOfficeHelper.initializePC_Stats(1);
					break;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// Hires candidate nID from the discipline chosen by m_nActivePCEmployeeID. A project-based
	/// hire pays one wage up front, and the call stops with a note if the account cannot cover it.
	/// Otherwise the hire date is stamped, the employee joins the roster, and is removed from the
	/// available pool.
	/// </summary>
	public void onBtn_Jobportal_Employee(int nID)
	{
		switch(m_nActivePCEmployeeID)
		{
			case 1:
				if(m_akProgrammer[nID].Contract == EmployeeContract.Projectbased)
				{
					if(GameData.Instance.CorporateAccount < (decimal)m_akProgrammer[nID].Wage)
					{
						m_kGameManager.Hud.showNote(Texts.Misc("160"));
						return;
					}
					else
					{
						GameData.Instance.CorporateAccount -= (decimal)m_akProgrammer[nID].Wage;
						GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += m_akProgrammer[nID].Wage;
					}
				}
				m_akProgrammer[nID].YearOfHiring = Timeline.Instance.Year;
				m_akProgrammer[nID].MonthOfHiring = Timeline.Instance.Month;
				m_akProgrammer[nID].DayOfHiring = Timeline.Instance.Day;
				GameData.Instance.Programmers.Add(m_akProgrammer[nID]);
				
				// Mission 21 collects the names of hires at Intern rank or lower. The Contains
				// check keeps each name from being recorded twice.
				if((int)GameData.Instance.MISSION_NUMBER == 21 && GameData.Instance.MISSION)
					if((int)m_akProgrammer[nID].Position <= (int)Position.Intern && !GameData.Instance.MISSION_STRINGS.Contains(m_akProgrammer[nID].Name))
						GameData.Instance.MISSION_STRINGS.Add(m_akProgrammer[nID].Name);
				
				GameData.Instance.AdditionalAvailableProgrammer.Remove(m_akProgrammer[nID]);
				break;
			case 2:
				if(m_akGraphicArtists[nID].Contract == EmployeeContract.Projectbased)
				{
					if(GameData.Instance.CorporateAccount < (decimal)m_akGraphicArtists[nID].Wage)
					{
						m_kGameManager.Hud.showNote(Texts.Misc("160"));
						return;
					}
					else
					{
						GameData.Instance.CorporateAccount -= (decimal)m_akGraphicArtists[nID].Wage;
						GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += m_akGraphicArtists[nID].Wage;
					}
				}
				m_akGraphicArtists[nID].YearOfHiring = Timeline.Instance.Year;
				m_akGraphicArtists[nID].MonthOfHiring = Timeline.Instance.Month;
				m_akGraphicArtists[nID].DayOfHiring = Timeline.Instance.Day;
				GameData.Instance.GraphicArtists.Add(m_akGraphicArtists[nID]);
				
				if((int)GameData.Instance.MISSION_NUMBER == 21 && GameData.Instance.MISSION)
					if((int)m_akGraphicArtists[nID].Position <= (int)Position.Intern && !GameData.Instance.MISSION_STRINGS.Contains(m_akGraphicArtists[nID].Name))
						GameData.Instance.MISSION_STRINGS.Add(m_akGraphicArtists[nID].Name);
				
				GameData.Instance.AdditionalAvailableGraphicArtists.Remove(m_akGraphicArtists[nID]);
				break;
			case 3:
				if(m_akSoundDesigner[nID].Contract == EmployeeContract.Projectbased)
				{
					if(GameData.Instance.CorporateAccount < (decimal)m_akSoundDesigner[nID].Wage)
					{
						m_kGameManager.Hud.showNote(Texts.Misc("160"));
						return;
					}
					else
					{
						GameData.Instance.CorporateAccount -= (decimal)m_akSoundDesigner[nID].Wage;
						GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += m_akSoundDesigner[nID].Wage;
					}
				}
				m_akSoundDesigner[nID].YearOfHiring = Timeline.Instance.Year;
				m_akSoundDesigner[nID].MonthOfHiring = Timeline.Instance.Month;
				m_akSoundDesigner[nID].DayOfHiring = Timeline.Instance.Day;
				GameData.Instance.SoundDesigner.Add(m_akSoundDesigner[nID]);
				
				if((int)GameData.Instance.MISSION_NUMBER == 21 && GameData.Instance.MISSION)
					if((int)m_akSoundDesigner[nID].Position <= (int)Position.Intern && !GameData.Instance.MISSION_STRINGS.Contains(m_akSoundDesigner[nID].Name))
						GameData.Instance.MISSION_STRINGS.Add(m_akSoundDesigner[nID].Name);
				
				GameData.Instance.AdditionalAvailableSoundDesigner.Remove(m_akSoundDesigner[nID]);
				break;
			default:
				break;
		}
		// Hides the hired candidate's job-portal node and adds one reputation point. This also
		// runs when m_nActivePCEmployeeID is none of 1 to 3.
		m_kOfficeHelper.kEmployeePCNodes[nID].gameObject.SetActive(false);
		m_kGameManager.Hud.changeReputationRelative(1.0f);
	}
	
	/// <summary>
	/// Opens research on tech 1 and disables the room colliders.
	/// </summary>
	public void onStartResearch()
	{
		setCollider(false);
		kPanelResearch.SetActive(true);
		m_kOfficeHelper.onChangeTech(1);
	}
	
	public void onBtn_ResearchCancel()
	{
		m_kOfficeHelper.onCancelResearch();
	}
	
	public void onBtn_ResearchStart()
	{
		m_kOfficeHelper.onStartResearching();
	}
	
	public void onBtn_ResearchBuy()
	{
		m_kOfficeHelper.onBuyResearch();
	}
	
	public void onBtn_SelectTech(int nID)
	{
		m_kOfficeHelper.onChangeTech(nID);
	}
	
	//Employee Panel
	public void showEmployeePanel()
	{
		// Resets the pop-up flags, opens the panel and starts on the programmers tab.
		if(bBlockEmployee || kPanelEmployee.activeSelf || kPanelPC.activeSelf || kPanelResearch.activeSelf || kPanelSettings.activeSelf || kPanelMessageLog.activeSelf || kPanelStatistics.activeSelf) return;
		
		setCollider(false);
		initializeEmployeeVariables();
		kPanelEmployee.SetActive(true);
		m_kOfficeHelper.initializeEmployeePanel();
		changeScrollListEmployees(0);
		m_kGameManager.Hud.setOverviewVisibility(false);
	}
	
	public void initializeEmployeeVariables()
	{
		bPopUpBack = false;
		bHireHim = false;
		bPromoteHim = false;
		m_bCanLearn = false;
		m_bLearnQuality = false;
	}
	
	/// <summary>
	/// 0 selects programmers, 1 graphic artists, and any other value sound designers. When the new
	/// list has entries, the first one is selected and highlighted. When it is empty, m_kEmployee
	/// keeps its previous value.
	/// </summary>
	public void changeScrollListEmployees(int nEmployee)
	{
		if(nEmployee == 0)
			m_eScrollListEmployees = EmployeeScrollListState.Programmer;
		else if(nEmployee == 1)
			m_eScrollListEmployees = EmployeeScrollListState.GraphicArtists;
		else
			m_eScrollListEmployees = EmployeeScrollListState.SoundDesigner;
		
		m_kOfficeHelper.resetEmployeeData();
		createScrollList();
		if(m_kScrollList.count() != 0)
		{
			showEmployeeData(0);
			m_kScrollList.highlightRow(0);
		}
	}
	
	private void createScrollList()
	{
		if(m_kScrollList != null) m_kScrollList.clear();
		
		// Each row's callback passes its index to showEmployeeData, which looks it up in the same
		// roster this list was built from.
		if(m_eScrollListEmployees == EmployeeScrollListState.Programmer)
			m_kScrollList = new EmployeeScrollList(GameData.Instance.Programmers, m_kEmployeeListParent, delegate(int arg){ showEmployeeData(arg); } );
		else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
			m_kScrollList = new EmployeeScrollList(GameData.Instance.GraphicArtists, m_kEmployeeListParent, delegate(int arg){ showEmployeeData(arg); } );
		else
			m_kScrollList = new EmployeeScrollList(GameData.Instance.SoundDesigner, m_kEmployeeListParent, delegate(int arg){ showEmployeeData(arg); } );
	}
	
	/// <summary>
	/// nId indexes the roster that matches the current tab, so it must come from a list built for
	/// that same tab.
	/// </summary>
	public void showEmployeeData(int nId)
	{
		if(m_eScrollListEmployees == EmployeeScrollListState.Programmer)
			m_kEmployee = GameData.Instance.Programmers[nId];
		else if(m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
			m_kEmployee = GameData.Instance.GraphicArtists[nId];
		else
			m_kEmployee = GameData.Instance.SoundDesigner[nId];
		
		m_kOfficeHelper.addEmployeeProperties(m_kEmployee);
	}
	
	/// <summary>
	/// Employees busy in a project or training cannot be educated. Both stats at 5 or above means
	/// fully educated. Otherwise a staff employee or freelancer whose Quality plus Speed reaches
	/// GetMaxStars(Position) + 2 gets a promotion or hire alert instead. Example: with 4 max stars,
	/// Quality 3 and Speed 3 give 6 ≥ 6, which triggers the alert. A project-based employee always
	/// gets the Education pop-up unless fully educated.
	/// </summary>
	public void onEducateEmployee()
	{
		if(m_kEmployee == null || m_kEmployee.InProject) return;
		
		if(m_kEmployee.Quality >= 5 && m_kEmployee.Speed >= 5)
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.FullyEducated, m_kEmployee);
		}
		else if(m_kEmployee.Contract == EmployeeContract.Employee && m_kEmployee.Quality + m_kEmployee.Speed >= m_kEmployee.GetMaxStars(m_kEmployee.Position) + 2)
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.AlertForPromotion, m_kEmployee);
		}
		else if((m_kEmployee.Contract == EmployeeContract.Freelancer) && (m_kEmployee.Quality + m_kEmployee.Speed >= m_kEmployee.GetMaxStars(m_kEmployee.Position) + 2))
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.AlertForHire, m_kEmployee);
		}
		else
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Education, m_kEmployee);
		}
	}
	
	public void onPromoteEmployee()
	{
		// Project-based staff cannot be promoted. A freelancer is offered permanent hiring
		// instead, and staff at WorldClassTalent or above get the fully-promoted notice.
		if(m_kEmployee == null || m_kEmployee.InProject || m_kEmployee.Contract == EmployeeContract.Projectbased) return;
		
		if(m_kEmployee.Contract == EmployeeContract.Freelancer)
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Hire, m_kEmployee);
		}
		else if(m_kEmployee.Position >= Position.WorldClassTalent) // just employee
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.FullyPromoted, m_kEmployee);
		}
		else
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Promotion, m_kEmployee);
		}
	}
	
	public void onDismissEmployee()
	{
		if(m_kEmployee == null) return;
		
		// Dismissing a permanent employee charges two wages and logs them under personal
		// outgoings. Example: a wage of 1500 deducts 3000. The note's %Y shows the single wage.
		// Other contracts cost nothing to dismiss.
		if(m_kEmployee.Contract == EmployeeContract.Employee)
		{
			GameData.Instance.CorporateAccount -= (decimal)(m_kEmployee.Wage * 2);
			GameData.Instance.BalanceSheets.Last().OutgoingsPersonal += m_kEmployee.Wage * 2;
			m_kEmployee.dismiss();
			m_kGameManager.Hud.showNote(Regex.Replace(Regex.Replace(Texts.Office("You have dismissed your employee %X. He is no longer available! You still have to pay his salary of %Y for the current and the following month, though."), "%X", m_kEmployee.Name), "%Y", Tools.getMoneyNumber(m_kEmployee.Wage.ToString(), 0, false)));
		}
		else
		{
			m_kEmployee.dismiss();
			m_kGameManager.Hud.showNote(Regex.Replace(Texts.Office("You have dismissed your employee %X. He is no longer working on the project he was assigned for."), "%X", m_kEmployee.Name));
		}
		
		// After removal from GameData, the selection is cleared, reputation drops by 5, and the
		// list is rebuilt without the dismissed row.
		GameData.Instance.removeEmployee(m_kEmployee);
		m_kEmployee = null;
		m_kGameManager.Hud.changeReputationRelative(-5.0f);
		m_kOfficeHelper.resetEmployeeData();
		createScrollList();
	}
	
	/// <summary>
	/// Confirms whichever pop-up is open. A patch pop-up is handled first, and control then falls
	/// through to the employee branches below. When m_kEmployee is null or busy, the call returns
	/// early and m_bLearnQuality and bHireHim are not reset.
	/// </summary>
	public void onPopUpOK(bool bOnlyWantBack)
	{
		if(m_kOfficeHelper.bPatchPopUp)
		{
			if(bOnlyWantBack || bPopUpBack)
			{
				m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
				bHireHim = false;
				bPromoteHim = false;
				bPopUpBack = false;
			}
			else
			{
				m_kOfficeHelper.patchGame();
				m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
			}
		}
		
		if(m_kEmployee == null || m_kEmployee.InProject) return;
		
		if(bOnlyWantBack || bPopUpBack)
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
			bHireHim = false;
			bPromoteHim = false;
			bPopUpBack = false;
		}
		else if(bHireHim)
		{
			m_kEmployee.Contract = EmployeeContract.Employee;
			// Hiring a freelancer makes them a permanent employee, raises their position one step
			// (capped at WorldClassTalent), multiplies the wage by 1.1 and adds 0.25 happiness.
			// Example: a wage of 2000 becomes 2200.
			m_kEmployee.Position = (int)m_kEmployee.Position + 1 > (int)Position.WorldClassTalent ? Position.WorldClassTalent : (Position)((int)m_kEmployee.Position + 1);
			m_kEmployee.Wage = Convert.ToInt32(m_kEmployee.Wage * (float)1.1);
			m_kEmployee.Happiness += (float)0.25;
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
			m_kOfficeHelper.addEmployeeProperties(m_kEmployee);
			bHireHim = false;
		}
		else if(bPromoteHim)
		{
			// Promotion raises the position one step with no cap. onPromoteEmployee offers the
			// Promotion pop-up only below WorldClassTalent. The wage is multiplied by 1.15, so
			// 2000 becomes 2300.
			m_kEmployee.Position = (Position)((int)m_kEmployee.Position + 1);
			m_kEmployee.Wage = Convert.ToInt32(m_kEmployee.Wage * (float)1.15);
			m_kEmployee.Happiness += (float)0.25;
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
			m_kOfficeHelper.addEmployeeProperties(m_kEmployee);
			bPromoteHim = false;
		}
		else if(m_bCanLearn == true)
		{
			if(m_bLearnQuality == true)
			{
				// The course lasts Age × ((Quality + 1) × 0.1 + 1) days and costs 560 × (Quality +
				// 1). Example: Age 30 and Quality 2 give 30 × 1.3 = 39 days and a cost of 1680.
				// The employee is marked InProject until the course ends.
				int nValue = Convert.ToInt32(m_kEmployee.Age * ((m_kEmployee.Quality + 1) * 0.1f + 1.0f));
				int nValueEuro = 560 * (m_kEmployee.Quality + 1);
				string sProject = Texts.Misc("30");
				
				m_kEmployee.InProject = true;
				m_kEmployee.AssignedProject = sProject;
				m_kEmployee.Happiness += 0.05f;
				GameData.Instance.CorporateAccount -= nValueEuro;
				GameData.Instance.BalanceSheets.Last().OutgoingsPersonalAdditional += nValueEuro;
				
				DateTime kDateTime = Timeline.Instance.Time.AddDays(nValue);
				// Seminar key format: day/month/year of the end date, then Q, then the name. Two
				// quality courses for the same name ending on the same day would produce the same
				// key.
				GameData.Instance.Seminar.Add(kDateTime.Day + "/" + kDateTime.Month + "/" + kDateTime.Year + "/Q/" + m_kEmployee.Name, m_kEmployee);
				m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
				m_kOfficeHelper.addEmployeeProperties(m_kEmployee);
			}
			else
			{
				// A speed course lasts Age × ((Speed + 1) × 0.1 + 1) days and costs 480 × (Speed +
				// 1). Example: Age 25 and Speed 1 give 30 days and a cost of 960. The key uses S
				// in place of Q.
				int nValue = Convert.ToInt32(m_kEmployee.Age * ((m_kEmployee.Speed + 1) * 0.1f + 1.0f));
				int nValueEuro = 480 * (m_kEmployee.Speed + 1);
				string sProject = Texts.Misc("30");
				
				m_kEmployee.InProject = true;
				m_kEmployee.AssignedProject = sProject;
				m_kEmployee.Happiness += 0.05f;
				GameData.Instance.CorporateAccount -= nValueEuro;
				GameData.Instance.BalanceSheets.Last().OutgoingsPersonalAdditional += nValueEuro;
				
				DateTime kDateTime = Timeline.Instance.Time.AddDays(nValue);
				GameData.Instance.Seminar.Add(kDateTime.Day + "/" + kDateTime.Month + "/" + kDateTime.Year + "/S/" + m_kEmployee.Name, m_kEmployee);
				m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
				m_kOfficeHelper.addEmployeeProperties(m_kEmployee);
			}
			
			m_bCanLearn = false;
		}
		else
		{
			m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
		}
		
		// Restores the default: quality is the preselected training type for the next pop-up.
		m_bLearnQuality = true;
		bHireHim = false;
	}
	
	public void onPopUpBack()
	{
		m_kOfficeHelper.showPopUp(EmployeePopUpState.Return, null);
		
		m_bLearnQuality = true;
		bHireHim = false;
		bPromoteHim = false;
	}
	
	/// <summary>
	/// Arms a quality course. onPopUpOK reads m_bCanLearn and m_bLearnQuality to charge the cost
	/// and schedule the course.
	/// </summary>
	public void onAddQuality()
	{
		m_kOfficeHelper.showPopUp(EmployeePopUpState.AddQuality, m_kEmployee);
		m_bLearnQuality = true;
		m_bCanLearn = true;
	}
	
	public void onAddSpeed()
	{
		m_kOfficeHelper.showPopUp(EmployeePopUpState.AddSpeed, m_kEmployee);
		m_bLearnQuality = false;
		m_bCanLearn = true;
	}
	
	//Office Options
	public void onStartGeneralEmployeeSettings()
	{
		setCollider(false);
		kPanelSettings.SetActive(true);
		initializeFile();
	}
	
	/// <summary>
	/// Clears the first three working-type toggles, then switches on the one at GameData's
	/// WorkingType. WorkingType must be a valid index into that group. The three bonus toggles
	/// mirror GameData's bonus flags.
	/// </summary>
	public void initializeFile()
	{
		Toggle[] akToggles = m_kFileToggleGroup.GetComponentsInChildren<Toggle>();
		akToggles[0].isOn = false;
		akToggles[1].isOn = false;
		akToggles[2].isOn = false;
		akToggles[GameData.Instance.WorkingType].isOn = true;
		
		Toggle[] akToggles2 = m_kFileToggleGroup2.GetComponentsInChildren<Toggle>();
		akToggles2[0].isOn = GameData.Instance.WorkingBonus1;
		akToggles2[1].isOn = GameData.Instance.WorkingBonus2;
		akToggles2[2].isOn = GameData.Instance.WorkingBonus3;
		
		m_kOfficeHelper.initializeFile();
	}
	
	public void onChangeWorkingType(int nIndex)
	{
		GameData.Instance.WorkingType = nIndex;
	}
	
	/// <summary>
	/// Working hours move by nIndex and are clamped to the range 6 to 12. Example: 12 + 1 = 13
	/// becomes 12.
	/// </summary>
	public void onChangeWorkingHours(int nIndex)
	{
		GameData.Instance.WorkingHours += nIndex;
		if(GameData.Instance.WorkingHours < 6) GameData.Instance.WorkingHours = 6;
		else if(GameData.Instance.WorkingHours > 12) GameData.Instance.WorkingHours = 12;
		
		m_kOfficeHelper.refreshFile();
	}
	
	/// <summary>
	/// Values 1 to 3 flip the matching bonus flag, and any other value is ignored.
	/// </summary>
	public void onChangeWorkingBonus(int nIndex)
	{
		switch(nIndex)
		{
			case 1 : GameData.Instance.WorkingBonus1 = !GameData.Instance.WorkingBonus1; break;
			case 2 : GameData.Instance.WorkingBonus2 = !GameData.Instance.WorkingBonus2; break;
			case 3 : GameData.Instance.WorkingBonus3 = !GameData.Instance.WorkingBonus3; break;
			default : break;
		}
	}
	
	/// <summary>
	/// Holidays move by nIndex and are clamped to the range 6 to 30, after which the file view is
	/// refreshed.
	/// </summary>
	public void onChangeHolidays(int nIndex)
	{
		GameData.Instance.Holidays += nIndex;
		if(GameData.Instance.Holidays < 6) GameData.Instance.Holidays = 6;
		else if(GameData.Instance.Holidays > 30) GameData.Instance.Holidays = 30;
		
		m_kOfficeHelper.refreshFile();
	}
}
