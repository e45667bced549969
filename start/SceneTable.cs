// The start's scene and prefab tables: what Unity's scenes and prefabs would hold for the scripts. Each scene lists its
// objects as "path: Component, Component" ("!" before the path: inactive; "path @ x,y,z": its position), field links as "Type.field = path" (an array's
// elements: "path | path", where "path#3" stands for path0, path1, path2), array lengths as "Type.field # n". Components are found by name in the game's scripts and in the Unity stand-in; a name
// that is not in the build yet is passed over.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneTable
{
    public static readonly string[] Names =
    {
        "StartScene", "Office", "DeveloperOffice", "Bank", "Law", "Mall", "Home", "University", "AdvertisingAgency", "Production", "Exhibition"
    };

    private static readonly Dictionary<string, string> s_akScenes = new Dictionary<string, string>
    {
        { "StartScene", @"
            Main Camera: Camera
            Initializer: Initializer
            Sound: Sound
            GameManager: GameManager
            Status: Text
            !Map Canvas: Canvas
            Map: Map, MissionMap
            Map.m_kCanvas = Map Canvas
            Menu Canvas: Canvas, DontDestroyOnLoad
            Menu Canvas/Splash: Splash
            !Menu Canvas/Main Menu Panel
            Menu Canvas/Main Menu Panel/GoMainMenu
            !Menu Canvas/Main Menu Panel/GoGameMenu
            !Menu Canvas/Main Menu Panel/BtnResume: Button
            !Menu Canvas/Main Menu Panel/Options
            !Menu Canvas/Main Menu Panel/Quit
            !Menu Canvas/Main Menu Panel/Credits @ 0,-1,0
            Menu Canvas/Main Menu Panel/Chars
            !Menu Canvas/SubMenuBackground: Image
            !Menu Canvas/TutorialSettings
            !Menu Canvas/MissionSettings
            !Menu Canvas/GameSettings: GameSettingFunctions
            !Menu Canvas/GameSettings/Character1
            !Menu Canvas/SavePanel
            !Menu Canvas/LoadPanel
            !Menu Canvas/AlertPanel
            !Menu Canvas/LoadingScreen
            Menu Canvas/LoadingScreen/Progress: Image
            Menu Canvas/MainMenuScripts: MainMenuButtonFunctions, MainMenuHelper
            Menu Canvas/SettingScripts: MissionSettingFunctions
            GameManager.m_kMenuPanel = Menu Canvas/Main Menu Panel
            Splash.m_kMainMenuPanel = Menu Canvas/Main Menu Panel
            MainMenuButtonFunctions.m_kMainMenuPanel = Menu Canvas/Main Menu Panel
            MainMenuButtonFunctions.akSubPanels = Menu Canvas/Main Menu Panel/Options | Menu Canvas/Main Menu Panel/Quit
            MainMenuButtonFunctions.akSubMenus = Menu Canvas/TutorialSettings | Menu Canvas/MissionSettings | Menu Canvas/GameSettings
            MainMenuButtonFunctions.akBtnGamePanel = Menu Canvas/Main Menu Panel/GoGameMenu/BtnNew | Menu Canvas/Main Menu Panel/GoGameMenu/BtnLoad | Menu Canvas/Main Menu Panel/GoGameMenu/BtnSave
            MainMenuButtonFunctions.kImgSubMenuBackground = Menu Canvas/SubMenuBackground
            MainMenuButtonFunctions.m_kLoadingScreen = Menu Canvas/LoadingScreen
            MainMenuButtonFunctions.kCredits = Menu Canvas/Main Menu Panel/Credits
            MainMenuButtonFunctions.akLbCredits = Menu Canvas/Main Menu Panel/Credits/Line#35
            MainMenuButtonFunctions.m_kChars = Menu Canvas/Main Menu Panel/Chars
            MainMenuButtonFunctions.m_kVersionInfo = Menu Canvas/Main Menu Panel/Version
            MainMenuButtonFunctions.m_kSfxSlider = Menu Canvas/Main Menu Panel/Options/SFX
            MainMenuButtonFunctions.m_kMusicSlider = Menu Canvas/Main Menu Panel/Options/Music
            MainMenuButtonFunctions.kPanelSave = Menu Canvas/SavePanel
            MainMenuButtonFunctions.kSaveListParent = Menu Canvas/SavePanel/List
            MainMenuButtonFunctions.kNewSaveSlot = Menu Canvas/SavePanel/NewSlot
            MainMenuButtonFunctions.kNewSaveName = Menu Canvas/SavePanel/NewSlot/Name
            MainMenuButtonFunctions.kLbSaveHeader = Menu Canvas/SavePanel/Header
            MainMenuButtonFunctions.kLbSaveCount = Menu Canvas/SavePanel/Count
            MainMenuButtonFunctions.kBtnSave = Menu Canvas/SavePanel/BtnSave
            MainMenuButtonFunctions.kPanelLoad = Menu Canvas/LoadPanel
            MainMenuButtonFunctions.kLoadListParent = Menu Canvas/LoadPanel/List
            MainMenuButtonFunctions.kLbLoadHeader = Menu Canvas/LoadPanel/Header
            MainMenuButtonFunctions.kLbLoadCount = Menu Canvas/LoadPanel/Count
            MainMenuButtonFunctions.m_kAlertPanel = Menu Canvas/AlertPanel
            MainMenuButtonFunctions.m_kAlertImg = Menu Canvas/AlertPanel/Image
            MainMenuButtonFunctions.m_kAlertHeader = Menu Canvas/AlertPanel/Header
            MainMenuButtonFunctions.m_kAlertBody = Menu Canvas/AlertPanel/Body
            MainMenuButtonFunctions.m_akAlertBtn = Menu Canvas/AlertPanel/BtnOverwrite | Menu Canvas/AlertPanel/BtnOK | Menu Canvas/AlertPanel/BtnCancel
            MainMenuButtonFunctions.m_kAlertBtnVariable = Menu Canvas/AlertPanel/BtnOverwrite
            MainMenuHelper.akBtnTexts = Menu Canvas/Main Menu Panel/GoMainMenu/BtnTutorial | Menu Canvas/Main Menu Panel/GoMainMenu/BtnCampaign | Menu Canvas/Main Menu Panel/GoMainMenu/BtnEndless | Menu Canvas/Main Menu Panel/GoMainMenu/BtnOptions | Menu Canvas/Main Menu Panel/GoMainMenu/BtnCredits | Menu Canvas/Main Menu Panel/GoMainMenu/BtnQuit
            MainMenuHelper.kLbGameMenuHeader = Menu Canvas/Main Menu Panel/GoGameMenu/Header
            MainMenuHelper.akBtnLbGameMenu = Menu Canvas/Main Menu Panel/GoGameMenu/BtnNew | Menu Canvas/Main Menu Panel/GoGameMenu/BtnLoad | Menu Canvas/Main Menu Panel/GoGameMenu/BtnSave | Menu Canvas/Main Menu Panel/GoGameMenu/BtnMainMenu
            MainMenuHelper.m_kResumeButtonText = Menu Canvas/Main Menu Panel/BtnResume/Text
            MainMenuHelper.m_kLanguageComboBox = Menu Canvas/Main Menu Panel/Options/Language
            MainMenuHelper.m_kMonetarySystemComboBox = Menu Canvas/Main Menu Panel/Options/Currency
            MainMenuHelper.m_kResolutionComboBox = Menu Canvas/Main Menu Panel/Options/Resolution
            MainMenuHelper.m_kMessageSystemAll = Menu Canvas/Main Menu Panel/Options/AllMessages
            MainMenuHelper.m_kMessageSystemImportantOnly = Menu Canvas/Main Menu Panel/Options/ImportantMessages
            MainMenuHelper.m_kHelpSystem = Menu Canvas/Main Menu Panel/Options/HelpSystem
            MainMenuHelper.m_kAntiAliasingToggle = Menu Canvas/Main Menu Panel/Options/AntiAliasing
            MainMenuHelper.m_kSfxSlider = Menu Canvas/Main Menu Panel/Options/SFX
            MainMenuHelper.m_kMusicSlider = Menu Canvas/Main Menu Panel/Options/Music
            MainMenuHelper.m_kGameplaySettingsText = Menu Canvas/Main Menu Panel/Options/GameplaySettings
            MainMenuHelper.m_kGraphicSettingsText = Menu Canvas/Main Menu Panel/Options/GraphicSettings
            MainMenuHelper.m_kAudioSettingsText = Menu Canvas/Main Menu Panel/Options/AudioSettings
            MainMenuHelper.m_kSubTextLanguage = Menu Canvas/Main Menu Panel/Options/LanguageLabel
            MainMenuHelper.m_kSubTextMessageSystemHeader = Menu Canvas/Main Menu Panel/Options/MessagesLabel
            MainMenuHelper.m_kSubTextMessageSystem1 = Menu Canvas/Main Menu Panel/Options/AllMessages/Label
            MainMenuHelper.m_kSubTextMessageSystem2 = Menu Canvas/Main Menu Panel/Options/ImportantMessages/Label
            MainMenuHelper.m_kSubTextHelpSystemHeader = Menu Canvas/Main Menu Panel/Options/HelpSystemLabel
            MainMenuHelper.m_kSubTextHelpSystem = Menu Canvas/Main Menu Panel/Options/HelpSystem/Label
            MainMenuHelper.m_kSubTextMonetarySystem = Menu Canvas/Main Menu Panel/Options/CurrencyLabel
            MainMenuHelper.m_kSubTextResolution = Menu Canvas/Main Menu Panel/Options/ResolutionLabel
            MainMenuHelper.m_kSubTextAntiAliasing = Menu Canvas/Main Menu Panel/Options/AntiAliasingLabel
            MainMenuHelper.m_kSubTextAntiAliasingToogle = Menu Canvas/Main Menu Panel/Options/AntiAliasing/Label
            MainMenuHelper.m_kSubTextSFX = Menu Canvas/Main Menu Panel/Options/SfxLabel
            MainMenuHelper.m_kSubTextMusic = Menu Canvas/Main Menu Panel/Options/MusicLabel
            MainMenuHelper.kBtnLbSubPanelOption1 = Menu Canvas/Main Menu Panel/Quit/BtnYes
            MainMenuHelper.kBtnLbSubPanelOption2 = Menu Canvas/Main Menu Panel/Quit/BtnNo
            MainMenuHelper.m_kLbCompanyName = Menu Canvas/GameSettings/CompanyLabel
            MainMenuHelper.m_kLbCompanyLogo = Menu Canvas/GameSettings/LogoLabel
            MainMenuHelper.m_kLbStartyear = Menu Canvas/GameSettings/StartYearLabel
            MainMenuHelper.m_kLbDifficulty = Menu Canvas/GameSettings/DifficultyLabel
            MainMenuHelper.m_kLbStartyearContent = Menu Canvas/GameSettings/StartYear
            MainMenuHelper.m_kBtnLbHard = Menu Canvas/GameSettings/BtnHard
            MainMenuHelper.m_kBtnLbEasy = Menu Canvas/GameSettings/BtnEasy
            MainMenuHelper.akBtnLbBack = Menu Canvas/GameSettings/BtnBack | Menu Canvas/TutorialSettings/BtnBack | Menu Canvas/MissionSettings/BtnBack | Menu Canvas/SavePanel/BtnBack | Menu Canvas/LoadPanel/BtnBack
            MainMenuHelper.akBtnLbStart = Menu Canvas/GameSettings/BtnStart | Menu Canvas/TutorialSettings/BtnStart | Menu Canvas/MissionSettings/BtnStart
            MainMenuHelper.kBtnLbLoad = Menu Canvas/LoadPanel/BtnLoad
            MainMenuHelper.kBtnLbSave = Menu Canvas/SavePanel/BtnSave
            MainMenuHelper.m_kAlertBtnOK = Menu Canvas/AlertPanel/BtnOK
            MainMenuHelper.m_kAlertBtnOverwrite = Menu Canvas/AlertPanel/BtnOverwrite
            MainMenuHelper.m_kAlertBtnCancel = Menu Canvas/AlertPanel/BtnCancel
            MissionSettingFunctions.m_kTutorialSettingsPanel = Menu Canvas/TutorialSettings
            MissionSettingFunctions.m_kMissionsSettingsPanel = Menu Canvas/MissionSettings
            MissionSettingFunctions.kImgBackground = Menu Canvas/SubMenuBackground
            MissionSettingFunctions.m_kMainMenuPanel = Menu Canvas/Main Menu Panel
            MissionSettingFunctions.akMissionHeader = Menu Canvas/TutorialSettings/Header | Menu Canvas/MissionSettings/Header
            MissionSettingFunctions.akMissionTitle = Menu Canvas/TutorialSettings/Title | Menu Canvas/MissionSettings/Title
            MissionSettingFunctions.akMissionDesc = Menu Canvas/TutorialSettings/Description | Menu Canvas/MissionSettings/Description
            MissionSettingFunctions.m_kMissionButtons = Menu Canvas/TutorialSettings/Mission#5 | Menu Canvas/MissionSettings/Mission#20
            GameSettingFunctions.m_kLoadingScreen = Menu Canvas/LoadingScreen
            GameSettingFunctions.kImgBackground = Menu Canvas/SubMenuBackground
            GameSettingFunctions.m_kGameSettingsPanel = Menu Canvas/GameSettings
            GameSettingFunctions.m_kMainMenuPanel = Menu Canvas/Main Menu Panel
            GameSettingFunctions.m_akCharacters = Menu Canvas/GameSettings/Character0 | Menu Canvas/GameSettings/Character1
            GameSettingFunctions.m_kCompanyNameField = Menu Canvas/GameSettings/CompanyName
            GameSettingFunctions.m_kCompanyImage = Menu Canvas/GameSettings/Logo
            GameSettingFunctions.m_kEasyButton = Menu Canvas/GameSettings/BtnEasy
            GameSettingFunctions.m_kHardButton = Menu Canvas/GameSettings/BtnHard
            GameSettingFunctions.kBtnStartEndless = Menu Canvas/GameSettings/BtnStart
            GameSettingFunctions.m_kLbStartyear = Menu Canvas/GameSettings/StartYear
            GameSettingFunctions.m_kImgStartyearLock = Menu Canvas/GameSettings/StartYearLock
        " },
        { "Office", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Office Canvas: Canvas
            !Office Canvas/PC
            Office Canvas/PC/Browser/Start: Toggle
            Office Canvas/PC/Browser/Jobportal: Toggle
            Office Canvas/PC/Browser/Stats: Toggle
            !Office Canvas/PC/Start
            !Office Canvas/PC/Genre
            !Office Canvas/PC/Skills
            !Office Canvas/PC/Technology
            !Office Canvas/PC/Technology/Features
            !Office Canvas/PC/Settings
            !Office Canvas/PC/ProjectOverview
            !Office Canvas/PC/Jobportal
            !Office Canvas/PC/Stats
            Office Canvas/PC/Exit
            Office Canvas/PC/Start/Games: ComboBox
            Office Canvas/PC/Start/AddOn: Toggle
            Office Canvas/PC/Technology/EngineName: InputField
            Office Canvas/PC/Technology/Engine: ComboBox
            OfficeGUIHelper.kBtnPCStartGame = Office Canvas/PC/Start/BtnGame
            OfficeGUIHelper.kBtnPCStartEngine = Office Canvas/PC/Start/BtnEngine
            OfficeGUIHelper.kCbxPCStartGames = Office Canvas/PC/Start/Games
            OfficeGUIHelper.kTglPCStartAddOn = Office Canvas/PC/Start/AddOn
            OfficeGUIHelper.kInputPCTitle = Office Canvas/PC/Genre/Title
            OfficeGUIHelper.kLbPCGenre = Office Canvas/PC/Genre/Genre
            OfficeGUIHelper.kLbPCGenreDesc = Office Canvas/PC/Genre/Description
            OfficeGUIHelper.kLbPCGenrePopularity = Office Canvas/PC/Genre/Popularity
            OfficeGUIHelper.kTglPCLicense = Office Canvas/PC/Genre/License
            OfficeGUIHelper.kLbPCLicense = Office Canvas/PC/Genre/LicenseOffer
            OfficeGUIHelper.akLbPCSkills = Office Canvas/PC/Skills/Skill#4
            OfficeGUIHelper.kLbPCSkillPoints = Office Canvas/PC/Skills/Points
            OfficeGUIHelper.kBtnPCSkillsNext = Office Canvas/PC/Skills/BtnNext
            OfficeGUIHelper.kInputPCEngineName = Office Canvas/PC/Technology/EngineName
            OfficeGUIHelper.kCbxPCEngine = Office Canvas/PC/Technology/Engine
            OfficeGUIHelper.kPCTechnologyListParent = Office Canvas/PC/Technology/List
            OfficeGUIHelper.kPCFeatureListParent = Office Canvas/PC/Technology/Features/List
            OfficeGUIHelper.kPCIncludedListParent = Office Canvas/PC/Technology/Included
            OfficeGUIHelper.kLbPCPlatform = Office Canvas/PC/Settings/Platform
            OfficeGUIHelper.akTglPCSystems = Office Canvas/PC/Settings/System#7
            OfficeGUIHelper.akLbPCSystems = Office Canvas/PC/Settings/System#7
            OfficeGUIHelper.akLbPCSettings = Office Canvas/PC/Settings/Setting#6
            OfficeGUIHelper.akLbPCStaff = Office Canvas/PC/ProjectOverview/Staff#3
            OfficeGUIHelper.kLbPCDays = Office Canvas/PC/ProjectOverview/Days
            OfficeGUIHelper.kPCStatsListParent = Office Canvas/PC/Stats/List
            !Office Canvas/Research
            !Office Canvas/Employee
            Office Canvas/Employee/List
            !Office Canvas/PopUp
            !Office Canvas/Settings
            Office Canvas/Settings/WorkingType: ToggleGroup
            Office Canvas/Settings/WorkingType/Normal: Toggle
            Office Canvas/Settings/WorkingType/Overtime: Toggle
            Office Canvas/Settings/WorkingType/Crunch: Toggle
            Office Canvas/Settings/Bonus/Bonus1: Toggle
            Office Canvas/Settings/Bonus/Bonus2: Toggle
            Office Canvas/Settings/Bonus/Bonus3: Toggle
            !Office Canvas/Statistics
            !Office Canvas/MessageLog
            !Office Canvas/BalanceSheet
            !Mission Canvas
            Monitor1: Animation, UseObject
            Monitor2: Animation
            DoorDev: Animation, UseObject
            DoorResearch: Animation, UseObject
            Folder: Animation, UseObject
            Pendulum: Animation, UseObject
            Scripts: Office, OfficeGUIHelper, MissionOffice
            Office.kCanvasMission = Mission Canvas
            Office.akTglBrowser = Office Canvas/PC/Browser/Start | Office Canvas/PC/Browser/Jobportal | Office Canvas/PC/Browser/Stats
            Office.kPanelPC = Office Canvas/PC
            Office.kPanelPC_Start = Office Canvas/PC/Start
            Office.kPanelPC_Genre = Office Canvas/PC/Genre
            Office.kPanelPC_Skills = Office Canvas/PC/Skills
            Office.kPanelPC_Technology = Office Canvas/PC/Technology
            Office.kPanelPC_Technology_Features = Office Canvas/PC/Technology/Features
            Office.kPanelPC_Settings = Office Canvas/PC/Settings
            Office.kPanelPC_ProjectOverview = Office Canvas/PC/ProjectOverview
            Office.kPanelPC_Jobportal = Office Canvas/PC/Jobportal
            Office.kPanelPC_Stats = Office Canvas/PC/Stats
            Office.kPanelPC_Exit = Office Canvas/PC/Exit
            Office.kPanelResearch = Office Canvas/Research
            Office.kPanelEmployee = Office Canvas/Employee
            Office.kPanelPopUp = Office Canvas/PopUp
            Office.kPanelSettings = Office Canvas/Settings
            Office.kPanelStatistics = Office Canvas/Statistics
            Office.kPanelMessageLog = Office Canvas/MessageLog
            Office.kPanelBalanceSheet = Office Canvas/BalanceSheet
            Office.k3DObjectMonitor1 = Monitor1
            Office.k3DObjectMonitor2 = Monitor2
            Office.k3DObjectDoorDev = DoorDev
            Office.k3DObjectDoorResearch = DoorResearch
            Office.k3DObjectFolder = Folder
            Office.k3DObjectPendulum = Pendulum
            Office.m_kEmployeeListParent = Office Canvas/Employee/List
            Office.m_kFileToggleGroup = Office Canvas/Settings/WorkingType
            Office.m_kFileToggleGroup2 = Office Canvas/Settings/Bonus
            OfficeGUIHelper.kGoMonitor1 = Monitor1
            OfficeGUIHelper.kGoMonitor2 = Monitor2
        " },
        { "DeveloperOffice", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            DeveloperOffice Canvas: Canvas
            !DeveloperOffice Canvas/Projects
            DeveloperOffice Canvas/Projects/BtnAssign/Text: Text
            DeveloperOffice Canvas/Projects/BtnFree/Text: Text
            DeveloperOffice Canvas/Projects/BtnInProject/Text: Text
            DeveloperOffice Canvas/Projects/BtnProgrammer/Text: Text
            DeveloperOffice Canvas/Projects/BtnGraphicArtists/Text: Text
            DeveloperOffice Canvas/Projects/BtnSoundDesigner/Text: Text
            DeveloperOffice Canvas/Projects/BtnStart/Text: Text
            DeveloperOffice Canvas/Projects/BtnDelete/Text: Text
            !DeveloperOffice Canvas/Server
            DeveloperOffice Canvas/Server/BtnList1/Text: Text
            DeveloperOffice Canvas/Server/BtnList2/Text: Text
            DeveloperOffice Canvas/Server/BtnAntiVirus/Text: Text
            DeveloperOffice Canvas/Server/BtnActuality/Text: Text
            DeveloperOffice Canvas/Server/Shipping1/Text: Text
            DeveloperOffice Canvas/Server/Shipping2/Text: Text
            !Mission Canvas
            Door: Animation, UseObject
            DeveloperOffice: DeveloperOffice, MissionDevOffice
            DeveloperOfficeGuiHelper: DeveloperOfficeGuiHelper
            DeveloperOffice.m_kParentPanel = DeveloperOffice Canvas/Projects/Employees
            DeveloperOffice.m_kProjectListParent = DeveloperOffice Canvas/Projects/List
            DeveloperOffice.m_kStartProjectPanel = DeveloperOffice Canvas/Projects
            DeveloperOffice.m_kDoor = Door
            DeveloperOffice.m_kAssingToProjectButton = DeveloperOffice Canvas/Projects/BtnAssign
            DeveloperOffice.m_kFreeEmployeesButton = DeveloperOffice Canvas/Projects/BtnFree
            DeveloperOffice.m_kInProjectButton = DeveloperOffice Canvas/Projects/BtnInProject
            DeveloperOffice.m_kProgrammerButton = DeveloperOffice Canvas/Projects/BtnProgrammer
            DeveloperOffice.m_kGraphicArtistsButton = DeveloperOffice Canvas/Projects/BtnGraphicArtists
            DeveloperOffice.m_kSoundDesignerButton = DeveloperOffice Canvas/Projects/BtnSoundDesigner
            DeveloperOffice.kBtnProject_Start = DeveloperOffice Canvas/Projects/BtnStart
            DeveloperOffice.m_kDeleteProjectButtonText = DeveloperOffice Canvas/Projects/BtnDelete/Text
            DeveloperOffice.m_kTimePositionerRectTransform = DeveloperOffice Canvas/Projects/Today
            DeveloperOffice.m_kMissionCanvas = Mission Canvas
            DeveloperOffice.m_kPanelServer = DeveloperOffice Canvas/Server
            DeveloperOffice.m_kSubPanelServer = DeveloperOffice Canvas/Server/Shop | DeveloperOffice Canvas/Server/Server | DeveloperOffice Canvas/Server/Publisher
            DeveloperOfficeGuiHelper.m_kYearText = DeveloperOffice Canvas/Projects/Year
            DeveloperOfficeGuiHelper.m_akEmployeeInfoTexts = DeveloperOffice Canvas/Projects/Employee/Info#4
            DeveloperOfficeGuiHelper.m_kEmployeeStateText = DeveloperOffice Canvas/Projects/Employee/State
            DeveloperOfficeGuiHelper.m_akQualityImages = DeveloperOffice Canvas/Projects/Employee/Quality#5
            DeveloperOfficeGuiHelper.m_akSpeedImages = DeveloperOffice Canvas/Projects/Employee/Speed#5
            DeveloperOfficeGuiHelper.m_kHappiness = DeveloperOffice Canvas/Projects/Employee/Happiness
            DeveloperOfficeGuiHelper.m_kEmployeesInProjectButtonText = DeveloperOffice Canvas/Projects/BtnInProject/Text
            DeveloperOfficeGuiHelper.m_kAssignToProjectButtonText = DeveloperOffice Canvas/Projects/BtnAssign/Text
            DeveloperOfficeGuiHelper.m_kFreeEmployeesButtonText = DeveloperOffice Canvas/Projects/BtnFree/Text
            DeveloperOfficeGuiHelper.m_kProgrammerButtonText = DeveloperOffice Canvas/Projects/BtnProgrammer/Text
            DeveloperOfficeGuiHelper.m_kGraphicArtistsButtonText = DeveloperOffice Canvas/Projects/BtnGraphicArtists/Text
            DeveloperOfficeGuiHelper.m_kSoundDesignerButtonText = DeveloperOffice Canvas/Projects/BtnSoundDesigner/Text
            DeveloperOfficeGuiHelper.m_kStartProjectText = DeveloperOffice Canvas/Projects/BtnStart/Text
            DeveloperOfficeGuiHelper.m_kDeleteProjectText = DeveloperOffice Canvas/Projects/BtnDelete/Text
            DeveloperOfficeGuiHelper.m_kCrunchtimeText = DeveloperOffice Canvas/Projects/Crunchtime
            DeveloperOfficeGuiHelper.m_kProgrammerText = DeveloperOffice Canvas/Projects/Programmer
            DeveloperOfficeGuiHelper.m_kGraphicArtistText = DeveloperOffice Canvas/Projects/GraphicArtist
            DeveloperOfficeGuiHelper.m_kSoundDesignerText = DeveloperOffice Canvas/Projects/SoundDesigner
            DeveloperOfficeGuiHelper.m_kProgrammerInt = DeveloperOffice Canvas/Projects/Programmer/Count
            DeveloperOfficeGuiHelper.m_kGraphicArtistInt = DeveloperOffice Canvas/Projects/GraphicArtist/Count
            DeveloperOfficeGuiHelper.m_kSoundDesignerInt = DeveloperOffice Canvas/Projects/SoundDesigner/Count
            DeveloperOfficeGuiHelper.m_kTotalCost = DeveloperOffice Canvas/Projects/TotalCost
            DeveloperOfficeGuiHelper.m_kBtnServerScrollList1 = DeveloperOffice Canvas/Server/BtnList1
            DeveloperOfficeGuiHelper.m_kBtnServerScrollList2 = DeveloperOffice Canvas/Server/BtnList2
            DeveloperOfficeGuiHelper.m_kBtnServerUpdateAntiVirus = DeveloperOffice Canvas/Server/BtnAntiVirus
            DeveloperOfficeGuiHelper.m_kBtnServerUpdateActuality = DeveloperOffice Canvas/Server/BtnActuality
            DeveloperOfficeGuiHelper.m_kTglServerDetailShippingOption1 = DeveloperOffice Canvas/Server/Shipping1
            DeveloperOfficeGuiHelper.m_kTglServerDetailShippingOption2 = DeveloperOffice Canvas/Server/Shipping2
            DeveloperOfficeGuiHelper.m_kServerScrollListParent = DeveloperOffice Canvas/Server/List
            DeveloperOfficeGuiHelper.m_kTglsServerMain # 3
        " },
    };

    /// <summary>Prefab path -> its objects, as a scene's ("." is the prefab's root), links and array lengths.</summary>
    private static readonly Dictionary<string, string> s_akPrefabs = new Dictionary<string, string>
    {
        { "Prefabs/SharesScrollViewItem", ".: ShareListButton" },
        { "Prefabs/GoSaveEntry", ".: SaveEntry" },
        { "Prefabs/EmployeeListButton", ".: ListButton" },
        { "Prefabs/IncludeFeaturesListText", ".: IncludeFeatureListText" },
        { "Prefabs/LawEngineListButton", ".: LawEngineListButton" },
        { "Prefabs/LawLicenseListButton", ".: LawLicenseListButton" },
        { "Prefabs/GoMarketAnalysisEntry", ".: MarketAnalysisEntry" },
        { "Prefabs/GoMagazine", ".: MagazineEntry" },
        { "Prefabs/InfoLine", ".: InfoListButton" },
        { "Prefabs/GameListButton", ".: GameListButton, LayoutElement" },
        { "Prefabs/FinancialPanelEntry", @"
            .: FinancialListButton
            m_kButton/Text: Text
            FinancialListButton.m_kButton = m_kButton" },
        { "Prefabs/FeaturesListToggle", @"
            .: FeaturesListButton, Toggle
            FeaturesListButton.m_kButton = ." },
        { "Prefabs/Project List Button", @"
            .: ProjectListButton, Button
            Image Mask/Image: Image
            ProjectListButton.m_kButton = .
            ProjectListButton.m_kImage = Image Mask/Image" },
        { "Prefabs/GameStatsEntryOverview", @"
            .: GameStatsEntryOverview, LayoutElement
            kImgProductUSK/Text: Text
            GameStatsEntryOverview.kImgProductUSK = kImgProductUSK" },
        { "Prefabs/GameStatsEntry", @"
            .: GameStatsEntry
            kStatisticLine: Image
            GameStatsEntry.kStatisticLine = kStatisticLine
            GameStatsEntry.akLbOutgoingsSubHeader # 5
            GameStatsEntry.akLbOutgoingsContent # 5
            GameStatsEntry.akLbIncomeSubHeader # 4
            GameStatsEntry.akLbIncomeContent # 4
            GameStatsEntry.akLbDates1 # 12
            GameStatsEntry.akLbDates2 # 12" },
    };

    private const int DEFAULT_ARRAY_LENGTH = 10;

    public static void build(string sScene)
    {
        string sTable;
        if (!s_akScenes.TryGetValue(sScene, out sTable)) return;
        UnityEngine.Engine.BeginLoad();
        assemble(sTable, null, new List<GameObject>());
        UnityEngine.Engine.EndLoad();
    }

    public static GameObject buildPrefab(string sPath)
    {
        string sTable;
        if (!s_akPrefabs.TryGetValue(sPath, out sTable)) return null;
        GameObject goRoot = new GameObject(sPath.Substring(sPath.LastIndexOf('/') + 1));
        assemble(sTable, goRoot.transform, null);
        return goRoot;
    }

    // builds a table's objects under kRoot (a prefab; "." is its root) or as scene roots (akRoots)
    private static void assemble(string sTable, Transform kRoot, List<GameObject> akRoots)
    {
        List<GameObject> akInactive = new List<GameObject>();
        List<Component> akScripts = new List<Component>();
        Dictionary<string, string> akLinks = new Dictionary<string, string>();
        Dictionary<string, int> akLengths = new Dictionary<string, int>();
        Func<string, GameObject> find = sPath => sPath == "." ? kRoot.gameObject : create(sPath, kRoot, akRoots);
        foreach (string sLine in lines(sTable))
        {
            if (sLine.Contains(" = ")) { string[] a = sLine.Split(new[] { " = " }, 2, StringSplitOptions.None); akLinks[a[0].Trim()] = a[1].Trim(); continue; }
            if (sLine.Contains(" # ")) { string[] a = sLine.Split(new[] { " # " }, 2, StringSplitOptions.None); akLengths[a[0].Trim()] = int.Parse(a[1]); continue; }
            bool bInactive = sLine.StartsWith("!");
            string[] asParts = sLine.TrimStart('!').Split(new[] { ':' }, 2);
            string[] asPosition = asParts[0].Split('@');
            GameObject go = find(asPosition[0].Trim());
            if (asPosition.Length > 1)
            {
                float[] af = asPosition[1].Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                go.transform.position = new Vector3(af[0], af[1], af[2]);
            }
            if (bInactive) akInactive.Add(go);
            if (asParts.Length > 1) akScripts.AddRange(addComponents(go, asParts[1]));
        }
        foreach (Component k in akScripts) link(k, akLinks, find);
        foreach (Component k in akScripts)
        {
            Component kScript = k;
            Prefab.fill(k, f => { int n; return akLengths.TryGetValue(kScript.GetType().Name + "." + f.Name, out n) ? n : DEFAULT_ARRAY_LENGTH; });
        }
        foreach (GameObject go in akInactive) go.SetActive(false);
    }

    private static IEnumerable<string> lines(string s)
    {
        return s.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0);
    }

    private static GameObject create(string sPath, Transform kRoot, List<GameObject> akRoots)
    {
        Transform kParent = kRoot;
        GameObject go = null;
        foreach (string sName in sPath.Split('/'))
        {
            Transform k = kParent != null ? kParent.Find(sName) : akRoots.Select(g => g.transform).FirstOrDefault(t => t.name == sName);
            if (k == null)
            {
                k = new GameObject(sName).transform;
                k.SetParent(kParent, false);
                if (kParent == null) akRoots.Add(k.gameObject);
            }
            kParent = k;
            go = k.gameObject;
        }
        return go;
    }

    private static IEnumerable<Component> addComponents(GameObject go, string sList)
    {
        List<Component> ak = new List<Component>();
        foreach (string sType in sList.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
        {
            Type t = type(sType);
            if (t != null) ak.Add(go.GetComponent(t) ?? go.AddComponent(t));
        }
        return ak;
    }

    private static Type type(string sName)
    {
        Assembly[] akAssemblies = { typeof(Commands).Assembly, typeof(Component).Assembly };
        try { akAssemblies = akAssemblies.Concat(new[] { Assembly.Load("Assembly-CSharp") }).ToArray(); } catch (Exception) { }
        foreach (Assembly a in akAssemblies)
            foreach (Type t in a.GetTypes())
                if ((t.Name == sName || t.FullName == sName) && typeof(Component).IsAssignableFrom(t)) return t;
        return null;
    }

    // "a/b#3" stands for a/b0, a/b1, a/b2
    private static IEnumerable<string> expand(string sPath)
    {
        string[] a = sPath.Trim().Split('#');
        return a.Length == 1 ? a : Enumerable.Range(0, int.Parse(a[1])).Select(i => a[0] + i);
    }

    private static object target(GameObject go, Type t)
    {
        if (t == typeof(GameObject)) return go;
        if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
        return go.GetComponent(t) ?? go.AddComponent(t);
    }

    // a field linked in the table points at the object (or its component of the field's type) at that path
    private static void link(Component k, Dictionary<string, string> akLinks, Func<string, GameObject> find)
    {
        foreach (KeyValuePair<string, string> kLink in akLinks)
        {
            string[] asKey = kLink.Key.Split('.');
            if (asKey[0] != k.GetType().Name) continue;
            FieldInfo f = k.GetType().GetField(asKey[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null) continue;
            if (!f.FieldType.IsArray) { f.SetValue(k, target(find(kLink.Value), f.FieldType)); continue; }
            string[] asPaths = kLink.Value.Split('|').SelectMany(expand).ToArray();
            Array a = Array.CreateInstance(f.FieldType.GetElementType(), asPaths.Length);
            for (int i = 0; i < asPaths.Length; i++) a.SetValue(target(find(asPaths[i]), f.FieldType.GetElementType()), i);
            f.SetValue(k, a);
        }
    }
}
