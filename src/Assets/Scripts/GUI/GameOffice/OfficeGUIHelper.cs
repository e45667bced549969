using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Office Gui Helper
/// 
/// Fills the office's panels (the PC: new product wizard, job portal and statistics; research, employees,
/// statistics, balance sheet, message log and the office settings) for the buttons of the Office scene.
/// </summary>
public class OfficeGUIHelper : MonoBehaviour {

    public GameObject kGoMonitor1;                      // The 1980 monitor (active before 2000)
    public GameObject kGoMonitor2;                      // The 2000 monitor (active from 2000)

    [Header("Job portal")]
    public EmployeeNode[] kEmployeePCNodes;             // (Array of) the applicants of the job portal

    [Header("Employee PopUp")]
    public bool bPatchPopUp;                            // The popup asks for a patch of a game

    [Header("Balance sheet")]
    public int nBalanceActiveYear;                      // The year the balance sheet shows

    #region Office

    public void changeLanguage()
    {
    }

    public void initializePC_Jobportal(int nID)
    {
    }

    public void deinitializePC_Jobportal()
    {
    }

    public void initializeEmployeePanel()
    {
    }

    public void deinitializeEmployeePanel()
    {
    }

    public void resetEmployeeData()
    {
    }

    public void addEmployeeProperties(Employee kEmployee)
    {
    }

    public void showPopUp(EmployeePopUpState eState, Employee kEmployee)
    {
    }

    public void onChangeTech(int nID)
    {
    }

    public void onStartResearching()
    {
    }

    public void onCancelResearch()
    {
    }

    public void onBuyResearch()
    {
    }

    public void deinitializeResearchPanel()
    {
    }

    public void initializeStatistics()
    {
    }

    public void deinitializieStatistics()
    {
    }

    public void initializeBalanceSheet(int nYear)
    {
    }

    public void initializeMessageLog()
    {
    }

    public void initializeFile()
    {
    }

    public void refreshFile()
    {
    }

    #endregion

    #region PC

    [Header("PC")]
    public Button kBtnPCStartGame;                      // Start: new game (or add-on)
    public Button kBtnPCStartEngine;                    // Start: new engine
    public Talmevia.uGUI.ComboBox kCbxPCStartGames;     // Start: a released game, the predecessor or the base of an add-on (item 0: none)
    public Toggle kTglPCStartAddOn;                     // Start: an add-on of that game instead of a new game
    public InputField kInputPCTitle;                    // Genre: the title of the game
    public Text kLbPCGenre;                             // Genre: the chosen genre
    public Text kLbPCGenreDesc;                         // Genre: its description
    public Text kLbPCGenrePopularity;                   // Genre: its popularity this year
    public Toggle kTglPCLicense;                        // Genre: the game uses the owned licence of the genre
    public Text kLbPCLicense;                           // Genre: the licence offer
    public Text[] akLbPCSkills;                         // Skills: stars of difficulty, speed, story and gameplay
    public Text kLbPCSkillPoints;                       // Skills: the skill points left
    public Button kBtnPCSkillsNext;                     // Skills: next
    public InputField kInputPCEngineName;               // Technology: the name of a new engine
    public Talmevia.uGUI.ComboBox kCbxPCEngine;         // Technology: the engine of the game (item 0: none)
    public Transform kPCTechnologyListParent;           // Technology: the technologies of the shown type
    public Transform kPCFeatureListParent;              // Technology/Features: the features of the chosen technologies
    public Transform kPCIncludedListParent;             // Technology: all the product includes
    public Text kLbPCPlatform;                          // Settings: the shown platform
    public Toggle[] akTglPCSystems;                     // Settings: its systems (on: chosen)
    public Text[] akLbPCSystems;                        // Settings: their names
    public Text[] akLbPCSettings;                       // Settings: systems, languages, resolution, budget, age rating, beta phase
    public Text[] akLbPCStaff;                          // ProjectOverview: planned programmers, graphic artists, sound designers
    public Text kLbPCDays;                              // ProjectOverview: the estimated days of development
    public Transform kPCStatsListParent;                // Stats: the products

    private List<Game> m_akPCReleasedGames;             // the games of the start page
    private Game m_kPCBaseGame;                         // the chosen released game
    private Game m_kPCGame;                             // the game or add-on in planning
    private Engine m_kPCEngine;                         // the engine in planning
    private bool m_bPCEngine;                           // an engine is planned
    private List<Engine> m_akPCEngines;                 // the engines a game can use
    private License m_kPCLicense;                       // the owned licence of the chosen genre
    private FeatureTechnology m_ePCTechnology;          // the shown technology type
    private TechScrollList m_kPCTechnologyList;
    private FeaturesScrollList m_kPCFeatureList;
    private IncludeFeaturesScrollList m_kPCIncludedList;
    private bool m_bPCSettingFeatures;                  // the feature toggles are set by the list, not by the player
    private ProductPlatform m_ePCPlatform;
    private List<string[]> m_aasPCSystems;              // the data of the shown systems
    private int[] m_anPCStaff;                          // the planned staff
    private bool m_bPCWatchingBlocks;
    private GameScrollList m_kPCStatsList;
    private int m_nPCStatsPage;
    private Game m_kPCPatchGame;                        // the game or box to patch
    private Box m_kPCPatchBox;

    public void initializePC_Start()
    {
        m_akPCReleasedGames = new List<Game>();
        kCbxPCStartGames.ClearItems();
        kCbxPCStartGames.AddItems("-");

        foreach (Game kGame in GameData.Instance.Games)
        {
            if ((int)kGame.State >= (int)State.Released && !m_akPCReleasedGames.Exists(o => o.Name == kGame.Name))
            {
                m_akPCReleasedGames.Add(kGame);
                kCbxPCStartGames.AddItems(kGame.Name);
            }
        }

        kTglPCStartAddOn.isOn = false;

        if (!m_bPCWatchingBlocks)
            StartCoroutine(watchPC_Blocks());
    }

    // the missions lift the blocks of the PC's buttons one by one while the PC is open
    private IEnumerator watchPC_Blocks()
    {
        Office kOffice = GetComponent<Office>();
        m_bPCWatchingBlocks = true;

        while (kOffice.kPanelPC.activeSelf)
        {
            kBtnPCStartGame.interactable = !kOffice.bBlockPCNewGame;
            kBtnPCStartEngine.interactable = !kOffice.bBlockPCNewEngine;
            kInputPCTitle.interactable = !kOffice.bBlockPCGameTitle;
            kBtnPCSkillsNext.interactable = !kOffice.bBlockPCGameNext;
            yield return null;
        }

        m_bPCWatchingBlocks = false;
    }

    public void deinitializePC_Start()
    {
        kCbxPCStartGames.HideItems();
    }

    // true: a new game, false: an add-on of the chosen game
    public bool checkPC_Start()
    {
        int nGame = kCbxPCStartGames.SelectedIndex;
        m_kPCBaseGame = nGame > 0 && nGame <= m_akPCReleasedGames.Count ? m_akPCReleasedGames[nGame - 1] : null;

        return !kTglPCStartAddOn.isOn || m_kPCBaseGame == null;
    }

    public bool checkPC_Start_GameSuccessor()
    {
        return m_kPCBaseGame != null;
    }

    public void initializePC_Genre(bool bSuccessor)
    {
        m_bPCEngine = false;
        m_kPCGame = new Game(string.Empty);
        m_kPCGame.Stars = new int[4];
        m_kPCGame.Languages = 1;
        m_kPCGame.Resolution = 1;
        m_kPCGame.Budget = Budget.Low;
        m_kPCLicense = null;
        kTglPCLicense.isOn = false;
        kLbPCGenre.text = string.Empty;
        kLbPCGenreDesc.text = string.Empty;
        kLbPCGenrePopularity.text = string.Empty;

        if (bSuccessor)
        {
            m_kPCGame.Predecessor = m_kPCBaseGame;
            kInputPCTitle.text = m_kPCBaseGame.Name + " 2";
            initializePC_Genre_GenreDetails((int)m_kPCBaseGame.Genre, m_kPCBaseGame.License != null);
        }
        else
        {
            kInputPCTitle.text = Texts.Misc("143") + " " + (GameData.Instance.Games.Count + 1);
        }
    }

    public void deinitializePC_Genre()
    {
        m_kPCLicense = null;
        kTglPCLicense.isOn = false;
    }

    // shows the genre and the offer of an owned licence of it (bLicense: the licence is taken)
    public void initializePC_Genre_GenreDetails(int nGenreID, bool bLicense)
    {
        if (GetComponent<Office>().bBlockPCGameGenres || nGenreID < 1 || nGenreID > (int)Genre.Simulation)
            return;

        string sGenre = nGenreID.ToString();
        Parser kDescriptions = new Parser(Tools.loadRessource<TextAsset>("Localization/Genres/GenresDescriptions"), 6);
        Parser kData = new Parser(Tools.loadRessource<TextAsset>("Data/Genres/Genres"), 3);

        m_kPCGame.Genre = (Genre)nGenreID;
        kLbPCGenre.text = Texts.Genre(sGenre);
        kLbPCGenreDesc.text = kDescriptions.text(sGenre, GameData.Instance.Language + 1);
        kLbPCGenrePopularity.text = Texts.Office("Popularity") + ": " + pcPopularity(kData.text(sGenre, 1)) + " %";

        m_kPCLicense = GameData.Instance.Licenses.Find(o => o.bOwnThis && o.eGenre == m_kPCGame.Genre);
        kTglPCLicense.isOn = bLicense && m_kPCLicense != null;
        checkPC_Genre_LicenseDetails();
    }

    public bool checkPC_Genre()
    {
        if (GetComponent<Office>().bBlockPCSkillsNext)
            return false;

        string sTitle = kInputPCTitle.text.Trim();

        if (sTitle == string.Empty || m_kPCGame.Genre == Genre.None)
        {
            pcNote("Please choose a title and a genre for your game!");
            return false;
        }

        if (pcNameTaken(sTitle))
            return false;

        m_kPCGame.Name = sTitle;
        m_kPCGame.License = kTglPCLicense.isOn ? m_kPCLicense : null;
        return true;
    }

    // every frame of the genre page: the licence can be taken unless it is blocked
    public void checkPC_Genre_LicenseDetails()
    {
        kTglPCLicense.interactable = m_kPCLicense != null && !GetComponent<Office>().bBlockPCGameLicence;

        if (!kTglPCLicense.interactable)
            kTglPCLicense.isOn = false;

        if (m_kPCLicense == null)
            kLbPCLicense.text = Texts.Misc("55");
        else
            kLbPCLicense.text = Texts.Office("License") + ": " + m_kPCLicense.sName + ", " + Texts.Office("Popularity") + ": " + (int)(m_kPCLicense.fPopularity * 100) + " %";
    }

    public void initializePC_Skills(bool bAddOn)
    {
        if (bAddOn)
        {
            m_bPCEngine = false;
            m_kPCGame = newPC_AddOn(m_kPCBaseGame);
        }

        m_kPCGame.Stars = new int[4];
        showPC_Skills();
    }

    public void deinitializePC_Skills()
    {
        kLbPCSkillPoints.text = string.Empty;
    }

    // nValue stars more (or less) for the skill, as long as skill points are left
    public void checkPC_Skills(Skills eSkill, int nValue)
    {
        int nSkill = (int)eSkill - 1;

        if (nSkill < 0 || nSkill >= m_kPCGame.Stars.Length || m_kPCGame.Stars[nSkill] + nValue < 0)
            return;

        if (nValue > pcSkillPointsLeft())
        {
            pcNote("You have no skill points left!");
            return;
        }

        m_kPCGame.Stars[nSkill] += nValue;
        showPC_Skills();
        showPC_ProjectOverview();
    }

    public void initializePC_Technology(bool bEngine)
    {
        m_bPCEngine = bEngine;

        if (bEngine)
        {
            m_kPCEngine = new Engine(string.Empty);
            kInputPCEngineName.text = Texts.Office("Engine") + " " + (GameData.Instance.Engines.Count + 1);
        }
        else
        {
            m_kPCGame.Technologies.Clear();
            m_kPCGame.Engine = new Engine(string.Empty);
            m_akPCEngines = GameData.Instance.Engines.FindAll(o => o.State == State.Released);

            kCbxPCEngine.ClearItems();
            kCbxPCEngine.AddItems("-");
            foreach (Engine kEngine in m_akPCEngines)
                kCbxPCEngine.AddItems(kEngine.Name);
            kCbxPCEngine.OnSelectionChanged = onPC_Engine;
        }

        kInputPCEngineName.gameObject.SetActive(bEngine);
        kCbxPCEngine.gameObject.SetActive(!bEngine);
        initializePC_Technologies(FeatureTechnology.Graphic);
    }

    public void deinitializePC_Technology()
    {
        if (m_kPCTechnologyList != null)
            m_kPCTechnologyList.clear();
        if (m_kPCFeatureList != null)
            m_kPCFeatureList.clear();
        if (m_kPCIncludedList != null)
            m_kPCIncludedList.clear();

        m_kPCTechnologyList = null;
        m_kPCFeatureList = null;
        m_kPCIncludedList = null;
    }

    public void initializePC_Technologies(FeatureTechnology eTechnology)
    {
        m_ePCTechnology = eTechnology;

        List<string> asTechnologies = new List<string>();
        List<string> asChosen = new List<string>();
        List<string> asFeatures = new List<string>();
        List<string> asChosenFeatures = new List<string>();

        foreach (NewTechnology kTech in pcTechnologies())
        {
            bool bChosen = pcProduct().Technologies.Contains(kTech);

            if (!kTech.IsFeature)
            {
                asTechnologies.Add(pcName(kTech));
                if (bChosen)
                    asChosen.Add(pcName(kTech));
            }
            else if (pcProduct().Technologies.Exists(o => o.ID == kTech.ID.Split('+')[0]))
            {
                asFeatures.Add(pcName(kTech));
                if (bChosen)
                    asChosenFeatures.Add(pcName(kTech));
            }
        }

        deinitializePC_Technology();

        m_kPCTechnologyList = new TechScrollList(asTechnologies, kPCTechnologyListParent, (string arg) => { onPC_Technology(arg); }, true);
        m_kPCTechnologyList.changeBackground(asChosen, Tools.loadRessource<Sprite>(Defines.DeveloperOffice.SelectedScrollListBackgroundLight), Tools.loadRessource<Sprite>(Defines.DeveloperOffice.SelectedScrollListBackgroundDark));

        m_bPCSettingFeatures = true;
        m_kPCFeatureList = new FeaturesScrollList(asFeatures, kPCFeatureListParent, (string arg) => { onPC_Feature(arg); });
        m_kPCFeatureList.setActive(asChosenFeatures);
        m_bPCSettingFeatures = false;

        showPC_Included();
    }

    public bool checkPC_Technology()
    {
        if (!pcProduct().Technologies.Exists(o => !o.IsFeature))
        {
            pcNote("Please choose at least one technology!");
            return false;
        }

        return true;
    }

    public void initializePC_Settings()
    {
        initializePC_Settings_Platforms(ProductPlatform.PC);
    }

    public void deinitializePC_Settings()
    {
        m_aasPCSystems = null;
    }

    // shows the systems of the platform that are on the market
    public void initializePC_Settings_Platforms(ProductPlatform ePlatform)
    {
        PlatformData kPlatform = pcPlatformData(ePlatform);

        if (kPlatform == null)
            return;

        m_ePCPlatform = ePlatform;
        m_aasPCSystems = kPlatform.availableData();
        kLbPCPlatform.text = Texts.Office(ePlatform.ToString());

        for (int i = 0; i < akTglPCSystems.Length; i++)
        {
            akTglPCSystems[i].gameObject.SetActive(i < m_aasPCSystems.Count);

            if (i < m_aasPCSystems.Count)
            {
                int nSystem = Convert.ToInt32(m_aasPCSystems[i][0]);
                akLbPCSystems[i].text = kPlatform.getName(nSystem);
                akTglPCSystems[i].isOn = m_kPCGame.Platforms[(int)ePlatform].Contains(nSystem);
            }
        }

        showPC_Settings();
    }

    // the nID-th shown system is chosen or dropped
    public void selectPC_System(int nID)
    {
        if (m_aasPCSystems == null || nID < 1 || nID > m_aasPCSystems.Count || nID > akTglPCSystems.Length)
            return;

        int nSystem = Convert.ToInt32(m_aasPCSystems[nID - 1][0]);
        List<int> anSystems = m_kPCGame.Platforms[(int)m_ePCPlatform];

        if (anSystems.Contains(nSystem))
            anSystems.Remove(nSystem);
        else
            anSystems.Add(nSystem);

        akTglPCSystems[nID - 1].isOn = anSystems.Contains(nSystem);
        showPC_Settings();
    }

    public void selectPC_Languages(int nID)
    {
        if (nID >= 1 && nID <= 5)
            m_kPCGame.Languages = nID;
        showPC_Settings();
    }

    public void selectPC_Resolution(int nID)
    {
        if (nID >= 1 && nID <= Resolutions.High)
            m_kPCGame.Resolution = nID;
        showPC_Settings();
    }

    public void selectPC_Budget(int nID)
    {
        if (nID >= (int)Budget.Low && nID <= (int)Budget.High)
            m_kPCGame.Budget = (Budget)nID;
        showPC_Settings();
    }

    // the age rating: 0, 6, 12, 16 or 18
    public void selectPC_USK(int nID)
    {
        if (nID == 0 || nID == 6 || nID == 12 || nID == 16 || nID == 18)
            m_kPCGame.USK = nID;
        showPC_Settings();
    }

    // the days of the beta phase
    public void selectPC_Betaphase(int nID)
    {
        if (nID >= 0)
            m_kPCGame.BetaTest = nID;
        showPC_Settings();
    }

    public void initializePC_ProjectOverview()
    {
        m_anPCStaff = new int[3];
        showPC_ProjectOverview();
    }

    // nValue more (or less) planned employees of a kind: 0 programmers, 1 graphic artists, 2 sound designers
    public void checkPC_ProjectOverview(int nEmployeeType, int nValue)
    {
        if (m_anPCStaff == null || nEmployeeType < 0 || nEmployeeType >= m_anPCStaff.Length)
            return;

        m_anPCStaff[nEmployeeType] = Mathf.Max(m_anPCStaff[nEmployeeType] + nValue, pcMinimumStaff()[nEmployeeType]);
        showPC_ProjectOverview();
    }

    public bool finishPC_Game()
    {
        int nSystems = 0;
        foreach (List<int> anSystems in m_kPCGame.Platforms.Values)
            nSystems += anSystems.Count;

        if (nSystems == 0)
        {
            pcNote("Please choose at least one system!");
            return false;
        }

        planPC_Product(m_kPCGame);
        GameData.Instance.Games.Add(m_kPCGame);
        m_kPCGame = null;
        return true;
    }

    public bool finishPC_Engine()
    {
        string sName = kInputPCEngineName.text.Trim();

        if (sName == string.Empty || pcNameTaken(sName) || !checkPC_Technology())
            return false;

        m_kPCEngine.Name = sName;
        m_kPCEngine.Desc = GameData.Instance.CompanyName;
        m_kPCEngine.SelfDevelopment = true;
        planPC_Product(m_kPCEngine);
        GameData.Instance.Engines.Add(m_kPCEngine);
        m_kPCEngine = null;
        m_bPCEngine = false;
        return true;
    }

    public bool finishPC_AddOn()
    {
        AddOn kAddOn = new AddOn(m_kPCGame.Name);
        kAddOn.BaseGame = m_kPCBaseGame;
        kAddOn.Stars = m_kPCGame.Stars;
        GameData.Instance.AddOns.Add(kAddOn);
        m_kPCBaseGame.AddOnCount++;

        planPC_Product(m_kPCGame);
        GameData.Instance.Games.Add(m_kPCGame);
        m_kPCGame = null;
        return true;
    }

    // the products with their state, score and bugs: nID 1 boxes, 2 games, 3 engines
    public void initializePC_Stats(int nID)
    {
        deinitializePC_Stats();
        m_nPCStatsPage = nID;

        Action<string> kSelect = (string arg) => { m_kPCStatsList.setActive(arg); };
        Action<string> kPatch = (string arg) => { onPC_Patch(arg); };

        if (nID == 1)
            m_kPCStatsList = new GameScrollList(GameData.Instance.Boxes, kPCStatsListParent, kSelect, kPatch);
        else if (nID == 2)
            m_kPCStatsList = new GameScrollList(GameData.Instance.Games, kPCStatsListParent, kSelect, kPatch);
        else if (nID == 3)
            m_kPCStatsList = new GameScrollList(GameData.Instance.Engines, kPCStatsListParent, kSelect, kPatch);
    }

    public void deinitializePC_Stats()
    {
        if (m_kPCStatsList != null)
            m_kPCStatsList.clear();

        m_kPCStatsList = null;
    }

    // the player said yes to the patch of the picked game or box
    public void patchGame()
    {
        if (m_kPCPatchGame != null)
            m_kPCPatchGame.patch();
        else if (m_kPCPatchBox != null)
            m_kPCPatchBox.patch();

        m_kPCPatchGame = null;
        m_kPCPatchBox = null;

        if (GetComponent<Office>().kPanelPC_Stats.activeSelf)
            initializePC_Stats(m_nPCStatsPage);
    }

    // "row-type" of the stats list: 0 box, 1 game
    private void onPC_Patch(string sProduct)
    {
        int nRow = Convert.ToInt32(sProduct.Split('-')[0]);
        int nType = Convert.ToInt32(sProduct.Split('-')[1]);

        m_kPCPatchBox = nType == 0 ? GameData.Instance.Boxes[nRow] : null;
        m_kPCPatchGame = nType == 1 ? GameData.Instance.Games[nRow] : null;
        showPopUp(EmployeePopUpState.Patch, null);
    }

    // an add-on: the base game's settings and technologies, new skills
    private Game newPC_AddOn(Game kBase)
    {
        Game kAddOn = new Game(kBase.Name + " " + Texts.Office("Add-on") + " " + (kBase.AddOnCount + 1));
        kAddOn.Predecessor = kBase;
        kAddOn.Genre = kBase.Genre;
        kAddOn.License = kBase.License;
        kAddOn.Engine = kBase.Engine;
        kAddOn.Technologies = new List<NewTechnology>(kBase.Technologies);
        foreach (KeyValuePair<int, List<int>> kPlatform in kBase.Platforms)
            kAddOn.Platforms[kPlatform.Key] = new List<int>(kPlatform.Value);
        kAddOn.Languages = kBase.Languages;
        kAddOn.Resolution = kBase.Resolution;
        kAddOn.Budget = kBase.Budget;
        kAddOn.USK = kBase.USK;
        return kAddOn;
    }

    // the planned staff goes with the product into the developer office's project list
    private void planPC_Product(Product kProduct)
    {
        int[] anMinimum = pcMinimumStaff();

        kProduct.MinProgrammer = anMinimum[0];
        kProduct.MinGraphicArtists = anMinimum[1];
        kProduct.MinSoundDesigner = anMinimum[2];
        kProduct.MaxProgrammer = m_anPCStaff[0];
        kProduct.MaxGraphicArtists = m_anPCStaff[1];
        kProduct.MaxSoundDesigner = m_anPCStaff[2];
        kProduct.State = State.Planned;
    }

    private Product pcProduct()
    {
        return m_bPCEngine ? (Product)m_kPCEngine : m_kPCGame;
    }

    // the owned technologies and features of the shown type, and those of the game's engine
    private List<NewTechnology> pcTechnologies()
    {
        List<NewTechnology> akTechnologies = GameData.Instance.Researched.FindAll(o => o.Own);

        if (!m_bPCEngine)
            akTechnologies.AddRange(m_kPCGame.Engine.Technologies.FindAll(o => !akTechnologies.Exists(p => p.ID == o.ID)));

        return akTechnologies.FindAll(o => o.TechnologyType == m_ePCTechnology);
    }

    // a feature's id is "technology+feature"
    private string pcName(NewTechnology kTech)
    {
        return Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID.Split('+')[kTech.ID.Split('+').Length - 1]);
    }

    private void onPC_Engine(int nEngine)
    {
        m_kPCGame.Engine = nEngine > 0 ? m_akPCEngines[nEngine - 1] : new Engine(string.Empty);
        m_kPCGame.Technologies.Clear();
        initializePC_Technologies(m_ePCTechnology);
        showPC_ProjectOverview();
    }

    // a technology is chosen or dropped (with its features)
    private void onPC_Technology(string sTechnology)
    {
        NewTechnology kTech = pcTechnologies().Find(o => !o.IsFeature && pcName(o) == sTechnology);

        if (kTech == null)
            return;

        if (pcProduct().Technologies.Contains(kTech))
            pcProduct().Technologies.RemoveAll(o => o == kTech || o.ID.Split('+')[0] == kTech.ID);
        else
            pcProduct().Technologies.Add(kTech);

        initializePC_Technologies(m_ePCTechnology);
        showPC_ProjectOverview();
    }

    private void onPC_Feature(string sFeature)
    {
        if (m_bPCSettingFeatures)
            return;

        NewTechnology kFeature = pcTechnologies().Find(o => o.IsFeature && pcName(o) == sFeature && pcProduct().Technologies.Exists(p => p.ID == o.ID.Split('+')[0]));

        if (kFeature == null)
            return;

        if (!pcProduct().Technologies.Remove(kFeature))
            pcProduct().Technologies.Add(kFeature);

        showPC_Included();
        showPC_ProjectOverview();
    }

    private void showPC_Included()
    {
        if (m_kPCIncludedList != null)
            m_kPCIncludedList.clear();

        m_kPCIncludedList = null;
        List<string> asIncluded = pcProduct().Technologies.ConvertAll(o => pcName(o));

        if (asIncluded.Count != 0)
        {
            m_kPCIncludedList = new IncludeFeaturesScrollList(asIncluded[0], kPCIncludedListParent);
            m_kPCIncludedList.add(asIncluded.GetRange(1, asIncluded.Count - 1));
        }
    }

    private void showPC_Skills()
    {
        for (int i = 0; i < akLbPCSkills.Length && i < m_kPCGame.Stars.Length; i++)
            akLbPCSkills[i].text = Texts.Office(((Skills)(i + 1)).ToString()) + ": " + m_kPCGame.Stars[i];

        kLbPCSkillPoints.text = Texts.Office("Skill points") + ": " + pcSkillPointsLeft();
    }

    private int pcSkillPointsLeft()
    {
        int nPoints = GameData.Instance.Difficulty == Difficulty.Hard ? Defines.GameSettings.HardAvailableGameSkillPoints : Defines.GameSettings.EasyAvailableGameSkillPoints;

        foreach (int nStars in m_kPCGame.Stars)
            nPoints -= nStars;

        return nPoints;
    }

    private void showPC_Settings()
    {
        string sSystems = string.Empty;

        foreach (KeyValuePair<int, List<int>> kPlatform in m_kPCGame.Platforms)
            foreach (int nSystem in kPlatform.Value)
                sSystems += (sSystems == string.Empty ? string.Empty : ", ") + pcPlatformData((ProductPlatform)kPlatform.Key).getName(nSystem);

        akLbPCSettings[0].text = Texts.Misc("141") + ": " + sSystems;
        akLbPCSettings[1].text = Texts.Office("Languages") + ": " + m_kPCGame.Languages;
        akLbPCSettings[2].text = Texts.Office("Resolution") + ": " + m_kPCGame.Resolution;
        akLbPCSettings[3].text = Texts.Office("Budget") + ": " + Texts.Office(m_kPCGame.Budget.ToString());
        akLbPCSettings[4].text = Texts.Office("Age rating") + ": " + m_kPCGame.USK;
        akLbPCSettings[5].text = Texts.Misc("69") + ": " + m_kPCGame.BetaTest + " " + Texts.Office("days");
        showPC_ProjectOverview();
    }

    // the staff a project needs at least: programmers always, graphic artists and sound designers for a share of its technologies
    private int[] pcMinimumStaff()
    {
        int[] anMinimum = new int[] { 1, 0, 0 };

        foreach (NewTechnology kTech in pcProduct().Technologies)
        {
            if (kTech.ShareGraphic > 0)
                anMinimum[1] = 1;
            if (kTech.ShareSound > 0)
                anMinimum[2] = 1;
        }

        return anMinimum;
    }

    // the planned staff and the days of development ProjectTime estimates with it
    private void showPC_ProjectOverview()
    {
        if (m_anPCStaff == null || pcProduct() == null)
            return;

        int[] anMinimum = pcMinimumStaff();
        float fDays;

        for (int i = 0; i < m_anPCStaff.Length; i++)
            m_anPCStaff[i] = Mathf.Max(m_anPCStaff[i], anMinimum[i]);

        if (m_bPCEngine)
        {
            fDays = ProjectTime.calculate_ProductionDaysPlanning(new int[0], m_kPCEngine.Technologies, Budget.None, 0, 0, anMinimum, m_anPCStaff);
        }
        else
        {
            int nSystems = 0;
            foreach (List<int> anSystems in m_kPCGame.Platforms.Values)
                nSystems += anSystems.Count;

            fDays = ProjectTime.calculate_ProductionDaysPlanning(m_kPCGame.Stars, m_kPCGame.Technologies, m_kPCGame.Budget, m_kPCGame.Resolution, m_kPCGame.Languages,
                anMinimum, m_anPCStaff, true, nSystems, m_kPCGame.Engine.Name != string.Empty) + m_kPCGame.BetaTest;
        }

        akLbPCStaff[0].text = Texts.DeveloperOffice("Programmer") + ": " + m_anPCStaff[0];
        akLbPCStaff[1].text = Texts.DeveloperOffice("Graphic artist") + ": " + m_anPCStaff[1];
        akLbPCStaff[2].text = Texts.DeveloperOffice("Sound designer") + ": " + m_anPCStaff[2];
        kLbPCDays.text = Texts.Misc("122") + ": " + (int)fDays + " " + Texts.Office("days");
    }

    private PlatformData pcPlatformData(ProductPlatform ePlatform)
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        switch (ePlatform)
        {
            case ProductPlatform.PC: return kGameManager.Pc;
            case ProductPlatform.Console: return kGameManager.Console;
            case ProductPlatform.Handheld: return kGameManager.HandHeld;
            case ProductPlatform.Smartphone: return kGameManager.Smartphone;
            case ProductPlatform.Browser: return kGameManager.BrowserPlatform;
            case ProductPlatform.Arcade: return kGameManager.Arcade;
            default: return null;
        }
    }

    // the value of "year:value,..." for this year
    private static int pcPopularity(string sPopularity)
    {
        int nValue = 0;

        foreach (string sEntry in sPopularity.Split(','))
        {
            if (sEntry.Contains(":") && Timeline.Instance.Year >= Convert.ToInt32(sEntry.Split(':')[0]))
                nValue = Convert.ToInt32(sEntry.Split(':')[1]);
        }

        return nValue;
    }

    // the developer office and the employees find a project by its name
    private bool pcNameTaken(string sName)
    {
        if (GameData.Instance.Games.Exists(o => o.Name == sName) || GameData.Instance.Engines.Exists(o => o.Name == sName))
        {
            pcNote("This name is already taken!");
            return true;
        }

        return false;
    }

    private void pcNote(string sText)
    {
        Tools.findGameObject<GameManager>("GameManager").Hud.showNote(Texts.Office(sText));
    }

    #endregion
}
