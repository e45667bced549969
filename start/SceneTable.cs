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
        { "Law", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Law Canvas: Canvas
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
            MissionLaw.m_kMissionNextText = Mission Canvas/Btn_Next/Text
            MissionLaw.m_kMissionBackText = Mission Canvas/Btn_Back/Text
            MissionLaw.m_kAdviser = Mission Canvas/Adviser
            MissionLaw.m_kArrowsStage1 = Mission Canvas/Arrow#4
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
