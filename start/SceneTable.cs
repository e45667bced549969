// The start's scene and prefab tables: what Unity's scenes and prefabs would hold for the scripts. Each scene lists its
// objects as "path: Component, Component" ("!" before the path: inactive; "path @ x,y,z": its position), field links as "Type.field = path" (an array's
// elements: "path | path", where "path#3" stands for path0, path1, path2; "Type.field @ path = ..." only for the component at path; a bool or
// number field takes the value written), array lengths as "Type.field # n". Components are found by name in the game's scripts and in the Unity stand-in; a name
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
            Hud Canvas/Hud/m_kPauseButton: Toggle, Image
            Hud Canvas/Hud/m_kPauseButton/Blink: Image
            Hud.m_kPauseButton = Hud Canvas/Hud/m_kPauseButton
            Hud Canvas/Hud/m_kNote80/Text: Text
            Hud.m_kNote80 = Hud Canvas/Hud/m_kNote80
            Hud Canvas/Hud/m_kNote90/Text: Text
            Hud.m_kNote90 = Hud Canvas/Hud/m_kNote90
            Hud Canvas/Hud/m_kNote00/Text: Text
            Hud.m_kNote00 = Hud Canvas/Hud/m_kNote00
            Hud Canvas/Hud/m_kNote10/Text: Text
            Hud.m_kNote10 = Hud Canvas/Hud/m_kNote10
            Hud Canvas/Hud/m_kNote20/Text: Text
            Hud.m_kNote20 = Hud Canvas/Hud/m_kNote20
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
        " },
        { "Production", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Production Canvas: Canvas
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
            ProductionGUIHelper.m_kLbTitleStatus = Production Canvas/Storage/StatusLabel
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
            MissionProduction.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionProduction.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionProduction.m_kArrowsStage1 = Mission Canvas/Arrow#3
            MissionProduction.m_kAdviser = Mission Canvas/Adviser
            Hud Canvas/Hud/m_kPauseButton: Toggle, Image
            Hud Canvas/Hud/m_kPauseButton/Blink: Image
            Hud.m_kPauseButton = Hud Canvas/Hud/m_kPauseButton
            Hud Canvas/Hud/m_kNote80/Text: Text
            Hud.m_kNote80 = Hud Canvas/Hud/m_kNote80
            Hud Canvas/Hud/m_kNote90/Text: Text
            Hud.m_kNote90 = Hud Canvas/Hud/m_kNote90
            Hud Canvas/Hud/m_kNote00/Text: Text
            Hud.m_kNote00 = Hud Canvas/Hud/m_kNote00
            Hud Canvas/Hud/m_kNote10/Text: Text
            Hud.m_kNote10 = Hud Canvas/Hud/m_kNote10
            Hud Canvas/Hud/m_kNote20/Text: Text
            Hud.m_kNote20 = Hud Canvas/Hud/m_kNote20
        " },
        { "Bank", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Bank Canvas: Canvas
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
            BankGUIHelper.m_kImgPrognosisCompanyArrow = Bank Canvas/Shares/Shares/CompanyArrow
            BankGUIHelper.m_kLbPrognosisCompanyPoints = Bank Canvas/Shares/Shares/CompanyPoints
            BankGUIHelper.m_kLbPopUpTitle = Bank Canvas/PopUp/Title
            BankGUIHelper.m_kLbPopUpContent = Bank Canvas/PopUp/Content
            BankGUIHelper.m_kBtnPopUpOkBtn = Bank Canvas/PopUp/BtnOk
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
            MissionBank.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionBank.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionBank.m_kArrowsStage1 = Mission Canvas/Arrow#7
            MissionBank.m_kAdviser = Mission Canvas/Adviser
        " },
        { "AdvertisingAgency", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Advert Canvas: Canvas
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
            MissionAdvert.m_kMissionNextText = Mission Canvas/BtnNext/Text
            MissionAdvert.m_kMissionBackText = Mission Canvas/BtnBack/Text
            MissionAdvert.m_kAdviser = Mission Canvas/Adviser
            MissionAdvert.m_kArrowsStage1 # 5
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
            string[] asScope = kLink.Key.Split(new[] { " @ " }, 2, StringSplitOptions.None);
            string[] asKey = asScope[0].Split('.');
            if (asKey[0] != k.GetType().Name) continue;
            if (asScope.Length > 1 && !expand(asScope[1]).Any(s => find(s) == k.gameObject)) continue;
            FieldInfo f = k.GetType().GetField(asKey[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (f == null) continue;
            if (f.FieldType.IsPrimitive) { f.SetValue(k, Convert.ChangeType(kLink.Value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture)); continue; }
            if (!f.FieldType.IsArray) { f.SetValue(k, target(find(kLink.Value), f.FieldType)); continue; }
            string[] asPaths = kLink.Value.Split('|').SelectMany(expand).ToArray();
            Array a = Array.CreateInstance(f.FieldType.GetElementType(), asPaths.Length);
            for (int i = 0; i < asPaths.Length; i++) a.SetValue(target(find(asPaths[i]), f.FieldType.GetElementType()), i);
            f.SetValue(k, a);
        }
    }
}
