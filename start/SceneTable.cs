// The start's scene and prefab tables: what Unity's scenes and prefabs would hold for the scripts. Each scene lists its
// objects as "path: Component, Component" ("!" before the path: inactive; "path @ x,y,z": its position), field links as "Type.field = path" (an array's
// elements: "path | path", where "path#3" stands for path0, path1, path2; "Type.field @ path = ..." only for the component at path; a field of a plain
// type takes the value written), array lengths as "Type.field # n", a script's method wired to Buttons (a click on one calls it) as "Type.method = path"
// ("Type.method(argument) = path": the Button passes that argument).
// Components are found by name in the game's scripts, the start and the Unity stand-in; an unknown name is an error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneTable
{
    public static readonly string[] Names =
    {
        "StartScene", "Office", "DeveloperOffice", "Bank", "Law", "Mall", "Home", "University", "Exhibition", "AdvertisingAgency", "Production"
    };

    private static readonly Dictionary<string, string> s_akScenes = new Dictionary<string, string>
    {
        { "StartScene", @"
            Main Camera: Camera
            Initializer: Initializer
            Sound: Sound
            GameManager: GameManager
            Menu Canvas/Status: Text
            !Map Canvas: Canvas
            Map: Map
            Map.m_kCanvas = Map Canvas
            Map Canvas/Mission Canvas/Advice: Text
            Map Canvas/Mission Canvas/Btn_Next/Text: Text
            Map Canvas/Mission Canvas/Btn_Next: Button
            Map Canvas/Mission Canvas/Btn_Back/Text: Text
            Map Canvas/Mission Canvas/Btn_Back: Button
            Map Canvas/Mission Canvas/Adviser/Berater_Ingame: Animation
            Mission: MissionMap
            Map.m_kMissionCanvas = Map Canvas/Mission Canvas
            Map.m_kMissionScript = Mission
            MissionMap.onNext = Map Canvas/Mission Canvas/Btn_Next
            MissionMap.onBack = Map Canvas/Mission Canvas/Btn_Back
            MissionMap.m_kArrowsStage1 # 2
            MissionMap.m_kArrowsStage2 # 1
            MissionMap.m_kArrowsStage3 # 2
            MissionMap.m_kArrowsStage4 # 1
            MissionMap.m_kArrowsStage5 # 2
            !Map Canvas/kGoPopUp
            Map Canvas/Options: OptionsMap
            Map.m_kNameField = Map Canvas/m_kNameField
            Map.kTradefairUSA = Map Canvas/kTradefairUSA
            Map.kLbTradefair1 = Map Canvas/kTradefairUSA/kLbTradefair1
            Map.kLbTradefairYear1 = Map Canvas/kTradefairUSA/kLbTradefairYear1
            Map.kTradefairGermany = Map Canvas/kTradefairGermany
            Map.kLbTradefair2 = Map Canvas/kTradefairGermany/kLbTradefair2
            Map.kLbTradefairYear2 = Map Canvas/kTradefairGermany/kLbTradefairYear2
            Map.kGoPopUp = Map Canvas/kGoPopUp
            Map.kLbPopUpTitle = Map Canvas/kGoPopUp/kLbPopUpTitle
            Map.kLbPopUpContent = Map Canvas/kGoPopUp/kLbPopUpContent
            Map.kLbPopUpSubContent = Map Canvas/kGoPopUp/kLbPopUpSubContent
            Map.kBtnOK = Map Canvas/kGoPopUp/kBtnOK
            Map.kLbBtnOK = Map Canvas/kGoPopUp/kBtnOK/kLbBtnOK
            Menu Canvas: Canvas, DontDestroyOnLoad
            Splash Canvas: Canvas
            Splash Canvas/Splash: Splash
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
            Menu Canvas/SavePanel/NewSlot: SaveEntry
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
            MissionSettingFunctions.onMissionSelect(1) = Menu Canvas/TutorialSettings/Mission0
            MissionSettingFunctions.onMissionSelect(2) = Menu Canvas/TutorialSettings/Mission1
            MissionSettingFunctions.onMissionSelect(3) = Menu Canvas/TutorialSettings/Mission2
            MissionSettingFunctions.onMissionSelect(4) = Menu Canvas/TutorialSettings/Mission3
            MissionSettingFunctions.onMissionSelect(5) = Menu Canvas/TutorialSettings/Mission4
            MissionSettingFunctions.onMissionSelect(6) = Menu Canvas/MissionSettings/Mission0
            MissionSettingFunctions.onMissionSelect(7) = Menu Canvas/MissionSettings/Mission1
            MissionSettingFunctions.onMissionSelect(8) = Menu Canvas/MissionSettings/Mission2
            MissionSettingFunctions.onMissionSelect(9) = Menu Canvas/MissionSettings/Mission3
            MissionSettingFunctions.onMissionSelect(10) = Menu Canvas/MissionSettings/Mission4
            MissionSettingFunctions.onMissionSelect(11) = Menu Canvas/MissionSettings/Mission5
            MissionSettingFunctions.onMissionSelect(12) = Menu Canvas/MissionSettings/Mission6
            MissionSettingFunctions.onMissionSelect(13) = Menu Canvas/MissionSettings/Mission7
            MissionSettingFunctions.onMissionSelect(14) = Menu Canvas/MissionSettings/Mission8
            MissionSettingFunctions.onMissionSelect(15) = Menu Canvas/MissionSettings/Mission9
            MissionSettingFunctions.onMissionSelect(16) = Menu Canvas/MissionSettings/Mission10
            MissionSettingFunctions.onMissionSelect(17) = Menu Canvas/MissionSettings/Mission11
            MissionSettingFunctions.onMissionSelect(18) = Menu Canvas/MissionSettings/Mission12
            MissionSettingFunctions.onMissionSelect(19) = Menu Canvas/MissionSettings/Mission13
            MissionSettingFunctions.onMissionSelect(20) = Menu Canvas/MissionSettings/Mission14
            MissionSettingFunctions.onMissionSelect(21) = Menu Canvas/MissionSettings/Mission15
            MissionSettingFunctions.onMissionSelect(22) = Menu Canvas/MissionSettings/Mission16
            MissionSettingFunctions.onMissionSelect(23) = Menu Canvas/MissionSettings/Mission17
            MissionSettingFunctions.onMissionSelect(24) = Menu Canvas/MissionSettings/Mission18
            MissionSettingFunctions.onMissionSelect(25) = Menu Canvas/MissionSettings/Mission19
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
            Office Canvas/Help: HelpSystem
            HelpSystem.nTextID = 1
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
            Office Canvas/PC/Jobportal/Employee0: EmployeeNode
            Office Canvas/PC/Jobportal/Employee1: EmployeeNode
            Office Canvas/PC/Jobportal/Employee2: EmployeeNode
            Office Canvas/PC/Jobportal/Employee3: EmployeeNode
            Office Canvas/PC/Jobportal/Employee4: EmployeeNode
            Office Canvas/PC/Jobportal/Employee5: EmployeeNode
            Office Canvas/PC/Jobportal/Employee6: EmployeeNode
            Office Canvas/PC/Jobportal/Employee7: EmployeeNode
            Office Canvas/PC/Jobportal/Employee8: EmployeeNode
            Office Canvas/Employee/Details: EmployeeNode
            EmployeeNode.QualityStars # 5
            EmployeeNode.SpeedStars # 5
            OfficeGUIHelper.kEmployeePCNodes = Office Canvas/PC/Jobportal/Employee#9
            OfficeGUIHelper.kLbJobportalHeader = Office Canvas/PC/Jobportal/Header
            OfficeGUIHelper.akTglLbEmployees = Office Canvas/Employee/Programmers | Office Canvas/Employee/GraphicArtists | Office Canvas/Employee/SoundDesigners
            OfficeGUIHelper.kEmployeeNode = Office Canvas/Employee/Details
            OfficeGUIHelper.kLbEmployeeProject = Office Canvas/Employee/Details/Project
            OfficeGUIHelper.kImgEmployeeHappiness = Office Canvas/Employee/Details/Happiness
            OfficeGUIHelper.kBtnLbEducate = Office Canvas/Employee/BtnEducate
            OfficeGUIHelper.kBtnLbPromote = Office Canvas/Employee/BtnPromote
            OfficeGUIHelper.kBtnLbDismiss = Office Canvas/Employee/BtnDismiss
            OfficeGUIHelper.kLbPopUpHeader = Office Canvas/PopUp/Header
            OfficeGUIHelper.kLbPopUpText = Office Canvas/PopUp/Text
            OfficeGUIHelper.kGoPopUpEducation = Office Canvas/PopUp/Education
            OfficeGUIHelper.kBtnLbPopUpQuality = Office Canvas/PopUp/Education/BtnQuality
            OfficeGUIHelper.kBtnLbPopUpSpeed = Office Canvas/PopUp/Education/BtnSpeed
            OfficeGUIHelper.kBtnLbPopUpOK = Office Canvas/PopUp/BtnOK
            OfficeGUIHelper.kBtnLbPopUpBack = Office Canvas/PopUp/BtnBack
            OfficeGUIHelper.kLbResearchHeader = Office Canvas/Research/Header
            OfficeGUIHelper.kResearchListParent = Office Canvas/Research/Technologies
            OfficeGUIHelper.kResearchFeatureListParent = Office Canvas/Research/Features
            OfficeGUIHelper.kLbResearchName = Office Canvas/Research/Name
            OfficeGUIHelper.kLbResearchDesc = Office Canvas/Research/Description
            OfficeGUIHelper.kLbResearchDays = Office Canvas/Research/Days
            OfficeGUIHelper.kLbResearchPrice = Office Canvas/Research/Price
            OfficeGUIHelper.kLbResearchState = Office Canvas/Research/State
            OfficeGUIHelper.kBtnLbResearchStart = Office Canvas/Research/BtnStart
            OfficeGUIHelper.kBtnLbResearchBuy = Office Canvas/Research/BtnBuy
            OfficeGUIHelper.kBtnLbResearchCancel = Office Canvas/Research/BtnCancel
            OfficeGUIHelper.kLbStatisticsHeader = Office Canvas/Statistics/Header
            OfficeGUIHelper.akLbStatistics = Office Canvas/Statistics/Figure#3
            OfficeGUIHelper.kStatisticsListParent = Office Canvas/Statistics/List
            OfficeGUIHelper.kLbBalanceYear = Office Canvas/BalanceSheet/Year
            OfficeGUIHelper.kLbIncomeTitle = Office Canvas/BalanceSheet/Income
            OfficeGUIHelper.akLbsIncome = Office Canvas/BalanceSheet/Income/Row#11
            OfficeGUIHelper.akLbsIncomeContent = Office Canvas/BalanceSheet/Income/Sum#11
            OfficeGUIHelper.kLbTOTALIncome = Office Canvas/BalanceSheet/Income/Total
            OfficeGUIHelper.kLbOutgoingsTitle = Office Canvas/BalanceSheet/Outgoings
            OfficeGUIHelper.akLbsOutgoings = Office Canvas/BalanceSheet/Outgoings/Row#15
            OfficeGUIHelper.akLbsOutgoingsContent = Office Canvas/BalanceSheet/Outgoings/Sum#15
            OfficeGUIHelper.kLbTOTALOutgoings = Office Canvas/BalanceSheet/Outgoings/Total
            OfficeGUIHelper.kLbMessageLogHeader = Office Canvas/MessageLog/Header
            OfficeGUIHelper.kMessageLogListParent = Office Canvas/MessageLog/List
            OfficeGUIHelper.kLbFileHeader = Office Canvas/Settings/Header
            OfficeGUIHelper.kLbWorkingHours = Office Canvas/Settings/WorkingHours
            OfficeGUIHelper.kLbWorkingHoursContent = Office Canvas/Settings/WorkingHours/Value
            OfficeGUIHelper.kLbHolidays = Office Canvas/Settings/Holidays
            OfficeGUIHelper.kLbHolidaysContent = Office Canvas/Settings/Holidays/Value
            Mission Canvas/Adviser: Animation
            MissionOffice.m_kMissionAdvice = Mission Canvas/Advice
            MissionOffice.m_kMissionNext = Mission Canvas/BtnNext
            MissionOffice.m_kMissionBack = Mission Canvas/BtnBack
            MissionOffice.onNext = Mission Canvas/BtnNext
            MissionOffice.onBack = Mission Canvas/BtnBack
            MissionOffice.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionOffice.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionOffice.m_kAdviser = Mission Canvas/Adviser
            MissionOffice.m_kArrowsStage1 # 13
            MissionOffice.m_kArrwosStage2 # 15
            MissionOffice.m_kArrowsStage3 # 4
            MissionOffice.m_kArrowsStage4 # 1
        " },
        { "Production", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Production Canvas: Canvas
            Production Canvas/Help: HelpSystem
            HelpSystem.nTextID = 8
            !Production Canvas/Packaging
            Production Canvas/Packaging/Games: ScrollRect
            Production Canvas/Packaging/Games/List
            Production Canvas/Packaging/BoxName: InputField
            Production Canvas/Packaging/Cases/Case0: Toggle
            Production Canvas/Packaging/Cases/Case1: Toggle
            Production Canvas/Packaging/Cases/Case2: Toggle
            Production Canvas/Packaging/Cases/Case3: Toggle
            Production Canvas/Packaging/Cases/Case4: Toggle
            Production Canvas/Packaging/Manuals/Manual0: Toggle
            Production Canvas/Packaging/Manuals/Manual1: Toggle
            Production Canvas/Packaging/Manuals/Manual2: Toggle
            Production Canvas/Packaging/Goodies/Goodie0: Toggle
            Production Canvas/Packaging/Goodies/Goodie1: Toggle
            Production Canvas/Packaging/Goodies/Goodie2: Toggle
            Production Canvas/Packaging/Goodies/Goodie3: Toggle
            Production Canvas/Packaging/Goodies/Goodie4: Toggle
            Production Canvas/Packaging/Goodies/Goodie5: Toggle
            Production Canvas/Packaging/Preview/Case: Image
            Production Canvas/Packaging/Preview/Manual: Image
            Production Canvas/Packaging/Preview/Goodie0: Image
            Production Canvas/Packaging/Preview/Goodie1: Image
            Production Canvas/Packaging/Preview/Goodie2: Image
            Production Canvas/Packaging/Preview/Goodie3: Image
            Production Canvas/Packaging/Preview/Goodie4: Image
            Production Canvas/Packaging/Preview/Goodie5: Image
            !Production Canvas/Production
            Production Canvas/Production/Patterns: ScrollRect
            Production Canvas/Production/Patterns/List
            Production Canvas/Production/BtnUnitsUp: Button
            Production Canvas/Production/BtnUnitsDown: Button
            Production Canvas/Production/CopyProtection: ToggleGroup
            Production Canvas/Production/CopyProtection/Toggle0: Toggle
            Production Canvas/Production/CopyProtection/Toggle1: Toggle
            Production Canvas/Production/CopyProtection/Toggle2: Toggle
            Production Canvas/Production/Cover: ToggleGroup
            Production Canvas/Production/Cover/Toggle0: Toggle
            Production Canvas/Production/Cover/Toggle1: Toggle
            Production Canvas/Production/Cover/Toggle2: Toggle
            Production Canvas/Production/Manual: ToggleGroup
            Production Canvas/Production/Manual/Toggle0: Toggle
            Production Canvas/Production/Manual/Toggle1: Toggle
            Production Canvas/Production/Manual/Toggle2: Toggle
            Production Canvas/Production/Platform: ComboBox
            !Production Canvas/Storage
            Production Canvas/Storage/Boxes: ScrollRect
            Production Canvas/Storage/Boxes/List
            Production Canvas/Storage/Games: ScrollRect
            Production Canvas/Storage/Games/List
            Production Canvas/Storage/Goodies: ScrollRect
            Production Canvas/Storage/Goodies/List
            Production Canvas/Storage/Cover: Image
            Production Canvas/Storage/Cover/Logo: Image
            Production Canvas/Storage/BtnPriceUp: Button
            Production Canvas/Storage/BtnPriceDown: Button
            Production Canvas/Storage/BtnPriceBigUp: Button
            Production Canvas/Storage/BtnPriceBigDown: Button
            Production Canvas/Storage/Distributor: ComboBox
            !Production Canvas/PopUp
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            Gate: Animation, UseObject
            Door: Animation, UseObject
            Table
            Scripts: Production, ProductionGUIHelper, MissionProduction
            Production.m_kGate = Gate
            Production.m_kDoor = Door
            Production.m_kMissionCanvas = Mission Canvas
            Production.m_kProductionPanel = Production Canvas/Production
            Production.m_kStoragePanel = Production Canvas/Storage
            Production.m_kPackagingPanel = Production Canvas/Packaging
            Production.m_kPopUpPanel = Production Canvas/PopUp
            Production.mk_TableCases = Table/Case#4
            Production.mk_TableGoodies = Table/Goodie#4
            ProductionGUIHelper.m_kMainScript = Scripts
            ProductionGUIHelper.m_kBtnLbProductionStart = Production Canvas/Production/BtnStart/Text
            ProductionGUIHelper.m_kBtnLbProductionExpress = Production Canvas/Production/BtnExpress/Text
            ProductionGUIHelper.m_kBtnLbProductionDelete = Production Canvas/Production/BtnDelete/Text
            ProductionGUIHelper.m_kBtnLbMarket = Production Canvas/Storage/BtnMarket/Text
            ProductionGUIHelper.m_kBtnLbSellOffCheap = Production Canvas/Storage/BtnSellOffCheap/Text
            ProductionGUIHelper.m_kBtnLbProductDelete = Production Canvas/Storage/BtnDelete/Text
            ProductionGUIHelper.m_kBtnLbFinishPacking = Production Canvas/Packaging/BtnFinish/Text
            ProductionGUIHelper.m_kTglLbCPNo = Production Canvas/Production/CopyProtection/Toggle0/Label
            ProductionGUIHelper.m_kTglLbCPSimple = Production Canvas/Production/CopyProtection/Toggle1/Label
            ProductionGUIHelper.m_kTglLbCPComplex = Production Canvas/Production/CopyProtection/Toggle2/Label
            ProductionGUIHelper.m_kTglLbCover1 = Production Canvas/Production/Cover/Toggle0/Label
            ProductionGUIHelper.m_kTglLbCover2 = Production Canvas/Production/Cover/Toggle1/Label
            ProductionGUIHelper.m_kTglLbCover3 = Production Canvas/Production/Cover/Toggle2/Label
            ProductionGUIHelper.m_kTglLbManual1 = Production Canvas/Production/Manual/Toggle0/Label
            ProductionGUIHelper.m_kTglLbManual2 = Production Canvas/Production/Manual/Toggle1/Label
            ProductionGUIHelper.m_kTglLbManual3 = Production Canvas/Production/Manual/Toggle2/Label
            Toggle.group @ Production Canvas/Production/CopyProtection/Toggle#3 = Production Canvas/Production/CopyProtection
            Toggle.group @ Production Canvas/Production/Cover/Toggle#3 = Production Canvas/Production/Cover
            Toggle.group @ Production Canvas/Production/Manual/Toggle#3 = Production Canvas/Production/Manual
            ProductionGUIHelper.m_kLbTitleBoxProduction = Production Canvas/Production/Title
            ProductionGUIHelper.m_kLbTitleUnits = Production Canvas/Production/UnitsLabel
            ProductionGUIHelper.m_kLbTitleCP = Production Canvas/Production/CopyProtectionLabel
            ProductionGUIHelper.m_kLbTitleCover = Production Canvas/Production/CoverLabel
            ProductionGUIHelper.m_kLbTitleManual = Production Canvas/Production/ManualLabel
            ProductionGUIHelper.m_kLbTitlePlatform = Production Canvas/Production/PlatformLabel
            ProductionGUIHelper.m_kLbTitleProduction = Production Canvas/Production/ProductionLabel
            ProductionGUIHelper.m_kLbTitlePriceProduction = Production Canvas/Production/PriceLabel
            ProductionGUIHelper.m_kLbTitleTotal = Production Canvas/Production/TotalLabel
            ProductionGUIHelper.m_kLbTitleLength = Production Canvas/Production/LengthLabel
            ProductionGUIHelper.m_kLbContentUnits = Production Canvas/Production/Units
            ProductionGUIHelper.m_kLbContent1PriceProduction = Production Canvas/Production/Price
            ProductionGUIHelper.m_kLbContent2PriceProduction = Production Canvas/Production/PriceExpress
            ProductionGUIHelper.m_kLbContent1Total = Production Canvas/Production/Total
            ProductionGUIHelper.m_kLbContent2Total = Production Canvas/Production/TotalExpress
            ProductionGUIHelper.m_kLbContent1Length = Production Canvas/Production/Length
            ProductionGUIHelper.m_kLbContent2Length = Production Canvas/Production/LengthExpress
            ProductionGUIHelper.m_kBtnProductionIncrease = Production Canvas/Production/BtnUnitsUp
            ProductionGUIHelper.m_kBtnProductionDecrease = Production Canvas/Production/BtnUnitsDown
            ProductionGUIHelper.m_kTglGrpCopy = Production Canvas/Production/CopyProtection
            ProductionGUIHelper.m_kTglGrpCover = Production Canvas/Production/Cover
            ProductionGUIHelper.m_kTglGrpManual = Production Canvas/Production/Manual
            ProductionGUIHelper.m_kBoxPatternListParent = Production Canvas/Production/Patterns/List
            ProductionGUIHelper.m_kCbxPlatforms = Production Canvas/Production/Platform
            ProductionGUIHelper.m_kLbTitleBoxStorage = Production Canvas/Storage/Title
            ProductionGUIHelper.m_kLbTitleBoxStoragePreview = Production Canvas/Storage/Cover/Title
            ProductionGUIHelper.m_kLbTitleStock = Production Canvas/Storage/StockLabel
            ProductionGUIHelper.m_kLbTitleSells = Production Canvas/Storage/SalesLabel
            ProductionGUIHelper.m_kLbTitleProductScore = Production Canvas/Storage/ScoreLabel
            ProductionGUIHelper.m_kLbTitlePriceStorage = Production Canvas/Storage/PriceLabel
            ProductionGUIHelper.m_kLbTitlePublisher = Production Canvas/Storage/DistributorLabel
            ProductionGUIHelper.m_kLbTitleBoxContent = Production Canvas/Storage/ContentLabel
            ProductionGUIHelper.m_kLbTitleBoxContentGames = Production Canvas/Storage/Games/Label
            ProductionGUIHelper.m_kLbTitleBoxContentGoodies = Production Canvas/Storage/Goodies/Label
            ProductionGUIHelper.m_kLbContentStock = Production Canvas/Storage/Stock
            ProductionGUIHelper.m_kLbContentSells = Production Canvas/Storage/Sales
            ProductionGUIHelper.m_kLbContentProductScore = Production Canvas/Storage/Score
            ProductionGUIHelper.m_kLbContentStatus = Production Canvas/Storage/Status
            ProductionGUIHelper.m_kLbContentPriceStorage = Production Canvas/Storage/Price
            ProductionGUIHelper.m_kImgStorageCover = Production Canvas/Storage/Cover
            ProductionGUIHelper.m_kImgStoragePreviewLogo = Production Canvas/Storage/Cover/Logo
            ProductionGUIHelper.m_kBtnStorageIncrease = Production Canvas/Storage/BtnPriceUp
            ProductionGUIHelper.m_kBtnStorageDecrease = Production Canvas/Storage/BtnPriceDown
            ProductionGUIHelper.m_kBtnStorageBigIncrease = Production Canvas/Storage/BtnPriceBigUp
            ProductionGUIHelper.m_kBtnStorageBigDecrease = Production Canvas/Storage/BtnPriceBigDown
            ProductionGUIHelper.m_kFinishedBoxesListParent = Production Canvas/Storage/Boxes/List
            ProductionGUIHelper.m_kContentList1Parent = Production Canvas/Storage/Games/List
            ProductionGUIHelper.m_kContentList2Parent = Production Canvas/Storage/Goodies/List
            ProductionGUIHelper.m_kCbxDistributor = Production Canvas/Storage/Distributor
            ProductionGUIHelper.m_kLbTitleCalc = Production Canvas/Packaging/CalcLabel
            ProductionGUIHelper.m_kLbContentCalc = Production Canvas/Packaging/Calc
            ProductionGUIHelper.m_kTbBoxName = Production Canvas/Packaging/BoxName
            ProductionGUIHelper.m_kTglCases = Production Canvas/Packaging/Cases/Case#5
            ProductionGUIHelper.m_kTglManuals = Production Canvas/Packaging/Manuals/Manual#3
            ProductionGUIHelper.m_kTglGoodies = Production Canvas/Packaging/Goodies/Goodie#6
            ProductionGUIHelper.m_kImgCase = Production Canvas/Packaging/Preview/Case
            ProductionGUIHelper.m_kImgManual = Production Canvas/Packaging/Preview/Manual
            ProductionGUIHelper.m_kImgGoodies = Production Canvas/Packaging/Preview/Goodie#6
            ProductionGUIHelper.m_kFinishedProductListParent = Production Canvas/Packaging/Games/List
            ProductionGUIHelper.m_kLbTitlePopUp = Production Canvas/PopUp/Title
            ProductionGUIHelper.m_kLbContentPopUp = Production Canvas/PopUp/Content
            MissionProduction.m_kMissionAdvice = Mission Canvas/Advice
            MissionProduction.m_kMissionNext = Mission Canvas/BtnNext
            MissionProduction.m_kMissionBack = Mission Canvas/BtnBack
            MissionProduction.onNext = Mission Canvas/BtnNext
            MissionProduction.onBack = Mission Canvas/BtnBack
            MissionProduction.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionProduction.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionProduction.m_kArrowsStage1 = Mission Canvas/Arrow#3
            MissionProduction.m_kAdviser = Mission Canvas/Adviser
        " },
        { "Bank", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Bank Canvas: Canvas
            Bank Canvas/Help: HelpSystem
            HelpSystem.nTextID = 5
            !Bank Canvas/Finance
            Bank Canvas/Finance/Tabs/BtnCredit: Toggle
            Bank Canvas/Finance/Tabs/BtnInvestment: Toggle
            Bank Canvas/Finance/Tabs/BtnBankBook: Toggle
            Bank Canvas/Finance/Tabs/BtnPrivate: Toggle
            !Bank Canvas/Finance/Credit
            !Bank Canvas/Finance/Investment
            !Bank Canvas/Finance/BankBook
            !Bank Canvas/Finance/Private
            Bank Canvas/Finance/Private/Balance: PrivateBankBalance
            !Bank Canvas/Shares
            Bank Canvas/Shares/Tabs/BtnFlotation: Button
            !Bank Canvas/Shares/Shares
            Bank Canvas/Shares/Shares/Trend: Image
            !Bank Canvas/PopUp
            Bank Canvas/PopUp/BtnOk: Button
            !TrendPrefab: Image
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            DoorToShares: Animation, UseObject
            BankScripts: Bank, BankGUIHelper, MissionBank
            Bank.m_kBankGUIHelper = BankScripts
            Bank.m_kFinancePanel = Bank Canvas/Finance
            Bank.m_kSharePanel = Bank Canvas/Shares
            Bank.m_kPopUpPanel = Bank Canvas/PopUp
            Bank.m_kMissionCanvas = Mission Canvas
            Bank.m_kFinanceCreditPanel = Bank Canvas/Finance/Credit
            Bank.m_kFinanceInvestmentPanel = Bank Canvas/Finance/Investment
            Bank.m_kFinanceBankBookPanel = Bank Canvas/Finance/BankBook
            Bank.m_kFinancePrivatePanel = Bank Canvas/Finance/Private
            Bank.m_kSharesSharePanel = Bank Canvas/Shares/Shares
            Bank.m_kDoorToShares = DoorToShares
            Bank.m_kLbPublicOfferingRequirement = Bank Canvas/Shares/Flotation/Requirement#4
            Bank.m_kImgPublicOfferingRequirement = Bank Canvas/Shares/Flotation/Fulfilled#4
            BankGUIHelper.m_kMainScript = BankScripts
            BankGUIHelper.kTglFinance = Bank Canvas/Finance/Tabs/BtnCredit | Bank Canvas/Finance/Tabs/BtnInvestment | Bank Canvas/Finance/Tabs/BtnBankBook | Bank Canvas/Finance/Tabs/BtnPrivate
            BankGUIHelper.m_kBtnFinanceCredit = Bank Canvas/Finance/Tabs/BtnCredit/Label
            BankGUIHelper.m_kBtnFinanceInvestment = Bank Canvas/Finance/Tabs/BtnInvestment/Label
            BankGUIHelper.m_kBtnFinanceBankBook = Bank Canvas/Finance/Tabs/BtnBankBook/Label
            BankGUIHelper.m_kBtnFinancePrivate = Bank Canvas/Finance/Tabs/BtnPrivate/Label
            BankGUIHelper.m_kLbFinanceCreditName = Bank Canvas/Finance/Credit/Name
            BankGUIHelper.m_kLbFinanceCreditValue = Bank Canvas/Finance/Credit/Value
            BankGUIHelper.m_kLbFinanceCreditPeriod = Bank Canvas/Finance/Credit/Period
            BankGUIHelper.m_kLbFinanceCreditRent = Bank Canvas/Finance/Credit/Rent
            BankGUIHelper.m_kLbFinanceCreditPayback = Bank Canvas/Finance/Credit/Payback
            BankGUIHelper.m_kLbFinanceCreditPaid = Bank Canvas/Finance/Credit/Paid
            BankGUIHelper.m_kBtnFinanceCreditNew = Bank Canvas/Finance/Credit/BtnNew
            BankGUIHelper.m_kFinanceCreditsParent = Bank Canvas/Finance/Credit/List
            BankGUIHelper.m_kLbFinanceInvestmentName = Bank Canvas/Finance/Investment/Name
            BankGUIHelper.m_kLbFinanceInvestmentValue = Bank Canvas/Finance/Investment/Value
            BankGUIHelper.m_kLbFinanceInvestmentPeriod = Bank Canvas/Finance/Investment/Period
            BankGUIHelper.m_kLbFinanceInvestmentRent = Bank Canvas/Finance/Investment/Rent
            BankGUIHelper.m_kLbFinanceInvestmentPayOut = Bank Canvas/Finance/Investment/PayOut
            BankGUIHelper.m_kLbFinanceInvestmentValue2 = Bank Canvas/Finance/Investment/Value2
            BankGUIHelper.m_kBtnFinanceInvestmentNew = Bank Canvas/Finance/Investment/BtnNew
            BankGUIHelper.m_kFinanceInvestmentParent = Bank Canvas/Finance/Investment/List
            BankGUIHelper.m_kLbFinanceBankBookName = Bank Canvas/Finance/BankBook/Name
            BankGUIHelper.m_kLbFinanceBankBookInvestmentValue = Bank Canvas/Finance/BankBook/InvestmentValue
            BankGUIHelper.m_kLbFinanceBankBookPayRent = Bank Canvas/Finance/BankBook/PayRent
            BankGUIHelper.m_kLbFinanceBankBookMoney = Bank Canvas/Finance/BankBook/Money
            BankGUIHelper.m_kLbFinanceBankBookRent = Bank Canvas/Finance/BankBook/Rent
            BankGUIHelper.m_kBtnFinanceBankBookIn = Bank Canvas/Finance/BankBook/BtnIn
            BankGUIHelper.m_kBtnFinanceBankBookOut = Bank Canvas/Finance/BankBook/BtnOut
            BankGUIHelper.m_kLbFinancePrivateHeader = Bank Canvas/Finance/Private/Header
            BankGUIHelper.m_kLbFinancePrivateMoney = Bank Canvas/Finance/Private/Money
            BankGUIHelper.m_kLbFinancePrivateMoneyInCompany = Bank Canvas/Finance/Private/MoneyInCompany
            BankGUIHelper.m_kLbFinancePrivateCompanyPayback = Bank Canvas/Finance/Private/CompanyPayback
            BankGUIHelper.m_kLbFinancePrivateMoneyContent = Bank Canvas/Finance/Private/MoneyContent
            BankGUIHelper.m_kLbFinancePrivateMoneyInCompanyContent = Bank Canvas/Finance/Private/MoneyInCompanyContent
            BankGUIHelper.m_kLbFinancePrivateCompanyPaybackContent = Bank Canvas/Finance/Private/CompanyPaybackContent
            BankGUIHelper.m_kBtnFinancePrivateIn = Bank Canvas/Finance/Private/BtnIn
            BankGUIHelper.m_kBtnFinancePrivateOut = Bank Canvas/Finance/Private/BtnOut
            BankGUIHelper.m_kBtnSharesShares = Bank Canvas/Shares/Tabs/BtnShares/Label
            BankGUIHelper.m_kBtnSharesInitialOffering = Bank Canvas/Shares/Tabs/BtnFlotation/Label
            BankGUIHelper.m_kLbSharesShare = Bank Canvas/Shares/Shares/Share
            BankGUIHelper.m_kLbSharesShareValue = Bank Canvas/Shares/Shares/Value
            BankGUIHelper.m_kLbSharesShareCount = Bank Canvas/Shares/Shares/Count
            BankGUIHelper.m_kLbSharesShareAvailable = Bank Canvas/Shares/Shares/Available
            BankGUIHelper.m_kLbSharesSharePrognosis = Bank Canvas/Shares/Shares/Prognosis
            BankGUIHelper.m_kLbSharesShareBuy = Bank Canvas/Shares/Shares/BtnBuy
            BankGUIHelper.m_kLbSharesShareSell = Bank Canvas/Shares/Shares/BtnSell
            BankGUIHelper.m_kSharesSharesParent = Bank Canvas/Shares/Shares/List
            BankGUIHelper.kLbShareInfoName = Bank Canvas/Shares/Shares/Info/Name
            BankGUIHelper.kLbShareInfoValue = Bank Canvas/Shares/Shares/Info/Value
            BankGUIHelper.kLbShareInfoAverage = Bank Canvas/Shares/Shares/Info/Average
            BankGUIHelper.kLbShareInfoCount = Bank Canvas/Shares/Shares/Info/Count
            BankGUIHelper.kLbShareInfoValueContent = Bank Canvas/Shares/Shares/Info/ValueContent
            BankGUIHelper.kLbShareInfoAverageContent = Bank Canvas/Shares/Shares/Info/AverageContent
            BankGUIHelper.kLbShareInfoCountContent = Bank Canvas/Shares/Shares/Info/CountContent
            BankGUIHelper.m_kTrendLine = Bank Canvas/Shares/Shares/Trend
            BankGUIHelper.m_kTrendPrefab = TrendPrefab
            BankGUIHelper.m_kLbPrognosisCompanyPoints = Bank Canvas/Shares/Shares/CompanyPoints
            BankGUIHelper.m_kLbPopUpTitle = Bank Canvas/PopUp/Title
            BankGUIHelper.m_kLbPopUpContent = Bank Canvas/PopUp/Content
            BankGUIHelper.m_kBtnPopUpOkBtn = Bank Canvas/PopUp/BtnOk
            Bank.onBtnPopUpFinalize = Bank Canvas/PopUp/BtnOk
            BankGUIHelper.m_kBtnPopUpOk = Bank Canvas/PopUp/BtnOk/Text
            BankGUIHelper.m_kLbPopUpCreditValue = Bank Canvas/PopUp/CreditValue
            BankGUIHelper.m_kLbPopUpCreditPeriod = Bank Canvas/PopUp/CreditPeriod
            BankGUIHelper.m_kLbPopUpCreditRent = Bank Canvas/PopUp/CreditRent
            BankGUIHelper.m_kLbPopUpCreditPayback = Bank Canvas/PopUp/CreditPayback
            BankGUIHelper.m_kLbPopUpCreditTotalPayback = Bank Canvas/PopUp/CreditTotalPayback
            BankGUIHelper.m_kLbPopUpCreditValueContent = Bank Canvas/PopUp/CreditValueContent
            BankGUIHelper.m_kLbPopUpCreditPeriodContent = Bank Canvas/PopUp/CreditPeriodContent
            BankGUIHelper.m_kLbPopUpCreditRentContent = Bank Canvas/PopUp/CreditRentContent
            BankGUIHelper.m_kLbPopUpCreditPaybackContent = Bank Canvas/PopUp/CreditPaybackContent
            BankGUIHelper.m_kLbPopUpCreditTotalPaybackContent = Bank Canvas/PopUp/CreditTotalPaybackContent
            BankGUIHelper.m_kBtnPopUpDecreaseCreditValue = Bank Canvas/PopUp/BtnDecreaseCreditValue
            BankGUIHelper.m_kBtnPopUpIncreaseCreditValue = Bank Canvas/PopUp/BtnIncreaseCreditValue
            BankGUIHelper.m_kBtnPopUpDecreaseCreditPeriod = Bank Canvas/PopUp/BtnDecreaseCreditPeriod
            BankGUIHelper.m_kBtnPopUpIncreaseCreditPeriod = Bank Canvas/PopUp/BtnIncreaseCreditPeriod
            BankGUIHelper.m_kLbPopUpBankBookValue = Bank Canvas/PopUp/BankBookValue
            BankGUIHelper.m_kLbPopUpBankBookValueContent = Bank Canvas/PopUp/BankBookValueContent
            BankGUIHelper.m_kBtnPopUpDecreaseBBValue_1 = Bank Canvas/PopUp/BtnDecreaseBBValue_1
            BankGUIHelper.m_kBtnPopUpIncreaseBBValue_1 = Bank Canvas/PopUp/BtnIncreaseBBValue_1
            BankGUIHelper.m_kBtnPopUpDecreaseBBValue = Bank Canvas/PopUp/BtnDecreaseBBValue
            BankGUIHelper.m_kBtnPopUpIncreaseBBValue = Bank Canvas/PopUp/BtnIncreaseBBValue
            BankGUIHelper.m_kBtnPopUpDecreaseBBValue1 = Bank Canvas/PopUp/BtnDecreaseBBValue1
            BankGUIHelper.m_kBtnPopUpIncreaseBBValue1 = Bank Canvas/PopUp/BtnIncreaseBBValue1
            BankGUIHelper.m_kBtnPopUpDecreaseBBValue2 = Bank Canvas/PopUp/BtnDecreaseBBValue2
            BankGUIHelper.m_kBtnPopUpIncreaseBBValue2 = Bank Canvas/PopUp/BtnIncreaseBBValue2
            BankGUIHelper.m_kBtnPopUpInvest1 = Bank Canvas/PopUp/BtnInvest1
            BankGUIHelper.m_kBtnPopUpInvest2 = Bank Canvas/PopUp/BtnInvest2
            BankGUIHelper.m_kLbPopUpInvest1Title = Bank Canvas/PopUp/BtnInvest1/Title
            BankGUIHelper.m_kLbPopUpInvest1RiskTitle = Bank Canvas/PopUp/BtnInvest1/RiskTitle
            BankGUIHelper.m_kLbPopUpInvest1RiskContent = Bank Canvas/PopUp/BtnInvest1/RiskContent
            BankGUIHelper.m_kLbPopUpInvest1RentTitle = Bank Canvas/PopUp/BtnInvest1/RentTitle
            BankGUIHelper.m_kLbPopUpInvest1RentContent = Bank Canvas/PopUp/BtnInvest1/RentContent
            BankGUIHelper.m_kLbPopUpInvest2Title = Bank Canvas/PopUp/BtnInvest2/Title
            BankGUIHelper.m_kLbPopUpInvest2RiskTitle = Bank Canvas/PopUp/BtnInvest2/RiskTitle
            BankGUIHelper.m_kLbPopUpInvest2RiskContent = Bank Canvas/PopUp/BtnInvest2/RiskContent
            BankGUIHelper.m_kLbPopUpInvest2RentTitle = Bank Canvas/PopUp/BtnInvest2/RentTitle
            BankGUIHelper.m_kLbPopUpInvest2RentContent = Bank Canvas/PopUp/BtnInvest2/RentContent
            BankGUIHelper.m_kLbPopUpSharesValueContent = Bank Canvas/PopUp/SharesValueContent
            BankGUIHelper.m_kLbPopUpSharesTotalContent = Bank Canvas/PopUp/SharesTotalContent
            BankGUIHelper.m_kLbPopUpSharesAmount = Bank Canvas/PopUp/SharesAmount
            BankGUIHelper.m_kLbPopUpSharesAvailable = Bank Canvas/PopUp/SharesAvailable
            BankGUIHelper.m_kLbPopUpSharesAmountContent = Bank Canvas/PopUp/SharesAmountContent
            BankGUIHelper.m_kLbPopUpSharesAvailableContent = Bank Canvas/PopUp/SharesAvailableContent
            MissionBank.m_kMissionAdvice = Mission Canvas/Advice
            MissionBank.m_kMissionNext = Mission Canvas/BtnNext
            MissionBank.m_kMissionBack = Mission Canvas/BtnBack
            MissionBank.onNext = Mission Canvas/BtnNext
            MissionBank.onBack = Mission Canvas/BtnBack
            MissionBank.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionBank.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionBank.m_kArrowsStage1 = Mission Canvas/Arrow#7
            MissionBank.m_kAdviser = Mission Canvas/Adviser
        " },
        { "Mall", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Mall Canvas: Canvas
            Mall Canvas/Help: HelpSystem
            HelpSystem.nTextID = 10
            !Mall Canvas/Furniture
            Mall Canvas/Furniture/Tabs/Couches: Toggle
            Mall Canvas/Furniture/Tabs/CoffeeTables: Toggle
            Mall Canvas/Furniture/Tabs/Cabinets: Toggle
            Mall Canvas/Furniture/Tabs/Decoration: Toggle
            Mall Canvas/Furniture/Items/Item1: ObjectStatus
            Mall Canvas/Furniture/Items/Item2: ObjectStatus
            Mall Canvas/Furniture/Items/Item3: ObjectStatus
            Mall Canvas/Furniture/Items/Item4: ObjectStatus
            Mall Canvas/Furniture/Items/Item5: ObjectStatus
            Mall Canvas/Furniture/Items/Item6: ObjectStatus
            Mall Canvas/Furniture/Items/Item7: ObjectStatus
            Mall Canvas/Furniture/Items/Item8: ObjectStatus
            Mall Canvas/Furniture/Items/Item9: ObjectStatus
            Mall Canvas/Furniture/Items/Item10: ObjectStatus
            Mall Canvas/Furniture/Items/Item11: ObjectStatus
            Mall Canvas/Furniture/Items/Item12: ObjectStatus
            Mall Canvas/Furniture/Items/Item13: ObjectStatus
            Mall Canvas/Furniture/Items/Item14: ObjectStatus
            Mall Canvas/Furniture/BtnBuy: Button
            !Mall Canvas/Boutique
            Mall Canvas/Boutique/Tabs/Normal: Toggle
            Mall Canvas/Boutique/Tabs/Noble: Toggle
            Mall Canvas/Boutique/BtnBuy: Button
            !Mall Canvas/CarDealer
            Mall Canvas/CarDealer/Tabs/Item21: Toggle, ObjectStatus
            Mall Canvas/CarDealer/Tabs/Item22: Toggle, ObjectStatus
            Mall Canvas/CarDealer/Tabs/Item23: Toggle, ObjectStatus
            Mall Canvas/CarDealer/BtnBuy: Button
            !Mall Canvas/ElectroStore
            Mall Canvas/ElectroStore/Tabs/Electrics: Toggle
            Mall Canvas/ElectroStore/Tabs/Lighting: Toggle
            Mall Canvas/ElectroStore/Items/Item15: ObjectStatus
            Mall Canvas/ElectroStore/Items/Item16: ObjectStatus
            Mall Canvas/ElectroStore/Items/Item17: ObjectStatus
            Mall Canvas/ElectroStore/Items/Item18: ObjectStatus
            Mall Canvas/ElectroStore/Items/Item19: ObjectStatus
            Mall Canvas/ElectroStore/Items/Item20: ObjectStatus
            Mall Canvas/ElectroStore/BtnBuy: Button
            !Mall Canvas/Pizzeria
            Mall Canvas/Pizzeria/Tabs/Virus: Toggle
            Mall Canvas/Pizzeria/Tabs/Defamation: Toggle
            Mall Canvas/Pizzeria/Pizza1: Image
            Mall Canvas/Pizzeria/Pizza2: Image
            Mall Canvas/Pizzeria/BtnBuy: Button
            !Mall Canvas/PopUp
            Mall Canvas/PopUp/BtnJoin: Button
            !Mall Canvas/GameShop
            Mall Canvas/GameShop/Tabs/Charts: Toggle
            Mall Canvas/GameShop/Tabs/Awards: Toggle
            !Mall Canvas/GameShop/Charts
            Mall Canvas/GameShop/Charts/Position1: ChartPosition
            Mall Canvas/GameShop/Charts/Position2: ChartPosition
            Mall Canvas/GameShop/Charts/Position3: ChartPosition
            !Mall Canvas/GameShop/Awards
            Mall Canvas/GameShop/Awards/Trophy0: Button
            Mall Canvas/GameShop/Awards/Trophy1: Button
            Mall Canvas/GameShop/Awards/Trophy2: Button
            Mall Canvas/GameShop/Awards/Trophy3: Button
            Mall Canvas/GameShop/Awards/Trophy4: Button
            Mall Canvas/GameShop/Awards/Trophy5: Button
            Mall Canvas/GameShop/Awards/Trophy6: Button
            Mall Canvas/GameShop/Awards/Trophy7: Button
            Mall Canvas/GameShop/Awards/Trophy8: Button
            Mall Canvas/GameShop/Awards/Trophy9: Button
            Mall Canvas/GameShop/Awards/Trophy10: Button
            Mall Canvas/GameShop/Awards/Trophy11: Button
            Mall Canvas/GameShop/Awards/Trophy12: Button
            !Trophies/Trophy0
            !Trophies/Trophy1
            !Trophies/Trophy2
            !Trophies/Trophy3
            !Trophies/Trophy4
            !Trophies/Trophy5
            !Trophies/Trophy6
            !Trophies/Trophy7
            !Trophies/Trophy8
            !Trophies/Trophy9
            !Trophies/Trophy10
            !Trophies/Trophy11
            !Trophies/Trophy12
            !Shops/Furniture0
            !Shops/Furniture1
            !Shops/Furniture2
            !Shops/Furniture3
            !Shops/Electro0
            !Shops/Electro1
            !Shops/Car21
            !Shops/Car22
            !Shops/Car23
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            Scripts: MallGUIHelper, Mall, MissionMall
            Mall.m_kMissionCanvas = Mission Canvas
            Mall.m_kPanelFurniture = Mall Canvas/Furniture
            Mall.m_akFurintures = Shops/Furniture#4
            Mall.m_kPanelPizzeria = Mall Canvas/Pizzeria
            Mall.m_kPanelPopUp = Mall Canvas/PopUp
            Mall.m_kPanelGameShop = Mall Canvas/GameShop
            Mall.m_kSubPanelGameShop1 = Mall Canvas/GameShop/Charts
            Mall.m_kSubPanelGameShop2 = Mall Canvas/GameShop/Awards
            Mall.m_kPanelBoutique = Mall Canvas/Boutique
            Mall.m_kPanelCarDealer = Mall Canvas/CarDealer
            Mall.m_akCars = Shops/Car21 | Shops/Car22 | Shops/Car23
            Mall.m_kPanelElectroStore = Mall Canvas/ElectroStore
            Mall.m_akElectric = Shops/Electro#2
            MallGUIHelper.kTglsFurniture = Mall Canvas/Furniture/Tabs/Couches | Mall Canvas/Furniture/Tabs/CoffeeTables | Mall Canvas/Furniture/Tabs/Cabinets | Mall Canvas/Furniture/Tabs/Decoration
            MallGUIHelper.kBtnLbFurnitureOption1 = Mall Canvas/Furniture/Tabs/Couches/Label
            MallGUIHelper.kBtnLbFurnitureOption2 = Mall Canvas/Furniture/Tabs/CoffeeTables/Label
            MallGUIHelper.kBtnLbFurnitureOption3 = Mall Canvas/Furniture/Tabs/Cabinets/Label
            MallGUIHelper.kBtnLbFurnitureOption4 = Mall Canvas/Furniture/Tabs/Decoration/Label
            MallGUIHelper.kBtnLbFurnitureFinalize = Mall Canvas/Furniture/BtnBuy/Text
            MallGUIHelper.buyObject = Mall Canvas/Furniture/BtnBuy | Mall Canvas/Boutique/BtnBuy | Mall Canvas/CarDealer/BtnBuy | Mall Canvas/ElectroStore/BtnBuy
            MallGUIHelper.kLbFurniturePrice = Mall Canvas/Furniture/PriceLabel
            MallGUIHelper.kLbFurniturePriceContent = Mall Canvas/Furniture/Price
            MallGUIHelper.kLbFurnitureDelivery = Mall Canvas/Furniture/DeliveryLabel
            MallGUIHelper.kLbFurnitureDeliveryContent = Mall Canvas/Furniture/Delivery
            MallGUIHelper.kLbFurnitureDesc = Mall Canvas/Furniture/DescriptionLabel
            MallGUIHelper.kLbFurnitureDescContent = Mall Canvas/Furniture/Description
            MallGUIHelper.kTglsBoutique = Mall Canvas/Boutique/Tabs/Normal | Mall Canvas/Boutique/Tabs/Noble
            MallGUIHelper.kBtnLbBoutiqueOption1 = Mall Canvas/Boutique/Tabs/Normal/Label
            MallGUIHelper.kBtnLbBoutiqueOption2 = Mall Canvas/Boutique/Tabs/Noble/Label
            MallGUIHelper.kBtnLbBoutiqueFinalize = Mall Canvas/Boutique/BtnBuy/Text
            MallGUIHelper.kLbBoutiquePrice = Mall Canvas/Boutique/PriceLabel
            MallGUIHelper.kLbBoutiquePriceContent = Mall Canvas/Boutique/Price
            MallGUIHelper.kLbBoutiqueDelivery = Mall Canvas/Boutique/DeliveryLabel
            MallGUIHelper.kLbBoutiqueDeliveryContent = Mall Canvas/Boutique/Delivery
            MallGUIHelper.kLbBoutiqueDesc = Mall Canvas/Boutique/DescriptionLabel
            MallGUIHelper.kLbBoutiqueDescContent = Mall Canvas/Boutique/Description
            MallGUIHelper.kTglsCarDealer = Mall Canvas/CarDealer/Tabs/Item21 | Mall Canvas/CarDealer/Tabs/Item22 | Mall Canvas/CarDealer/Tabs/Item23
            MallGUIHelper.kBtnLbCarDealerOption1 = Mall Canvas/CarDealer/Tabs/Item21/Label
            MallGUIHelper.kBtnLbCarDealerOption2 = Mall Canvas/CarDealer/Tabs/Item22/Label
            MallGUIHelper.kBtnLbCarDealerOption3 = Mall Canvas/CarDealer/Tabs/Item23/Label
            MallGUIHelper.kBtnLbCarDealerFinalize = Mall Canvas/CarDealer/BtnBuy/Text
            MallGUIHelper.kLbCarDealerPrice = Mall Canvas/CarDealer/PriceLabel
            MallGUIHelper.kLbCarDealerPriceContent = Mall Canvas/CarDealer/Price
            MallGUIHelper.kLbCarDealerDelivery = Mall Canvas/CarDealer/DeliveryLabel
            MallGUIHelper.kLbCarDealerDeliveryContent = Mall Canvas/CarDealer/Delivery
            MallGUIHelper.kLbCarDealerDesc = Mall Canvas/CarDealer/DescriptionLabel
            MallGUIHelper.kLbCarDealerDescContent = Mall Canvas/CarDealer/Description
            MallGUIHelper.kTglsElectro = Mall Canvas/ElectroStore/Tabs/Electrics | Mall Canvas/ElectroStore/Tabs/Lighting
            MallGUIHelper.kBtnLbElectroOption1 = Mall Canvas/ElectroStore/Tabs/Electrics/Label
            MallGUIHelper.kBtnLbElectroOption2 = Mall Canvas/ElectroStore/Tabs/Lighting/Label
            MallGUIHelper.kBtnLbElectroFinalize = Mall Canvas/ElectroStore/BtnBuy/Text
            MallGUIHelper.kLbElectroPrice = Mall Canvas/ElectroStore/PriceLabel
            MallGUIHelper.kLbElectroPriceContent = Mall Canvas/ElectroStore/Price
            MallGUIHelper.kLbElectroDelivery = Mall Canvas/ElectroStore/DeliveryLabel
            MallGUIHelper.kLbElectroDeliveryContent = Mall Canvas/ElectroStore/Delivery
            MallGUIHelper.kLbElectroDesc = Mall Canvas/ElectroStore/DescriptionLabel
            MallGUIHelper.kLbElectroDescContent = Mall Canvas/ElectroStore/Description
            MallGUIHelper.kTglsPizza = Mall Canvas/Pizzeria/Tabs/Virus | Mall Canvas/Pizzeria/Tabs/Defamation
            MallGUIHelper.kBtnLbPizzaOption1 = Mall Canvas/Pizzeria/Tabs/Virus/Label
            MallGUIHelper.kBtnLbPizzaOption2 = Mall Canvas/Pizzeria/Tabs/Defamation/Label
            MallGUIHelper.kBtnLbPizzaFinalize = Mall Canvas/Pizzeria/BtnBuy/Text
            MallGUIHelper.kLbPizzaPrice = Mall Canvas/Pizzeria/PriceLabel
            MallGUIHelper.kLbPizzaPriceContent = Mall Canvas/Pizzeria/Price
            MallGUIHelper.kLbPizzaChance = Mall Canvas/Pizzeria/ChanceLabel
            MallGUIHelper.kLbPizzaChanceContent = Mall Canvas/Pizzeria/Chance
            MallGUIHelper.kLbPizzaDesc = Mall Canvas/Pizzeria/DescriptionLabel
            MallGUIHelper.kLbPizzaDescContent = Mall Canvas/Pizzeria/Description
            MallGUIHelper.kImgPizza1 = Mall Canvas/Pizzeria/Pizza1
            MallGUIHelper.kImgPizza2 = Mall Canvas/Pizzeria/Pizza2
            MallGUIHelper.kTglsGameShop = Mall Canvas/GameShop/Tabs/Charts | Mall Canvas/GameShop/Tabs/Awards
            MallGUIHelper.kChartPositions = Mall Canvas/GameShop/Charts/Position1 | Mall Canvas/GameShop/Charts/Position2 | Mall Canvas/GameShop/Charts/Position3
            MallGUIHelper.kBtns2DTrophies = Mall Canvas/GameShop/Awards/Trophy#13
            MallGUIHelper.kGos3DTrophies = Trophies/Trophy#13
            MallGUIHelper.kBtnLbGameShopOption1 = Mall Canvas/GameShop/Tabs/Charts/Label
            MallGUIHelper.kBtnLbGameShopOption2 = Mall Canvas/GameShop/Tabs/Awards/Label
            MallGUIHelper.kLbGameShopHeader = Mall Canvas/GameShop/Charts/Header
            MallGUIHelper.kLbGameShopTitle = Mall Canvas/GameShop/Awards/Title
            MallGUIHelper.kLbGameShopCompany = Mall Canvas/GameShop/Awards/CompanyLabel
            MallGUIHelper.kLbGameShopCompanyContent = Mall Canvas/GameShop/Awards/Company
            MallGUIHelper.kLbGameShopGame = Mall Canvas/GameShop/Awards/GameLabel
            MallGUIHelper.kLbGameShopGameContent = Mall Canvas/GameShop/Awards/Game
            MallGUIHelper.kLbFurnitureCouchHeader = Mall Canvas/Furniture/Items/CouchHeader
            MallGUIHelper.kLbFurnitureCouchTitle = Mall Canvas/Furniture/Items/Item1/Title | Mall Canvas/Furniture/Items/Item2/Title
            MallGUIHelper.kLbFurnitureCoffeeTableHeader = Mall Canvas/Furniture/Items/CoffeeTableHeader
            MallGUIHelper.kLbFurnitureCoffeeTableTitle = Mall Canvas/Furniture/Items/Item3/Title | Mall Canvas/Furniture/Items/Item4/Title
            MallGUIHelper.kLbFurnitureSideboardHeader = Mall Canvas/Furniture/Items/SideboardHeader
            MallGUIHelper.kLbFurnitureSideboardTitle = Mall Canvas/Furniture/Items/Item5/Title | Mall Canvas/Furniture/Items/Item6/Title | Mall Canvas/Furniture/Items/Item7/Title
            MallGUIHelper.kLbFurnitureCupboardHeader = Mall Canvas/Furniture/Items/CupboardHeader
            MallGUIHelper.kLbFurnitureCupboardTitle = Mall Canvas/Furniture/Items/Item8/Title | Mall Canvas/Furniture/Items/Item9/Title
            MallGUIHelper.kLbFurnitureCarpetHeader = Mall Canvas/Furniture/Items/CarpetHeader
            MallGUIHelper.kLbFurnitureCarpetTitle = Mall Canvas/Furniture/Items/Item10/Title | Mall Canvas/Furniture/Items/Item11/Title
            MallGUIHelper.kLbFurnitureDecorationHeader = Mall Canvas/Furniture/Items/DecorationHeader
            MallGUIHelper.kLbFurnitureDecorationTitle = Mall Canvas/Furniture/Items/Item12/Title | Mall Canvas/Furniture/Items/Item13/Title | Mall Canvas/Furniture/Items/Item14/Title
            MallGUIHelper.kLbElectroTelephoneHeader = Mall Canvas/ElectroStore/Items/TelephoneHeader
            MallGUIHelper.kLbElectroTelephoneTitle = Mall Canvas/ElectroStore/Items/Item15/Title
            MallGUIHelper.kLbElectroTVHeader = Mall Canvas/ElectroStore/Items/TVHeader
            MallGUIHelper.kLbElectroTVTitle = Mall Canvas/ElectroStore/Items/Item16/Title | Mall Canvas/ElectroStore/Items/Item17/Title
            MallGUIHelper.kLbElectroStandardLightHeader = Mall Canvas/ElectroStore/Items/StandardLightHeader
            MallGUIHelper.kLbElectroStandardLightTitle = Mall Canvas/ElectroStore/Items/Item18/Title
            MallGUIHelper.kLbElectroCeilingLightHeader = Mall Canvas/ElectroStore/Items/CeilingLightHeader
            MallGUIHelper.kLbElectroCeilingLightTitle = Mall Canvas/ElectroStore/Items/Item19/Title | Mall Canvas/ElectroStore/Items/Item20/Title
            MallGUIHelper.kLbPopUpTitle = Mall Canvas/PopUp/Title
            MallGUIHelper.kLbPopUpContent = Mall Canvas/PopUp/Content
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item1 = 1
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item2 = 2
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item2 = 1
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item3 = 3
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item4 = 4
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item4 = 3
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item5 = 5
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item6 = 6
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item6 = 5
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item7 = 7
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item7 = 6
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item8 = 8
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item9 = 9
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item9 = 8
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item10 = 10
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item11 = 11
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item11 = 10
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item12 = 12
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item13 = 13
            ObjectStatus.nID @ Mall Canvas/Furniture/Items/Item14 = 14
            ObjectStatus.nPreID @ Mall Canvas/Furniture/Items/Item14 = 13
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item15 = 15
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item16 = 16
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item17 = 17
            ObjectStatus.nPreID @ Mall Canvas/ElectroStore/Items/Item17 = 16
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item18 = 18
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item19 = 19
            ObjectStatus.nID @ Mall Canvas/ElectroStore/Items/Item20 = 20
            ObjectStatus.nPreID @ Mall Canvas/ElectroStore/Items/Item20 = 19
            ObjectStatus.nID @ Mall Canvas/CarDealer/Tabs/Item21 = 21
            ObjectStatus.nID @ Mall Canvas/CarDealer/Tabs/Item22 = 22
            ObjectStatus.nPreID @ Mall Canvas/CarDealer/Tabs/Item22 = 21
            ObjectStatus.nID @ Mall Canvas/CarDealer/Tabs/Item23 = 23
            ObjectStatus.nPreID @ Mall Canvas/CarDealer/Tabs/Item23 = 22
            MissionMall.m_kMissionAdvice = Mission Canvas/Advice
            MissionMall.m_kMissionNext = Mission Canvas/BtnNext
            MissionMall.m_kMissionBack = Mission Canvas/BtnBack
            MissionMall.onNext = Mission Canvas/BtnNext
            MissionMall.onBack = Mission Canvas/BtnBack
            MissionMall.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionMall.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionMall.m_kArrowsStage1 = Mission Canvas/Arrow#2
            MissionMall.m_kAdviser = Mission Canvas/Adviser
        " },
        { "Home", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Home Canvas: Canvas
            Home Canvas/BtnPool: Button
            Home Canvas/BtnCouch: Button
            Pool/Water
            Pool/Gold
            !Player0: Animation
            !Player1: Animation
            Couch: Animation
            Couch/Male: Animation
            Couch/Female: Animation
            Guests/Marco
            Guests/Micha
            Guests/Seb1
            Guests/Seb2
            Furniture/Item1: CheckFurniture
            Furniture/Item2: CheckFurniture
            Furniture/Item3: CheckFurniture
            Furniture/Item4: CheckFurniture
            Furniture/Item5: CheckFurniture
            Furniture/Item6: CheckFurniture
            Furniture/Item7: CheckFurniture
            Furniture/Item8: CheckFurniture
            Furniture/Item9: CheckFurniture
            Furniture/Item10: CheckFurniture
            Furniture/Item11: CheckFurniture
            Furniture/Item12: CheckFurniture
            Furniture/Item13: CheckFurniture
            Furniture/Item14: CheckFurniture
            Furniture/Item15: CheckFurniture
            Furniture/Item16: CheckFurniture
            Furniture/Item17: CheckFurniture
            Furniture/Item18: CheckFurniture
            Furniture/Item19: CheckFurniture
            Furniture/Item20: CheckFurniture
            Furniture/Item21: CheckFurniture
            Furniture/Item22: CheckFurniture
            Furniture/Item23: CheckFurniture
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            Scripts: Home, HomeGUIHelper, EasterEggHome, MissionHome
            Home.m_kMissionCanvas = Mission Canvas
            HomeGUIHelper.akPlayer = Player0 | Player1
            HomeGUIHelper.kWater = Pool/Water
            HomeGUIHelper.kGold = Pool/Gold
            HomeGUIHelper.kBtnPool = Home Canvas/BtnPool
            HomeGUIHelper.onPool = Home Canvas/BtnPool
            EasterEggHome.kMarco = Guests/Marco
            EasterEggHome.kMicha = Guests/Micha
            EasterEggHome.kSeb1 = Guests/Seb1
            EasterEggHome.kSeb2 = Guests/Seb2
            EasterEggHome.kGoMale = Couch/Male
            EasterEggHome.kGoFemale = Couch/Female
            EasterEggHome.kGoCouch = Couch
            EasterEggHome.kBtn = Home Canvas/BtnCouch
            CheckFurniture.nID @ Furniture/Item1 = 1
            CheckFurniture.nID @ Furniture/Item2 = 2
            CheckFurniture.nID @ Furniture/Item3 = 3
            CheckFurniture.nID @ Furniture/Item4 = 4
            CheckFurniture.nID @ Furniture/Item5 = 5
            CheckFurniture.nID @ Furniture/Item6 = 6
            CheckFurniture.nID @ Furniture/Item7 = 7
            CheckFurniture.nID @ Furniture/Item8 = 8
            CheckFurniture.nID @ Furniture/Item9 = 9
            CheckFurniture.nID @ Furniture/Item10 = 10
            CheckFurniture.nID @ Furniture/Item11 = 11
            CheckFurniture.nID @ Furniture/Item12 = 12
            CheckFurniture.nID @ Furniture/Item13 = 13
            CheckFurniture.nID @ Furniture/Item14 = 14
            CheckFurniture.nID @ Furniture/Item15 = 15
            CheckFurniture.nID @ Furniture/Item16 = 16
            CheckFurniture.nID @ Furniture/Item17 = 17
            CheckFurniture.nID @ Furniture/Item18 = 18
            CheckFurniture.nID @ Furniture/Item19 = 19
            CheckFurniture.nID @ Furniture/Item20 = 20
            CheckFurniture.nID @ Furniture/Item21 = 21
            CheckFurniture.nID @ Furniture/Item22 = 22
            CheckFurniture.nID @ Furniture/Item23 = 23
            CheckFurniture.akPres @ Furniture/Item2 = Furniture/Item1
            CheckFurniture.akPres @ Furniture/Item4 = Furniture/Item3
            CheckFurniture.akPres @ Furniture/Item6 = Furniture/Item5
            CheckFurniture.akPres @ Furniture/Item7 = Furniture/Item6
            CheckFurniture.akPres @ Furniture/Item9 = Furniture/Item8
            CheckFurniture.akPres @ Furniture/Item11 = Furniture/Item10
            CheckFurniture.akPres @ Furniture/Item17 = Furniture/Item16
            CheckFurniture.akPres @ Furniture/Item20 = Furniture/Item19
            CheckFurniture.akPres @ Furniture/Item22 = Furniture/Item21
            CheckFurniture.akPres @ Furniture/Item23 = Furniture/Item22
            CheckFurniture.akPres # 0
            MissionHome.m_kMissionAdvice = Mission Canvas/Advice
            MissionHome.m_kMissionNext = Mission Canvas/BtnNext
            MissionHome.m_kMissionBack = Mission Canvas/BtnBack
            MissionHome.onNext = Mission Canvas/BtnNext
            MissionHome.onBack = Mission Canvas/BtnBack
            MissionHome.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionHome.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionHome.m_kAdviser = Mission Canvas/Adviser
            MissionHome.m_kArrowsStage1 # 0
        " },
        { "University", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            University Canvas: Canvas
            University Canvas/Help: HelpSystem
            HelpSystem.nTextID = 4
            University Canvas/BtnEmployeeBoard: Button
            !University Canvas/EmployeeBoard
            University Canvas/EmployeeBoard/Employee0: EmployeeNode
            University Canvas/EmployeeBoard/Employee1: EmployeeNode
            University Canvas/EmployeeBoard/Employee2: EmployeeNode
            University Canvas/EmployeeBoard/Employee3: EmployeeNode
            University Canvas/EmployeeBoard/Employee4: EmployeeNode
            University Canvas/EmployeeBoard/Employee5: EmployeeNode
            !University Canvas/Kiosk
            !University Canvas/Kiosk/Market
            University Canvas/Kiosk/Market/Genre0: MagazineEntry
            University Canvas/Kiosk/Market/Genre1: MagazineEntry
            University Canvas/Kiosk/Market/Genre2: MagazineEntry
            University Canvas/Kiosk/Market/Genre3: MagazineEntry
            University Canvas/Kiosk/Market/Genre4: MagazineEntry
            University Canvas/Kiosk/Market/Genre5: MagazineEntry
            University Canvas/Kiosk/Market/Genre6: MagazineEntry
            University Canvas/Kiosk/Market/Genre7: MagazineEntry
            University Canvas/Kiosk/Market/Genre8: MagazineEntry
            University Canvas/Kiosk/Market/Genre9: MagazineEntry
            University Canvas/Kiosk/Market/Genre10: MagazineEntry
            University Canvas/Kiosk/Market/Genre11: MagazineEntry
            University Canvas/Kiosk/Market/Genre12: MagazineEntry
            University Canvas/Kiosk/Market/Genre13: MagazineEntry
            University Canvas/Kiosk/Market/Platforms
            !University Canvas/Kiosk/GenreDetail
            !University Canvas/Kiosk/Games
            University Canvas/Kiosk/Games/List
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            Door: Animation, UseObject
            University Helper: UniversityGuiHelper
            University: University, MissionUniversity
            University.m_kDoor = Door
            University.m_kHireEmployeePanel = University Canvas/EmployeeBoard
            University.m_kKioskPanel = University Canvas/Kiosk
            University.m_kMagazineMarket = University Canvas/Kiosk/Market
            University.m_kMagazineGame = University Canvas/Kiosk/Games
            University.m_kGenreDetail = University Canvas/Kiosk/GenreDetail
            University.m_kMissionCanvas = Mission Canvas
            UniversityGuiHelper.m_kHeadline = University Canvas/EmployeeBoard/Headline
            UniversityGuiHelper.akEmployeeNodes = University Canvas/EmployeeBoard/Employee#6
            UniversityGuiHelper.m_kGenreHeadline = University Canvas/Kiosk/Market/Headline
            UniversityGuiHelper.kGenreEntries = University Canvas/Kiosk/Market/Genre#14
            UniversityGuiHelper.m_kLbDetailGenreHeader = University Canvas/Kiosk/GenreDetail/Header
            UniversityGuiHelper.m_kLbDetailGenreDesc = University Canvas/Kiosk/GenreDetail/Description
            UniversityGuiHelper.m_kImgDetailGenreLogo = University Canvas/Kiosk/GenreDetail/Logo
            UniversityGuiHelper.kPlatformHeadline = University Canvas/Kiosk/Market/PlatformHeadline
            UniversityGuiHelper.kPlatforms = University Canvas/Kiosk/Market/Platforms
            UniversityGuiHelper.m_kReleasedGamesParent = University Canvas/Kiosk/Games/List
            UniversityGuiHelper.m_kImgGameIngame = University Canvas/Kiosk/Games/Screenshot
            UniversityGuiHelper.m_kLbGameCompanyName = University Canvas/Kiosk/Games/Company
            UniversityGuiHelper.m_kLbGameTitle = University Canvas/Kiosk/Games/Title
            UniversityGuiHelper.m_akLbGameFeatures = University Canvas/Kiosk/Games/Feature0/Text | University Canvas/Kiosk/Games/Feature1/Text | University Canvas/Kiosk/Games/Feature2/Text | University Canvas/Kiosk/Games/Feature3/Text | University Canvas/Kiosk/Games/Feature4/Text | University Canvas/Kiosk/Games/Feature5/Text
            UniversityGuiHelper.m_kLbGameGenreContent = University Canvas/Kiosk/Games/Genre
            UniversityGuiHelper.m_kLbGameSystemContent = University Canvas/Kiosk/Games/System
            UniversityGuiHelper.m_kLbGameQuality = University Canvas/Kiosk/Games/QualityLabel
            UniversityGuiHelper.m_kLbGameQualityContent = University Canvas/Kiosk/Games/Quality
            UniversityGuiHelper.m_kLbGameBugs = University Canvas/Kiosk/Games/BugsLabel
            UniversityGuiHelper.m_kLbGameBugsContent = University Canvas/Kiosk/Games/Bugs
            UniversityGuiHelper.m_kLbGameTotalScore = University Canvas/Kiosk/Games/Score
            MissionUniversity.m_kMissionAdvice = Mission Canvas/Advice
            MissionUniversity.m_kMissionNext = Mission Canvas/BtnNext
            MissionUniversity.m_kMissionBack = Mission Canvas/BtnBack
            MissionUniversity.onNext = Mission Canvas/BtnNext
            MissionUniversity.onBack = Mission Canvas/BtnBack
            MissionUniversity.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionUniversity.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionUniversity.m_kArrowsStage1 = Mission Canvas/Arrow#2
            MissionUniversity.m_kAdviser = Mission Canvas/Adviser
        " },
        { "AdvertisingAgency", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Advert Canvas: Canvas
            Advert Canvas/Help: HelpSystem
            HelpSystem.nTextID = 7
            !Advert Canvas/Advert
            Advert Canvas/Advert/Main/TglCompany: Toggle
            Advert Canvas/Advert/Main/TglProduct: Toggle
            Advert Canvas/Advert/Main/TglTradefair: Toggle
            Advert Canvas/Advert/Main/TglPRTour: Toggle
            Advert Canvas/Advert/Main/TglAnalysis: Toggle
            !Advert Canvas/Advert/Company
            Advert Canvas/Advert/Company/Option0: MarketingOption
            Advert Canvas/Advert/Company/Option1: MarketingOption
            Advert Canvas/Advert/Company/Option2: MarketingOption
            Advert Canvas/Advert/Company/Option3: MarketingOption
            Advert Canvas/Advert/Company/Option4: MarketingOption
            Advert Canvas/Advert/Company/Option5: MarketingOption
            Advert Canvas/Advert/Company/BtnNew: Button
            Advert Canvas/Advert/Company/BtnCancel: Button
            !Advert Canvas/Advert/Product: ToggleGroup
            Advert Canvas/Advert/Product/Option0: MarketingOption
            Advert Canvas/Advert/Product/Option1: MarketingOption
            Advert Canvas/Advert/Product/Option2: MarketingOption
            Advert Canvas/Advert/Product/Option3: MarketingOption
            Advert Canvas/Advert/Product/Option4: MarketingOption
            Advert Canvas/Advert/Product/Option5: MarketingOption
            Advert Canvas/Advert/Product/Boxes: ScrollRect
            Advert Canvas/Advert/Product/Boxes/List
            Advert Canvas/Advert/Product/BtnNew: Button
            Advert Canvas/Advert/Product/BtnCancel: Button
            !Advert Canvas/Advert/Tradefair
            Advert Canvas/Advert/Tradefair/USA: Toggle
            Advert Canvas/Advert/Tradefair/Germany: Toggle
            Advert Canvas/Advert/Tradefair/Slider
            Advert Canvas/Advert/Tradefair/BtnNext
            Advert Canvas/Advert/Tradefair/BtnBack
            Advert Canvas/Advert/Tradefair/BtnBook: Button
            Advert Canvas/Advert/Tradefair/BtnCancel: Button
            !Advert Canvas/Advert/PRTour
            Advert Canvas/Advert/PRTour/Local: Toggle, TglPR
            Advert Canvas/Advert/PRTour/National: Toggle, TglPR
            Advert Canvas/Advert/PRTour/International: Toggle, TglPR
            Advert Canvas/Advert/PRTour/BtnBook: Button
            !Advert Canvas/Advert/Analysis
            Advert Canvas/Advert/Analysis/Company: MarketAnalysisEntry
            Advert Canvas/Advert/Analysis/Competitors
            !Advert Canvas/Advert/Disabled
            !Advert Canvas/Advert/PopUp
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            Door1: Animation, UseObject
            Door2: Animation, UseObject
            Scripts: Advert, AdvertGUIHelper, MissionAdvert
            Advert.m_kDoor1 = Door1
            Advert.m_kDoor2 = Door2
            Advert.m_kMissionCanvas = Mission Canvas
            Advert.m_kAdvertPanel = Advert Canvas/Advert
            Advert.m_kCompanyPanel = Advert Canvas/Advert/Company
            Advert.m_kProductPanel = Advert Canvas/Advert/Product
            Advert.m_kTradefairPanel = Advert Canvas/Advert/Tradefair
            Advert.m_kPRTourPanel = Advert Canvas/Advert/PRTour
            Advert.m_kAnalysisPanel = Advert Canvas/Advert/Analysis
            Advert.m_kDisbaledPanel = Advert Canvas/Advert/Disabled
            Advert.m_kPopUpPanel = Advert Canvas/Advert/PopUp
            AdvertGUIHelper.kTglMain = Advert Canvas/Advert/Main/TglCompany | Advert Canvas/Advert/Main/TglProduct | Advert Canvas/Advert/Main/TglTradefair | Advert Canvas/Advert/Main/TglPRTour | Advert Canvas/Advert/Main/TglAnalysis
            AdvertGUIHelper.kLbBtnCompany = Advert Canvas/Advert/Main/TglCompany/Label
            AdvertGUIHelper.kLbBtnProduct = Advert Canvas/Advert/Main/TglProduct/Label
            AdvertGUIHelper.kLbBtnTradefair = Advert Canvas/Advert/Main/TglTradefair/Label
            AdvertGUIHelper.kLbBtnInterview = Advert Canvas/Advert/Main/TglPRTour/Label
            AdvertGUIHelper.kLbBtnMarketAnalysis = Advert Canvas/Advert/Main/TglAnalysis/Label
            AdvertGUIHelper.akCompanyMarketingOptions = Advert Canvas/Advert/Company/Option#6
            MarketingOption.bCompanyMarketing @ Advert Canvas/Advert/Company/Option#6 = true
            AdvertGUIHelper.kLbBtnCompanyContractNew = Advert Canvas/Advert/Company/BtnNew/Text
            AdvertGUIHelper.kLbBtnCompanyContractCancel = Advert Canvas/Advert/Company/BtnCancel/Text
            AdvertGUIHelper.kBtnCompanyMarketingNew = Advert Canvas/Advert/Company/BtnNew
            AdvertGUIHelper.kBtnCompanyMarketingCancel = Advert Canvas/Advert/Company/BtnCancel
            AdvertGUIHelper.kLbCompanyReach = Advert Canvas/Advert/Company/ReachLabel
            AdvertGUIHelper.kLbCompanyTotalCosts = Advert Canvas/Advert/Company/TotalCostsLabel
            AdvertGUIHelper.kLbCompanyRuntime = Advert Canvas/Advert/Company/RuntimeLabel
            AdvertGUIHelper.kLbCompanyStart = Advert Canvas/Advert/Company/StartLabel
            AdvertGUIHelper.kLbCompanyReachContent = Advert Canvas/Advert/Company/Reach
            AdvertGUIHelper.kLbCompanyTotalCostsContent = Advert Canvas/Advert/Company/TotalCosts
            AdvertGUIHelper.kLbCompanyRuntimeContent = Advert Canvas/Advert/Company/Runtime
            AdvertGUIHelper.kLbCompanyStartContent = Advert Canvas/Advert/Company/Start
            AdvertGUIHelper.akProductMarketingOptions = Advert Canvas/Advert/Product/Option#6
            AdvertGUIHelper.kLbProductHeader = Advert Canvas/Advert/Product/Boxes/Header
            AdvertGUIHelper.m_kFinishedBoxesListParent = Advert Canvas/Advert/Product/Boxes/List
            AdvertGUIHelper.kLbBtnProductContractNew = Advert Canvas/Advert/Product/BtnNew/Text
            AdvertGUIHelper.kLbBtnProductContractCancel = Advert Canvas/Advert/Product/BtnCancel/Text
            AdvertGUIHelper.kBtnProductMarketingNew = Advert Canvas/Advert/Product/BtnNew
            AdvertGUIHelper.kBtnProductMarketingCancel = Advert Canvas/Advert/Product/BtnCancel
            AdvertGUIHelper.kLbProductReach = Advert Canvas/Advert/Product/ReachLabel
            AdvertGUIHelper.kLbProductTotalCosts = Advert Canvas/Advert/Product/TotalCostsLabel
            AdvertGUIHelper.kLbProductRuntime = Advert Canvas/Advert/Product/RuntimeLabel
            AdvertGUIHelper.kLbProductStart = Advert Canvas/Advert/Product/StartLabel
            AdvertGUIHelper.kLbProductReachContent = Advert Canvas/Advert/Product/Reach
            AdvertGUIHelper.kLbProductTotalCostsContent = Advert Canvas/Advert/Product/TotalCosts
            AdvertGUIHelper.kLbProductRuntimeContent = Advert Canvas/Advert/Product/Runtime
            AdvertGUIHelper.kLbProductStartContent = Advert Canvas/Advert/Product/Start
            AdvertGUIHelper.akTglTradefair = Advert Canvas/Advert/Tradefair/USA | Advert Canvas/Advert/Tradefair/Germany
            AdvertGUIHelper.kLbBtnTradefair1Country = Advert Canvas/Advert/Tradefair/USA/Country
            AdvertGUIHelper.kLbBtnTradefair1Year = Advert Canvas/Advert/Tradefair/USA/Year
            AdvertGUIHelper.kLbBtnTradefair2Country = Advert Canvas/Advert/Tradefair/Germany/Country
            AdvertGUIHelper.kLbBtnTradefair2Year = Advert Canvas/Advert/Tradefair/Germany/Year
            AdvertGUIHelper.kSlider = Advert Canvas/Advert/Tradefair/Slider
            AdvertGUIHelper.kBtnSliderNext = Advert Canvas/Advert/Tradefair/BtnNext
            AdvertGUIHelper.kBtnSliderBack = Advert Canvas/Advert/Tradefair/BtnBack
            AdvertGUIHelper.kBtnTradefairBook = Advert Canvas/Advert/Tradefair/BtnBook
            AdvertGUIHelper.kBtnTradefairCancel = Advert Canvas/Advert/Tradefair/BtnCancel
            AdvertGUIHelper.kLbBtnTradefairContractNew = Advert Canvas/Advert/Tradefair/BtnBook/Text
            AdvertGUIHelper.kLbBtnTradefairContractCancel = Advert Canvas/Advert/Tradefair/BtnCancel/Text
            AdvertGUIHelper.kLbTradefairName = Advert Canvas/Advert/Tradefair/NameLabel
            AdvertGUIHelper.kLbTradefairPrice = Advert Canvas/Advert/Tradefair/PriceLabel
            AdvertGUIHelper.kLbTradefairVisitors = Advert Canvas/Advert/Tradefair/VisitorsLabel
            AdvertGUIHelper.kLbTradefairPeriod = Advert Canvas/Advert/Tradefair/PeriodLabel
            AdvertGUIHelper.kLbTradefairNameContent = Advert Canvas/Advert/Tradefair/Name
            AdvertGUIHelper.kLbTradefairPriceContent = Advert Canvas/Advert/Tradefair/Price
            AdvertGUIHelper.kLbTradefairVisitorsContent = Advert Canvas/Advert/Tradefair/Visitors
            AdvertGUIHelper.kLbTradefairPeriodContent = Advert Canvas/Advert/Tradefair/Period
            AdvertGUIHelper.kLbPRHeader = Advert Canvas/Advert/PRTour/Header
            AdvertGUIHelper.akTglPR = Advert Canvas/Advert/PRTour/Local | Advert Canvas/Advert/PRTour/National | Advert Canvas/Advert/PRTour/International
            AdvertGUIHelper.akLbTglHeader = Advert Canvas/Advert/PRTour/Local/Header | Advert Canvas/Advert/PRTour/National/Header | Advert Canvas/Advert/PRTour/International/Header
            AdvertGUIHelper.akLbTglPrice = Advert Canvas/Advert/PRTour/Local/Price | Advert Canvas/Advert/PRTour/National/Price | Advert Canvas/Advert/PRTour/International/Price
            AdvertGUIHelper.akLbPRDescs = Advert Canvas/Advert/PRTour/Label#4
            AdvertGUIHelper.akLbPRContent = Advert Canvas/Advert/PRTour/Content#4
            AdvertGUIHelper.akBtnLbPRBook = Advert Canvas/Advert/PRTour/BtnBook/Text
            AdvertGUIHelper.akBtnPRBook = Advert Canvas/Advert/PRTour/BtnBook
            TglPR.goOwn @ Advert Canvas/Advert/PRTour/Local = Advert Canvas/Advert/PRTour/Local/Selected
            TglPR.goOther @ Advert Canvas/Advert/PRTour/Local = Advert Canvas/Advert/PRTour/National/Selected | Advert Canvas/Advert/PRTour/International/Selected
            TglPR.goOwn @ Advert Canvas/Advert/PRTour/National = Advert Canvas/Advert/PRTour/National/Selected
            TglPR.goOther @ Advert Canvas/Advert/PRTour/National = Advert Canvas/Advert/PRTour/Local/Selected | Advert Canvas/Advert/PRTour/International/Selected
            TglPR.goOwn @ Advert Canvas/Advert/PRTour/International = Advert Canvas/Advert/PRTour/International/Selected
            TglPR.goOther @ Advert Canvas/Advert/PRTour/International = Advert Canvas/Advert/PRTour/Local/Selected | Advert Canvas/Advert/PRTour/National/Selected
            AdvertGUIHelper.kLbMarketAnalysisHeader = Advert Canvas/Advert/Analysis/Header
            AdvertGUIHelper.kLbMarketAnalysisDesc = Advert Canvas/Advert/Analysis/Description
            AdvertGUIHelper.kCompanyOverview = Advert Canvas/Advert/Analysis/Company
            AdvertGUIHelper.kEnemyCompaniesParent = Advert Canvas/Advert/Analysis/Competitors
            MissionAdvert.m_kMissionAdvice = Mission Canvas/Advice
            MissionAdvert.m_kMissionNext = Mission Canvas/BtnNext
            MissionAdvert.m_kMissionBack = Mission Canvas/BtnBack
            MissionAdvert.onNext = Mission Canvas/BtnNext
            MissionAdvert.onBack = Mission Canvas/BtnBack
            MissionAdvert.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionAdvert.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionAdvert.m_kAdviser = Mission Canvas/Adviser
            MissionAdvert.m_kArrowsStage1 # 5
        " },
        { "Law", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Law Canvas: Canvas
            Law Canvas/Help: HelpSystem
            HelpSystem.nTextID = 6
            !Law Canvas/Notary
            Law Canvas/Notary/Tabs/Licenses: Toggle
            Law Canvas/Notary/Tabs/BuyEngine: Toggle
            Law Canvas/Notary/Tabs/SellEngine: Toggle
            !Law Canvas/Notary/Licenses
            Law Canvas/Notary/Licenses/List
            Law Canvas/Notary/Licenses/BtnBuy: Button
            !Law Canvas/Notary/Engines
            Law Canvas/Notary/Engines/List
            Law Canvas/Notary/Engines/Technologies
            !Law Canvas/Notary/Engines/Buy
            Law Canvas/Notary/Engines/Buy/BtnBuy: Button
            !Law Canvas/Notary/Engines/Sell
            Law Canvas/Notary/Engines/Sell/CbxEngine: Talmevia.uGUI.ComboBox
            Law Canvas/Notary/Engines/Sell/Price: InputField
            Law Canvas/Notary/Engines/Sell/CbxLicense: Talmevia.uGUI.ComboBox
            Law Canvas/Notary/Engines/Sell/BtnSell: Button
            Law Canvas/Notary/Engines/Sell/BtnSellStop: Button
            !Law Canvas/Lawyer
            Law Canvas/Lawyer/Tabs/Publisher: Toggle
            Law Canvas/Lawyer/Tabs/Distributor: Toggle
            Law Canvas/Lawyer/Tabs/Online: Toggle
            Law Canvas/Lawyer/BtnSigned: Button
            Law Canvas/Lawyer/SortBy: Talmevia.uGUI.ComboBox
            Law Canvas/Lawyer/List
            Law Canvas/Lawyer/Details/Mood: Image
            !Law Canvas/Lawyer/Offer
            Law Canvas/Lawyer/Offer/BtnSign: Button
            Law Canvas/Lawyer/Offer/BtnRenegotiate: Button
            !Law Canvas/Lawyer/Publish
            Law Canvas/Lawyer/Publish/CbxGames: Talmevia.uGUI.ComboBox
            Law Canvas/Lawyer/Publish/BtnSubmit: Button
            !Law Canvas/Lawyer/Job
            Law Canvas/Lawyer/Job/CbxMilestone: Talmevia.uGUI.ComboBox
            Law Canvas/Lawyer/Job/CbxJobGames: Talmevia.uGUI.ComboBox
            Law Canvas/Lawyer/Job/BtnMilestone: Button
            Law Canvas/Lawyer/Job/BtnJobGame: Button
            !Mission Canvas
            Mission Canvas/Adviser: Animation
            NotarDoor1: Animation, UseObject
            NotarDoor2: Animation, UseObject
            LawDoor1: Animation, UseObject
            LawDoor2: Animation, UseObject
            Scripts: Law, LawGUIHelper, MissionLaw
            Law.m_kNotarDoor1 = NotarDoor1
            Law.m_kNotarDoor2 = NotarDoor2
            Law.m_kLawDoor1 = LawDoor1
            Law.m_kLawDoor2 = LawDoor2
            Law.m_kMissionCanvas = Mission Canvas
            Law.m_kNotaryPanel = Law Canvas/Notary
            Law.m_kNotarySubpanel1 = Law Canvas/Notary/Licenses
            Law.m_kNotarySubpanel2 = Law Canvas/Notary/Engines
            Law.m_kNotarySubSubpanel1 = Law Canvas/Notary/Engines/Buy
            Law.m_kNotarySubSubpanel2 = Law Canvas/Notary/Engines/Sell
            Law.m_kLawyerPanel = Law Canvas/Lawyer
            Law.m_kLawyerSubpanel1 = Law Canvas/Lawyer/Offer
            Law.m_kLawyerSubpanel2 = Law Canvas/Lawyer/Publish
            Law.m_kLawyerSubpanel3 = Law Canvas/Lawyer/Job
            Law.m_kTglNotary = Law Canvas/Notary/Tabs/Licenses | Law Canvas/Notary/Tabs/BuyEngine | Law Canvas/Notary/Tabs/SellEngine
            Law.m_kTglLawyer = Law Canvas/Lawyer/Tabs/Publisher | Law Canvas/Lawyer/Tabs/Distributor | Law Canvas/Lawyer/Tabs/Online
            LawGUIHelper.m_kBtnLbNotaryLicenseSales = Law Canvas/Notary/Tabs/Licenses/Label
            LawGUIHelper.m_kBtnLbNotaryEngineBuy = Law Canvas/Notary/Tabs/BuyEngine/Label
            LawGUIHelper.m_kBtnLbNotaryEngineSell = Law Canvas/Notary/Tabs/SellEngine/Label
            LawGUIHelper.m_kBtnLbNotaryOffer = Law Canvas/Notary/Licenses/BtnBuy/Label
            LawGUIHelper.m_kLbNotaryHeaderLicense1 = Law Canvas/Notary/Licenses/HeaderLicense
            LawGUIHelper.m_kLbNotaryHeaderPrice1 = Law Canvas/Notary/Licenses/HeaderPrice
            LawGUIHelper.m_kLbNotaryHeaderNextSell = Law Canvas/Notary/Licenses/NextSales
            LawGUIHelper.m_kNotaryLicenseListParent = Law Canvas/Notary/Licenses/List
            LawGUIHelper.m_kLbNotaryHeaderDesc = Law Canvas/Notary/Licenses/Name
            LawGUIHelper.m_kLbNotaryContentDesc1 = Law Canvas/Notary/Licenses/Description
            LawGUIHelper.m_kLbNotaryTitleGenre = Law Canvas/Notary/Licenses/GenreLabel
            LawGUIHelper.m_kLbNotaryContentGenre = Law Canvas/Notary/Licenses/Genre
            LawGUIHelper.m_kLbNotaryContentGenreDesc = Law Canvas/Notary/Licenses/GenreDescription
            LawGUIHelper.m_kLbNotaryTitleLicensingPeriod = Law Canvas/Notary/Licenses/PeriodLabel
            LawGUIHelper.m_kLbNotaryContentLicensingPeriod = Law Canvas/Notary/Licenses/Period
            LawGUIHelper.m_kLbNotaryTitlePopularity = Law Canvas/Notary/Licenses/PopularityLabel
            LawGUIHelper.m_kLbNotaryContentPopularity = Law Canvas/Notary/Licenses/Popularity
            LawGUIHelper.m_kLbNotaryTitlePrice2 = Law Canvas/Notary/Licenses/PriceLabel
            LawGUIHelper.m_kLbNotaryContentPrice2 = Law Canvas/Notary/Licenses/Price
            LawGUIHelper.m_kLbNotaryHeaderEngine1 = Law Canvas/Notary/Engines/HeaderEngine
            LawGUIHelper.m_kLbNotaryHeaderPrice2 = Law Canvas/Notary/Engines/HeaderPrice
            LawGUIHelper.m_kLbNotaryHeaderLicense2 = Law Canvas/Notary/Engines/HeaderLicense
            LawGUIHelper.m_kLbNotaryHeaderActuality1 = Law Canvas/Notary/Engines/HeaderActuality
            LawGUIHelper.m_kNotaryEngineListParent = Law Canvas/Notary/Engines/List
            LawGUIHelper.m_kLbNotaryHeaderEngine2 = Law Canvas/Notary/Engines/Name
            LawGUIHelper.m_kLbNotaryContentDesc2 = Law Canvas/Notary/Engines/Description
            LawGUIHelper.m_kLbNotaryHeaderFeatures1 = Law Canvas/Notary/Engines/HeaderTechnologies
            LawGUIHelper.m_kNotaryTechListParent = Law Canvas/Notary/Engines/Technologies
            LawGUIHelper.m_kBtnLbNotaryBuy = Law Canvas/Notary/Engines/Buy/BtnBuy/Label
            LawGUIHelper.m_kLbNotaryHeaderEngine4 = Law Canvas/Notary/Engines/Sell/Header
            LawGUIHelper.m_kLbNotaryTitleEngine = Law Canvas/Notary/Engines/Sell/EngineLabel
            LawGUIHelper.m_kLbNotaryTitlePrice = Law Canvas/Notary/Engines/Sell/PriceLabel
            LawGUIHelper.m_kLbNotaryTitleLicense = Law Canvas/Notary/Engines/Sell/LicenseLabel
            LawGUIHelper.m_kCbxNotaryEngine = Law Canvas/Notary/Engines/Sell/CbxEngine
            LawGUIHelper.kIFNotaryPrice = Law Canvas/Notary/Engines/Sell/Price
            LawGUIHelper.m_kCbxNotaryLicense = Law Canvas/Notary/Engines/Sell/CbxLicense
            LawGUIHelper.m_kBtnLbNotarySell = Law Canvas/Notary/Engines/Sell/BtnSell/Label
            LawGUIHelper.m_kBtnLbNotarySellStop = Law Canvas/Notary/Engines/Sell/BtnSellStop/Label
            LawGUIHelper.m_kBtnLbLawyerPublisher = Law Canvas/Lawyer/Tabs/Publisher/Label
            LawGUIHelper.m_kBtnLbLawyerDistributor = Law Canvas/Lawyer/Tabs/Distributor/Label
            LawGUIHelper.m_kBtnLbLawyerOnline = Law Canvas/Lawyer/Tabs/Online/Label
            LawGUIHelper.m_kBtnLawyerOnline = Law Canvas/Lawyer/Tabs/Online
            LawGUIHelper.m_kBtnLbLawyerSigned = Law Canvas/Lawyer/BtnSigned/Label
            LawGUIHelper.m_kLbLawyerHeaderContract = Law Canvas/Lawyer/Header
            LawGUIHelper.m_kLbLawyerContractSortBy = Law Canvas/Lawyer/SortByLabel
            LawGUIHelper.m_kLawyerContractSortBy = Law Canvas/Lawyer/SortBy
            LawGUIHelper.m_kLawyerContractListParent = Law Canvas/Lawyer/List
            LawGUIHelper.m_kLbLawyerHeaderCompanyName = Law Canvas/Lawyer/Details/Name
            LawGUIHelper.m_kLbLawyerTitleDeadline = Law Canvas/Lawyer/Details/DeadlineLabel
            LawGUIHelper.m_kLbLawyerContentDeadline = Law Canvas/Lawyer/Details/Deadline
            LawGUIHelper.m_kLbLawyerTitleGenre = Law Canvas/Lawyer/Details/GenreLabel
            LawGUIHelper.m_kLbLawyerContentGenre = Law Canvas/Lawyer/Details/Genre
            LawGUIHelper.m_kLbLawyerTitleSystem = Law Canvas/Lawyer/Details/SystemLabel
            LawGUIHelper.m_kLbLawyerContentSystem = Law Canvas/Lawyer/Details/System
            LawGUIHelper.m_kLbLawyerTitleQuality = Law Canvas/Lawyer/Details/QualityLabel
            LawGUIHelper.m_kLbLawyerContentQuality = Law Canvas/Lawyer/Details/Quality
            LawGUIHelper.m_kLbLawyerTitleShare = Law Canvas/Lawyer/Details/ShareLabel
            LawGUIHelper.m_kLbLawyerContentShare = Law Canvas/Lawyer/Details/Share
            LawGUIHelper.m_kLbLawyerTitlePurchase = Law Canvas/Lawyer/Details/PurchaseLabel
            LawGUIHelper.m_kLbLawyerContentPurchase = Law Canvas/Lawyer/Details/Purchase
            LawGUIHelper.m_kLbLawyerTitlePenalty = Law Canvas/Lawyer/Details/PenaltyLabel
            LawGUIHelper.m_kLbLawyerContentPenalty = Law Canvas/Lawyer/Details/Penalty
            LawGUIHelper.m_kLbLawyerTitleMood = Law Canvas/Lawyer/Details/MoodLabel
            LawGUIHelper.m_kImgPbMood = Law Canvas/Lawyer/Details/Mood
            LawGUIHelper.m_kLbLawyerTitleMilestone1 = Law Canvas/Lawyer/Details/Milestone1Label
            LawGUIHelper.m_kLbLawyerContentMilestone1 = Law Canvas/Lawyer/Details/Milestone1
            LawGUIHelper.m_kLbLawyerTitleMilestone2 = Law Canvas/Lawyer/Details/Milestone2Label
            LawGUIHelper.m_kLbLawyerContentMilestone2 = Law Canvas/Lawyer/Details/Milestone2
            LawGUIHelper.m_kLbLawyerTitleMilestone3 = Law Canvas/Lawyer/Details/Milestone3Label
            LawGUIHelper.m_kLbLawyerContentMilestone3 = Law Canvas/Lawyer/Details/Milestone3
            LawGUIHelper.m_kBtnLbLawyerSignContract = Law Canvas/Lawyer/Offer/BtnSign/Label
            LawGUIHelper.m_kGOLawyerRenegotiate = Law Canvas/Lawyer/Offer/BtnRenegotiate
            LawGUIHelper.m_kBtnLbLawyerRenegotiate = Law Canvas/Lawyer/Offer/BtnRenegotiate/Label
            LawGUIHelper.m_kLbLawyerTitleGame = Law Canvas/Lawyer/Publish/GameLabel
            LawGUIHelper.m_kCbxPublishingGames = Law Canvas/Lawyer/Publish/CbxGames
            LawGUIHelper.m_kBtnLbLawyerSignGame = Law Canvas/Lawyer/Publish/BtnSubmit/Label
            LawGUIHelper.m_kLbLawyerTitleJobConcept = Law Canvas/Lawyer/Job/MilestoneLabel
            LawGUIHelper.m_kCbxPublishingJobMilestone = Law Canvas/Lawyer/Job/CbxMilestone
            LawGUIHelper.m_kBtnLbLawyerSignJobMilestone = Law Canvas/Lawyer/Job/BtnMilestone/Label
            LawGUIHelper.m_kLbLawyerTitleJobGame = Law Canvas/Lawyer/Job/GameLabel
            LawGUIHelper.m_kCbxPublishingJobGames = Law Canvas/Lawyer/Job/CbxJobGames
            LawGUIHelper.m_kBtnLbLawyerSignJobGame = Law Canvas/Lawyer/Job/BtnJobGame/Label
            MissionLaw.m_kMissionAdvice = Mission Canvas/Advice
            MissionLaw.m_kMissionNext = Mission Canvas/Btn_Next
            MissionLaw.m_kMissionBack = Mission Canvas/Btn_Back
            MissionLaw.onNext = Mission Canvas/Btn_Next
            MissionLaw.onBack = Mission Canvas/Btn_Back
            MissionLaw.m_kMissionNextText = Mission Canvas/Btn_Next/Text
            MissionLaw.m_kMissionBackText = Mission Canvas/Btn_Back/Text
            MissionLaw.m_kAdviser = Mission Canvas/Adviser
            MissionLaw.m_kArrowsStage1 = Mission Canvas/Arrow#4
        " },
        { "DeveloperOffice", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            DeveloperOffice Canvas: Canvas
            DeveloperOffice Canvas/Help: HelpSystem
            HelpSystem.nTextID = 2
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
            DeveloperOffice Canvas/Server/Shipping: ToggleGroup
            DeveloperOffice Canvas/Server/Shipping1: Toggle
            DeveloperOffice Canvas/Server/Shipping2: Toggle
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
            Mission Canvas/Adviser: Animation
            MissionDevOffice.m_kMissionAdvice = Mission Canvas/Advice
            MissionDevOffice.m_kMissionNext = Mission Canvas/BtnNext
            MissionDevOffice.m_kMissionBack = Mission Canvas/BtnBack
            MissionDevOffice.onNext = Mission Canvas/BtnNext
            MissionDevOffice.onBack = Mission Canvas/BtnBack
            MissionDevOffice.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionDevOffice.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionDevOffice.m_kAdviser = Mission Canvas/Adviser
            MissionDevOffice.m_kArrowsStage1 # 2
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
            DeveloperOfficeGuiHelper.m_kBtnServerScrollList1 = DeveloperOffice Canvas/Server/BtnList1
            DeveloperOfficeGuiHelper.m_kBtnServerScrollList2 = DeveloperOffice Canvas/Server/BtnList2
            DeveloperOfficeGuiHelper.m_kBtnServerUpdateAntiVirus = DeveloperOffice Canvas/Server/BtnAntiVirus
            DeveloperOfficeGuiHelper.m_kBtnServerUpdateActuality = DeveloperOffice Canvas/Server/BtnActuality
            DeveloperOfficeGuiHelper.m_kTglServerDetailShippingOption1 = DeveloperOffice Canvas/Server/Shipping1
            DeveloperOfficeGuiHelper.m_kTglServerDetailShippingOption2 = DeveloperOffice Canvas/Server/Shipping2
            DeveloperOfficeGuiHelper.m_kServerScrollListParent = DeveloperOffice Canvas/Server/List
            DeveloperOfficeGuiHelper.m_kTglsServerMain # 3
            Toggle.group @ DeveloperOffice Canvas/Server/Shipping1 = DeveloperOffice Canvas/Server/Shipping
            Toggle.group @ DeveloperOffice Canvas/Server/Shipping2 = DeveloperOffice Canvas/Server/Shipping
        " },
        { "Exhibition", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Tradefair Canvas: Canvas
            Tradefair Canvas/Help: HelpSystem
            HelpSystem.nTextID = 9
            !Tradefair Canvas/Tradefair
            Tradefair Canvas/Tradefair/Menu/Merchandise: Toggle
            Tradefair Canvas/Tradefair/Menu/Contest: Toggle
            Tradefair Canvas/Tradefair/Menu/Hostess: Toggle
            Tradefair Canvas/Tradefair/Qualities: ToggleGroup
            Tradefair Canvas/Tradefair/Qualities/Quality0: Toggle
            Tradefair Canvas/Tradefair/Qualities/Quality1: Toggle
            Tradefair Canvas/Tradefair/Qualities/Quality2: Toggle
            Tradefair Canvas/Tradefair/BtnOrder: Button
            !Tradefair Canvas/BackgroundContest
            !Tradefair Canvas/BackgroundHostess
            !Mission Canvas
            Booth/Small/Logo: Image
            Booth/Medium/Logo: Image
            Booth/Huge/Logo: Image
            Scripts: Exhibition, ExhibitionGUIHelper
            Toggle.group @ Tradefair Canvas/Tradefair/Qualities/Quality#3 = Tradefair Canvas/Tradefair/Qualities
            Exhibition.kMissionCanvas = Mission Canvas
            Exhibition.kTradefairPanel = Tradefair Canvas/Tradefair
            Exhibition.kBackgroundContest = Tradefair Canvas/BackgroundContest
            Exhibition.kBackgroundHostess = Tradefair Canvas/BackgroundHostess
            ExhibitionGUIHelper.akGoBooths = Booth/Small | Booth/Medium | Booth/Huge
            ExhibitionGUIHelper.akGoCompanyLogo = Booth/Small/Logo | Booth/Medium/Logo | Booth/Huge/Logo
            ExhibitionGUIHelper.akGoMerchandising = Booth/Merchandise
            ExhibitionGUIHelper.akGoContest = Booth/Contest
            ExhibitionGUIHelper.akGoHostess = Booth/Hostesses
            ExhibitionGUIHelper.kBtnOrder = Tradefair Canvas/Tradefair/BtnOrder
            ExhibitionGUIHelper.akTglMenu = Tradefair Canvas/Tradefair/Menu/Merchandise | Tradefair Canvas/Tradefair/Menu/Contest | Tradefair Canvas/Tradefair/Menu/Hostess
            ExhibitionGUIHelper.akTglQuality = Tradefair Canvas/Tradefair/Qualities/Quality#3
            ExhibitionGUIHelper.kLbBtnMerchandising = Tradefair Canvas/Tradefair/Menu/Merchandise/Label
            ExhibitionGUIHelper.kLbBtnContest = Tradefair Canvas/Tradefair/Menu/Contest/Label
            ExhibitionGUIHelper.kLbBtnHostess = Tradefair Canvas/Tradefair/Menu/Hostess/Label
            ExhibitionGUIHelper.kLbTglQuality1 = Tradefair Canvas/Tradefair/Qualities/Quality0/Label
            ExhibitionGUIHelper.kLbTglQuality2 = Tradefair Canvas/Tradefair/Qualities/Quality1/Label
            ExhibitionGUIHelper.kLbTglQuality3 = Tradefair Canvas/Tradefair/Qualities/Quality2/Label
            ExhibitionGUIHelper.kLbBtnOrder = Tradefair Canvas/Tradefair/BtnOrder/Text
            ExhibitionGUIHelper.kLbTradefair = Tradefair Canvas/Tradefair/TradefairLabel
            ExhibitionGUIHelper.kLbVisitors = Tradefair Canvas/Tradefair/VisitorsLabel
            ExhibitionGUIHelper.kLbPeriod = Tradefair Canvas/Tradefair/PeriodLabel
            ExhibitionGUIHelper.kLbQuality = Tradefair Canvas/Tradefair/QualityLabel
            ExhibitionGUIHelper.kLbCosts = Tradefair Canvas/Tradefair/CostsLabel
            ExhibitionGUIHelper.kLbEffect = Tradefair Canvas/Tradefair/EffectLabel
            ExhibitionGUIHelper.kLbTradefairContent = Tradefair Canvas/Tradefair/Tradefair
            ExhibitionGUIHelper.kLbVisitorsContent = Tradefair Canvas/Tradefair/Visitors
            ExhibitionGUIHelper.kLbPeriodContent = Tradefair Canvas/Tradefair/Period
            ExhibitionGUIHelper.kLbQualityContent = Tradefair Canvas/Tradefair/Quality
            ExhibitionGUIHelper.kLbCostsContent = Tradefair Canvas/Tradefair/Costs
            ExhibitionGUIHelper.kLbEffectContent = Tradefair Canvas/Tradefair/Effect
        " },
    };

    // the Hud's objects, in each scene whose table holds "Hud Canvas/Hud: Hud"
    private const string HUD = @"
            Hud Canvas/Hud/m_kPauseButton: Toggle, Image
            Hud Canvas/Hud/m_kPauseButton/Blink: Image
            Hud.m_kPauseButton = Hud Canvas/Hud/m_kPauseButton
            Hud Canvas/Hud/m_kNote80/Text: Text
            Hud Canvas/Hud/m_kNote90/Text: Text
            Hud Canvas/Hud/m_kNote00/Text: Text
            Hud Canvas/Hud/m_kNote10/Text: Text
            Hud Canvas/Hud/m_kNote20/Text: Text
            Hud.m_kNote80 = Hud Canvas/Hud/m_kNote80
            Hud.m_kNote90 = Hud Canvas/Hud/m_kNote90
            Hud.m_kNote00 = Hud Canvas/Hud/m_kNote00
            Hud.m_kNote10 = Hud Canvas/Hud/m_kNote10
            Hud.m_kNote20 = Hud Canvas/Hud/m_kNote20
            !Hud Canvas/Hud/m_kConsole
            Hud.m_kConsole = Hud Canvas/Hud/m_kConsole
            Hud.m_kConsoleInput = Hud Canvas/Hud/m_kConsole/m_kConsoleInput
            !Hud Canvas/Hud/kGoInfoPanel/kGoInfoScrollView
            Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar
            Hud.kGoInfoPanel = Hud Canvas/Hud/kGoInfoPanel
            Hud.kImgExpander = Hud Canvas/Hud/kGoInfoPanel/kImgExpander
            Hud.kLbInfoHeader = Hud Canvas/Hud/kGoInfoPanel/kLbInfoHeader
            Hud.akInfoHelper = Hud Canvas/Hud/kGoInfoPanel/akInfoHelper#4
            Hud.akTglInfo = Hud Canvas/Hud/kGoInfoPanel/akTglInfo#4
            Hud.akTglLbInfo = Hud Canvas/Hud/kGoInfoPanel/akTglInfo0/Label | Hud Canvas/Hud/kGoInfoPanel/akTglInfo1/Label | Hud Canvas/Hud/kGoInfoPanel/akTglInfo2/Label | Hud Canvas/Hud/kGoInfoPanel/akTglInfo3/Label
            Hud.kGoInfoProgressBar = Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar
            Hud.kResearchTechImage = Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar/kResearchTechImage
            Hud.kResearchTechName = Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar/kResearchTechName
            Hud.kResearchProgressBar = Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar/kResearchProgressBar
            Hud.kResearchProgress = Hud Canvas/Hud/kGoInfoPanel/kGoInfoProgressBar/kResearchProgressBar/kResearchProgress
            Hud.kGoInfoScrollView = Hud Canvas/Hud/kGoInfoPanel/kGoInfoScrollView
            Hud.akLbScrollListHeader = Hud Canvas/Hud/kGoInfoPanel/kGoInfoScrollView/akLbScrollListHeader#4
            Hud.kInfoScrollListParent = Hud Canvas/Hud/kGoInfoPanel/kGoInfoScrollView/kInfoScrollListParent
            !Hud Canvas/Hud/kMiddleNote
            Hud.kMiddleNote = Hud Canvas/Hud/kMiddleNote
            Hud.kImgMiddleNoteBackSystem = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackSystem
            Hud.kImgMiddleNoteBackRelease = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackRelease
            Hud.kImgMiddleNoteBackTrophy = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackTrophy
            Hud.kImgMiddleNoteBackLoose = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackLoose
            Hud.kImgMiddleNoteBackWin = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackWin
            Hud.kImgMiddleNoteBackBalanceSheet = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteBackBalanceSheet
            Hud.kImgMiddleNoteFadingSystem1 = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteFadingSystem1
            Hud.kImgMiddleNoteFadingSystem2 = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteFadingSystem2
            Hud.kImgMiddleNoteGameCompanyLogo = Hud Canvas/Hud/kMiddleNote/kImgMiddleNoteGameCompanyLogo
            Hud.kLbMiddleNoteGameName = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteGameName
            Hud.kLbMiddleNoteTitle = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteTitle
            Hud.kLbMiddleNoteTicker = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteTicker
            Hud.kLbMiddleNoteContentLeft = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteContentLeft
            Hud.kLbMiddleNoteContentBottom = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteContentBottom
            Hud.kLbMiddleNoteContentRight = Hud Canvas/Hud/kMiddleNote/kLbMiddleNoteContentRight
            Hud.kBtnLbMiddleNoteOk = Hud Canvas/Hud/kMiddleNote/BtnOk/kBtnLbMiddleNoteOk
            Hud.kGoBalanceSheet = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet
            Hud.kLbIncomeTitle = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/kLbIncomeTitle
            Hud.akLbsIncome = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/akLbsIncome#11
            Hud.akLbsIncomeContent = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/akLbsIncomeContent#11
            Hud.kLbTOTALIncome = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/kLbTOTALIncome
            Hud.kLbOutgoingsTitle = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/kLbOutgoingsTitle
            Hud.akLbsOutgoings = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/akLbsOutgoings#15
            Hud.akLbsOutgoingsContent = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/akLbsOutgoingsContent#15
            Hud.kLbTOTALOutgoings = Hud Canvas/Hud/kMiddleNote/kGoBalanceSheet/kLbTOTALOutgoings";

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
        if (sTable.Contains("Hud Canvas/Hud: Hud")) sTable += HUD;
        if (sScene != Names[0]) restart();
        Wired.RemoveAll(w => w.kButton == null);
        UnityEngine.Engine.BeginLoad();
        assemble(sTable, null, new List<GameObject>());
        UnityEngine.Engine.EndLoad();
    }

    // what StartScene keeps starts each other scene as its table has it (no script resets it there): the menu's objects shown and
    // hidden as there, its Status and the map's adviser without text
    private static void restart()
    {
        Transform[] akKept = Resources.FindObjectsOfTypeAll<Transform>().Where(t => t.parent == null).ToArray();
        Transform kMenu = akKept.Single(t => t.name == "Menu Canvas");
        foreach (string sLine in lines(s_akScenes[Names[0]]).Where(s => s.TrimStart('!').StartsWith("Menu Canvas/")))
            kMenu.Find(sLine.Substring(sLine.IndexOf('/') + 1).Split(':', '@')[0].Trim()).gameObject.SetActive(!sLine.StartsWith("!"));
        foreach (Text k in kMenu.Find("Status").GetComponents<Text>().Concat(akKept.Single(t => t.name == "Map Canvas").Find("Mission Canvas").gameObject.GetComponentsInChildren<Text>(true)))
            k.text = string.Empty;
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
            ak.Add(go.GetComponent(t) ?? go.AddComponent(t));
        }
        return ak;
    }

    private static Type type(string sName)
    {
        Assembly[] akAssemblies = { typeof(Commands).Assembly, typeof(Component).Assembly, Assembly.Load("Assembly-CSharp") };
        foreach (Assembly a in akAssemblies)
            foreach (Type t in a.GetTypes())
                if ((t.Name == sName || t.FullName == sName) && typeof(Component).IsAssignableFrom(t)) return t;
        throw new ArgumentException("no component " + sName);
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
            string[] asScope = kLink.Key.Split(new[] { " @ " }, 2, StringSplitOptions.None);
            string[] asKey = asScope[0].Split('.');
            if (asKey[0] != k.GetType().Name) continue;
            if (asScope.Length > 1 && !expand(asScope[1]).Any(s => find(s) == k.gameObject)) continue;
            FieldInfo f = k.GetType().GetField(asKey[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null) { wire(k, asKey[1], kLink.Value.Split('|').SelectMany(expand).Select(find)); continue; }
            if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsArray) { f.SetValue(k, Convert.ChangeType(kLink.Value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture)); continue; }
            if (!f.FieldType.IsArray) { f.SetValue(k, target(find(kLink.Value), f.FieldType)); continue; }
            string[] asPaths = kLink.Value.Split('|').SelectMany(expand).ToArray();
            Array a = Array.CreateInstance(f.FieldType.GetElementType(), asPaths.Length);
            for (int i = 0; i < asPaths.Length; i++) a.SetValue(target(find(asPaths[i]), f.FieldType.GetElementType()), i);
            f.SetValue(k, a);
        }
    }

    /// <summary>The Buttons the tables wire to a script's method, each with the script, the method and the argument it passes (null: none).</summary>
    public static readonly List<(Button kButton, Component kScript, string sMethod, string sArgument)> Wired = new List<(Button, Component, string, string)>();

    // a method linked in the table ("method(argument)": with that argument) is wired to the Buttons at those paths: a click on one calls it
    private static void wire(Component k, string sMethod, IEnumerable<GameObject> akButtons)
    {
        string[] asCall = sMethod.TrimEnd(')').Split('(');
        MethodInfo m = k.GetType().GetMethods().First(x => x.Name == asCall[0] && x.GetParameters().Length == asCall.Length - 1);
        object[] aoArgs = asCall.Skip(1).Select(s => Convert.ChangeType(s, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        UnityAction kCall = () => m.Invoke(k, aoArgs);
        foreach (GameObject go in akButtons)
        {
            Button kButton = (Button)target(go, typeof(Button));
            kButton.onClick.AddListener(kCall);
            Wired.Add((kButton, k, asCall[0], asCall.Skip(1).FirstOrDefault()));
        }
    }
}
