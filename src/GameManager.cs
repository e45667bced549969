/*
 * Runs a business-simulation session from one object that survives scene loads, using the shared
 * GameData and Timeline singletons as the state that every method reads and rewrites. Each frame,
 * Update pauses or drives input, the timeline, engines and games according to the state set
 * through state(), pause() and resume(). initGame resets a fresh company. newMonth and the
 * monthlyUpdate steps apply the monthly finance, market, staff and contract changes.
 * saveGame/saveMission copy the singleton state into serializable records written with
 * BinaryFormatter, and loadGame/loadMission rebuild a Timeline, run initGame, then overwrite its
 * defaults from the record before loading the saved scene. Small side files track the best year,
 * game-over count and mission progress for achievements.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Steamworks;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Starts paused, so Update drives no simulation until something calls state() or resume() with
	/// GameState.Running.
	/// </summary>
	private GameState m_eGameState = GameState.Pause;

    /// <summary>
    /// Assigned outside this class; Update reads visible() on it each running frame to freeze the
    /// timeline while the map is shown.
    /// </summary>
    public Map m_kMap;
    /// <summary>
    /// Rebound in OnLevelWasLoaded after every scene load, because the panel belongs to the loaded
    /// scene while this object survives the load.
    /// </summary>
    public GameObject m_kMenuPanel;
    /// <summary>
    /// Name of the track that is currently playing; showMenu and Awake compare it with "Menu-Music"
    /// so they do not restart that track.
    /// </summary>
    public string m_sActiveMusic;
    /// <summary>
    /// Track that was playing before showMenu switched to menu music; hideMenu restores it. It
    /// changes only when showMenu actually switches tracks.
    /// </summary>
    private string m_sSceneMusic;

    /// <summary>
    /// Read by Update together with m_eGameState: a Message pause resumes on any key, while any
    /// other pause still lets keyboard input through.
    /// </summary>
    private PauseState m_ePauseState;

    private Hud m_kHud;
    private Scene m_kScene;
    private Sound m_kSound;
    private InputHandler m_kInputHandler;

    /// <summary>
    /// The technology and platform objects are created in initGame, so they are null until initGame
    /// has run; the monthly updates, saves and getSystemName all depend on that.
    /// </summary>
    private NewTechnologyData m_kTechnology;
    private PlatformData m_kConsole;
    private PlatformData m_kHandheld;
    private PlatformData m_kPc;
    private PlatformData m_kSmartphone;
    private PlatformData m_kBrowserPlatfrom;
    private PlatformData m_kArcade;

    private LicenseManager m_kLicenses;

    /// <summary>
    /// Status text in the menu, looked up by name each time it is needed. resume() clears it when
    /// it is set.
    /// </summary>
    private Text m_kStatus;
    /// <summary>
    /// Works as a simple lock for showMenuInfoMessage: false while a message is being typed or
    /// faded, true when the status line is free.
    /// </summary>
    private bool m_bStatusFinished;

    public Hud Hud
    {
        get { return m_kHud; }
        set { m_kHud = value; }
    }
    public Sound Sound
    {
        get { return m_kSound; }
        set { m_kSound = value; }
    }

    private string m_sVersionnumber;
    public string VERSION
    {
        get { return m_sVersionnumber; }
    }

    /// <summary>
    /// Exposed as HUDLastState for other classes to store a speed value; Awake starts it at 1.
    /// </summary>
    private int m_nLastSpeed;
    public int HUDLastState { get { return m_nLastSpeed; } set { m_nLastSpeed = value; } }

    public NewTechnologyData Technology
    {
        get { return m_kTechnology; }
    }
    public PlatformData Console
    {
        get { return m_kConsole; }
    }
    public PlatformData HandHeld
    {
        get { return m_kHandheld; }
    }
    public PlatformData Pc
    {
        get { return m_kPc; }
    }
    public PlatformData Smartphone
    {
        get { return m_kSmartphone; }
    }
    public PlatformData BrowserPlatform
    {
        get { return m_kBrowserPlatfrom; }
    }
    public PlatformData Arcade
    {
        get { return m_kArcade; }
    }
    public GameState GameState
    {
        get { return m_eGameState; }
    }
    public Scene Scene
    {
        get { return m_kScene; }
        set { m_kScene = value; }
    }
    public InputHandler InputHandler
    {
        get { return m_kInputHandler; }
        set { m_kInputHandler = value; }
    }
    public LicenseManager Licenses
    {
        get { return m_kLicenses; }
    }
    public Map Map
    {
        get { return m_kMap; }
    }

    /// <summary>
    /// Sets up the manager once per run. DontDestroyOnLoad keeps this object alive across scene
    /// changes, which is why scene-bound references are fetched again in OnLevelWasLoaded rather
    /// than here.
    /// </summary>
    public void Awake()
    {
        m_sVersionnumber = "1.0.6";

        m_nLastSpeed = 1;

        DontDestroyOnLoad(gameObject);
        // Must run before the music check below, because it fetches the Sound object that
        // isSoundPlaying and playMusic use.
        initialize();

        // The status line starts out free, so the first showMenuInfoMessage call can take it
        // without waiting.
        m_bStatusFinished = true;

        m_sActiveMusic = string.Empty;

        // Caps rendering at 60 frames per second. This matters because Update advances the
        // timeline with Time.deltaTime on every frame.
        Application.targetFrameRate = 60;

        // On Linux anti-aliasing is always turned off. On other platforms the GameData setting
        // chooses 4x or none.
        if (!Defines.LINUX)
        {
            if (GameData.Instance.AntiAliasing)
            {
                QualitySettings.antiAliasing = 4;
            }
            else
            {
                QualitySettings.antiAliasing = 0;
            }
        }
        else
        {
            QualitySettings.antiAliasing = 0;
        }

        // Starts menu music only if another track is active or nothing is playing, so the track
        // does not restart when it is already running. The object is looked up by name, not
        // through this.
        if (Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Menu-Music" || 
            !Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying())
        {
            Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Menu-Music", true, GameData.Instance.MusicVolume));
        }

        // Help-system fields are reset on every Awake, so the help state does not carry over from
        // the previous session.
        HelpSystemActive = false;
        HelpSystemID = 0;
    }
    /// <summary>
    /// Per-frame driver. It does nothing on the start scene, handles input only while paused, and
    /// runs the full simulation only while GameState.Running.
    /// </summary>
    public void Update()
    {
        if (Application.loadedLevelName == "StartScene")
            return;

        // In a Message pause, any key press resumes the game (through resume, which also clears
        // the status text). Nothing else is processed that frame.
        if (m_eGameState != GameState.Running && 
            m_ePauseState == PauseState.Message)
        {
            if (Input.anyKeyDown)
            {
                resume();
            }
            return;
        }
        else if(m_eGameState != GameState.Running && 
            m_ePauseState != PauseState.Message)
        {
            m_kInputHandler.updateKeyboard();
            return;
        }

        // Input is handled before the map check, so the player can still interact while the map is
        // visible even though time stands still.
        m_kInputHandler.update(Time.deltaTime);

        if (m_kMap.visible())
            return;

        // The timeline advances by real frame time. Engines and games then update in list order,
        // one call each per frame.
        Timeline.Instance.update(Time.deltaTime);

        for (int i = 0; i < GameData.Instance.Engines.Count; i++)
        {
            GameData.Instance.Engines[i].update();
        }
        for (int i = 0; i < GameData.Instance.Games.Count; i++)
        {
            GameData.Instance.Games[i].update();
        }
    }

    /// <summary>
    /// Called from Awake. It creates the input handler bound to this manager and connects the Sound
    /// object, which the rest of Awake depends on.
    /// </summary>
    void initialize()
    {
        m_kInputHandler = new InputHandler(this);

        m_kSound = Tools.findGameObject<Sound>("Sound");
        // Applies the music volume stored in PlayerPrefs, or 0.5 when no value is stored.
        m_kSound.musicVolume(PlayerPrefs.GetFloat("MusicVolume", 0.50f));
    }

    /// <summary>
    /// Resets GameData and the platform and technology objects for a new company. loadGame and
    /// loadMission call it too and then overwrite most fields, so every field added here also needs
    /// restoring there.
    /// </summary>
    public void initGame()
    {
        for(int i = 0; i < GameData.Instance.HomeInventory.Length; i++)
        {
            GameData.Instance.HomeInventory[i] = false;
        }

        // New technology and platform objects are created each time, so any release lists from an
        // earlier session are discarded.
        m_kTechnology = new NewTechnologyData();
        
        m_kPc = new PlatformData("Data/Platforms/Pc", "Localization/Platforms/Pc");
        m_kSmartphone = new PlatformData("Data/Platforms/Smartphone", "Localization/Platforms/Smartphone");
        m_kHandheld = new PlatformData("Data/Platforms/Handheld", "Localization/Platforms/Handheld");
        m_kConsole = new PlatformData("Data/Platforms/Console", "Localization/Platforms/Console");
        m_kBrowserPlatfrom = new PlatformData("Data/Platforms/Browser", "Localization/Platforms/Browser");
        m_kArcade = new PlatformData("Data/Platforms/Arcade", "Localization/Platforms/Arcade");

        m_kLicenses = new LicenseManager("Data/Games/Licenses", "Localization/Games/Licenses");

        m_kPc.clearLists();
        m_kSmartphone.clearLists();
        m_kHandheld.clearLists();
        m_kConsole.clearLists();
        m_kArcade.clearLists();

        GameData.Instance.Researched.Clear();
        GameData.Instance.Boxes.Clear();
        GameData.Instance.Companies.Clear();
        GameData.Instance.Contracts.Clear();
        GameData.Instance.PublicEngines.Clear();
        GameData.Instance.MessageLog.Clear();
        GameData.Instance.EnemyGames.Clear();
        GameData.Instance.BalanceSheets.Clear();
        // The first balance sheet is opened for the timeline's current month and year, so
        // Timeline.Instance must already exist before initGame runs.
        GameData.Instance.BalanceSheets.Add(new BalanceSheet(
            Timeline.Instance.Month, Timeline.Instance.Year));

        GameData.Instance.AvailableProgrammer.Clear();
        GameData.Instance.AvailableGraphicArtists.Clear();
        GameData.Instance.AvailableSoundDesigner.Clear();
        GameData.Instance.AdditionalAvailableProgrammer.Clear();
        GameData.Instance.AdditionalAvailableGraphicArtists.Clear();
        GameData.Instance.AdditionalAvailableSoundDesigner.Clear();

        // Fills the available-staff lists cleared just above. monthlyUpdate3 repeats the same pair
        // of calls every month.
        GameData.Instance.initEmployee(false, 18);
        GameData.Instance.initEmployee(true, 27);

        GameData.Instance.Financials.Clear();
        GameData.Instance.BankBookMoney = 0;
        GameData.Instance.BankBookRent = 0.0f;

        GameData.Instance.WorkingType = 0;
        GameData.Instance.WorkingHours = 8;
        GameData.Instance.Holidays = 25;
        GameData.Instance.WorkingBonus1 = false;
        GameData.Instance.WorkingBonus2 = false;
        GameData.Instance.WorkingBonus3 = false;
        GameData.Instance.AmountOfCredits = 0;
        GameData.Instance.AmountOfInvestments = 0;
        GameData.Instance.Reputation = 1.0f;

		// Stored as "year.month" of the month before the timeline's current date. Example: a
		// timeline in January of year Y gives "(Y-1).12", because AddMonths(-1) also rolls the
		// year back.
		GameData.Instance.PrivateSalaryLastChange = (Timeline.Instance.Time.AddMonths(-1).Year.ToString() + "." + Timeline.Instance.Time.AddMonths(-1).Month.ToString());
        GameData.Instance.PrivateSalary = 1000;
		GameData.Instance.PrivateMoney = 0;
        GameData.Instance.PrivateMoneyInCompany = 0;

        GameData.Instance.Mafia = false;

        GameData.Instance.PercentageOnlineShop = 1.0f;
        GameData.Instance.PercentageServer = 1.0f;
        GameData.Instance.PercentageAntiVirus = 1.0f;

        GameData.Instance.BitchPlease = false;
        GameData.Instance.BitchPleased = 0;

        GameData.Instance.Cheater = false;
        GameData.Instance.Briviza = false;

        GameData.Instance.WaitForMissionEnd = false;

        // A random offset between -0.15 and 0.15, drawn once per new game.
        GameData.Instance.ShareRandom = UnityEngine.Random.Range(-0.15f, 0.15f);

        GameData.Instance.PublicCompany = false;

        GameData.Instance.LargeOffice = false;

        // PR starts empty, with PRID -1 as its "none" marker. Both are saved and restored
        // together.
        GameData.Instance.PR = null;
        GameData.Instance.PRID = -1;

        // The GameData init calls come after all of the clears above, so they fill freshly emptied
        // collections.
        GameData.Instance.initCompanies();
        GameData.Instance.initEnemies();
        GameData.Instance.initShares();
        GameData.Instance.initContracts();
        GameData.Instance.initEngines();

        GameData.Instance.initLicenses();
    }

    /// <summary>
    /// Monthly processing. It first checks the overdraft streak and may end the game, then runs
    /// marketing, the timeline, rent, income, payments, costs and shares, lowers reputation,
    /// updates rival companies and opens a new balance sheet.
    /// </summary>
    public void newMonth()
    {
        // Rest Finanzen
        if (GameData.Instance.CorporateAccount < 0)
        {
            // MonthInMinus counts consecutive months with a negative account; the else branch
            // resets it to 0 as soon as the balance is not negative.
            GameData.Instance.MonthInMinus = GameData.Instance.MonthInMinus + 1;
            if (GameData.Instance.MonthInMinus == 1)
            {
                // The limit is 6 - 2*(int)Difficulty months. Example: with (int)Difficulty = 1 the
                // limit is 4, so in the first negative month the warning says 3 months remain, and
                // the game is lost when the streak reaches 4.
                Hud.showNote(Regex.Replace(Texts.Misc("161"), 
                    "%X", (6 - (int)GameData.Instance.Difficulty * 2 - 1) == 1 ?
                    "1 " + Texts.Advert("month") :
                    (6 - (int)GameData.Instance.Difficulty * 2 - 1).ToString() + " " + Texts.Advert("months")));
            }
            else
            {
                // Game over. It sets the achievement, shows the loss message naming MonthInMinus -
                // 1 months, and marks the session as a failed mission so the menu shows no game
                // panel.
                if (GameData.Instance.MonthInMinus >= 6 - (int)GameData.Instance.Difficulty * 2)
                {
                    // GameOver!
                    Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_LOSER_1");

                    StartCoroutine(Hud.showMiddleNote(MiddleNodeType.GameLose,
                       Texts.Misc("158"), Regex.Replace(Texts.Misc("162"), "%X", (GameData.Instance.MonthInMinus - 1) == 1 ?
                       "1 " + Texts.Advert("month") :
                       (GameData.Instance.MonthInMinus - 1).ToString() + " " + Texts.Advert("months")),
                       string.Empty, string.Empty, 0, 0.0f, false));
                    GameData.Instance.MISSION = true;
                    GameData.Instance.MISSION_FAILED = true;
                    GameData.Instance.MISSION_NUMBER = 0;
                    GameData.Instance.MISSION_TEXT = 0;
                    GameData.Instance.MISSION_DATA = null;

                    // archiveYear has just rewritten startData.gt2s as "year;count", so the branch
                    // below reads that count, adds one and writes it back with the stored year.
                    archiveYear(Timeline.Instance.Year);

                    string sStart = Timeline.Instance.Year.ToString() + ";" + 0;
                    int nVictories = 0;
                    BinaryFormatter bf = new BinaryFormatter();
                    if (File.Exists("startData.gt2s"))
                    {
                        FileStream file = File.Open("startData.gt2s", FileMode.OpenOrCreate);
                        object obj = bf.Deserialize(file);
                        try
                        {
                            sStart = (string)obj;
                            // If the stored value is not a "year;count" string, the catch leaves
                            // the count at 0 and the current-year default is kept.
                            nVictories = int.Parse(sStart.Split(';')[1]);
                            ++nVictories;
                        }
                        catch { }
                        file.Close();
                        File.Delete("startData.gt2s");
                    }
                    FileStream endFile = File.Open("startData.gt2s", FileMode.OpenOrCreate);
                    bf.Serialize(endFile, sStart.Split(';')[0] + ";" + nVictories);
                    endFile.Close();

                    // The second achievement is granted once the stored count reaches 10.
                    if(nVictories >= 10)
                    {
                        Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_LOSER_2");
                    }
                }
            }
        }
        else
        {
            GameData.Instance.MonthInMinus = 0;
           
        }

        // Marketing is calculated before the timeline step. Income, payments, costs and shares
        // follow rent in a fixed order, so each later step sees the account after the earlier
        // ones.
        GameData.Instance.calculateMonthlyMarketing();

        Timeline.Instance.update(Time.deltaTime);
        Tools.findGameObject<Hud>("Hud").updateNotePanel();
        Timeline.Instance.checkFinancials();
        Timeline.Instance.addRent();

        GameData.Instance.calculateMonthlyIncome();
        GameData.Instance.calculateMonthlyPayments();
        GameData.Instance.calculateMonthlyCosts();
        GameData.Instance.calculateMonthlyShares();

        // Reputation drops by 0.5 every month, relative to its current value, through the HUD.
        Hud.changeReputationRelative(-0.5f);

        if (GameData.Instance.Companies.Count != 0)
        {
            // Only rival companies get a monthly update. The loop stops visiting the remaining
            // companies as soon as one update returns false.
            foreach (Company kCompany in GameData.Instance.Companies)
            {
                if (kCompany.IsEnemy)
                {
                    if (!kCompany.monthlyUpdate())
                        break;
                }
            }
        }

        // Opens the balance sheet for the month that is now current, matching the one initGame
        // creates for a new game.
        GameData.Instance.BalanceSheets.Add(new BalanceSheet(
            Timeline.Instance.Month, Timeline.Instance.Year));
    }

    /// <summary>
    /// Runs the platform release, announcement and disappearance checks for five platform groups,
    /// in that phase order. All work happens in one frame; the single yield only ends the coroutine
    /// after the frame.
    /// </summary>
    public IEnumerator monthlyUpdate1()
    {
        m_kPc.newReleases();
        m_kConsole.newReleases();
        m_kHandheld.newReleases();
        m_kSmartphone.newReleases();
        m_kArcade.newReleases();

        m_kPc.newAnnouncements();
        m_kConsole.newAnnouncements();
        m_kHandheld.newAnnouncements();
        m_kSmartphone.newAnnouncements();
        m_kArcade.newAnnouncements();

        m_kPc.newDisappearance();
        m_kConsole.newDisappearance();
        m_kHandheld.newDisappearance();
        m_kSmartphone.newDisappearance();
        m_kArcade.newDisappearance();

        yield return new WaitForEndOfFrame();
    }
    
    /// <summary>
    /// Checks each of the six feature-technology categories for new releases, then yields once.
    /// </summary>
    public IEnumerator monthlyUpdate2()
    {
        m_kTechnology.newReleases(FeatureTechnology.Browser);
        m_kTechnology.newReleases(FeatureTechnology.Controls);
        m_kTechnology.newReleases(FeatureTechnology.Graphic);
        m_kTechnology.newReleases(FeatureTechnology.Misc);
        m_kTechnology.newReleases(FeatureTechnology.Multiplayer);
        m_kTechnology.newReleases(FeatureTechnology.Sound);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Replaces the hiring pool each month, using the same regeneration as initGame, and then
    /// updates employee happiness and age.
    /// </summary>
    public IEnumerator monthlyUpdate3()
    {
        GameData.Instance.AvailableProgrammer.Clear();
        GameData.Instance.AvailableGraphicArtists.Clear();
        GameData.Instance.AvailableSoundDesigner.Clear();
        GameData.Instance.AdditionalAvailableProgrammer.Clear();
        GameData.Instance.AdditionalAvailableGraphicArtists.Clear();
        GameData.Instance.AdditionalAvailableSoundDesigner.Clear();

        GameData.Instance.initEmployee(false, 18);
        GameData.Instance.initEmployee(true, 27);
        
        GameData.Instance.calculateMonthlyEmployeeHappiness();
        GameData.Instance.calculateMonthlyEmployeeAge();

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Keeps only the contracts the player has signed, drops the offers that were not taken, and
    /// lets initContracts add new offers.
    /// </summary>
    public void monthlyUpdate4()
    {
        List<Contract> contracts = new List<Contract>();
        foreach (Contract kContract in GameData.Instance.Contracts)
        {
            if (kContract.bSigned)
                contracts.Add(kContract);
        }
        // Clearing and refilling the same list object keeps other holders of
        // GameData.Instance.Contracts pointing at the current list.
        GameData.Instance.Contracts.Clear();
        foreach (Contract kContract in contracts)
        {
            GameData.Instance.Contracts.Add(kContract);
        }
        GameData.Instance.initContracts();

        contracts.Clear();
    }

    public IEnumerator monthlyUpdate5()
    {
        GameData.Instance.calculateMonthlyServer();
        GameData.Instance.calculateMonthlyEnemies();

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Runs the technology and platform release checks once outside the monthly cycle, technology
    /// first, so items already due at the start date appear at once.
    /// </summary>
    public void checkForFirstReleases()
    {
        m_kTechnology.newReleases(FeatureTechnology.Browser);
        m_kTechnology.newReleases(FeatureTechnology.Controls);
        m_kTechnology.newReleases(FeatureTechnology.Graphic);
        m_kTechnology.newReleases(FeatureTechnology.Misc);
        m_kTechnology.newReleases(FeatureTechnology.Multiplayer);
        m_kTechnology.newReleases(FeatureTechnology.Sound);

        m_kPc.newReleases();
        m_kConsole.newReleases();
        m_kHandheld.newReleases();
        m_kSmartphone.newReleases();
        m_kArcade.newReleases();
    }

    /// <summary>
    /// The only place both state fields change. With the default, a call that passes only the game
    /// state also resets the pause reason to None.
    /// </summary>
    public void state(GameState eGameState, PauseState ePauseState = PauseState.None)
    {
        m_eGameState = eGameState;
        m_ePauseState = ePauseState;
    }

    /// <summary>
    /// Shows the beta-release note. When the message setting is Importent or ImportantOnly it also
    /// stops time by setting the timeline speed to 0.
    /// </summary>
    public void releaseProductInBetaPhase(Product kProduct)
    {
        Tools.findGameObject<Hud>("Hud").showNote(Texts.ImportantMessages("61"));
        if (GameData.Instance.InformationMessageStop == InformationMessageStop.Importent || 
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
        {
            Timeline.Instance.Speed = 0;
        }
    }

    public void releaseProduct(Product kProduct)
    {
        // An exact type test, so a subclass of Game takes the else branch and gets the generic
        // message with the name wrapped in ">> <<".
        if (kProduct.GetType() == typeof(Game))
        {
            Tools.findGameObject<Hud>("Hud").showNote(kProduct.Name + ": " + 
                Texts.ImportantMessages("60"));
        }
        else
        {
            string s = Regex.Replace(Texts.ImportantMessages("67"), "%X", " >> " + kProduct.Name + " << ");
            Tools.findGameObject<Hud>("Hud").showNote(s);
        }

        // The office scene is told about the release only when the active scene object is exactly
        // a DeveloperOffice.
        if (m_kScene.GetType() == typeof(DeveloperOffice))
        {
            DeveloperOffice kDevOver = (DeveloperOffice)m_kScene;
            kDevOver.releaseProduct();
        }

        if (GameData.Instance.InformationMessageStop == InformationMessageStop.Importent ||
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
        {
            Timeline.Instance.Speed = 0;
        }
    }

    /// <summary>
    /// Announces the start of a beta, may stop time under the same message setting as the releases,
    /// and tells the office scene, if it is active, to start its beta view.
    /// </summary>
    public void startBetaPhase(Game kGame)
    {
        string s = Texts.ImportantMessages("59");
        s = Regex.Replace(s, "%X", " >> " + kGame.Name + " << ");
        Tools.findGameObject<Hud>("Hud").showNote(s);
        if (GameData.Instance.InformationMessageStop == InformationMessageStop.Importent ||
            GameData.Instance.InformationMessageStop == InformationMessageStop.ImportantOnly)
        {
            Timeline.Instance.Speed = 0;
        }

        if (m_kScene.GetType() == typeof(DeveloperOffice))
        {
            DeveloperOffice kDevOver = (DeveloperOffice)m_kScene;
            kDevOver.startBeta();
        }
    }

    /// <summary>
    /// Returns without any message if any of the three strings is empty. Otherwise it shows the
    /// announcement with the image from Textures/Systems/Announcement/ plus the system name.
    /// </summary>
    public void announcPlatform(string sPlatform, string sSystem, string sSystemText)
    {
        if (sPlatform == string.Empty || sSystem == string.Empty || sSystemText == string.Empty)
            return;

        StartCoroutine(Hud.showMiddleNote(MiddleNodeType.SystemAnnouncment, 
            Texts.Misc("59"), sSystemText, "Textures/Systems/Announcement/" + sSystem, string.Empty, 0, 0.0f, false));
    }

    /// <summary>
    /// Same empty-string guard as announcPlatform. The release note passes both the announcement
    /// and the release image path for the system.
    /// </summary>
    public void releasePlatform(string sPlatform, string sSystem, string sSystemText)
    {
        if (sPlatform == string.Empty || sSystem == string.Empty || sSystemText == string.Empty)
            return;

        StartCoroutine(Hud.showMiddleNote(MiddleNodeType.SystemRelease,
            Texts.Misc("60"), sSystemText, "Textures/Systems/Announcement/" + sSystem, 
            "Textures/Systems/Release/" + sSystem, 0, 0.0f, false));
    }

    public void releaseTechnology(string sTechnology)
    {
        Tools.findGameObject<Hud>("Hud").showNote(Regex.Replace(Texts.ImportantMessages("68"), "%X", sTechnology));
    }

    /// <summary>
    /// Pauses with PauseState.Menu, switches to menu music only if it is not already playing, and
    /// opens the panel for the current mode. A failed mission returns before choosing a panel or
    /// fetching the status text.
    /// </summary>
    public void showMenu(bool bShowResumeButton)
    {
        pause();
        if (m_sActiveMusic != "Menu-Music" || !Sound.isSoundPlaying())
        {
            // Remembers the scene track so hideMenu can restore it. It is only overwritten when
            // the menu music actually starts, so reopening the menu during menu music keeps the
            // earlier track.
            m_sSceneMusic = m_sActiveMusic;
            m_sActiveMusic = "Menu-Music";
            StartCoroutine(Sound.playMusic("Menu-Music", true, GameData.Instance.MusicVolume));
        }
        
        m_kMenuPanel.SetActive(true);
        Tools.findGameObjectChild(m_kMenuPanel, "BtnResume").gameObject.SetActive(bShowResumeButton);
        if (GameData.Instance.MISSION)
        {
            if (GameData.Instance.MISSION_FAILED)
                return;

            // Mission numbers up to 5 use panel 0, higher ones panel 1, and a session that is not
            // a mission uses panel 2. The same tutorial/mission cut at 5 appears in saveMission
            // and archiveMission.
            if (GameData.Instance.MISSION_NUMBER <= 5)
                Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(0);
            else
                Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(1);
        }
        else
        {
            Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts").onShowGamePanel(2);
        }
        m_kStatus = Tools.findGameObject<Text>("Status");
    }
    /// <summary>
    /// Resumes the game and restores the remembered scene track, but only when that name is not
    /// empty, before hiding the panel.
    /// </summary>
    public void hideMenu()
    {
        resume();
        m_sActiveMusic = m_sSceneMusic;
		if (m_sActiveMusic != string.Empty)
		{
			StartCoroutine(Sound.playMusic(m_sActiveMusic, true, GameData.Instance.MusicVolume));
		}
        m_kMenuPanel.SetActive(false);
    }

    /// <summary>
    /// Clears any menu status text before setting the state to Running, so Update runs the
    /// simulation from the next frame.
    /// </summary>
    public void resume()
    {
        if (m_kStatus != null)
        {
            m_kStatus.text = string.Empty;
        }
        state(GameState.Running, PauseState.None);
    }
    /// <summary>
    /// Stops any voice line. In a mission it also puts the advisor animation into a looping idle;
    /// the catch lets pausing go on when that object or animation is not present.
    /// </summary>
    public void pause()
    {
        Sound.stopVoice();
        if(GameData.Instance.MISSION)
        {
            try
            {
                Animation anim = Tools.findGameObject<Component>("Berater_Ingame").GetComponent<Animation>();
                anim.CrossFade("Advisor_idle");
                anim.wrapMode = WrapMode.Loop;
            }
            catch { }
        }
        state(GameState.Pause, PauseState.Menu);
    }

    /// <summary>
    /// Unity calls this after each scene load. It resets the mouse input state and fetches the new
    /// scene's menu panel and HUD, since this object outlives the objects it referred to.
    /// </summary>
    void OnLevelWasLoaded(int nLevel)
    {
        m_kInputHandler.InputMouse.reset();

		GameObject goCanvas = GameObject.Find("Menu Canvas");
        Transform tChild = goCanvas.transform.FindChild("Main Menu Panel");
		m_kMenuPanel = tChild.gameObject;
        m_kHud = Tools.findGameObject<Hud>("Hud");
    }

    /// <summary>
    /// Writes a full session snapshot. A new save is named
    /// "endlessData_&lt;name&gt;_&lt;HH-MM-SS-DD-MM-YYYY&gt;.gt2s"; with bOldSaveGame the old file
    /// sName is deleted and its prefix and name are reused with a fresh timestamp.
    /// </summary>
    public void saveGame(string sActiveScene, string sName, bool bOldSaveGame = false)
    {
        BinaryFormatter bf = new BinaryFormatter();

        DateTime dt = DateTime.Now;
        string sPath = "endlessData_" + sName + "_" +
                dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
        if (bOldSaveGame)
        {
            File.Delete(sName);
            if (Defines.MAC)
            {
                // Uses the last path segment split on '_'. Example: for
                // ".../endlessData_MyCo_<stamp>.gt2s" the third-to-last part is "endlessData" and
                // the second-to-last is "MyCo", giving "endlessData_MyCo_<new stamp>.gt2s". macOS
                // splits paths on '/', other systems on '\\'.
                sPath = sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 2] + "_" +
                    dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
            }
            else
            {
                sPath = sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 2] + "_" +
                    dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
            }
        }
        
        // OpenOrCreate opens an existing file of the same name without truncating it, and the file
        // lives in the working directory.
        FileStream file = File.Open(sPath, FileMode.OpenOrCreate);
        SaveData_Endless kSaveData = new SaveData_Endless();

        kSaveData.SAVE_VERSION = VERSION;
        kSaveData.SAVE_StartDate = GameData.Instance.StartDate;
        kSaveData.SAVE_MonthInMinus = GameData.Instance.MonthInMinus;
        kSaveData.SAVE_ActiveScene = sActiveScene;
        kSaveData.SAVE_Date = new SaveData_DateTime(Timeline.Instance.Time);
        // Updates startData.gt2s with the current year before saving, so the best reached year is
        // kept even without a game over.
        archiveYear(Timeline.Instance.Year);

        kSaveData.SAVE_CompanyName = GameData.Instance.CompanyName;
        kSaveData.SAVE_CompanyLogo = GameData.Instance.Logo;
        kSaveData.SAVE_Money = GameData.Instance.CorporateAccount;
        kSaveData.SAVE_EnemyGames = GameData.Instance.EnemyGames;
        kSaveData.SAVE_ChartsTrophies = GameData.Instance.ChartsTrophies;
        kSaveData.SAVE_BalanceSheets = GameData.Instance.BalanceSheets;
        kSaveData.SAVE_Reputation = GameData.Instance.Reputation;
        kSaveData.SAVE_Difficulty = GameData.Instance.Difficulty;

        // Engines, games, boxes, contracts and marketing options are converted into SaveData_
        // records before serializing. Several other fields go in as the live GameData objects, so
        // their types must be serializable themselves.
        List<SaveData_Engine> engines = new List<SaveData_Engine>();
        List<SaveData_Game> games = new List<SaveData_Game>();
        List<SaveData_Engine> enginesInDevelopment = new List<SaveData_Engine>();

        foreach (Engine kEngine in GameData.Instance.Engines)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            engines.Add(saveData);
        }
        kSaveData.SAVE_Engines = engines;

        foreach (Game kGame in GameData.Instance.Games)
        {
            SaveData_Game saveData = new SaveData_Game(kGame);
            games.Add(saveData);
        }
        kSaveData.SAVE_Games = games;

        foreach (Engine kEngine in GameData.Instance.EnginesInDevelopment)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            enginesInDevelopment.Add(saveData);
        }
        kSaveData.SAVE_EnginesInDevelopment = enginesInDevelopment;

        kSaveData.SAVE_Programmer = GameData.Instance.Programmers;
        kSaveData.SAVE_Artist = GameData.Instance.GraphicArtists;
        kSaveData.SAVE_SoundDesginer = GameData.Instance.SoundDesigner;

        // The Seminar dictionary is stored as two parallel lists with matching indexes; loadGame
        // rebuilds the dictionary pair by pair from the same index.
        kSaveData.SAVE_Seminar_STRING = new List<string>();
        kSaveData.SAVE_Seminar_EMPLOYEE = new List<Employee>();
        foreach (KeyValuePair<string, Employee> kSeminarEmployee in GameData.Instance.Seminar)
        {
            kSaveData.SAVE_Seminar_STRING.Add(kSeminarEmployee.Key);
            kSaveData.SAVE_Seminar_EMPLOYEE.Add(kSeminarEmployee.Value);
        }

        // Only the announced and released lists are stored for five platform groups. Everything
        // else about the platforms is rebuilt by initGame on load.
        kSaveData.SAVE_PC_Announcments = m_kPc.m_asAnnouncedPlatforms;
        kSaveData.SAVE_PC_Release = m_kPc.m_asReleasedPlatforms;
        kSaveData.SAVE_Console_Announcments = m_kConsole.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Console_Release = m_kConsole.m_asReleasedPlatforms;
        kSaveData.SAVE_Handheld_Announcments = m_kHandheld.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Handheld_Release = m_kHandheld.m_asReleasedPlatforms;
        kSaveData.SAVE_Smartphone_Announcments = m_kSmartphone.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Smartphone_Release = m_kSmartphone.m_asReleasedPlatforms;
        kSaveData.SAVE_Arcade_Announcments = m_kArcade.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Arcade_Release = m_kArcade.m_asReleasedPlatforms;

        kSaveData.SAVE_Researched = GameData.Instance.Researched;

        kSaveData.SAVE_Financials = GameData.Instance.Financials;
        kSaveData.SAVE_AmountOfCredits = GameData.Instance.AmountOfCredits;
        kSaveData.SAVE_AmountOfInvests = GameData.Instance.AmountOfInvestments;
        kSaveData.SAVE_BBMoney = GameData.Instance.BankBookMoney;
        kSaveData.SAVE_BBRent = GameData.Instance.BankBookRent;
        kSaveData.SAVE_WorkingType = GameData.Instance.WorkingType;
        kSaveData.SAVE_WorkingHours = GameData.Instance.WorkingHours;
        kSaveData.SAVE_Holidays = GameData.Instance.Holidays;
        kSaveData.SAVE_WorkingBonus1 = GameData.Instance.WorkingBonus1;
        kSaveData.SAVE_WorkingBonus2 = GameData.Instance.WorkingBonus2;
        kSaveData.SAVE_WorkingBonus3 = GameData.Instance.WorkingBonus3;
        List<SaveData_Engine> publicEngines = new List<SaveData_Engine>();
        foreach (Engine kEngine in GameData.Instance.PublicEngines)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            publicEngines.Add(saveData);
        }
        kSaveData.SAVE_PublicEngines = publicEngines;

        List<SaveData_Box> boxes = new List<SaveData_Box>();
        foreach (Box kBox in GameData.Instance.Boxes)
            boxes.Add(new SaveData_Box(kBox));
        kSaveData.SAVE_Boxes = boxes;

        kSaveData.SAVE_Companies = GameData.Instance.Companies;

        List<SaveData_Contract> contracts = new List<SaveData_Contract>();
        foreach (Contract kContract in GameData.Instance.Contracts)
            contracts.Add(new SaveData_Contract(kContract));
        kSaveData.SAVE_Contracts = contracts;

        kSaveData.SAVE_Licenses = GameData.Instance.Licenses;
        kSaveData.SAVE_MessageLog = GameData.Instance.MessageLog;
        List<SaveData_MarketingOption> marketingOptions = new List<SaveData_MarketingOption>();
        foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
        {
            // A marketing option's product is stored as a SaveData_Box when it is set, otherwise
            // as null. Loading mirrors this with a Box or null.
            if (kMarketingOption.m_kProduct != null)
            {
                SaveData_Box kProduct = new SaveData_Box(kMarketingOption.m_kProduct);
                marketingOptions.Add(new SaveData_MarketingOption(kMarketingOption, kProduct));
            }
            else
            {
                marketingOptions.Add(new SaveData_MarketingOption(kMarketingOption, null));
            }
        }
        kSaveData.SAVE_MarketingOptions = marketingOptions;
        kSaveData.SAVE_Tradefair = GameData.Instance.Tradefair;

		kSaveData.SAVE_PrivateSalaryLastChange = GameData.Instance.PrivateSalaryLastChange;
        kSaveData.SAVE_PrivateSalary = GameData.Instance.PrivateSalary;
		kSaveData.SAVE_PrivateMoney = GameData.Instance.PrivateMoney;
        kSaveData.SAVE_PrivateMoneyInCompany = GameData.Instance.PrivateMoneyInCompany;

        kSaveData.SAVE_AddOns = GameData.Instance.AddOns;
        kSaveData.SAVE_HomeInventory = GameData.Instance.HomeInventory;

        kSaveData.SAVE_Mafia = GameData.Instance.Mafia;
        kSaveData.SAVE_PercentageOnlineShop = GameData.Instance.PercentageOnlineShop;
        kSaveData.SAVE_PercentageServer = GameData.Instance.PercentageServer;
        kSaveData.SAVE_PercentageAntiVirus = GameData.Instance.PercentageAntiVirus;
        kSaveData.SAVE_UpdateOnlineShop = new SaveData_DateTime(GameData.Instance.UpdateOnlineShop);
        kSaveData.SAVE_UpdateServer = new SaveData_DateTime(GameData.Instance.UpdateServer);
        kSaveData.SAVE_UpdateAntiVirus = new SaveData_DateTime(GameData.Instance.UpdateAntiVirus);

        kSaveData.SAVE_EasterEgg = GameData.Instance.BitchPlease;
        kSaveData.SAVE_EasterEggCount = GameData.Instance.BitchPleased;

        kSaveData.SAVE_Cheater = GameData.Instance.Cheater;

        kSaveData.SAVE_LargeOffice = GameData.Instance.LargeOffice;

        kSaveData.SAVE_PR = GameData.Instance.PR;
        kSaveData.SAVE_PR_ID = GameData.Instance.PRID;

        // The whole record is one BinaryFormatter object, so any change to the SaveData_Endless
        // layout affects whether older files can be read.
        bf.Serialize(file, kSaveData);
        file.Close();
    }
    /// <summary>
    /// Restores a free-play save. It returns false on any exception, but fields already overwritten
    /// before the failure stay overwritten.
    /// </summary>
    public bool loadGame(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter();

        try
        {
            FileStream file = File.Open(sPath, FileMode.Open);
            SaveData_Endless kSaveData = (SaveData_Endless)bf.Deserialize(file);
            file.Close();

            // A Timeline is created at the saved date before initGame, because initGame reads
            // Timeline.Instance for the first balance sheet and the last salary-change month.
            Timeline.Instance = null;
            Timeline.Instance = new Timeline(kSaveData.SAVE_Date.SaveData);
            initGame();
            Timeline.Instance.SetMonthAfterSave = kSaveData.SAVE_Date.SaveData.Month;
            
            GameData.Instance.StartDate = kSaveData.SAVE_StartDate;
            GameData.Instance.MonthInMinus = kSaveData.SAVE_MonthInMinus;
            // Each collection is cleared and then replaced by the deserialized list. The clear
            // only affects the list object that was held before.
            GameData.Instance.Programmers.Clear();
            GameData.Instance.Programmers = kSaveData.SAVE_Programmer;
            GameData.Instance.GraphicArtists.Clear();
            GameData.Instance.GraphicArtists = kSaveData.SAVE_Artist;
            GameData.Instance.SoundDesigner.Clear();
            GameData.Instance.SoundDesigner = kSaveData.SAVE_SoundDesginer;

            List<Engine> engines = new List<Engine>();
            List<Game> games = new List<Game>();
            List<Engine> enginesInDevelopment = new List<Engine>();

            GameData.Instance.Engines.Clear();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_Engines)
            {
                Engine saveData = kEngine.getEngine();
                engines.Add(saveData);
            }
            GameData.Instance.Engines = engines;

            GameData.Instance.Games.Clear();
            foreach (SaveData_Game kGame in kSaveData.SAVE_Games)
            {
                Game saveData = kGame.getGame();
                games.Add(saveData);
            }
            GameData.Instance.Games = games;
            // Predecessor links are not stored as references, so they are rebuilt by name after
            // all games exist. Each game whose saved predecessor name is not empty is linked to
            // the first game with that name.
            foreach (SaveData_Game kGame in kSaveData.SAVE_Games)
            {
                if (kGame.SAVE_Predecessor != string.Empty)
                {
                    foreach (Game kOwnGame in GameData.Instance.Games)
                    {
                        if (kOwnGame.Name == kGame.SAVE_Name)
                        {
                            foreach (Game kPredGame in GameData.Instance.Games)
                            {
                                if (kPredGame.Name == kGame.SAVE_Predecessor)
                                {
                                    kOwnGame.Predecessor = kPredGame;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            GameData.Instance.EnginesInDevelopment.Clear();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_EnginesInDevelopment)
            {
                Engine saveData = kEngine.getEngine();
                enginesInDevelopment.Add(saveData);
            }
            GameData.Instance.EnginesInDevelopment = enginesInDevelopment;

            GameData.Instance.Seminar.Clear();
            // Rebuilds the dictionary from the parallel lists written by saveGame. A repeated key
            // would make Add throw, and the whole load would then return false.
            for (int i = 0; i < kSaveData.SAVE_Seminar_STRING.Count; i++)
            {
                GameData.Instance.Seminar.Add(kSaveData.SAVE_Seminar_STRING[i], kSaveData.SAVE_Seminar_EMPLOYEE[i]);
            }

            m_kPc.m_asAnnouncedPlatforms = kSaveData.SAVE_PC_Announcments;
            m_kPc.m_asReleasedPlatforms = kSaveData.SAVE_PC_Release;
            m_kConsole.m_asAnnouncedPlatforms = kSaveData.SAVE_Console_Announcments;
            m_kConsole.m_asReleasedPlatforms = kSaveData.SAVE_Console_Release;
            m_kHandheld.m_asAnnouncedPlatforms = kSaveData.SAVE_Handheld_Announcments;
            m_kHandheld.m_asReleasedPlatforms = kSaveData.SAVE_Handheld_Release;
            m_kSmartphone.m_asAnnouncedPlatforms = kSaveData.SAVE_Smartphone_Announcments;
            m_kSmartphone.m_asReleasedPlatforms = kSaveData.SAVE_Smartphone_Release;
            m_kArcade.m_asAnnouncedPlatforms = kSaveData.SAVE_Arcade_Announcments;
            m_kArcade.m_asReleasedPlatforms = kSaveData.SAVE_Arcade_Release;

            GameData.Instance.Researched.Clear();
            GameData.Instance.Researched = kSaveData.SAVE_Researched;

            GameData.Instance.Financials.Clear();
            GameData.Instance.Financials = kSaveData.SAVE_Financials;
            GameData.Instance.AmountOfCredits = kSaveData.SAVE_AmountOfCredits;
            GameData.Instance.AmountOfInvestments = kSaveData.SAVE_AmountOfInvests;
            GameData.Instance.BankBookMoney = kSaveData.SAVE_BBMoney;
            GameData.Instance.BankBookRent = kSaveData.SAVE_BBRent;
            GameData.Instance.WorkingType = kSaveData.SAVE_WorkingType;
            GameData.Instance.WorkingHours = kSaveData.SAVE_WorkingHours;
            GameData.Instance.Holidays = kSaveData.SAVE_Holidays;
            GameData.Instance.WorkingBonus1 = kSaveData.SAVE_WorkingBonus1;
            GameData.Instance.WorkingBonus2 = kSaveData.SAVE_WorkingBonus2;
            GameData.Instance.WorkingBonus3 = kSaveData.SAVE_WorkingBonus3;
            List<Engine> publicEngines = new List<Engine>();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_PublicEngines)
            {
                Engine saveData = kEngine.getEngine();
                publicEngines.Add(saveData);
            }
            GameData.Instance.PublicEngines = publicEngines;

            List<Box> boxes = new List<Box>();
            foreach (SaveData_Box kBox in kSaveData.SAVE_Boxes)
                boxes.Add(new Box(kBox));
            GameData.Instance.Boxes = boxes;

            GameData.Instance.Companies = kSaveData.SAVE_Companies;

            List<Contract> contracts = new List<Contract>();
            foreach (SaveData_Contract kContract in kSaveData.SAVE_Contracts)
                contracts.Add(new Contract(kContract));
            GameData.Instance.Contracts = contracts;

            GameData.Instance.Licenses = kSaveData.SAVE_Licenses;
            GameData.Instance.MessageLog = kSaveData.SAVE_MessageLog;
            GameData.Instance.MarketingOptions.Clear();
            foreach (SaveData_MarketingOption kMarketingOption in kSaveData.SAVE_MarketingOptions)
            {
                if (kMarketingOption.m_kProduct != null)
                {
                    Box kBox = new Box(kMarketingOption.m_kProduct);
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(kMarketingOption, kBox));
                }
                else
                {
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(kMarketingOption, null));
                }
            }
            GameData.Instance.Tradefair = kSaveData.SAVE_Tradefair;

            // Marks the session as started and not a mission, and restores money, reputation,
            // company identity and difficulty.
            GameData.Instance.GameStarted = true;
            GameData.Instance.EndlessGame = false;
            GameData.Instance.Difficulty = kSaveData.SAVE_Difficulty;
            GameData.Instance.CorporateAccount = kSaveData.SAVE_Money;
            GameData.Instance.EnemyGames = kSaveData.SAVE_EnemyGames;
            GameData.Instance.ChartsTrophies = kSaveData.SAVE_ChartsTrophies;
            GameData.Instance.BalanceSheets = kSaveData.SAVE_BalanceSheets;
            GameData.Instance.Reputation = kSaveData.SAVE_Reputation;
            GameData.Instance.CompanyName = kSaveData.SAVE_CompanyName;
            GameData.Instance.Logo = kSaveData.SAVE_CompanyLogo;
            GameData.Instance.MISSION = false;
            GameData.Instance.MISSION_NUMBER = 0;

            // The scene load is requested partway through the restore. The remaining assignments
            // still run in this same call before resume.
            Application.LoadLevel(kSaveData.SAVE_ActiveScene);

			GameData.Instance.PrivateSalaryLastChange = kSaveData.SAVE_PrivateSalaryLastChange;
            GameData.Instance.PrivateSalary = kSaveData.SAVE_PrivateSalary;
            GameData.Instance.PrivateMoney = kSaveData.SAVE_PrivateMoney;
            GameData.Instance.PrivateMoneyInCompany = kSaveData.SAVE_PrivateMoneyInCompany;
            GameData.Instance.AddOns = kSaveData.SAVE_AddOns;
            GameData.Instance.HomeInventory = kSaveData.SAVE_HomeInventory;

            GameData.Instance.Mafia = kSaveData.SAVE_Mafia;
            GameData.Instance.PercentageOnlineShop = kSaveData.SAVE_PercentageOnlineShop;
            GameData.Instance.PercentageServer = kSaveData.SAVE_PercentageServer;
            GameData.Instance.PercentageAntiVirus = kSaveData.SAVE_PercentageAntiVirus;
            GameData.Instance.UpdateOnlineShop = kSaveData.SAVE_UpdateOnlineShop.SaveData;
            GameData.Instance.UpdateServer = kSaveData.SAVE_UpdateServer.SaveData;
            GameData.Instance.UpdateAntiVirus = kSaveData.SAVE_UpdateAntiVirus.SaveData;

            GameData.Instance.BitchPlease = kSaveData.SAVE_EasterEgg;
            GameData.Instance.BitchPleased = kSaveData.SAVE_EasterEggCount;

            GameData.Instance.Cheater = kSaveData.SAVE_Cheater;

            GameData.Instance.LargeOffice = kSaveData.SAVE_LargeOffice;

            GameData.Instance.PR = kSaveData.SAVE_PR;
            GameData.Instance.PRID = kSaveData.SAVE_PR_ID;
            
            // Resumes through the manager found by name, so the loaded session starts running
            // without opening the menu.
            Tools.findGameObject<GameManager>("GameManager").resume();
            return true;
        }
        catch { }
        return false;
    }
    /// <summary>
    /// Reads just enough of a free-play save for a list entry: [0] the name part of the file name,
    /// [1] the scene, [2] formatted money, [3] the trailing timestamp part including ".gt2s", [4]
    /// the in-game date as dd.MM.yyyy.
    /// </summary>
    public string[] getSaveGameInfo(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter();

        try
        {
            FileStream file = File.Open(sPath, FileMode.Open);
            SaveData_Endless kSaveData = (SaveData_Endless)bf.Deserialize(file);
            file.Close();

            string[] s = new string[5];
            if (Defines.MAC)
            {
                // With a file name "endlessData_MyCo_<stamp>.gt2s", the second-to-last '_' part
                // gives "MyCo" and the last part gives "<stamp>.gt2s".
                s[0] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 2];
                s[1] = kSaveData.SAVE_ActiveScene;
                s[2] = Tools.getMoneyNumber(kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                s[3] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 1];
                s[4] = kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + kSaveData.SAVE_Date.SaveData.Month.ToString("00") +
                    "." + kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            else
            {
                s[0] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 2];
                s[1] = kSaveData.SAVE_ActiveScene;
                s[2] = Tools.getMoneyNumber(kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                s[3] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 1];
                s[4] = kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + kSaveData.SAVE_Date.SaveData.Month.ToString("00") +
                    "." + kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            return s;
        }
        catch { }
        // On any failure the caller gets a four-element array of nulls, not the five-element
        // result.
        return new string[4];
    }
    /// <summary>
    /// Same listing data as getSaveGameInfo, but the file is deserialized as SaveData_Mission. A
    /// free-play file therefore fails the cast and returns the null array.
    /// </summary>
    public string[] getSaveMissionInfo(string sPath)
    {
        BinaryFormatter bf = new BinaryFormatter();

        try
        {
            FileStream file = File.Open(sPath, FileMode.Open);
            SaveData_Mission kSaveData = (SaveData_Mission)bf.Deserialize(file);
            file.Close();

            string[] s = new string[5];
            if (Defines.MAC)
            {
                s[0] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 2];
                s[1] = kSaveData.SAVE_ActiveScene;
                s[2] = Tools.getMoneyNumber(kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                s[3] = sPath.Split('/')[sPath.Split('/').Length - 1].Split('_')[sPath.Split('/')[sPath.Split('/').Length - 1].Split('_').Length - 1];
                s[4] = kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + kSaveData.SAVE_Date.SaveData.Month.ToString("00") +
                    "." + kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            else
            {
                s[0] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 2];
                s[1] = kSaveData.SAVE_ActiveScene;
                s[2] = Tools.getMoneyNumber(kSaveData.SAVE_Money.ToString("0.00"), 2, false);
                s[3] = sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_')[sPath.Split('\\')[sPath.Split('\\').Length - 1].Split('_').Length - 1];
                s[4] = kSaveData.SAVE_Date.SaveData.Day.ToString("00") + "." + kSaveData.SAVE_Date.SaveData.Month.ToString("00") +
                    "." + kSaveData.SAVE_Date.SaveData.Year.ToString();
            }
            return s;
        }
        catch { }
        return new string[4];
    }
    /// <summary>
    /// Saves a mission in progress. Ids up to 5 get the "tutorialData_" prefix and higher ids
    /// "missionData_"; with bOldSaveGame the old file is replaced under its own prefix and name.
    /// The record adds the mission number and text index.
    /// </summary>
    public void saveMission(int nMissionID, string sActiveScene, int nMissionTextNumber, string sName, bool bOldSaveGame = false)
    {
        BinaryFormatter bf = new BinaryFormatter();

        string sPath = string.Empty;
        DateTime dt = DateTime.Now;
        if (bOldSaveGame)
        {
            File.Delete(sName);
            if (Defines.MAC)
            {
                sPath = sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('/')[sName.Split('/').Length - 1].Split('_')[sName.Split('/')[sName.Split('/').Length - 1].Split('_').Length - 2] + "_" +
                    dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
            }
            else
            {
                sPath = sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 3] + "_" +
                    sName.Split('\\')[sName.Split('\\').Length - 1].Split('_')[sName.Split('\\')[sName.Split('\\').Length - 1].Split('_').Length - 2] + "_" +
                    dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
            }
        }
        else if (nMissionID <= 5)
        {
            sPath = "tutorialData_" + sName + "_" +
                dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
        }
        else
        {
            sPath = "missionData_" + sName + "_" + 
                dt.Hour.ToString("00") + "-" + dt.Minute.ToString("00") + "-" + dt.Second.ToString("00") + "-" + dt.Day.ToString("00") + "-" + dt.Month.ToString("00") + "-" + dt.Year + ".gt2s";
        }

        FileStream file = File.Open(sPath, FileMode.OpenOrCreate);
        SaveData_Mission kSaveData = new SaveData_Mission();

        kSaveData.SAVE_VERSION = VERSION;
        kSaveData.SAVE_StartDate = GameData.Instance.StartDate;
        kSaveData.SAVE_MonthInMinus = GameData.Instance.MonthInMinus;
        kSaveData.SAVE_MissionNumber = nMissionID;
        kSaveData.SAVE_ActiveScene = sActiveScene;
        kSaveData.SAVE_MissionText = nMissionTextNumber;
        // Unlike saveGame, this does not call archiveYear, so mission saves leave startData.gt2s
        // untouched.
        kSaveData.SAVE_Date = new SaveData_DateTime(Timeline.Instance.Time);

        kSaveData.SAVE_CompanyName = GameData.Instance.CompanyName;
        kSaveData.SAVE_CompanyLogo = GameData.Instance.Logo;
        kSaveData.SAVE_Money = GameData.Instance.CorporateAccount;
        kSaveData.SAVE_EnemyGames = GameData.Instance.EnemyGames;
        kSaveData.SAVE_ChartsTrophies = GameData.Instance.ChartsTrophies;
        kSaveData.SAVE_BalanceSheets = GameData.Instance.BalanceSheets;
        kSaveData.SAVE_Reputation = GameData.Instance.Reputation;
        kSaveData.SAVE_Difficulty = GameData.Instance.Difficulty;

        List<SaveData_Engine> engines = new List<SaveData_Engine>();
        List<SaveData_Game> games = new List<SaveData_Game>();
        List<SaveData_Engine> enginesInDevelopment = new List<SaveData_Engine>();

        foreach (Engine kEngine in GameData.Instance.Engines)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            engines.Add(saveData);
        }
        kSaveData.SAVE_Engines = engines;

        foreach (Game kGame in GameData.Instance.Games)
        {
            SaveData_Game saveData = new SaveData_Game(kGame);
            games.Add(saveData);
        }
        kSaveData.SAVE_Games = games;

        foreach (Engine kEngine in GameData.Instance.EnginesInDevelopment)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            enginesInDevelopment.Add(saveData);
        }
        kSaveData.SAVE_EnginesInDevelopment = enginesInDevelopment;

        kSaveData.SAVE_Programmer = GameData.Instance.Programmers;
        kSaveData.SAVE_Artist = GameData.Instance.GraphicArtists;
        kSaveData.SAVE_SoundDesginer = GameData.Instance.SoundDesigner;

        kSaveData.SAVE_Seminar_STRING = new List<string>();
        kSaveData.SAVE_Seminar_EMPLOYEE = new List<Employee>();
        foreach (KeyValuePair<string, Employee> kSeminarEmployee in GameData.Instance.Seminar)
        {
            kSaveData.SAVE_Seminar_STRING.Add(kSeminarEmployee.Key);
            kSaveData.SAVE_Seminar_EMPLOYEE.Add(kSeminarEmployee.Value);
        }

        kSaveData.SAVE_PC_Announcments = m_kPc.m_asAnnouncedPlatforms;
        kSaveData.SAVE_PC_Release = m_kPc.m_asReleasedPlatforms;
        kSaveData.SAVE_Console_Announcments = m_kConsole.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Console_Release = m_kConsole.m_asReleasedPlatforms;
        kSaveData.SAVE_Handheld_Announcments = m_kHandheld.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Handheld_Release = m_kHandheld.m_asReleasedPlatforms;
        kSaveData.SAVE_Smartphone_Announcments = m_kSmartphone.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Smartphone_Release = m_kSmartphone.m_asReleasedPlatforms;
        kSaveData.SAVE_Arcade_Announcments = m_kArcade.m_asAnnouncedPlatforms;
        kSaveData.SAVE_Arcade_Release = m_kArcade.m_asReleasedPlatforms;

        kSaveData.SAVE_Researched = GameData.Instance.Researched;

        kSaveData.SAVE_Financials = GameData.Instance.Financials;
        kSaveData.SAVE_AmountOfCredits = GameData.Instance.AmountOfCredits;
        kSaveData.SAVE_AmountOfInvests = GameData.Instance.AmountOfInvestments;
        kSaveData.SAVE_BBMoney = GameData.Instance.BankBookMoney;
        kSaveData.SAVE_BBRent = GameData.Instance.BankBookRent;
        kSaveData.SAVE_WorkingType = GameData.Instance.WorkingType;
        kSaveData.SAVE_WorkingHours = GameData.Instance.WorkingHours;
        kSaveData.SAVE_Holidays = GameData.Instance.Holidays;
        kSaveData.SAVE_WorkingBonus1 = GameData.Instance.WorkingBonus1;
        kSaveData.SAVE_WorkingBonus2 = GameData.Instance.WorkingBonus2;
        kSaveData.SAVE_WorkingBonus3 = GameData.Instance.WorkingBonus3;
        List<SaveData_Engine> publicEngines = new List<SaveData_Engine>();
        foreach (Engine kEngine in GameData.Instance.PublicEngines)
        {
            SaveData_Engine saveData = new SaveData_Engine(kEngine);
            publicEngines.Add(saveData);
        }
        kSaveData.SAVE_PublicEngines = publicEngines;

        List<SaveData_Box> boxes = new List<SaveData_Box>();
        foreach (Box kBox in GameData.Instance.Boxes)
            boxes.Add(new SaveData_Box(kBox));
        kSaveData.SAVE_Boxes = boxes;

        kSaveData.SAVE_Companies = GameData.Instance.Companies;

        List<SaveData_Contract> contracts = new List<SaveData_Contract>();
        foreach (Contract kContract in GameData.Instance.Contracts)
            contracts.Add(new SaveData_Contract(kContract));
        kSaveData.SAVE_Contracts = contracts;

        kSaveData.SAVE_Licenses = GameData.Instance.Licenses;
        kSaveData.SAVE_MessageLog = GameData.Instance.MessageLog;
        List<SaveData_MarketingOption> marketingOptions = new List<SaveData_MarketingOption>();
        foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
        {
            if (kMarketingOption.m_kProduct != null)
            {
                SaveData_Box kProduct = new SaveData_Box(kMarketingOption.m_kProduct);
                marketingOptions.Add(new SaveData_MarketingOption(kMarketingOption, kProduct));
            }
            else
            {
                marketingOptions.Add(new SaveData_MarketingOption(kMarketingOption, null));
            }
        }
        kSaveData.SAVE_MarketingOptions = marketingOptions;
        kSaveData.SAVE_Tradefair = GameData.Instance.Tradefair;

        kSaveData.SAVE_PrivateSalaryLastChange = GameData.Instance.PrivateSalaryLastChange;
        kSaveData.SAVE_PrivateSalary = GameData.Instance.PrivateSalary;
        kSaveData.SAVE_PrivateMoney = GameData.Instance.PrivateMoney;
        kSaveData.SAVE_PrivateMoneyInCompany = GameData.Instance.PrivateMoneyInCompany;

        kSaveData.SAVE_AddOns = GameData.Instance.AddOns;
        kSaveData.SAVE_HomeInventory = GameData.Instance.HomeInventory;

        kSaveData.SAVE_Mafia = GameData.Instance.Mafia;
        kSaveData.SAVE_PercentageOnlineShop = GameData.Instance.PercentageOnlineShop;
        kSaveData.SAVE_PercentageServer = GameData.Instance.PercentageServer;
        kSaveData.SAVE_PercentageAntiVirus = GameData.Instance.PercentageAntiVirus;
        kSaveData.SAVE_UpdateOnlineShop = new SaveData_DateTime(GameData.Instance.UpdateOnlineShop);
        kSaveData.SAVE_UpdateServer = new SaveData_DateTime(GameData.Instance.UpdateServer);
        kSaveData.SAVE_UpdateAntiVirus = new SaveData_DateTime(GameData.Instance.UpdateAntiVirus);

        kSaveData.SAVE_EasterEgg = GameData.Instance.BitchPlease;
        kSaveData.SAVE_EasterEggCount = GameData.Instance.BitchPleased;

        kSaveData.SAVE_Cheater = GameData.Instance.Cheater;

        kSaveData.SAVE_LargeOffice = GameData.Instance.LargeOffice;

        kSaveData.SAVE_PR = GameData.Instance.PR;
        kSaveData.SAVE_PR_ID = GameData.Instance.PRID;

        bf.Serialize(file, kSaveData);
        file.Close();
    }
    /// <summary>
    /// Restores a mission save in the same order as loadGame, then marks the session as a mission
    /// and attaches the mission data supplied by the caller. Any exception makes it return false.
    /// </summary>
    public bool loadMission(MissionData kMissionData, string sPath)
    {
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(sPath, FileMode.Open);
            SaveData_Mission kSaveData = (SaveData_Mission)bf.Deserialize(file);
            file.Close();

            Timeline.Instance = null;
            Timeline.Instance = new Timeline(kSaveData.SAVE_Date.SaveData);
            initGame();
            Timeline.Instance.SetMonthAfterSave = kSaveData.SAVE_Date.SaveData.Month;

            GameData.Instance.StartDate = kSaveData.SAVE_StartDate;
            GameData.Instance.MonthInMinus = kSaveData.SAVE_MonthInMinus;
            GameData.Instance.Programmers.Clear();
            GameData.Instance.Programmers = kSaveData.SAVE_Programmer;
            GameData.Instance.GraphicArtists.Clear();
            GameData.Instance.GraphicArtists = kSaveData.SAVE_Artist;
            GameData.Instance.SoundDesigner.Clear();
            GameData.Instance.SoundDesigner = kSaveData.SAVE_SoundDesginer;

            List<Engine> engines = new List<Engine>();
            List<Game> games = new List<Game>();
            List<Engine> enginesInDevelopment = new List<Engine>();

            GameData.Instance.Engines.Clear();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_Engines)
            {
                Engine saveData = kEngine.getEngine();
                engines.Add(saveData);
            }
            GameData.Instance.Engines = engines;

            GameData.Instance.Games.Clear();
            foreach (SaveData_Game kGame in kSaveData.SAVE_Games)
            {
                Game saveData = kGame.getGame();
                games.Add(saveData);
            }
            GameData.Instance.Games = games;
            foreach (SaveData_Game kGame in kSaveData.SAVE_Games)
            {
                if (kGame.SAVE_Predecessor != string.Empty)
                {
                    foreach (Game kOwnGame in GameData.Instance.Games)
                    {
                        if (kOwnGame.Name == kGame.SAVE_Name)
                        {
                            foreach (Game kPredGame in GameData.Instance.Games)
                            {
                                if (kPredGame.Name == kGame.SAVE_Predecessor)
                                {
                                    kOwnGame.Predecessor = kPredGame;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            GameData.Instance.EnginesInDevelopment.Clear();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_EnginesInDevelopment)
            {
                Engine saveData = kEngine.getEngine();
                enginesInDevelopment.Add(saveData);
            }
            GameData.Instance.EnginesInDevelopment = enginesInDevelopment;

            GameData.Instance.Seminar.Clear();
            for (int i = 0; i < kSaveData.SAVE_Seminar_STRING.Count; i++)
            {
                GameData.Instance.Seminar.Add(kSaveData.SAVE_Seminar_STRING[i], kSaveData.SAVE_Seminar_EMPLOYEE[i]);
            }

            m_kPc.m_asAnnouncedPlatforms = kSaveData.SAVE_PC_Announcments;
            m_kPc.m_asReleasedPlatforms = kSaveData.SAVE_PC_Release;
            m_kConsole.m_asAnnouncedPlatforms = kSaveData.SAVE_Console_Announcments;
            m_kConsole.m_asReleasedPlatforms = kSaveData.SAVE_Console_Release;
            m_kHandheld.m_asAnnouncedPlatforms = kSaveData.SAVE_Handheld_Announcments;
            m_kHandheld.m_asReleasedPlatforms = kSaveData.SAVE_Handheld_Release;
            m_kSmartphone.m_asAnnouncedPlatforms = kSaveData.SAVE_Smartphone_Announcments;
            m_kSmartphone.m_asReleasedPlatforms = kSaveData.SAVE_Smartphone_Release;
            m_kArcade.m_asAnnouncedPlatforms = kSaveData.SAVE_Arcade_Announcments;
            m_kArcade.m_asReleasedPlatforms = kSaveData.SAVE_Arcade_Release;

            GameData.Instance.Researched.Clear();
            GameData.Instance.Researched = kSaveData.SAVE_Researched;

            GameData.Instance.Financials.Clear();
            GameData.Instance.Financials = kSaveData.SAVE_Financials;
            GameData.Instance.AmountOfCredits = kSaveData.SAVE_AmountOfCredits;
            GameData.Instance.AmountOfInvestments = kSaveData.SAVE_AmountOfInvests;
            GameData.Instance.BankBookMoney = kSaveData.SAVE_BBMoney;
            GameData.Instance.BankBookRent = kSaveData.SAVE_BBRent;
            GameData.Instance.WorkingType = kSaveData.SAVE_WorkingType;
            GameData.Instance.WorkingHours = kSaveData.SAVE_WorkingHours;
            GameData.Instance.Holidays = kSaveData.SAVE_Holidays;
            GameData.Instance.WorkingBonus1 = kSaveData.SAVE_WorkingBonus1;
            GameData.Instance.WorkingBonus2 = kSaveData.SAVE_WorkingBonus2;
            GameData.Instance.WorkingBonus3 = kSaveData.SAVE_WorkingBonus3;
            List<Engine> publicEngines = new List<Engine>();
            foreach (SaveData_Engine kEngine in kSaveData.SAVE_PublicEngines)
            {
                Engine saveData = kEngine.getEngine();
                publicEngines.Add(saveData);
            }
            GameData.Instance.PublicEngines = publicEngines;

            List<Box> boxes = new List<Box>();
            foreach (SaveData_Box kBox in kSaveData.SAVE_Boxes)
                boxes.Add(new Box(kBox));
            GameData.Instance.Boxes = boxes;

            GameData.Instance.Companies = kSaveData.SAVE_Companies;

            List<Contract> contracts = new List<Contract>();
            foreach (SaveData_Contract kContract in kSaveData.SAVE_Contracts)
                contracts.Add(new Contract(kContract));
            GameData.Instance.Contracts = contracts;

            GameData.Instance.Licenses = kSaveData.SAVE_Licenses;
            GameData.Instance.MessageLog = kSaveData.SAVE_MessageLog;
            GameData.Instance.MarketingOptions.Clear();
            foreach (SaveData_MarketingOption kMarketingOption in kSaveData.SAVE_MarketingOptions)
            {
                if (kMarketingOption.m_kProduct != null)
                {
                    Box kBox = new Box(kMarketingOption.m_kProduct);
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(kMarketingOption, kBox));
                }
                else
                {
                    GameData.Instance.MarketingOptions.Add(new MarketingOption(kMarketingOption, null));
                }
            }
            GameData.Instance.Tradefair = kSaveData.SAVE_Tradefair;

            GameData.Instance.GameStarted = true;
            GameData.Instance.EndlessGame = false;
            GameData.Instance.Difficulty = kSaveData.SAVE_Difficulty;
            GameData.Instance.CorporateAccount = kSaveData.SAVE_Money;
            GameData.Instance.EnemyGames = kSaveData.SAVE_EnemyGames;
            GameData.Instance.ChartsTrophies = kSaveData.SAVE_ChartsTrophies;
            GameData.Instance.BalanceSheets = kSaveData.SAVE_BalanceSheets;
            GameData.Instance.Reputation = kSaveData.SAVE_Reputation;
            GameData.Instance.CompanyName = kSaveData.SAVE_CompanyName;
            GameData.Instance.Logo = kSaveData.SAVE_CompanyLogo;

            GameData.Instance.PrivateSalaryLastChange = kSaveData.SAVE_PrivateSalaryLastChange;
            GameData.Instance.PrivateSalary = kSaveData.SAVE_PrivateSalary;
            GameData.Instance.PrivateMoney = kSaveData.SAVE_PrivateMoney;
            GameData.Instance.PrivateMoneyInCompany = kSaveData.SAVE_PrivateMoneyInCompany;
            GameData.Instance.AddOns = kSaveData.SAVE_AddOns;
            GameData.Instance.HomeInventory = kSaveData.SAVE_HomeInventory;

            GameData.Instance.Mafia = kSaveData.SAVE_Mafia;
            GameData.Instance.PercentageOnlineShop = kSaveData.SAVE_PercentageOnlineShop;
            GameData.Instance.PercentageServer = kSaveData.SAVE_PercentageServer;
            GameData.Instance.PercentageAntiVirus = kSaveData.SAVE_PercentageAntiVirus;
            GameData.Instance.UpdateOnlineShop = kSaveData.SAVE_UpdateOnlineShop.SaveData;
            GameData.Instance.UpdateServer = kSaveData.SAVE_UpdateServer.SaveData;
            GameData.Instance.UpdateAntiVirus = kSaveData.SAVE_UpdateAntiVirus.SaveData;

            GameData.Instance.MISSION = true;
            GameData.Instance.MISSION_NUMBER = kSaveData.SAVE_MissionNumber;
            // The stored text number is reduced by one here, so the saved value is one higher than
            // the MISSION_TEXT value in use.
            GameData.Instance.MISSION_TEXT = kSaveData.SAVE_MissionText - 1;
            GameData.Instance.MISSION_DATA = kMissionData;

            GameData.Instance.BitchPlease = kSaveData.SAVE_EasterEgg;
            GameData.Instance.BitchPleased = kSaveData.SAVE_EasterEggCount;

            GameData.Instance.Cheater = kSaveData.SAVE_Cheater;

            GameData.Instance.LargeOffice = kSaveData.SAVE_LargeOffice;

            GameData.Instance.PR = kSaveData.SAVE_PR;
            GameData.Instance.PRID = kSaveData.SAVE_PR_ID;

            // The scene is loaded only after all state, including the mission fields, is restored,
            // and then play resumes.
            Application.LoadLevel(kSaveData.SAVE_ActiveScene);
            Tools.findGameObject<GameManager>("GameManager").resume();
            return true;
        }
        catch { }
        return false;
    }
    /// <summary>
    /// Records a finished mission. It grants the matching achievement, opens the menu, and raises
    /// the stored tutorial or mission progress in missionOverview.gt2s, which is kept as a
    /// "tutorial;mission" string.
    /// </summary>
    public void archiveMission(int nMissionID)
    {
        if (nMissionID == 5)
        {
            // Tutorial id 5 grants the tutorial achievement. Ids from 6 on map to MISSION_(id-5),
            // so id 6 gives MISSION_1; ids below 5 grant nothing.
            SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_TUTORIAL");
        }
        else if (nMissionID >= 6)
        {
            SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_MISSION_" + (nMissionID - 5));
        }
        showMenu(false);
        Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Menu-Music";

        bool bMissionsAreThere = false;
        if (File.Exists("missionOverview.gt2s"))
            bMissionsAreThere = true;

        BinaryFormatter bf = new BinaryFormatter();
        File.Delete("missionData.gt2s");
        int nTutorial = 0;
        int nMission = 0;
        if (bMissionsAreThere)
        {
            FileStream file = File.Open("missionOverview.gt2s", FileMode.OpenOrCreate);
            object obj = bf.Deserialize(file);
            // If the stored object is an int, both counters take that value. Otherwise it is
            // parsed as the "tutorial;mission" string.
            try { nTutorial = (int)obj; nMission = (int)obj; }
            catch {
                nTutorial = int.Parse(((string)obj).Split(';')[0]);
                nMission = int.Parse(((string)obj).Split(';')[1]);
            }
            file.Close();
        }

        // Progress only moves forward. Example: stored "3;5" and mission 7 gives nMission 7 and
        // leaves nTutorial at 3, so "3;7" is written.
        if (nMissionID > 5)
        {
            if (nMissionID > nMission)
                nMission = nMissionID;
        }
        else
        {
            if (nMissionID > nTutorial)
                nTutorial = nMissionID;
        }
        
        // The stored tutorial value is capped at 4 and the mission value kept at 5 or more, so
        // finishing tutorial 5 stores 4, and a mission counter with no missions done stays at 5.
        if (nTutorial > 4)
            nTutorial = 4;
        if (nMission < 5)
            nMission = 5;
        File.Delete("missionOverview.gt2s");
        FileStream endFile = File.Open("missionOverview.gt2s", FileMode.OpenOrCreate);
        bf.Serialize(endFile, nTutorial.ToString() + ";" + nMission.ToString());
        endFile.Close();
        
    }
    /// <summary>
    /// Keeps the highest year reached in startData.gt2s and leaves the second field, the game-over
    /// count, unchanged. Example: stored "12;3" with nYear 10 writes "12;3".
    /// </summary>
    public void archiveYear(int nYear)
    {
        BinaryFormatter bf = new BinaryFormatter();

        string sStart = Timeline.Instance.Year.ToString() + ";" + 0;
        if (File.Exists("startData.gt2s"))
        {
            FileStream file = File.Open("startData.gt2s", FileMode.OpenOrCreate);
            object obj = bf.Deserialize(file);
            int nOldYear = 0;
            try
            {
                sStart = (string)obj;
                nOldYear = int.Parse(sStart.Split(';')[0]);
            }
            catch { nOldYear = (int)obj; }

            if (nYear < nOldYear)
            {
                nYear = nOldYear;
            }

            file.Close();
        }
        // The file is deleted and written again even when it did not exist before, so after this
        // call it always holds "year;count".
        File.Delete("startData.gt2s");
        FileStream endFile = File.Open("startData.gt2s", FileMode.OpenOrCreate);
        bf.Serialize(endFile, nYear.ToString() + ";" + sStart.Split(';')[1]);
        endFile.Close();
    }

    /// <summary>
    /// Types a status message into the menu and then starts the fade-out. If the line is busy it
    /// waits one frame and calls itself again, so messages appear one after another rather than
    /// overlapping.
    /// </summary>
    public IEnumerator showMenuInfoMessage(string sMessage, float fTimeToLive = 1.0f)
    {
        if (!m_kMenuPanel.activeSelf)
            yield break;

        if (m_bStatusFinished)
        {
            m_bStatusFinished = false;
            m_kStatus = Tools.findGameObject<Text>("Status");
            string sTemp = sMessage;
            // Reveals the text from the right. Substring(length - i) shows the last i characters,
            // so "Saved" goes "", "d", "ed", ..., "Saved" over 6 steps of 0.025 s, about 0.15 s.
            for (int i = 0; i <= sMessage.Length; i++)
            {
                // Closing the menu in the middle of typing clears the line and releases the lock
                // at once, without a fade.
                if (!m_kMenuPanel.activeSelf)
                {
                    m_kStatus.text = string.Empty;
                    m_bStatusFinished = true;
                    yield break;
                }
                m_kStatus.text = sMessage.Substring(sTemp.Length - i);
                yield return new WaitForSeconds(0.025f);
            }
            StartCoroutine(fadeOutMenuInfoMessage(fTimeToLive));
        }
        else
        {
            yield return new WaitForEndOfFrame();
            StartCoroutine(showMenuInfoMessage(sMessage, fTimeToLive));
        }
    }
    /// <summary>
    /// Waits fSeconds, then removes the first character every 0.025 s until the text is empty, and
    /// only then frees the status line for the next message.
    /// </summary>
    public IEnumerator fadeOutMenuInfoMessage(float fSeconds)
    {
        yield return new WaitForSeconds(fSeconds);
        m_kStatus = Tools.findGameObject<Text>("Status");
        while (m_kStatus.text.Length != 0)
        {
            m_kStatus.text = m_kStatus.text.Substring(1);
            yield return new WaitForSeconds(0.025f);
        }
        m_bStatusFinished = true;
    }

    /// <summary>
    /// Returns the display name of system nSystem from the matching platform group. Any platform
    /// not listed in the switch, such as the browser platform, gets an empty string.
    /// </summary>
    public string getSystemName(ProductPlatform ePlatform, int nSystem)
    {
        switch (ePlatform)
        {
            case ProductPlatform.PC:
                {
                    return Pc.getName(nSystem);
                }
            case ProductPlatform.Console:
                {
                    return Console.getName(nSystem);
                }
            case ProductPlatform.Handheld:
                {
                    return HandHeld.getName(nSystem);
                }
            case ProductPlatform.Smartphone:
                {
                    return Smartphone.getName(nSystem);
                }
            case ProductPlatform.Arcade:
                {
                    return Arcade.getName(nSystem);
                }
        }
        return string.Empty;
    }

    /// <summary>
    /// Runs the input handler's cheat-reset coroutine on this MonoBehaviour, because StartCoroutine
    /// needs a component to run on.
    /// </summary>
    public void startCheatClearing()
    {
        StartCoroutine(m_kInputHandler.setCheatsToDefaultE());
    }

    /// <summary>
    /// Runs GameData's share-creation coroutine on this component for the same reason.
    /// </summary>
    public void startCreatingShareCo()
    {
        StartCoroutine(GameData.Instance.createNewShare());
    }

    /// <summary>
    /// Returns true only when the achievement was not yet unlocked and has now been set and stored.
    /// Cheater sessions, an uninitialized Steam connection, an already unlocked achievement or any
    /// exception return false.
    /// </summary>
    public bool SET_STEAM_ACHIEVEMENT(string sName)
    {
        if (!GameData.Instance.Cheater)
        {
            try
            {
                if (SteamManager.Initialized)
                {
                    bool bAchievementCompleted = false;
                    Steamworks.SteamUserStats.GetAchievement(sName, out bAchievementCompleted);
                    if (!bAchievementCompleted)
                    {
                        Steamworks.SteamUserStats.SetAchievement(sName);
                        Steamworks.SteamUserStats.StoreStats();
                        // Stores the stats and runs the Steam callbacks right away, so the unlock
                        // is sent without waiting for another place that runs callbacks.
                        Steamworks.SteamAPI.RunCallbacks();

                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Both help fields are public and reset in Awake; nothing else in this class reads them.
    /// </summary>
    public int HelpSystemID;
    public bool HelpSystemActive;
}
