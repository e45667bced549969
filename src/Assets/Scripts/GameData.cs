using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

// All data of the running game (company, staff, products, finances, world) and the player's settings.
public class GameData
{
    private static GameData s_kInstance;

    public static GameData Instance
    {
        get
        {
            if (s_kInstance == null)
            {
                s_kInstance = new GameData();
            }
            return s_kInstance;
        }
    }

    private GameData()
    {
        initialize();
    }

    #region Names

    private static readonly string[] s_asFirstNames = {
        "Adam", "Alex", "Andrea", "Anna", "Ben", "Bernd", "Carla", "Chris", "Claudia", "Daniel",
        "David", "Eva", "Frank", "Greta", "Hannah", "Jan", "Jana", "Jens", "Julia", "Kai",
        "Karin", "Lars", "Laura", "Lena", "Lisa", "Lukas", "Marco", "Maria", "Martin", "Max",
        "Mia", "Michael", "Nina", "Oliver", "Paul", "Petra", "Ralf", "Sabine", "Sarah", "Sebastian",
        "Simon", "Sophie", "Stefan", "Susan", "Thomas", "Tim", "Tina", "Tobias", "Uwe", "Vera" };

    private static readonly string[] s_asLastNames = {
        "Adams", "Bauer", "Becker", "Brown", "Clark", "Davis", "Fischer", "Ford", "Graf", "Hall",
        "Hartmann", "Hoffmann", "Jones", "Keller", "Klein", "Koch", "Krause", "Lang", "Lewis", "Meyer",
        "Miller", "Moore", "Neumann", "Parker", "Richter", "Roth", "Schmidt", "Schulz", "Schwarz", "Scott",
        "Smith", "Taylor", "Turner", "Vogel", "Wagner", "Walker", "Weber", "White", "Wolf", "Young" };

    private static readonly string[] s_asCompanyNames1 = {
        "Blue", "Red", "Silver", "Golden", "Iron", "Crystal", "Dragon", "Phoenix", "Thunder", "Pixel",
        "Cyber", "Star", "Nova", "Quantum", "Shadow", "Magic", "Mega", "Rocket", "Lunar", "Polar" };

    private static readonly string[] s_asCompanyNames2 = {
        "Games", "Soft", "Interactive", "Entertainment", "Studios", "Works", "Arts", "Bytes", "Labs", "Software" };

    // company types; the first three are stock companies
    private static readonly string[] s_asCompanyTypes = { "AG", "Inc.", "Corp.", "Ltd.", "GmbH" };

    #endregion

    #region Settings

    private int m_nLanguage;
    private string m_sMonetary;
    private float m_fMusicVolume;
    private float m_fSfxVolume;
    private InformationMessageStop m_eInformationMessageStop;
    private bool m_bHelpSystem;
    private bool m_bAntiAliasing;
    private bool m_bSubtitles;
    private int m_nQuality;
    private static Vector2 s_kScreenResolution;

    // text column of the localization files: 0 English, 1 German, 3 Italian, 4 French
    public int Language
    {
        get { return m_nLanguage; }
        set { m_nLanguage = value; PlayerPrefs.SetInt("Language", value); }
    }

    public string Monetary
    {
        get { return m_sMonetary; }
        set { m_sMonetary = value; PlayerPrefs.SetString("Monetary", value); }
    }

    // the callers keep the volumes in PlayerPrefs themselves
    public float MusicVolume
    {
        get { return m_fMusicVolume; }
        set { m_fMusicVolume = value; }
    }

    public float SfxVolume
    {
        get { return m_fSfxVolume; }
        set { m_fSfxVolume = value; }
    }

    public InformationMessageStop InformationMessageStop
    {
        get { return m_eInformationMessageStop; }
        set { m_eInformationMessageStop = value; PlayerPrefs.SetInt("InformationMessageStop", (int)value); }
    }

    public bool HelpSystem
    {
        get { return m_bHelpSystem; }
        set { m_bHelpSystem = value; PlayerPrefs.SetInt("HelpSystem", value ? 1 : 0); }
    }

    public bool AntiAliasing
    {
        get { return m_bAntiAliasing; }
        set { m_bAntiAliasing = value; PlayerPrefs.SetInt("AntiAliasing", value ? 1 : 0); }
    }

    public bool Subtitles
    {
        get { return m_bSubtitles; }
        set { m_bSubtitles = value; PlayerPrefs.SetInt("Subtitles", value ? 1 : 0); }
    }

    // 0 low, 1 high (Tools.applyQuality)
    public int Quality
    {
        get { return m_nQuality; }
        set { m_nQuality = value; PlayerPrefs.SetInt("Quality", value); }
    }

    public Vector2 ScreenResolution
    {
        get { return s_kScreenResolution; }
    }

    public static void screenResolution(Vector2 kResolution)
    {
        s_kScreenResolution = kResolution;
        PlayerPrefs.SetFloat("ScreenResolutionX", kResolution.x);
        PlayerPrefs.SetFloat("ScreenResolutionY", kResolution.y);
    }

    #endregion

    #region Game

    private bool m_bGameStarted;
    private bool m_bEndlessGame;
    private bool m_bNewGame;
    private Difficulty m_eDifficulty;
    private string m_sCompanyName;
    private int m_nLogo;
    private int m_nCharacter;
    private decimal m_dCorporateAccount;
    private float m_fReputation;
    private int m_nMonthInMinus;
    private SaveData_DateTime m_kStartDate;

    private bool m_bCheater;
    private bool m_bBitchPlease;
    private int m_nBitchPleased;
    private bool m_bBriviza;
    private bool m_bJalvizo;
    private bool m_bDalravik1;
    private bool m_bDalravik2;
    private bool m_bMarco;
    private bool m_bMicha;
    private bool m_bSeb1;
    private bool m_bSeb2;

    public bool GameStarted { get { return m_bGameStarted; } set { m_bGameStarted = value; } }
    public bool EndlessGame { get { return m_bEndlessGame; } set { m_bEndlessGame = value; } }
    public bool NewGame { get { return m_bNewGame; } set { m_bNewGame = value; } }
    public Difficulty Difficulty { get { return m_eDifficulty; } set { m_eDifficulty = value; } }
    public string CompanyName { get { return m_sCompanyName; } set { m_sCompanyName = value; } }
    public int Logo { get { return m_nLogo; } set { m_nLogo = value; } }
    public int Character { get { return m_nCharacter; } set { m_nCharacter = value; } }
    public decimal CorporateAccount { get { return m_dCorporateAccount; } set { m_dCorporateAccount = value; } }
    public float Reputation { get { return m_fReputation; } set { m_fReputation = value; } }
    public int MonthInMinus { get { return m_nMonthInMinus; } set { m_nMonthInMinus = value; } }
    public SaveData_DateTime StartDate { get { return m_kStartDate; } set { m_kStartDate = value; } }

    public bool Cheater { get { return m_bCheater; } set { m_bCheater = value; } }
    public bool BitchPlease { get { return m_bBitchPlease; } set { m_bBitchPlease = value; } }
    public int BitchPleased { get { return m_nBitchPleased; } set { m_nBitchPleased = value; } }
    public bool Briviza { get { return m_bBriviza; } set { m_bBriviza = value; } }
    public bool Jalvizo { get { return m_bJalvizo; } set { m_bJalvizo = value; } }
    public bool Dalravik1 { get { return m_bDalravik1; } set { m_bDalravik1 = value; } }
    public bool Dalravik2 { get { return m_bDalravik2; } set { m_bDalravik2 = value; } }
    public bool Marco { get { return m_bMarco; } set { m_bMarco = value; } }
    public bool Micha { get { return m_bMicha; } set { m_bMicha = value; } }
    public bool Seb1 { get { return m_bSeb1; } set { m_bSeb1 = value; } }
    public bool Seb2 { get { return m_bSeb2; } set { m_bSeb2 = value; } }

    #endregion

    #region Mission

    private bool m_bMission;
    private int m_nMissionNumber;
    private int m_nMissionText;
    private bool m_bMissionFailed;
    private MissionData m_kMissionData;
    private List<string> m_asMissionStrings;
    private int m_nMissionCounter;
    private SaveData_DateTime m_kMissionTimestamp;
    private SaveData_DateTime m_kMissionTimestamp2;
    private bool m_bWaitForMissionEnd;

    public bool MISSION { get { return m_bMission; } set { m_bMission = value; } }
    public int MISSION_NUMBER { get { return m_nMissionNumber; } set { m_nMissionNumber = value; } }
    public int MISSION_TEXT { get { return m_nMissionText; } set { m_nMissionText = value; } }
    public bool MISSION_FAILED { get { return m_bMissionFailed; } set { m_bMissionFailed = value; } }
    public MissionData MISSION_DATA { get { return m_kMissionData; } set { m_kMissionData = value; } }
    public List<string> MISSION_STRINGS { get { return m_asMissionStrings; } set { m_asMissionStrings = value; } }
    public int MISSION_COUNTER { get { return m_nMissionCounter; } set { m_nMissionCounter = value; } }
    public SaveData_DateTime MISSION_TIMESTAMP { get { return m_kMissionTimestamp; } set { m_kMissionTimestamp = value; } }
    public SaveData_DateTime MISSION_TIMESTAMP2 { get { return m_kMissionTimestamp2; } set { m_kMissionTimestamp2 = value; } }
    public bool WaitForMissionEnd { get { return m_bWaitForMissionEnd; } set { m_bWaitForMissionEnd = value; } }

    #endregion

    #region Staff

    private List<Employee> m_akProgrammers;
    private List<Employee> m_akGraphicArtists;
    private List<Employee> m_akSoundDesigner;
    private List<Employee> m_akAvailableProgrammer;
    private List<Employee> m_akAvailableGraphicArtists;
    private List<Employee> m_akAvailableSoundDesigner;
    private List<Employee> m_akAdditionalAvailableProgrammer;
    private List<Employee> m_akAdditionalAvailableGraphicArtists;
    private List<Employee> m_akAdditionalAvailableSoundDesigner;
    private Dictionary<string, Employee> m_akSeminar;     // "d/M/yyyy/Q|S/name" (end of the seminar) -> employee

    private int m_nWorkingType;
    private int m_nWorkingHours;
    private int m_nHolidays;
    private bool m_bWorkingBonus1;
    private bool m_bWorkingBonus2;
    private bool m_bWorkingBonus3;

    public List<Employee> Programmers { get { return m_akProgrammers; } set { m_akProgrammers = value; } }
    public List<Employee> GraphicArtists { get { return m_akGraphicArtists; } set { m_akGraphicArtists = value; } }
    public List<Employee> SoundDesigner { get { return m_akSoundDesigner; } set { m_akSoundDesigner = value; } }
    // the university's employee board
    public List<Employee> AvailableProgrammer { get { return m_akAvailableProgrammer; } set { m_akAvailableProgrammer = value; } }
    public List<Employee> AvailableGraphicArtists { get { return m_akAvailableGraphicArtists; } set { m_akAvailableGraphicArtists = value; } }
    public List<Employee> AvailableSoundDesigner { get { return m_akAvailableSoundDesigner; } set { m_akAvailableSoundDesigner = value; } }
    // the office's job portal
    public List<Employee> AdditionalAvailableProgrammer { get { return m_akAdditionalAvailableProgrammer; } set { m_akAdditionalAvailableProgrammer = value; } }
    public List<Employee> AdditionalAvailableGraphicArtists { get { return m_akAdditionalAvailableGraphicArtists; } set { m_akAdditionalAvailableGraphicArtists = value; } }
    public List<Employee> AdditionalAvailableSoundDesigner { get { return m_akAdditionalAvailableSoundDesigner; } set { m_akAdditionalAvailableSoundDesigner = value; } }
    public Dictionary<string, Employee> Seminar { get { return m_akSeminar; } set { m_akSeminar = value; } }

    public int WorkingType { get { return m_nWorkingType; } set { m_nWorkingType = value; } }
    public int WorkingHours { get { return m_nWorkingHours; } set { m_nWorkingHours = value; } }
    public int Holidays { get { return m_nHolidays; } set { m_nHolidays = value; } }
    public bool WorkingBonus1 { get { return m_bWorkingBonus1; } set { m_bWorkingBonus1 = value; } }
    public bool WorkingBonus2 { get { return m_bWorkingBonus2; } set { m_bWorkingBonus2 = value; } }
    public bool WorkingBonus3 { get { return m_bWorkingBonus3; } set { m_bWorkingBonus3 = value; } }

    #endregion

    #region Products

    private List<Game> m_akGames;
    private List<Engine> m_akEngines;
    private List<Engine> m_akEnginesInDevelopment;
    private List<Engine> m_akPublicEngines;
    private List<AddOn> m_akAddOns;
    private List<Box> m_akBoxes;
    private List<NewTechnology> m_akResearched;
    private List<License> m_akLicenses;
    private List<Contract> m_akContracts;
    private List<MarketingOption> m_akMarketingOptions;
    private List<Tradefair> m_akTradefair;
    private SaveData_DateTime m_kPR;
    private int m_nPRID;

    private float m_fPercentageOnlineShop;
    private float m_fPercentageServer;
    private float m_fPercentageAntiVirus;
    private DateTime m_kUpdateOnlineShop;
    private DateTime m_kUpdateServer;
    private DateTime m_kUpdateAntiVirus;

    public List<Game> Games { get { return m_akGames; } set { m_akGames = value; } }
    public List<Engine> Engines { get { return m_akEngines; } set { m_akEngines = value; } }
    public List<Engine> EnginesInDevelopment { get { return m_akEnginesInDevelopment; } set { m_akEnginesInDevelopment = value; } }
    // engines for sale at the notary (third-party ones and the player's own offers)
    public List<Engine> PublicEngines { get { return m_akPublicEngines; } set { m_akPublicEngines = value; } }
    public List<AddOn> AddOns { get { return m_akAddOns; } set { m_akAddOns = value; } }
    public List<Box> Boxes { get { return m_akBoxes; } set { m_akBoxes = value; } }
    public List<NewTechnology> Researched { get { return m_akResearched; } set { m_akResearched = value; } }
    public List<License> Licenses { get { return m_akLicenses; } set { m_akLicenses = value; } }
    public List<Contract> Contracts { get { return m_akContracts; } set { m_akContracts = value; } }
    public List<MarketingOption> MarketingOptions { get { return m_akMarketingOptions; } set { m_akMarketingOptions = value; } }
    public List<Tradefair> Tradefair { get { return m_akTradefair; } set { m_akTradefair = value; } }
    public SaveData_DateTime PR { get { return m_kPR; } set { m_kPR = value; } }
    public int PRID { get { return m_nPRID; } set { m_nPRID = value; } }

    public float PercentageOnlineShop { get { return m_fPercentageOnlineShop; } set { m_fPercentageOnlineShop = value; } }
    public float PercentageServer { get { return m_fPercentageServer; } set { m_fPercentageServer = value; } }
    public float PercentageAntiVirus { get { return m_fPercentageAntiVirus; } set { m_fPercentageAntiVirus = value; } }
    public DateTime UpdateOnlineShop { get { return m_kUpdateOnlineShop; } set { m_kUpdateOnlineShop = value; } }
    public DateTime UpdateServer { get { return m_kUpdateServer; } set { m_kUpdateServer = value; } }
    public DateTime UpdateAntiVirus { get { return m_kUpdateAntiVirus; } set { m_kUpdateAntiVirus = value; } }

    // names of the games that are developed and not yet published (for packaging)
    public List<string> FinishedGames
    {
        get
        {
            List<string> asGames = new List<string>();
            foreach (Game kGame in m_akGames)
            {
                if (kGame.State == State.Released)
                {
                    asGames.Add(kGame.Name);
                }
            }
            return asGames;
        }
    }

    #endregion

    #region World

    private List<Company> m_akCompanies;
    private List<EnemyProduct> m_akEnemyGames;
    private List<SaveData_ChartsTrophies> m_akChartsTrophies;
    private List<string> m_asMessageLog;         // "dd.MM.yyyy;text"
    private List<BalanceSheet> m_akBalanceSheets;
    private int m_nAssassinatedEnemies;

    public List<Company> Companies { get { return m_akCompanies; } set { m_akCompanies = value; } }
    public List<EnemyProduct> EnemyGames { get { return m_akEnemyGames; } set { m_akEnemyGames = value; } }
    public List<SaveData_ChartsTrophies> ChartsTrophies { get { return m_akChartsTrophies; } set { m_akChartsTrophies = value; } }
    public List<string> MessageLog { get { return m_asMessageLog; } set { m_asMessageLog = value; } }
    public List<BalanceSheet> BalanceSheets { get { return m_akBalanceSheets; } set { m_akBalanceSheets = value; } }
    public int AssassinatedEnemies { get { return m_nAssassinatedEnemies; } set { m_nAssassinatedEnemies = value; } }

    #endregion

    #region Finances

    private List<FinancialItem> m_akFinancials;
    private int m_nAmountOfCredits;
    private int m_nAmountOfInvestments;
    private int m_nBankBookMoney;
    private float m_fBankBookRent;           // yearly interest of the passbook (0.02 = 2 %)
    private bool m_bPublicCompany;
    private float m_fShareRandom;
    private bool m_bMafia;
    private bool m_bLargeOffice;
    private bool[] m_abHomeInventory;        // furniture, electro and cars 1..23 of Localization/Misc/Furniture

    private string m_sPrivateSalaryLastChange;  // "yyyy.M"
    private int m_nPrivateSalary;
    private int m_nPrivateMoney;
    private int m_nPrivateMoneyInCompany;

    public List<FinancialItem> Financials { get { return m_akFinancials; } set { m_akFinancials = value; } }
    public int AmountOfCredits { get { return m_nAmountOfCredits; } set { m_nAmountOfCredits = value; } }
    public int AmountOfInvestments { get { return m_nAmountOfInvestments; } set { m_nAmountOfInvestments = value; } }
    public int BankBookMoney { get { return m_nBankBookMoney; } set { m_nBankBookMoney = value; } }
    public float BankBookRent { get { return m_fBankBookRent; } set { m_fBankBookRent = value; } }
    public float BankBookRentPercentage { get { return m_fBankBookRent * 100.0f; } }
    public bool PublicCompany { get { return m_bPublicCompany; } set { m_bPublicCompany = value; } }
    public float ShareRandom { get { return m_fShareRandom; } set { m_fShareRandom = value; } }
    public bool Mafia { get { return m_bMafia; } set { m_bMafia = value; } }
    public bool LargeOffice { get { return m_bLargeOffice; } set { m_bLargeOffice = value; } }
    public bool[] HomeInventory { get { return m_abHomeInventory; } set { m_abHomeInventory = value; } }

    public string PrivateSalaryLastChange { get { return m_sPrivateSalaryLastChange; } set { m_sPrivateSalaryLastChange = value; } }
    public int PrivateSalary { get { return m_nPrivateSalary; } set { m_nPrivateSalary = value; } }
    public int PrivateMoney { get { return m_nPrivateMoney; } set { m_nPrivateMoney = value; } }
    public int PrivateMoneyInCompany { get { return m_nPrivateMoneyInCompany; } set { m_nPrivateMoneyInCompany = value; } }

    #endregion

    #region Initialisation

    // creates every list and reads the settings
    public void initialize()
    {
        m_akProgrammers = new List<Employee>();
        m_akGraphicArtists = new List<Employee>();
        m_akSoundDesigner = new List<Employee>();
        m_akAvailableProgrammer = new List<Employee>();
        m_akAvailableGraphicArtists = new List<Employee>();
        m_akAvailableSoundDesigner = new List<Employee>();
        m_akAdditionalAvailableProgrammer = new List<Employee>();
        m_akAdditionalAvailableGraphicArtists = new List<Employee>();
        m_akAdditionalAvailableSoundDesigner = new List<Employee>();
        m_akSeminar = new Dictionary<string, Employee>();

        m_akGames = new List<Game>();
        m_akEngines = new List<Engine>();
        m_akEnginesInDevelopment = new List<Engine>();
        m_akPublicEngines = new List<Engine>();
        m_akAddOns = new List<AddOn>();
        m_akBoxes = new List<Box>();
        m_akResearched = new List<NewTechnology>();
        m_akLicenses = new List<License>();
        m_akContracts = new List<Contract>();
        m_akMarketingOptions = new List<MarketingOption>();
        m_akTradefair = new List<Tradefair>();

        m_akCompanies = new List<Company>();
        m_akEnemyGames = new List<EnemyProduct>();
        m_akChartsTrophies = new List<SaveData_ChartsTrophies>();
        m_asMessageLog = new List<string>();
        m_akBalanceSheets = new List<BalanceSheet>();

        m_akFinancials = new List<FinancialItem>();
        m_abHomeInventory = new bool[23];
        m_asMissionStrings = new List<string>();

        m_sCompanyName = string.Empty;
        m_eDifficulty = Difficulty.Easy;
        m_fReputation = 1.0f;
        m_nWorkingHours = 8;
        m_nHolidays = 25;
        m_nPRID = -1;
        m_sPrivateSalaryLastChange = string.Empty;

        m_nLanguage = PlayerPrefs.GetInt("Language", 0);
        m_sMonetary = PlayerPrefs.GetString("Monetary", "$");
        m_fMusicVolume = PlayerPrefs.GetFloat("MusicVolume", 0.50f);
        m_fSfxVolume = PlayerPrefs.GetFloat("SfxVolume", 0.50f);
        m_eInformationMessageStop = (InformationMessageStop)PlayerPrefs.GetInt("InformationMessageStop", (int)InformationMessageStop.ImportantOnly);
        m_bHelpSystem = PlayerPrefs.GetInt("HelpSystem", 1) == 1;
        m_bAntiAliasing = PlayerPrefs.GetInt("AntiAliasing", 1) == 1;
        m_bSubtitles = PlayerPrefs.GetInt("Subtitles", 1) == 1;
        m_nQuality = PlayerPrefs.GetInt("Quality", 1);
        s_kScreenResolution = new Vector2(PlayerPrefs.GetFloat("ScreenResolutionX", Screen.width),
                                          PlayerPrefs.GetFloat("ScreenResolutionY", Screen.height));
    }

    // a new world at the date of Timeline.Instance (called right after a new Timeline)
    public void initGame()
    {
        m_kStartDate = new SaveData_DateTime(Timeline.Instance.Time);

        m_nMonthInMinus = 0;
        m_nAssassinatedEnemies = 0;
        m_akEnginesInDevelopment.Clear();
        m_akAddOns.Clear();
        m_akSeminar.Clear();
        m_akMarketingOptions.Clear();
        m_akTradefair.Clear();
        m_akChartsTrophies.Clear();
        m_asMissionStrings.Clear();
        m_nMissionCounter = 0;
        m_kMissionTimestamp = null;
        m_kMissionTimestamp2 = null;
        m_kUpdateOnlineShop = Timeline.Instance.Time;
        m_kUpdateServer = Timeline.Instance.Time;
        m_kUpdateAntiVirus = Timeline.Instance.Time;

        // platforms, technologies, licences, job market, companies, shares, contracts, engines
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        kGameManager.initGame();

        // the releases due at the start come as notes on the Hud of the scene that the new game loads next
        kGameManager.StartCoroutine(checkForFirstReleases(kGameManager, Timeline.Instance));
    }

    private IEnumerator checkForFirstReleases(GameManager kGameManager, Timeline kTimeline)
    {
        Hud kHud = Tools.findGameObject<Hud>("Hud");
        do
        {
            yield return null;
        } while (Tools.findGameObject<Hud>("Hud") == null || Tools.findGameObject<Hud>("Hud") == kHud);

        // a game set up again in the meantime has its own first releases
        if (kTimeline == Timeline.Instance)
        {
            kGameManager.checkForFirstReleases();
        }
    }

    #endregion

    #region Employees

    // fills the university's board (bAdditional false) or the job portal (true) with nCount new applicants
    public void initEmployee(bool bAdditional, int nCount)
    {
        List<Employee> akProgrammer = bAdditional ? m_akAdditionalAvailableProgrammer : m_akAvailableProgrammer;
        List<Employee> akGraphicArtists = bAdditional ? m_akAdditionalAvailableGraphicArtists : m_akAvailableGraphicArtists;
        List<Employee> akSoundDesigner = bAdditional ? m_akAdditionalAvailableSoundDesigner : m_akAvailableSoundDesigner;

        for (int i = 0; i < nCount; i++)
        {
            // the university offers young employees of the lower positions, the job portal all of them
            Position ePosition = (Position)UnityEngine.Random.Range(1, bAdditional ? 7 : 4);
            EmployeeContract eContract = (EmployeeContract)UnityEngine.Random.Range(1, 4);
            int nAge = bAdditional ? UnityEngine.Random.Range(20, 56) : UnityEngine.Random.Range(19, 30);
            int nWage = (int)((800 + 700 * (int)ePosition) * UnityEngine.Random.Range(0.85f, 1.15f)) / 10 * 10;
            if (eContract == EmployeeContract.Projectbased)
            {
                nWage *= 3;
            }
            string sName = getRandomEmployeeName();
            int nDay = UnityEngine.Random.Range(1, 29);
            int nMonth = UnityEngine.Random.Range(1, 13);
            int nYear = Timeline.Instance.Year - nAge;

            Employee kEmployee;
            switch (i % 3)
            {
                case 0:
                    kEmployee = new Programmer(sName, ePosition, eContract, nDay, nMonth, nYear, nWage, 1, 1);
                    akProgrammer.Add(kEmployee);
                    break;
                case 1:
                    kEmployee = new GraphicArtist(sName, ePosition, eContract, nDay, nMonth, nYear, nWage, 1, 1);
                    akGraphicArtists.Add(kEmployee);
                    break;
                default:
                    kEmployee = new SoundDesigner(sName, ePosition, eContract, nDay, nMonth, nYear, nWage, 1, 1);
                    akSoundDesigner.Add(kEmployee);
                    break;
            }

            // quality and speed together (a position's maximum + 2, as the office's training counts) from the position below's maximum to this one's, each of 1 to 5 stars
            int nStars = UnityEngine.Random.Range(Mathf.Max(2, kEmployee.GetMaxStars((Position)((int)ePosition - 1)) + 2), kEmployee.GetMaxStars(ePosition) + 3);
            kEmployee.Quality = UnityEngine.Random.Range(Mathf.Max(1, nStars - 5), Mathf.Min(5, nStars - 1) + 1);
            kEmployee.Speed = nStars - kEmployee.Quality;
            kEmployee.AssignedProject = string.Empty;
        }
    }

    private string getRandomEmployeeName()
    {
        string sName = string.Empty;
        for (int i = 0; i < 100; i++)
        {
            sName = s_asFirstNames[UnityEngine.Random.Range(0, s_asFirstNames.Length)] + " " +
                s_asLastNames[UnityEngine.Random.Range(0, s_asLastNames.Length)];
            if (!employeeNameTaken(sName))
            {
                return sName;
            }
        }
        return sName;
    }

    private bool employeeNameTaken(string sName)
    {
        List<Employee>[] aakLists = {
            m_akProgrammers, m_akGraphicArtists, m_akSoundDesigner,
            m_akAvailableProgrammer, m_akAvailableGraphicArtists, m_akAvailableSoundDesigner,
            m_akAdditionalAvailableProgrammer, m_akAdditionalAvailableGraphicArtists, m_akAdditionalAvailableSoundDesigner };

        foreach (List<Employee> akList in aakLists)
        {
            foreach (Employee kEmployee in akList)
            {
                if (kEmployee.Name == sName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // the staff that works on no project and is at no seminar
    public List<Employee> freeProgrammers()
    {
        return m_akProgrammers.FindAll(delegate(Employee o) { return !o.InProject; });
    }

    public List<Employee> freeGraphicArtists()
    {
        return m_akGraphicArtists.FindAll(delegate(Employee o) { return !o.InProject; });
    }

    public List<Employee> freeSoundDesigner()
    {
        return m_akSoundDesigner.FindAll(delegate(Employee o) { return !o.InProject; });
    }

    public void removeEmployee(Employee kEmployee)
    {
        m_akProgrammers.Remove(kEmployee);
        m_akGraphicArtists.Remove(kEmployee);
        m_akSoundDesigner.Remove(kEmployee);

        List<string> asSeminars = new List<string>();
        foreach (KeyValuePair<string, Employee> kSeminar in m_akSeminar)
        {
            if (kSeminar.Value == kEmployee)
            {
                asSeminars.Add(kSeminar.Key);
            }
        }
        foreach (string sKey in asSeminars)
        {
            m_akSeminar.Remove(sKey);
        }
    }

    #endregion

    #region Products

    public void removeProduct(Product kProduct)
    {
        if (kProduct is Game)
        {
            m_akGames.Remove((Game)kProduct);
        }
        else if (kProduct is Engine)
        {
            m_akEngines.Remove((Engine)kProduct);
            m_akEnginesInDevelopment.Remove((Engine)kProduct);
        }
    }

    // figures of the products on the market (Bank: the value of the player's shares)
    public int getProductStatistics(Statistics eStatistics)
    {
        int nProducts = 0;
        float fPrices = 0.0f;
        float fCopies = 0.0f;

        foreach (Box kBox in m_akBoxes)
        {
            if (kBox.bRelease)
            {
                nProducts++;
                fPrices += kBox.fPriceToSell;
                fCopies += kBox.nSold;
            }
        }

        foreach (Game kGame in m_akGames)
        {
            if (kGame.State == State.Published || kGame.State == State.Sold ||
                kGame.State == State.Online || kGame.State == State.MobileBrowser)
            {
                nProducts++;
                fPrices += kGame.Price;
            }
            // a publisher or online contract counts the sold copies as a negative purchase
            if (kGame.Publisher != null)
            {
                fCopies += Mathf.Max(0.0f, -kGame.Publisher.fPurchase);
            }
        }

        switch (eStatistics)
        {
            case Statistics.AveragePriceLevel:
                return nProducts == 0 ? 0 : (int)(fPrices / nProducts);
            case Statistics.AmountOfSoldProducts:
                return nProducts;
            case Statistics.AmountOfAllSoldCopies:
                return (int)fCopies;
            default:
                return 0;
        }
    }

    #endregion

    #region Companies

    public string getRandomCompanyName()
    {
        return s_asCompanyNames1[UnityEngine.Random.Range(0, s_asCompanyNames1.Length)] + " " +
            s_asCompanyNames2[UnityEngine.Random.Range(0, s_asCompanyNames2.Length)];
    }

    // a company with a name no other company and not the player has
    private Company createCompany(bool bEnemy, int nType)
    {
        string sPart1 = string.Empty, sPart2 = string.Empty, sType = s_asCompanyTypes[nType];
        for (int i = 0; i < 100; i++)
        {
            sPart1 = s_asCompanyNames1[UnityEngine.Random.Range(0, s_asCompanyNames1.Length)];
            sPart2 = s_asCompanyNames2[UnityEngine.Random.Range(0, s_asCompanyNames2.Length)];
            string sShortName = sPart1 + " " + sPart2;
            if (sShortName != m_sCompanyName &&
                m_akCompanies.FindAll(delegate(Company o) { return o.ShortName == sShortName; }).Count == 0)
            {
                break;
            }
        }
        return new Company(sPart1, sPart2, sType, nType < 3, bEnemy);
    }

    // the publishers and distributors the player makes contracts with
    public void initCompanies()
    {
        for (int i = 0; i < 8; i++)
        {
            // the first one is a stock company
            m_akCompanies.Add(createCompany(false, i == 0 ? 0 : UnityEngine.Random.Range(0, s_asCompanyTypes.Length)));
        }
    }

    // the competitors: 3 on easy, 5 on hard
    public void initEnemies()
    {
        int nEnemies = Mathf.Max(2, 1 + 2 * (int)m_eDifficulty);
        for (int i = 0; i < nEnemies; i++)
        {
            m_akCompanies.Add(createCompany(true, UnityEngine.Random.Range(0, s_asCompanyTypes.Length)));
        }
    }

    // the shares of the stock companies at the bank
    public void initShares()
    {
        foreach (Company kCompany in m_akCompanies)
        {
            if (kCompany.IsAG)
            {
                addShare(kCompany);
            }
        }
    }

    // the company's shares at the bank
    private void addShare(Company kCompany)
    {
        int nMaxShare = UnityEngine.Random.Range(10, 101) * 1000;
        m_akFinancials.Add(new FinancialItem(FinancialType.Share, kCompany.LongName,
            UnityEngine.Random.Range(2.0f, 10.0f), 0, nMaxShare / 2, nMaxShare,
            new List<int>() { UnityEngine.Random.Range(3, 10) },
            new List<int>() { UnityEngine.Random.Range(2, 7) }));
    }

    #endregion

    #region Contracts, engines, licences

    // the offers of the month: unsigned contracts of each type
    public void initContracts()
    {
        List<Company> akPartners = m_akCompanies.FindAll(delegate(Company o) { return !o.IsEnemy; });
        if (akPartners.Count == 0)
        {
            return;
        }

        ContractType[] aeTypes = { ContractType.Publisher, ContractType.Distributor, ContractType.Online, ContractType.PublisherJob };
        foreach (ContractType eType in aeTypes)
        {
            int nCount = UnityEngine.Random.Range(2, 5);
            for (int i = 0; i < nCount; i++)
            {
                Company kCompany = akPartners[UnityEngine.Random.Range(0, akPartners.Count)];
                Genre eGenre = (Genre)UnityEngine.Random.Range(1, 15);
                ProductPlatform ePlatform = ProductPlatform.PC;
                int nSystem = -1;
                DateTime kDeadline = Timeline.Instance.Time.AddMonths(UnityEngine.Random.Range(6, 25));

                switch (eType)
                {
                    case ContractType.Publisher:
                    case ContractType.Distributor:
                        // any genre and any system, or a certain one
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            eGenre = Genre.None;
                        }
                        if (UnityEngine.Random.Range(0, 2) == 0)
                        {
                            randomSystem(out ePlatform, out nSystem);
                        }
                        break;
                    case ContractType.Online:
                        // games for the first PC are published on the internet
                        nSystem = 1;
                        break;
                    case ContractType.PublisherJob:
                        // a commissioned game of a certain genre for a certain system
                        randomSystem(out ePlatform, out nSystem);
                        break;
                }

                float fQuality = round(UnityEngine.Random.Range(0.40f, 0.90f), 0.0025f);
                float fShare = round(UnityEngine.Random.Range(0.10f, 0.35f), 0.0025f);
                float fPurchase = eType == ContractType.Online ? 0.0f : round(UnityEngine.Random.Range(5000f, 40000f), 250f);
                float fPenalty = round(UnityEngine.Random.Range(5000f, 50000f), 250f);

                m_akContracts.Add(new Contract(getContractName(kCompany), kCompany, eType, kDeadline,
                    eGenre, ePlatform, nSystem, fQuality, fShare, fPurchase, fPenalty));
            }
        }
    }

    private static float round(float fValue, float fStep)
    {
        return fValue - fValue % fStep;
    }

    private string getContractName(Company kCompany)
    {
        int nNumber = 1;
        string sName = kCompany.ShortName + " #" + nNumber;
        while (m_akContracts.Exists(delegate(Contract o) { return o.sContractName == sName; }))
        {
            nNumber++;
            sName = kCompany.ShortName + " #" + nNumber;
        }
        return sName;
    }

    // a system of a platform that is on the market now (PC if none is)
    private void randomSystem(out ProductPlatform ePlatform, out int nSystem)
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        PlatformData[] akPlatforms = { kGameManager.Pc, kGameManager.Console, kGameManager.HandHeld };
        ProductPlatform[] aePlatforms = { ProductPlatform.PC, ProductPlatform.Console, ProductPlatform.Handheld };

        int nStart = UnityEngine.Random.Range(0, akPlatforms.Length);
        for (int i = 0; i < akPlatforms.Length; i++)
        {
            int n = (nStart + i) % akPlatforms.Length;
            List<string[]> asData = akPlatforms[n].availableData();
            if (asData.Count != 0)
            {
                ePlatform = aePlatforms[n];
                nSystem = Convert.ToInt32(asData[UnityEngine.Random.Range(0, asData.Count)][0]);
                return;
            }
        }

        ePlatform = ProductPlatform.PC;
        nSystem = 1;
    }

    // third-party engines for sale at the notary
    public void initEngines()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        List<NewTechnology> akTechnologies = kGameManager.Technology.getAllAvailableTechnology();
        List<Company> akVendors = m_akCompanies.FindAll(delegate(Company o) { return !o.IsEnemy; });

        int nCount = Mathf.Min(UnityEngine.Random.Range(2, 5), akVendors.Count);
        for (int i = 0; i < nCount; i++)
        {
            Engine kEngine = new Engine(akVendors[i].ShortName + " Engine");
            kEngine.Desc = akVendors[i].LongName;
            kEngine.SelfDevelopment = false;
            kEngine.State = State.Released;
            kEngine.License = UnityEngine.Random.Range(0, 2) == 0 ? EngineLicense.Complete : EngineLicense.Projectbased;

            foreach (NewTechnology kTechnology in akTechnologies)
            {
                if (UnityEngine.Random.Range(0, 3) != 0)
                {
                    kEngine.Technologies.Add(kTechnology);
                }
            }

            float fPrice = 20000f + 5000f * kEngine.Technologies.Count;
            if (kEngine.License == EngineLicense.Projectbased)
            {
                fPrice *= 0.4f;
            }
            kEngine.Price = round(fPrice, 500f);

            m_akPublicEngines.Add(kEngine);
        }
    }

    // the licences of Data/Games/Licenses
    public void initLicenses()
    {
        m_akLicenses.Clear();

        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        foreach (string[] asData in kGameManager.Licenses.getData())
        {
            if (asData == null)
            {
                continue;
            }
            m_akLicenses.Add(new License(
                Convert.ToInt32(asData[0]),
                Convert.ToInt32(asData[1]),
                Convert.ToSingle(asData[2], CultureInfo.InvariantCulture),
                Convert.ToSingle(asData[3], CultureInfo.InvariantCulture),
                Convert.ToInt32(asData[4]),
                (Genre)Convert.ToInt32(asData[5]),
                Convert.ToInt32(asData[6])));
        }
    }

    #endregion

    #region Monthly

    private Dictionary<string, float> m_afAdvertSales = new Dictionary<string, float>();   // box name -> extra sales of its adverts
    private float m_fTradefairSales;                                                        // extra sales of the month's trade fair

    private static Hud hud()
    {
        return Tools.findGameObject<GameManager>("GameManager").Hud;
    }

    // the balance sheet of the month that is being booked
    private BalanceSheet monthSheet()
    {
        return m_akBalanceSheets[m_akBalanceSheets.Count - 1];
    }

    private static string money(float fValue)
    {
        return Tools.getMoneyNumber(fValue.ToString("0.00", CultureInfo.InvariantCulture), 2, false);
    }

    // adverts, the PR tour and the trade fairs of the month that has ended act; ended ones leave
    public void calculateMonthlyMarketing()
    {
        DateTime kToday = Timeline.Instance.Time.Date;
        DateTime kMonthStart = kToday.AddMonths(-1);
        m_afAdvertSales.Clear();
        m_fTradefairSales = 0.0f;

        for (int i = m_akMarketingOptions.Count - 1; i >= 0; i--)
        {
            MarketingOption kOption = m_akMarketingOptions[i];
            DateTime kStart = new DateTime(kOption.getStartYear(), kOption.getStartMonth(), kOption.getStartDay());
            DateTime kEnd = kStart.AddMonths(kOption.getRuntime());
            float fReach = kOption.m_nReach * (1.0f + kOption.m_fReachFactor);

            if (kStart < kToday && kEnd > kMonthStart)
            {
                if (kOption.getCompany())
                {
                    hud().changeReputationRelative(fReach / 50000.0f);
                }
                else if (kOption.getProduct() != null)
                {
                    string sBox = kOption.getProduct().sBoxName;
                    m_afAdvertSales[sBox] = (m_afAdvertSales.ContainsKey(sBox) ? m_afAdvertSales[sBox] : 0.0f) + fReach / 100000.0f;
                }
            }
            if (kEnd <= kToday)
            {
                m_akMarketingOptions.RemoveAt(i);
            }
        }

        // PR tour: local, national, international (price, persons reached, days)
        if (m_kPR != null && m_nPRID >= 0)
        {
            float[] afPrice = { 35000.0f, 75000.0f, 220000.0f };
            float[] afPersons = { 15000.0f, 40000.0f, 150000.0f };
            int[] anDays = { 14, 45, 75 };
            DateTime kStart = m_kPR.SaveData.Date;

            if (kStart < kToday && kStart >= kMonthStart)
            {
                m_dCorporateAccount -= (decimal)afPrice[m_nPRID];
                monthSheet().OutgoingsPR += afPrice[m_nPRID];
                hud().changeReputationRelative(afPersons[m_nPRID] / 20000.0f);
            }
            if (kStart.AddDays(anDays[m_nPRID]) <= kToday)
            {
                m_kPR = null;
                m_nPRID = -1;
            }
        }

        // the trade fairs USA (May) and Germany (August) from 1995 on: the booth and its options act after the fair
        if (Timeline.Instance.Year >= 1995 && (Timeline.Instance.Month == 6 || Timeline.Instance.Month == 9))
        {
            TradefairCountry eCountry = Timeline.Instance.Month == 6 ? TradefairCountry.USA : TradefairCountry.Germany;
            Parser kOptions = new Parser((TextAsset)Resources.Load("Localization/Marketing/TradefairOptions", typeof(TextAsset)), 9);
            foreach (Tradefair kFair in m_akTradefair.FindAll(delegate(Tradefair o) { return o.eTradefairCountry == eCountry; }))
            {
                int nReputation = (int)kFair.eStandSize;
                int nSales = (int)kFair.eStandSize;
                TradefairQuality[] aeOptions = { kFair.eMerchandise, kFair.eContest, kFair.eHostess };
                for (int i = 0; i < aeOptions.Length; i++)
                {
                    if (aeOptions[i] != TradefairQuality.None)
                    {
                        string[] asRow = kOptions.row((i + 1) + "-" + (int)aeOptions[i]);
                        nReputation += int.Parse(asRow[6]);
                        nSales += int.Parse(asRow[7]);
                    }
                }
                hud().changeReputationRelative(nReputation);
                m_fTradefairSales += nSales * 0.05f;
                m_akTradefair.Remove(kFair);
            }
        }
    }

    // copies that a product sells in a month at its rating and age (Box/Game.calculateGameTOTALSell is a year's worth)
    private static float monthlyCopies(float fYearSales)
    {
        return float.IsNaN(fYearSales) || fYearSales < 0.0f ? 0.0f : fYearSales / 12.0f;
    }

    // released boxes sell from the warehouse, published games and engines for sale pay
    public void calculateMonthlyIncome()
    {
        BalanceSheet kSheet = monthSheet();

        foreach (Box kBox in m_akBoxes)
        {
            if (!kBox.bRelease || kBox.eState == ProductionState.Production)
            {
                continue;
            }
            float fFactor = 1.0f + m_fTradefairSales + (m_afAdvertSales.ContainsKey(kBox.sBoxName) ? m_afAdvertSales[kBox.sBoxName] : 0.0f);
            if (kBox.fPriceToSell > 0.0f && kBox.fStartPrice > 0.0f)
            {
                fFactor *= kBox.fStartPrice / kBox.fPriceToSell;
            }
            int nCopies = (int)Mathf.Min(monthlyCopies(kBox.calculateGameTOTALSell()) * fFactor, kBox.nInStorage);
            float fIncome = nCopies * kBox.fPriceToSell * kBox.fYourShare;

            kBox.nInStorage -= nCopies;
            kBox.nSold += nCopies;
            kBox.IncomeSoldCopies += fIncome;
            kBox.setSalesTrend(nCopies);
            kBox.setPriceTrend((int)kBox.fPriceToSell);
            m_dCorporateAccount += (decimal)fIncome;
            kSheet.IncomeDistributor += fIncome;
        }

        // a published game first sells the purchase the publisher paid for, then earns the share of each copy
        foreach (Game kGame in m_akGames)
        {
            if (kGame.State != State.Published || kGame.Publisher == null)
            {
                continue;
            }
            int nCopies = (int)monthlyCopies(kGame.calculateGameTOTALSell());
            kGame.Publisher.fPurchase -= nCopies;
            int nPaid = (int)Mathf.Min(nCopies, Mathf.Max(0.0f, -kGame.Publisher.fPurchase));
            float fIncome = nPaid * kGame.Price * kGame.Publisher.fShare;

            kGame.fIncomeSoldCopies += fIncome;
            kGame.setSalesTrend(nCopies);
            kGame.setPriceTrend(kGame.Price);
            m_dCorporateAccount += (decimal)fIncome;
            kSheet.IncomePublisher += fIncome;
        }

        // each competitor may buy a licence of an engine the player sells, the more likely the more it offers for its price
        int nEnemies = m_akCompanies.FindAll(delegate(Company o) { return o.IsEnemy; }).Count;
        foreach (Engine kEngine in m_akPublicEngines)
        {
            if (!kEngine.SelfDevelopment)
            {
                continue;
            }
            for (int i = 0; i < nEnemies; i++)
            {
                if (UnityEngine.Random.Range(0.0f, 1.0f) < 500.0f * kEngine.Technologies.Count / Mathf.Max(kEngine.Price, 1.0f))
                {
                    kEngine.fIncomeSoldCopies += kEngine.Price;
                    m_dCorporateAccount += (decimal)kEngine.Price;
                    kSheet.IncomeEngine += kEngine.Price;
                }
            }
        }
    }

    // the monthly instalments of the credits (the bank's formula: amount plus the yearly interest over the runtime,
    // in equal months); investments are paid out with their interest at the end of contract, or lost at their drawn date
    public void calculateMonthlyPayments()
    {
        DateTime kToday = Timeline.Instance.Time;
        BalanceSheet kSheet = monthSheet();

        foreach (FinancialItem kItem in m_akFinancials.FindAll(delegate(FinancialItem o) { return o.Type == FinancialType.Credit; }))
        {
            float fMonths = 12.0f * kItem.Runtime;
            float fInterest = kItem.Value * kItem.Rent / 100.0f * kItem.Runtime / fMonths;
            m_dCorporateAccount -= (decimal)(kItem.Value / fMonths + fInterest);
            kSheet.OutgoingsRent += fInterest;
        }

        foreach (FinancialItem kItem in m_akFinancials.FindAll(delegate(FinancialItem o) { return o.Type == FinancialType.Investment; }))
        {
            if ((kItem.WillFail ? kItem.EndDate.SaveData : kItem.StartDate.SaveData.AddYears(kItem.Runtime).AddMonths(1)) > kToday)
            {
                continue;
            }
            if (kItem.WillFail)
            {
                hud().showNote(Texts.Misc("182").Replace("%X", kItem.Name).Replace("%Y", money(kItem.Value)));
            }
            else
            {
                float fInterest = kItem.Value * kItem.Rent / 100.0f * kItem.Runtime;
                m_dCorporateAccount += (decimal)(kItem.Value + fInterest);
                kSheet.IncomeRent += fInterest;
                hud().showNote(Texts.Misc("181").Replace("%X", kItem.Name).Replace("%Y", money(kItem.Value + fInterest)));
            }
            m_akFinancials.Remove(kItem);
        }
    }

    // wages with overtime and bonuses, the office, the board of a public company and the owner's salary
    public void calculateMonthlyCosts()
    {
        BalanceSheet kSheet = monthSheet();
        int nBonuses = (m_bWorkingBonus1 ? 1 : 0) + (m_bWorkingBonus2 ? 1 : 0) + (m_bWorkingBonus3 ? 1 : 0);
        int nStaff = 0;
        float fWages = 0.0f, fAdditional = 0.0f;

        foreach (List<Employee> akStaff in new List<Employee>[] { m_akProgrammers, m_akGraphicArtists, m_akSoundDesigner })
        {
            foreach (Employee kEmployee in akStaff)
            {
                nStaff++;
                // project-based staff is paid when hired
                if (kEmployee.Contract == EmployeeContract.Projectbased)
                {
                    continue;
                }
                fWages += kEmployee.Contract == EmployeeContract.Employee ? kEmployee.Wage * 1.2f : kEmployee.Wage;
                fAdditional += Mathf.Max(0.0f, kEmployee.Wage / 8.0f * m_nWorkingHours - kEmployee.Wage) + kEmployee.Wage / 12.0f * nBonuses;
            }
        }

        float fOffice = (m_bLargeOffice ? 5000.0f : 1500.0f) + 100.0f * nStaff;
        float fBoard = m_bPublicCompany ? 8 * 5000.0f : 0.0f;

        m_dCorporateAccount -= (decimal)(fWages + fAdditional + fOffice + fBoard + m_nPrivateSalary);
        m_nPrivateMoney += m_nPrivateSalary;
        kSheet.OutgoingsPersonal += fWages + fBoard + m_nPrivateSalary;
        kSheet.OutgoingsPersonalAdditional += fAdditional;
        kSheet.OutgoingsOffice += fOffice;
    }

    // the share prices move; a company whose shares fall to nothing goes bankrupt and a new one is listed
    public void calculateMonthlyShares()
    {
        List<FinancialItem> akBankrupt = m_akFinancials.FindAll(delegate(FinancialItem o)
        {
            return o.Type == FinancialType.Share && !o.updateSharesDaily() && !o.OwnBusniess;
        });

        foreach (FinancialItem kItem in akBankrupt)
        {
            m_akFinancials.Remove(kItem);
            m_akCompanies.RemoveAll(delegate(Company o) { return o.LongName == kItem.Name && !o.IsEnemy; });
            hud().showNote(Texts.Misc("102").Replace("%X", kItem.Name));
            Tools.findGameObject<GameManager>("GameManager").startCreatingShareCo();
        }
    }

    // the working conditions make the staff happier or less happy
    public void calculateMonthlyEmployeeHappiness()
    {
        int nBonuses = (m_bWorkingBonus1 ? 1 : 0) + (m_bWorkingBonus2 ? 1 : 0) + (m_bWorkingBonus3 ? 1 : 0);
        float fChange = 0.02f * m_nWorkingType - 0.01f + 0.01f * (8 - m_nWorkingHours) + 0.002f * (m_nHolidays - 25) + 0.01f * nBonuses;

        foreach (List<Employee> akStaff in new List<Employee>[] { m_akProgrammers, m_akGraphicArtists, m_akSoundDesigner })
        {
            foreach (Employee kEmployee in akStaff)
            {
                kEmployee.Happiness = Mathf.Clamp(kEmployee.Happiness + fChange, 0.0f, 1.0f);
            }
        }
    }

    // staff of 65 and older retires
    public void calculateMonthlyEmployeeAge()
    {
        foreach (List<Employee> akStaff in new List<Employee>[] { m_akProgrammers, m_akGraphicArtists, m_akSoundDesigner })
        {
            foreach (Employee kEmployee in akStaff.FindAll(delegate(Employee o) { return o.Age >= 65; }))
            {
                kEmployee.dismiss();
                removeEmployee(kEmployee);
                hud().showNote(Texts.Misc("180").Replace("%X", kEmployee.Name));
            }
        }
    }

    // online shop, server and antivirus age since their update; games online and on mobiles and browsers earn
    public void calculateMonthlyServer()
    {
        DateTime kToday = Timeline.Instance.Time;
        m_fPercentageOnlineShop = Mathf.Clamp(1.0f - (float)(kToday - m_kUpdateOnlineShop).TotalDays / 30.0f * 0.05f, 0.0f, 1.0f);
        m_fPercentageServer = Mathf.Clamp(1.0f - (float)(kToday - m_kUpdateServer).TotalDays / 30.0f * 0.05f, 0.0f, 1.0f);
        m_fPercentageAntiVirus = Mathf.Clamp(1.0f - (float)(kToday - m_kUpdateAntiVirus).TotalDays / 30.0f * 0.08f, 0.0f, 1.0f);

        BalanceSheet kSheet = monthSheet();
        float fProtection = 0.5f + 0.5f * m_fPercentageAntiVirus;

        foreach (Game kGame in m_akGames)
        {
            if ((kGame.State != State.Online && kGame.State != State.MobileBrowser) || kGame.Publisher == null)
            {
                continue;
            }
            int nCopies = (int)monthlyCopies(kGame.calculateGameTOTALSell());
            kGame.Publisher.fPurchase -= nCopies;
            float fIncome;

            if (kGame.State == State.Online)
            {
                // the own online shop keeps the price, an online publisher pays its share
                fIncome = nCopies * kGame.Price * (kGame.Publisher.kCompany == null ? m_fPercentageOnlineShop : kGame.Publisher.fShare) * fProtection;
                kSheet.IncomeServer += fIncome;
            }
            else if (kGame.Free2Play)
            {
                // three times the players, a tenth of them pay the price in the game
                fIncome = nCopies * 3 * kGame.Price * 0.1f * m_fPercentageServer * fProtection;
                kSheet.IncomeMobileFree += fIncome;
            }
            else
            {
                fIncome = nCopies * kGame.Price * m_fPercentageServer * fProtection;
                kSheet.IncomeMobilePurchase += fIncome;
            }

            kGame.fIncomeSoldCopies += fIncome;
            kGame.setSalesTrend(nCopies);
            kGame.setPriceTrend(kGame.Price);
            m_dCorporateAccount += (decimal)fIncome;
        }
    }

    // the competitors release their games
    public void calculateMonthlyEnemies()
    {
        foreach (Company kCompany in m_akCompanies.FindAll(delegate(Company o) { return o.IsEnemy; }))
        {
            kCompany.releaseProduct();
        }
    }

    // a new stock company and its shares replace a bankrupt one (GameManager.startCreatingShareCo)
    public IEnumerator createNewShare()
    {
        yield return new WaitForEndOfFrame();

        Company kCompany = createCompany(false, UnityEngine.Random.Range(0, 3));
        m_akCompanies.Add(kCompany);
        addShare(kCompany);
    }

    #endregion
}
