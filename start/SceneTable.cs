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
        { "University", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            University Canvas: Canvas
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
            University.m_kEmployeeBoardButton = University Canvas/BtnEmployeeBoard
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
        { "Exhibition", @"
            Main Camera: Camera
            Hud Canvas: Canvas
            Hud Canvas/Hud: Hud
            Tradefair Canvas: Canvas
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
