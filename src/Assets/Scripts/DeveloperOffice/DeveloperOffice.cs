/*
 * Runs the developer office scene. The player picks a game or engine from a project list, assigns
 * or removes free employees by role, starts production, deletes a project or cancels its beta, and
 * opens server panels. The selected product (m_kProduct), the shown employee (m_kEmployee), the
 * role filter and the free/in-project mode are shared state; onProject must set the product before
 * employees can be assigned. After every change the employee list is rebuilt, so row indexes
 * always refer to the newest list. Update keeps the year view and the day marker in step with the
 * timeline while the project panel is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;

/// <summary>
/// Scene controller. The public bBlock* flags gate the door, the project panel, the server panels
/// and the back action.
/// </summary>
public class DeveloperOffice : Scene
{
    /// <summary>
    /// Parent transform for the employee rows that createScrollList builds.
    /// </summary>
    public Transform m_kParentPanel;
    /// <summary>
    /// Parent transform for the product rows that createProjectScrollList builds.
    /// </summary>
    public Transform m_kProjectListParent;
    public GameObject m_kStartProjectPanel;
    public GameObject m_kDoor;
    public Button m_kAssingToProjectButton;
    public Button m_kFreeEmployeesButton;
    public Button m_kInProjectButton;
    public Button m_kServerButton;
    public Button m_kProgrammerButton;
    public Button m_kGraphicArtistsButton;
    public Button m_kSoundDesignerButton;
    public Text m_kDeleteProjectButtonText;
    /// <summary>
    /// Day-of-year marker on the year bar; Update moves it horizontally every frame.
    /// </summary>
    public RectTransform m_kTimePositionerRectTransform;
    public GameObject m_kMissionCanvas;
    public Button kBtnProject_Start;
    public GameObject m_kPanelServer;
    /// <summary>
    /// Server sub panels; onServer shows the one at index nID and onBack hides all of them.
    /// </summary>
    public GameObject[] m_kSubPanelServer;
    private bool m_bShowStartProject;

    private Texture2D m_kStartProjectBackground;

    private DeveloperOfficeGuiHelper m_kGuiHelper;

    private EmployeeScrollList m_kScrollList;

    private ProjectScrollList m_kProjectScrollList;

    /// <summary>
    /// True lists free employees of the current role; false lists the selected product's employees
    /// of that role.
    /// </summary>
    private bool m_bShowFreeEmployees = true;

    private Animation m_kDoorAnimation;

    /// <summary>
    /// Role filter set by changeScrollListEmployees; it is also passed as an int to
    /// updateProjectTime.
    /// </summary>
    private EmployeeScrollListState m_eScrollListEmployees;

    /// <summary>
    /// Employee last shown in the detail pane; it is the target of onAssignEmployeeToProject.
    /// </summary>
    private Employee m_kEmployee;

    /// <summary>
    /// Selected product, set by onProject and cleared by onDeleteProject; most actions return early
    /// while it is null.
    /// </summary>
    private Product m_kProduct;

    /// <summary>
    /// Year shown on the project panel; onNextYear and onPreviousYear can move it away from the
    /// timeline year.
    /// </summary>
    private int m_nYear;

    /// <summary>
    /// True while m_nYear equals the timeline year; only then does Update follow the timeline into
    /// a new year.
    /// </summary>
    private bool m_bYearsMatch = true;

    /// <summary>
    /// Row index of the last click, or -1 for none; a second click on the same row assigns or
    /// removes that employee.
    /// </summary>
    private int m_nLastClicked;

    /// <summary>
    /// All four block flags are reset to false in Awake unless a mission numbered below 6 is
    /// running; in that case they keep their serialized values.
    /// </summary>
    public bool bBlockOffice = false;
    public bool bBlockProject = false;
    public bool bBlockServer = false;

    public bool bBlockEscape = false;

    protected override void Awake()
    {
        // Base setup runs first because m_kGameManager and m_akUseObject come from it; without a
        // game manager the rest is skipped.
        base.Awake();

        if (m_kGameManager == null)
        {
            return;
        }

        // Registers the door as an interactive 3D object; the hover and click handlers treat it as
        // index 0.
        m_akUseObject.Add(m_kDoor.GetComponent<UseObject>());

        m_kGuiHelper = Tools.findGameObject<DeveloperOfficeGuiHelper>("DeveloperOfficeGuiHelper");
        m_kDoorAnimation = m_kDoor.GetComponent<Animation>();

        // The panel starts on the current timeline year, so the years match.
        m_nYear = Timeline.Instance.Year;
        m_bYearsMatch = true;

        // The sprite-swapping coroutine runs as long as this behaviour lives.
        StartCoroutine(changeServerSprites());

        if (GameData.Instance.MISSION && GameData.Instance.MISSION_NUMBER < 6)
        {
            m_kMissionCanvas.SetActive(true);
        }
        else
        {
            bBlockOffice = false;
            bBlockProject = false;
            bBlockServer = false;
            bBlockEscape = false;
        }

        // No row has been clicked yet, so the first click on any row only selects it.
        m_nLastClicked = -1;

        // Dev-Music is restarted only when another track is active or nothing plays, so
        // re-entering the scene doesn't restart a running track.
        if (Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Dev-Music" || !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying())
        {
            Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Dev-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Dev-Music", true, GameData.Instance.MusicVolume));
        }
    }

    protected override void Update()
    {
        // GameData.Instance.onUpdate my be stop running while
        // player is in this scene. So we need to check wheter
        // it is a new year or not.
        if (!m_bYearsMatch && Timeline.Instance.Year == m_nYear)
        {
            m_bYearsMatch = true;
        }

		// Refresh items bars might go down if player is in this scene
		if (m_kPanelServer.activeSelf)
			m_kGuiHelper.initializeProgressBars();

        // Only for project panel
        if (!m_kStartProjectPanel.activeSelf)
        {
            return;
        }

        if (m_kProjectScrollList != null)
        {
            // Update project panel every new year
            if (m_bYearsMatch && m_nYear - Timeline.Instance.Year == -1)
            {
                onNextYear();
            }

            // Refreshes the project rows for the displayed year every frame.
            m_kProjectScrollList.update(m_nYear);
        }

        // The marker only makes sense for the current year, so it is hidden while another year is
        // shown.
        if (m_nYear != Timeline.Instance.Year)
        {
            m_kTimePositionerRectTransform.gameObject.SetActive(false);
        }
        else
        {
            m_kTimePositionerRectTransform.gameObject.SetActive(true);
        }

		// The bar starts at x 253 and spans 728 units for 365 days, about 1.995 per day. Example:
		// Feb 1 is 31 days in, so x is 253 + 31 * 1.995 ≈ 314.8; day 365 lands at 981.
		int nXCoord = 253;
		float nStep = 728f/365f;
		DateTime kDateTime = new DateTime(Timeline.Instance.Year, 1, 1);
		m_kTimePositionerRectTransform.anchoredPosition = new Vector2(nXCoord + nStep*(Timeline.Instance.Time - kDateTime).Days, 
													                                                m_kTimePositionerRectTransform.anchoredPosition.y);
    }

    /// <summary>
    /// nId indexes the list that matches the current mode and role. bNoClick marks a programmatic
    /// selection, so it doesn't count toward the double-click.
    /// </summary>
    public void showEmployeeData(int nId, bool bNoClick = false)
    {
        // With a product selected, clicking the same row twice in a row toggles that employee's
        // assignment and resets the click memory.
        if (!bNoClick && m_kProduct != null)
        {
            if (m_nLastClicked == nId)
            {
                onAssignEmployeeToProject();
                m_nLastClicked = -1;
                return;
            }
            else
                m_nLastClicked = nId;
        }

        // Free mode indexes the fresh free list of the current role; an index past its end throws,
        // and the callers that pass 0 catch this.
        if (m_bShowFreeEmployees) // showing only free employees
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
                m_kEmployee = GameData.Instance.freeProgrammers()[nId];
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
                m_kEmployee = GameData.Instance.freeGraphicArtists()[nId];
            }
            else
            {
                m_kEmployee = GameData.Instance.freeSoundDesigner()[nId];
            }

        }
        else if (m_kProduct != null) // showing employees in project
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
				// An empty list leaves m_kEmployee unchanged, so the previously shown employee is
				// displayed again.
				if(m_kProduct.Programmers.Count != 0)
                	m_kEmployee = m_kProduct.Programmers[nId];
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
				if(m_kProduct.GraphicArtist.Count != 0)
                	m_kEmployee = m_kProduct.GraphicArtist[nId];
            }
            else
            {
				if(m_kProduct.SoundDesigner.Count != 0)
                	m_kEmployee = m_kProduct.SoundDesigner[nId];
            }
        }
        else
        {
            // With no product and not in free mode there is nothing to show, so the pane is left
            // as it is.
            return; // there are no employees in project
        }

        m_kGuiHelper.addEmployeeProperties(m_kEmployee);

        // Assigning is only possible once a product is selected.
        if (m_kProduct != null)
        {
            m_kAssingToProjectButton.interactable = true;
        }
    }

    /// <summary>
    /// Toggles m_kEmployee on m_kProduct. A free employee is added to the role list if there is
    /// room; an assigned one is removed. Afterwards the lists, counters and product state are
    /// refreshed.
    /// </summary>
    public void onAssignEmployeeToProject()
    {
        if (m_kEmployee == null || m_kProduct == null)
        {
            return;
        }
        m_nLastClicked = -1;

        if (m_kEmployee.InProject == false)
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
                try
                {
                    // A full role list ends the call with no change at all, not even a UI refresh.
                    if (m_kProduct.Programmers.Count >= m_kProduct.MaxProgrammer)
                        return;
                    // The cast throws if the shown employee isn't of the filtered role; the catch
                    // then ends the call silently.
                    m_kProduct.Programmers.Add((Programmer)m_kEmployee);
                }
                catch
                {
                    return;
                }
                // Joining a project raises Happiness by 0.1; removal lowers it by the same amount.
                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
                try
                {
                    if (m_kProduct.GraphicArtist.Count >= m_kProduct.MaxGraphicArtists)
                        return;
                    m_kProduct.GraphicArtist.Add((GraphicArtist)m_kEmployee);
                }
                catch
                {
                    return;
                }
                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner)
            {
                try
                {
                    if (m_kProduct.SoundDesigner.Count >= m_kProduct.MaxSoundDesigner)
                        return;
                    m_kProduct.SoundDesigner.Add((SoundDesigner)m_kEmployee);
                }
                catch
                {
                    return;
                }
                m_kEmployee.Happiness += 0.1f;
                m_kEmployee.InProject = true;
                m_kAssingToProjectButton.interactable = false;
            }
        }
        else if (m_kEmployee.InProject == true)
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
                // Builds a new list that skips the shown employee, matched by reference, instead
                // of removing during the foreach. The product's list is then replaced by the new
                // one.
                List<Programmer> kProgrammers = new List<Programmer>();
                foreach (Programmer kProg in m_kProduct.Programmers)
                {
                    if (m_kEmployee == kProg)
                    {
                        kProg.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                        continue;
                    }
                    kProgrammers.Add(kProg);
                }
                m_kProduct.Programmers = kProgrammers;
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
                List<GraphicArtist> kArtists = new List<GraphicArtist>();
                foreach (GraphicArtist kArtist in m_kProduct.GraphicArtist)
                {
                    if (m_kEmployee == kArtist)
                    {
                        kArtist.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                        continue;
                    }
                    kArtists.Add(kArtist);
                }
                m_kProduct.GraphicArtist = kArtists;

            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.SoundDesigner)
            {
                List<SoundDesigner> kDesigner = new List<SoundDesigner>();
                foreach (SoundDesigner kDesign in m_kProduct.SoundDesigner)
                {
                    if (m_kEmployee == kDesign)
                    {
                        kDesign.InProject = false;
                        m_kEmployee.Happiness -= 0.1f;
                        m_kAssingToProjectButton.interactable = false;
                        continue;
                    }
                    kDesigner.Add(kDesign);
                }
                m_kProduct.SoundDesigner = kDesigner;
            }
        }
        // Refreshes the detail pane and the project's time estimate for this role before the list
        // is rebuilt.
        m_kGuiHelper.addEmployeeProperties(m_kEmployee);
        m_kProjectScrollList.updateProjectTime(m_kProduct, (int)m_eScrollListEmployees);

        // Saving assigned project
        if (m_kEmployee != null)
            m_kEmployee.AssignedProject = m_kProduct.Name;
        
        // recreate scrollist with updated employee info
        createScrollList();

        // Counters read as count and maximum, for example "3  /  10".
        m_kGuiHelper.m_kProgrammerInt.text = m_kProduct.Programmers.Count + "  /  " + m_kProduct.MaxProgrammer;
        m_kGuiHelper.m_kGraphicArtistInt.text = m_kProduct.GraphicArtist.Count + "  /  " + m_kProduct.MaxGraphicArtists;
        m_kGuiHelper.m_kSoundDesignerInt.text = m_kProduct.SoundDesigner.Count + "  /  " + m_kProduct.MaxSoundDesigner;
        // The detail pane is cleared, so the next action needs a new row selection.
        m_kGuiHelper.resetEmployeeData();

        // For a running or paused product, staffing is checked again, so removals can pause it and
        // additions can resume it.
        if (m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase || m_kProduct.State == State.Paused)
        {
            // The minimum staff is a tenth of the maximum, rounded down, but at least 1 when the
            // maximum is positive. Examples: max 25 needs 2, max 7 needs 1, max 0 needs 0.
            int nNumOfProgrammers = m_kProduct.MaxProgrammer > 0 ? (m_kProduct.MaxProgrammer / 10 < 1 ? 1 : m_kProduct.MaxProgrammer / 10) : 0;
            int nNumOfArtists = m_kProduct.MaxGraphicArtists > 0 ? (m_kProduct.MaxGraphicArtists / 10 < 1 ? 1 : m_kProduct.MaxGraphicArtists / 10) : 0;
            int nNumOfDesigners = m_kProduct.MaxSoundDesigner > 0 ? (m_kProduct.MaxSoundDesigner / 10 < 1 ? 1 : m_kProduct.MaxSoundDesigner / 10) : 0;

            // Understaffing pauses the product and records the pause date from the timeline.
            if (m_kProduct.Programmers.Count < nNumOfProgrammers || m_kProduct.GraphicArtist.Count < nNumOfArtists || m_kProduct.SoundDesigner.Count < nNumOfDesigners)
            {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have not selected enough developers!"));
                m_kProduct.State = State.Paused;
                m_kProduct.PauseProductionDate = Timeline.Instance.Time;
            }
            else if (m_kProduct.Programmers.Count >= nNumOfProgrammers
                    && m_kProduct.GraphicArtist.Count >= nNumOfArtists
                    && m_kProduct.SoundDesigner.Count >= nNumOfDesigners)
            {
                // With enough staff the product resumes, in beta or in production according to
                // InBetaPhase.
                if (m_kProduct.InBetaPhase)
                {
                    m_kProduct.State = State.BetaPhase;
                }
                else
                {
                    m_kProduct.State = State.Production;
                }
            }
        }
    }

    /// <summary>
    /// 0 selects programmers, 1 graphic artists and any other value sound designers. The button of
    /// the active role is disabled to mark it.
    /// </summary>
    public void changeScrollListEmployees(int nEmployee)
    {
        m_kProgrammerButton.interactable = true;
        m_kGraphicArtistsButton.interactable = true;
        m_kSoundDesignerButton.interactable = true;

        if (nEmployee == 0)
        {
            m_eScrollListEmployees = EmployeeScrollListState.Programmer;
            m_kProgrammerButton.interactable = false;
        }
        else if (nEmployee == 1)
        {
            m_eScrollListEmployees = EmployeeScrollListState.GraphicArtists;
            m_kGraphicArtistsButton.interactable = false;
        }
        else
        {
            m_eScrollListEmployees = EmployeeScrollListState.SoundDesigner;
            m_kSoundDesignerButton.interactable = false;
        }

        m_kGuiHelper.resetEmployeeData();
        createScrollList();

        // Selects and highlights the first row without counting it as a click.
        try
        {
            showEmployeeData(0, true);
            m_kScrollList.highlightRow(0);
        }
        catch{} //Ignore if list is empty
    }

    /// <summary>
    /// Lists every employee of the selected product via getEmployees, whatever their role. Row
    /// clicks still go through showEmployeeData, which reads indexes by the current mode and role.
    /// </summary>
    public void showEmployeesInProject()
    {
        if (m_kProduct == null)
        {
            return;
        }

        if (m_kScrollList != null)
        {
            m_kScrollList.clear();
        }

        List<Employee> kEmployees = m_kProduct.getEmployees();

        m_kScrollList = new EmployeeScrollList(kEmployees, m_kParentPanel, (int arg) =>
        {
            showEmployeeData(arg);
        });
    }

    public void freeEmployees()
    {
    }

    /// <summary>
    /// Only rebuilds the project list.
    /// </summary>
    public void releaseProduct()
    {
        createProjectScrollList();
    }

    /// <summary>
    /// Only updates the delete button label to match InBetaPhase; the product itself is not
    /// changed.
    /// </summary>
    public void startBeta()
    {
        if (m_kProduct == null)
        {
            return;
        }

        if (m_kProduct.InBetaPhase)
        {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Cancel beta");
        }
        else
        {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
        }
    }

    /// <summary>
    /// Opens the project panel on the current year with the start button enabled, builds both lists
    /// and hides the HUD overview.
    /// </summary>
    public void onShowProjectsPanel()
    {
        if (!bBlockProject)
        {
            m_nYear = Timeline.Instance.Year;
            m_kStartProjectPanel.SetActive(true);
            kBtnProject_Start.interactable = true;

            m_kGuiHelper.initTextLabels();

            createScrollList();
            try
            {
                showEmployeeData(0, true);
                m_kScrollList.highlightRow(0);
            }
            catch{} // Ignore if list is empty

            createProjectScrollList();

            Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
        }
    }

    /// <summary>
    /// Clears the old rows, then builds the list for the current mode and role. In project mode
    /// with no product, the old list is only cleared.
    /// </summary>
    private void createScrollList()
    {
        if (m_kScrollList != null)
        {
            m_kScrollList.clear();
        }

        if (m_bShowFreeEmployees) // showing only free employees
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeProgrammers(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeGraphicArtists(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }
            else
            {
                m_kScrollList = new EmployeeScrollList(GameData.Instance.freeSoundDesigner(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }

        }
        else if (m_kProduct != null) // showing employees in project
        {
            if (m_eScrollListEmployees == EmployeeScrollListState.Programmer)
            {
                m_kScrollList = new EmployeeScrollList(m_kProduct.workingProgrammers(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }
            else if (m_eScrollListEmployees == EmployeeScrollListState.GraphicArtists)
            {
                m_kScrollList = new EmployeeScrollList(m_kProduct.workingGraphicArtists(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }
            else
            {
                m_kScrollList = new EmployeeScrollList(m_kProduct.workingSoundDesigner(), m_kParentPanel, (int arg) =>
                {
                    showEmployeeData(arg);
                });
            }
        }
    }

    /// <summary>
    /// Switches to free employees; the action button now assigns.
    /// </summary>
    public void onFreeEmployees()
    {
        m_bShowFreeEmployees = true;
        m_kFreeEmployeesButton.interactable = false;
        m_kInProjectButton.interactable = true;
        m_kAssingToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Assign to the project");
        createScrollList();
    }

    /// <summary>
    /// Switches to the selected product's employees; the same action button now removes.
    /// </summary>
    public void onEmployeesInProject()
    {
        m_bShowFreeEmployees = false;
        m_kFreeEmployeesButton.interactable = true;
        m_kInProjectButton.interactable = false;
        m_kAssingToProjectButton.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Remove from project");

        createScrollList();
    }

    /// <summary>
    /// Games are added before engines, so the row order is all games, then all engines.
    /// </summary>
    private void createProjectScrollList()
    {
        // Reset old displayed items
        if (m_kProjectScrollList != null)
        {
            m_kProjectScrollList.clear();
        }

        // Combine games and engines to show it in scroll list
        List<Product> games = new List<Product>();
        for (int i = 0; i < GameData.Instance.Games.Count; i++)
        {
            games.Add(GameData.Instance.Games[i]);
        }
        for (int i = 0; i < GameData.Instance.Engines.Count; i++)
        {
            games.Add(GameData.Instance.Engines[i]);
        }

        m_kProjectScrollList = new ProjectScrollList(games, m_kProjectListParent, (Product arg) =>
         {
             onProject(arg);
         });
    }

    // Show productinformation when hovering a product in the scroll list
    private void onProject(Product kProduct)
    {
        // Running products (Production or BetaPhase) can't be restaffed or started from here;
        // paused and other products can.
        m_kProduct = kProduct;
        if (m_kProduct.InBetaPhase)
        {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Cancel beta");
        }
        else
        {
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
        }

        if (m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase)
        {
            m_kAssingToProjectButton.interactable = false;
            kBtnProject_Start.interactable = false;
        }
        else
        {
            m_kAssingToProjectButton.interactable = true;
            kBtnProject_Start.interactable = true;
        }

        m_kGuiHelper.m_kProgrammerInt.text = kProduct.Programmers.Count + "  /  " + kProduct.MaxProgrammer;
        m_kGuiHelper.m_kGraphicArtistInt.text = kProduct.GraphicArtist.Count + "  /  " + kProduct.MaxGraphicArtists;
        m_kGuiHelper.m_kSoundDesignerInt.text = kProduct.SoundDesigner.Count + "  /  " + kProduct.MaxSoundDesigner;

        // Rebuilds the employee list, because in project mode it depends on the selected product.
        createScrollList();
    }

    public override void hovered3dObject(int nIndex)
    {
        // hover door
        if (m_kStartProjectPanel.activeSelf || m_kPanelServer.activeSelf)
        {
            return;
        }

        // Plays the door opening forward; if the reverse is still running, CrossFade continues
        // from the current frame instead of restarting.
        if (nIndex == 0)
        {
            m_kDoorAnimation["Developer_Office_door_open_Animation"].speed = 1.0f;
            if (m_kDoorAnimation.IsPlaying("Developer_Office_door_open_Animation"))
            {
                m_kDoorAnimation.CrossFade("Developer_Office_door_open_Animation");
            }
            else
            {
                m_kDoorAnimation.Play("Developer_Office_door_open_Animation");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(11);
        }
    }

    public override void unHovered3dObject(int nIndex)
    {
        // unhover door
        if (nIndex == 0)
        {
            // Negative speed plays the opening backwards. When it is not playing, time is set to
            // the clip's end first, so the door closes from fully open.
            m_kDoorAnimation["Developer_Office_door_open_Animation"].speed = -1.0f;
            if (!m_kDoorAnimation.IsPlaying("Developer_Office_door_open_Animation"))
            {
                m_kDoorAnimation["Developer_Office_door_open_Animation"].time = m_kDoorAnimation["Developer_Office_door_open_Animation"].length;
                m_kDoorAnimation.Play("Developer_Office_door_open_Animation");
            }
            else
            {
                m_kDoorAnimation.CrossFade("Developer_Office_door_open_Animation");
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
        }
    }

    public override void on3dObject(int nIndex)
    {
        // door
        if (nIndex == 0)
        {
            // The door only leaves the scene when no panel is open and the office isn't blocked;
            // HUD coroutines are stopped before the Office scene loads.
            if (!m_kStartProjectPanel.activeSelf && !m_kPanelServer.activeSelf && !bBlockOffice)
            {
                Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
                // Load office scene
                Application.LoadLevel("Office");
            }
        }
    }

    public void onStartProject()
    {
        if (m_kProduct == null)
        {
            return;
        }

        // Same minimum staffing rule as in onAssignEmployeeToProject: a tenth of each maximum, at
        // least 1 when the maximum is positive.
        int nNumOfProgrammers = m_kProduct.MaxProgrammer > 0 ? (m_kProduct.MaxProgrammer / 10 < 1 ? 1 : m_kProduct.MaxProgrammer / 10) : 0;
        int nNumOfArtists = m_kProduct.MaxGraphicArtists > 0 ? (m_kProduct.MaxGraphicArtists / 10 < 1 ? 1 : m_kProduct.MaxGraphicArtists / 10) : 0;
        int nNumOfDesigners = m_kProduct.MaxSoundDesigner > 0 ? (m_kProduct.MaxSoundDesigner / 10 < 1 ? 1 : m_kProduct.MaxSoundDesigner / 10) : 0;

        // Products already in production or beta can't be started again; a paused product passes
        // and gets a new start date.
        if (m_kProduct == null || m_kProduct.State == State.Production || m_kProduct.State == State.BetaPhase)
        {
            return;
        }

        if (m_kProduct.Programmers.Count < nNumOfProgrammers || m_kProduct.GraphicArtist.Count < nNumOfArtists || m_kProduct.SoundDesigner.Count < nNumOfDesigners)
        {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have not selected enough developers!"));
            return;
        }

        m_kProduct.StartProductionDate = Timeline.Instance.Time;
        m_kProduct.State = State.Production;

        // Marks the product as started in the list and disables the start button against a second
        // start.
        m_kProjectScrollList.startProject(m_kProduct);
        kBtnProject_Start.interactable = false;
    }

    public void onDeleteProject()
    {
        if (m_kProduct == null)
        {
            return;
        }

        // For a beta product, this cancels the beta: the flag is cleared, the product goes to the
        // game manager's beta release and release() is called. Otherwise the product is released
        // and removed from GameData, and the employee list is rebuilt.
        if (m_kProduct.InBetaPhase)
        {
            m_kProduct.InBetaPhase = false;
            m_kGameManager.releaseProductInBetaPhase(m_kProduct);
            m_kProduct.release();
            m_kProduct = null;
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
            m_kAssingToProjectButton.interactable = false;
            createProjectScrollList();
        }
        else
        {
            m_kProduct.release();
            GameData.Instance.removeProduct(m_kProduct);

            m_kProduct = null;
            m_kDeleteProjectButtonText.text = Texts.DeveloperOffice("Delete project");
            m_kAssingToProjectButton.interactable = false;
            createProjectScrollList();
            createScrollList();
        }
    }

    public void onNextYear()
    {
        // Moves the displayed year one ahead and updates the match flag that Update uses to follow
        // the timeline.
        m_nYear++;
        if (m_nYear == Timeline.Instance.Year)
        {
            m_bYearsMatch = true;
        }
        else
        {
            m_bYearsMatch = false;
        }
        m_kGuiHelper.year(m_nYear);
    }
    public void onPreviousYear()
    {
        // Moves the displayed year one back; the view now stops following the timeline until the
        // years match again.
        m_nYear--;
        if (m_nYear == Timeline.Instance.Year)
        {
            m_bYearsMatch = true;
        }
        else
        {
            m_bYearsMatch = false;
        }

        m_kGuiHelper.year(m_nYear);
    }

    public override void onBack()
    {
        // Closes the topmost open panel: the project panel first, then the server panel with its
        // colliders restored. With no panel open it loads the Office scene. Nothing happens while
        // bBlockEscape is set.
        if (!bBlockEscape)
        {
            // If start project panel is shown, close the panel and display the canvas again
            if (m_kStartProjectPanel.activeSelf)
            {
                m_kStartProjectPanel.SetActive(false);
                Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(true);
            }
            else if(m_kPanelServer.activeSelf){
                m_kGuiHelper.deinitializeServer();

                m_kPanelServer.SetActive(false);
                setCollider(true);
                for(int i=0;i<m_kSubPanelServer.Length;i++){
                    m_kSubPanelServer[i].SetActive(false);
                }

                Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(true);
            }
            // Else load office scene
            else
            {
                Application.LoadLevel("Office");
            }
        }
    }

	// Change the sprite of the server button to give the impression that the server hardware is working
	IEnumerator changeServerSprites(){
		// Alternates the hover sprite between the _0 and _1 textures. State 0 is held for 0.1 to
		// 0.5 seconds and state 1 for 0.6 to 1.0 seconds. The loop never ends on its own.
		int nState = 0;
		while(true){
            Sprite kHoverSprite = Tools.loadRessource<Sprite>("Textures/DeveloperOffice/server_button_hover_" + nState);
            SpriteState kSpriteState = m_kServerButton.spriteState;
            kSpriteState.highlightedSprite = kHoverSprite;
            m_kServerButton.spriteState = kSpriteState;

			if(nState == 0){
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f,0.5f));
			}
			else{
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.6f,1.0f));
			}

			nState = (nState == 0) ? nState = 1 : nState = 0;
		}
	}

	public void onServer(int nID){

		// Before the year 2000 the server panels can't be opened; only a note is shown.
		if(Timeline.Instance.Year < 2000){
			m_kGameManager.Hud.showNote(Texts.DeveloperOffice("The toilet is out of order because it is clogged! #A plumber has been informed!"));
			return;
		}

		if(!bBlockServer){
			// Disables the scene colliders behind the panel, then shows only sub panel nID; nID
			// must be a valid index into m_kSubPanelServer.
			setCollider(false);
			m_kPanelServer.SetActive(true);
            for (int i = 0; i < m_kSubPanelServer.Length; i++)
            {
                m_kSubPanelServer[i].SetActive(false);
            }
            m_kSubPanelServer[nID].SetActive(true);

            m_kGuiHelper.initializeServer(nID);

			Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
		}
	}
}
