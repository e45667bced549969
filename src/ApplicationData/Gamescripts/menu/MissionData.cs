/*
 * Sets up and scores the game's missions. A mission is started from the menu with a string ID:
 * shared GameData is reset, the mission's own starting state is added, the shared record is marked
 * as a running mission pointing back to this component, and the "Office" scene is loaded behind a
 * loading screen. During play, checkMission compares the running mission's number against its goal
 * in isGoalMet and raises a win or lose note through the GameManager's Hud. Header, description
 * and adviser texts come from three localization parsers read with the current language index plus
 * one.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public class MissionData : MonoBehaviour {

	/// <summary>
	/// Loads the three localization tables and caches the main-menu script and the status Text, so
	/// StartMission can show the loading screen and status later. Both objects must already exist
	/// in the scene when Unity builds this component; this work happens in the constructor, not in
	/// Awake or Start.
	/// </summary>
	public MissionData() {
		// Header
		m_kLocalizationParserHeader = new Parser(Tools.loadRessource<TextAsset>("Localization/Missions/MissionHeader"), 6);
		// Descs
		m_kLocalizationParserDesc = new Parser(Tools.loadRessource<TextAsset>("Localization/Missions/MissionDescs"), 6);
		// Tutorial text
		m_kLocalizationParserTutorial = new Parser(Tools.loadRessource<TextAsset>("Localization/Missions/TutorialAdviser"), 6);

		m_kMainFunctions = Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts");
		m_kStatus = Tools.findGameObject<Text>("Status");
	}

	/// <summary>
	/// Returns a two-entry list, index 0 the header and index 1 the description, both keyed by the
	/// mission ID. showMissionEnd reads only index 0. With Language 0, both lookups use 1 as the
	/// second argument.
	/// </summary>
	public List<string> GetMissionData(string sMissionID) {
		List<string> asMissionData = new List<string>();

		asMissionData.Add(m_kLocalizationParserHeader.text(sMissionID, GameData.Instance.Language + 1)); // Add header
		asMissionData.Add(m_kLocalizationParserDesc.text(sMissionID, GameData.Instance.Language + 1)); // Add text

		return asMissionData;
	}

	/// <summary>
	/// The numeric ID is turned into the lookup key as text, so 55 reads the entry keyed "55".
	/// </summary>
	public string GetAdviserText(int sTextID) {
		return m_kLocalizationParserTutorial.text(sTextID.ToString(), GameData.Instance.Language + 1);
	}

	//------------------------------------------------------------------------------- Missions + TimeLine
	//Start Missions
	public void StartMission(string sMissionID) {

		// Reset timeline
		Timeline.Instance = null;
		// Missions 1 to 5 keep this timeline, which starts at the machine's current clock;
		// missions 6 to 25 replace it again further down with a fixed starting year.
		Timeline.Instance = new Timeline(DateTime.Now);

		//Reset GameData
		GameData.Instance.Programmers.Clear();
		// Staff, games, engines, financials and research from any earlier run are dropped so the
		// new mission starts from nothing.
		GameData.Instance.GraphicArtists.Clear();
		GameData.Instance.SoundDesigner.Clear();

		GameData.Instance.Games.Clear();
		GameData.Instance.Engines.Clear();
		GameData.Instance.Financials.Clear();
		GameData.Instance.Researched.Clear();

		//Start game
		GameData.Instance.GameStarted = true;

		//Gamedata
		GameData.Instance.Difficulty = Difficulty.Easy;
		// These starting values are written before initGame runs, and every mission shares them
		// unless its case overrides one afterwards, as mission 5 does with PrivateMoney and
		// mission 18 with Reputation.
		GameData.Instance.CorporateAccount = 275000;
		GameData.Instance.Logo = 1;
		GameData.Instance.CompanyName = "Sunlight Games";
		GameData.Instance.initGame();


		// Reset mission state
		GameData.Instance.MISSION_FAILED = false;

		// An ID outside "1" to "25" reaches the empty default: the reset above has already
		// happened and GameStarted is true, but no mission flags are set and no scene is loaded.
		switch (sMissionID) {
		//Mission 1
		case "1":
			// Each technology is looked up by its ID through the GameManager's Technology data and
			// added to the freshly cleared Researched list.
			GameData.Instance.Researched.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.1"));
			GameData.Instance.Researched.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Control.1"));
			
			// Every entry in Researched is marked as owned, so the mission starts with these
			// technologies already in hand.
			foreach ( NewTechnology item in GameData.Instance.Researched ) {
				item.Own = true;
			}

			// MISSION_DATA holds this component, so later code can reach the mission texts and
			// checks through GameData.
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 1;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			// The loading screen and status text are set before the scene change, and the
			// GameManager is resumed, so the Office scene starts unpaused.
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 2
		case "2":
			// Mission 2 starts with the same two technologies as mission 1 plus "Graphic.2".
			GameData.Instance.Researched.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.1"));
			GameData.Instance.Researched.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Control.1"));
			GameData.Instance.Researched.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.2"));
			
			foreach ( NewTechnology item in GameData.Instance.Researched ) {
				item.Own = true;
			}

			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 2;
			GameData.Instance.MISSION_TEXT = 55;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			break;
			//Mission 3
		case "3":
			// Mission 3 starts with one already released game, "Survival", as a third-person
			// shooter with a high budget.
			Game tutorialgame2 = new Game("Survival");

			tutorialgame2.Genre = Genre.ShooterThirdPerson;
			tutorialgame2.State = State.Released;
			tutorialgame2.Budget = Budget.High;
			List<int> tutorialplatforms2 = new List<int>();
			tutorialplatforms2.Add(1);
			// The Platforms collection is cleared before key 1 is added, so the Add cannot meet a
			// key 1 already set up when the Game was created.
			tutorialgame2.Platforms.Clear();
			tutorialgame2.Platforms.Add(1, tutorialplatforms2);

			// Add the game
			GameData.Instance.Games.Add(tutorialgame2);

			// Add contract	
			Company dealer2 = new Company("Tutorial", "Advicer", "AG", true, false);
			// The distributor contract expires on the first of January, ten years after the
			// timeline's current year.
			Contract contract2 = new Contract("Tutorial Contract",
			                                  dealer2,
			                                  ContractType.Distributor,
			                                  new DateTime(Timeline.Instance.Year + 10, 1, 1),
			                                  Genre.ShooterThirdPerson,
			                                  ProductPlatform.PC,
			                                  1,
			                                  .75f,
			                                  .25f,
			                                  12000,
			                                  10000
			);

			// Contracts is not among the lists cleared at the start of StartMission, so this
			// contract is appended to whatever the list already holds.
			GameData.Instance.Contracts.Add(contract2);

			// Add news
			
			GameData.Instance.MessageLog.Add(Timeline.Instance.Day.ToString("00") + "." + Timeline.Instance.Month.ToString("00")
			                                 + "." + Timeline.Instance.Year.ToString() + ";" + Texts.Misc("62"));
			
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 3;
			GameData.Instance.MISSION_TEXT = 70;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 4
		case "4":
			// Mission 4 builds the same released "Survival" game as mission 3, then adds a
			// released box and a publisher contract.
			Game tutorialgame = new Game("Survival");
			
			tutorialgame.Genre = Genre.ShooterThirdPerson;
			tutorialgame.State = State.Released;
			tutorialgame.Budget = Budget.High;
			List<int> tutorialplatforms = new List<int>();
			tutorialplatforms.Add(1);
			tutorialgame.Platforms.Clear();
			tutorialgame.Platforms.Add(1, tutorialplatforms);
			
			// Add the game
			GameData.Instance.Games.Add(tutorialgame);
		
			// Add box
			
			Box box = new Box(UnityEngine.Random.Range(0.0f, 15.0f));
			box.sBoxName = "Trading Company";
			box.eState = ProductionState.Released;
			
			// Add the box
			
			GameData.Instance.Boxes.Add(box);
		
			// Add contract	
			Company dealer = new Company("Tutorial", "Advicer", "AG", true, false);
			// Same terms as mission 3's contract but typed as Publisher, again expiring on the
			// first of January ten years after the current year.
			Contract contract = new Contract("Tutorial-Publisher",
			                                 dealer,
			                                 ContractType.Publisher,
			                                 new DateTime(Timeline.Instance.Year + 10, 1, 1),
			                                 Genre.ShooterThirdPerson,
			                                 ProductPlatform.PC,
			                                 1,
			                                 .75f,
			                                 .25f,
			                                 12000,
			                                 10000
			);
			
			GameData.Instance.Contracts.Add(contract);
						
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 4;
			GameData.Instance.MISSION_TEXT = 112;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 5
		case "5":
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 5;
			GameData.Instance.MISSION_TEXT = 96;
			GameData.Instance.MISSION_DATA = this;
			// Mission 5 changes only the private money and adds no games, contracts or
			// technologies.
			GameData.Instance.PrivateMoney = 125000;
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			break;
			//Mission 6
		case "6":
			// Missions 6 to 25 start in year 1975 plus the mission number: 6 gives 1981, 10 gives
			// 1985, 25 gives 2000.
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1981);
			
			// initGame is called a second time, after the timeline has been replaced, so it runs
			// against the fixed starting year.
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 6;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 7
		case "7":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1982);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 7;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			
			//Mission 8
		case "8":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1983);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 8;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 9
		case "9":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1984);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 9;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 10
		case "10":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1985);
			
			GameData.Instance.initGame();
			
			Company tutorialCompany = new Company("Cheetah", "GlobalGaming", "Inc.", true, false);
			// The contract runs out two years after the mission's starting time; when it leaves
			// Contracts before the goal is met, checkMission treats mission 10 as lost.
			Contract tutorialContract = new Contract("Cheetah Mission Contract",
			                                         tutorialCompany,
			                                         ContractType.Publisher,
			                                         Timeline.Instance.Time.AddYears(2),
			                                         Genre.Adventure,
			                                         ProductPlatform.PC,
			                                         1,
			                                         .6f,
			                                         .25f,
			                                         20000,
			                                         100000
			                                         );
			
			
			// This contract is signed
			tutorialContract.bSigned = true;
			
			// The contract is added after initGame, and its name must stay equal to
			// MISSION_CONTRACT because both the win and the lose checks search Contracts by that
			// name.
			GameData.Instance.Contracts.Add(tutorialContract);
			
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 10;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 11
		case "11":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1986);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 11;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 12
		case "12":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1987);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 12;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 13
		case "13":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1988);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 13;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 14
		case "14":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1989);
			
			GameData.Instance.initGame();
			
			Company tutorialCompany14 = new Company("Cheetah", "GlobalGaming", "Inc.", true, false);
			// Mission 14 uses a signed Distributor contract for sports games; its goal looks for a
			// released box whose distributor is "Cheetah GlobalGaming Inc.", the three name parts
			// given here joined by spaces.
			Contract tutorialContract14 = new Contract("Cheetah Mission Contract",
			                                           tutorialCompany14,
			                                           ContractType.Distributor,
			                                           Timeline.Instance.Time.AddYears(2),
			                                           Genre.Sports,
			                                           ProductPlatform.PC,
			                                           1,
			                                           .65f,
			                                           .25f,
			                                           20000,
			                                           100000
			                                           );
			
			
			// This contract is signed
			tutorialContract14.bSigned = true;
			
			GameData.Instance.Contracts.Add(tutorialContract14);
			
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 14;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 15
		case "15":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1990);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 15;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 16
		case "16":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1991);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 16;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 17
		case "17":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1992);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 17;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 18
		case "18":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1993);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 18;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			// Reputation is set to zero after initGame, so mission 18 starts from nothing against
			// its goal of 0.5.
			GameData.Instance.Reputation = 0.0f;
		
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 19
		case "19":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1994);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 19;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 20
		case "20":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1995);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 20;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 21
		case "21":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1996);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 21;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 22
		case "22":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1997);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 22;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 23
		case "23":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1998);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 23;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			
			//Mission 24
		case "24":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(1999);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 24;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
			//Mission 25
		case "25":
			Timeline.Instance = null;
			Timeline.Instance = new Timeline(2000);
			
			GameData.Instance.initGame();
			GameData.Instance.MISSION = true;
			GameData.Instance.MISSION_NUMBER = 25;
			GameData.Instance.MISSION_TEXT = 0;
			GameData.Instance.MISSION_DATA = this;
			
			m_kMainFunctions.m_kLoadingScreen.SetActive(true);
			m_kStatus.text = Texts.Misc("32");
			Tools.findGameObject<GameManager>("GameManager").resume();
			Application.LoadLevel("Office");
			
			break;
		default:
			
			break;
		}
	}
	
	//------------------------------------------------------------------------------- Mission goals
	// The calendar checks a running mission's goal each day: a met goal shows the win note, a contract that ran out
	// unfulfilled the lost one; closing the note archives the mission (Hud.onHideMiddleNote) or returns to the menu.
	public void checkMission() {
		GameData kData = GameData.Instance;

		// Only running missions numbered 6 or higher are checked. Once a win note is pending
		// (WaitForMissionEnd) or the mission has failed, later checks return at once, so each
		// outcome is shown a single time.
		if (!kData.MISSION || kData.MISSION_NUMBER < 6 || kData.WaitForMissionEnd || kData.MISSION_FAILED) {
			return;
		}

		// The goal is tested before the loss, so when both hold on the same day the mission counts
		// as won.
		if (isGoalMet(kData)) {
			kData.WaitForMissionEnd = true;
			showMissionEnd(MiddleNodeType.GameWin, Texts.Misc("159"));
		}
		else if ((kData.MISSION_NUMBER == 10 || kData.MISSION_NUMBER == 14) && !kData.Contracts.Exists(o => o.sContractName == MISSION_CONTRACT)) {
			kData.MISSION_FAILED = true;
			showMissionEnd(MiddleNodeType.GameLose, Texts.Misc("158"));
		}
	}

	private void showMissionEnd(MiddleNodeType eType, string sHeader) {
		GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
		// showMiddleNote runs as a coroutine started on the GameManager. The note shows the win or
		// lose header and, as its text, entry 0 of GetMissionData, which is the mission's own
		// header.
		kGameManager.StartCoroutine(kGameManager.Hud.showMiddleNote(eType, sHeader, GetMissionData(GameData.Instance.MISSION_NUMBER.ToString())[0]));
	}

	private bool isGoalMet(GameData kData) {
		switch (kData.MISSION_NUMBER) {
		case 6:
			// Any game in a released or later state counts; a game still in development does not.
			return kData.Games.Exists(o => isReleased(o));
		case 7:
			// At least three programmers, three graphic artists and two sound designers must all
			// be employed at once.
			return kData.Programmers.Count >= 3 && kData.GraphicArtists.Count >= 3 && kData.SoundDesigner.Count >= 2;
		case 8:
			// Only owned technologies that are not features count; three owned technologies plus
			// any number of owned features still fail.
			return kData.Researched.FindAll(o => o.Own && !o.IsFeature).Count >= 4;
		case 9:
			return kData.Games.Exists(o => o.fIncomeSoldCopies >= 100000);
		case 10:
			// The game must name the mission contract as its publisher; a game with no publisher
			// is skipped before the name is read.
			return kData.Games.Exists(o => o.Publisher != null && o.Publisher.sContractName == MISSION_CONTRACT);
		case 11:
			return kData.CorporateAccount >= 1000000;
		case 12:
			return kData.PublicEngines.Exists(o => o.SelfDevelopment);
		case 13:
			// A game counts when it is released and its list under the Console platform key has at
			// least one entry.
			return kData.Games.Exists(o => isReleased(o) && o.Platforms[(int)ProductPlatform.Console].Count > 0);
		case 14:
			return kData.Boxes.Exists(o => o.sDistributor == "Cheetah GlobalGaming Inc." && o.eState == ProductionState.Released);
		case 15:
			return kData.MarketingOptions.Count >= 3;
		case 16:
			// A released game counts when an add-on exists with exactly the same name.
			return kData.Games.Exists(o => isReleased(o) && kData.AddOns.Exists(a => a.Name == o.Name));
		case 17:
			// A released game with a predecessor counts only if no add-on carries its name, which
			// separates a sequel from the add-ons counted by mission 16.
			return kData.Games.Exists(o => isReleased(o) && o.Predecessor != null && !kData.AddOns.Exists(a => a.Name == o.Name));
		case 18:
			return kData.Reputation >= 0.5f;
		case 19:
			return kData.Games.Exists(o => isReleased(o) && o.Platforms[(int)ProductPlatform.Handheld].Count > 0);
		case 20:
			return kData.MISSION_COUNTER >= 2;
		case 21:
			return kData.MISSION_STRINGS.Count >= 5;
		case 22:
			float fShares = 0;
			// The portfolio is each share item's current value times the amount held; 1,000 shares
			// at 200 give 200,000, short of the 250,000 goal.
			foreach (FinancialItem kShare in kData.Financials.FindAll(o => o.Type == FinancialType.Share)) {
				fShares += kShare.getCurrentShareValue() * kShare.Amount;
			}
			return fShares >= 250000;
		case 23:
			// Mission 23 is met by any game whose state is Online, released or not by the test
			// above.
			return kData.Games.Exists(o => o.State == State.Online);
		case 24:
			return kData.CorporateAccount >= 5000000;
		case 25:
			return kData.CorporateAccount >= 10000000;
		default:
			// Missions without a case here, and any number above 25, are never met.
			return false;
		}
	}

	// released, published, sold or online; the states before Released are those in development
	private static bool isReleased(Product kProduct) {
		// None is excluded explicitly, so a product in that state never counts even if it sorts at
		// or after Released.
		return kProduct.State >= State.Released && kProduct.State != State.None;
	}

	// the contract of Cheetah GlobalGaming that missions 10 and 14 start with
	private const string MISSION_CONTRACT = "Cheetah Mission Contract";

	/// <summary>
	/// The header and description tables are read by GetMissionData, and the tutorial table by
	/// GetAdviserText.
	/// </summary>
	protected Parser m_kLocalizationParserHeader;
	protected Parser m_kLocalizationParserDesc;
	protected Parser m_kLocalizationParserTutorial;
	/// <summary>
	/// Its loading screen is switched on by every mission case just before the Office scene loads.
	/// </summary>
	private MainMenuButtonFunctions m_kMainFunctions;
	/// <summary>
	/// Every mission case writes the same localized status message here while the scene loads.
	/// </summary>
	private Text m_kStatus;


	//------------------------------------------------------------------------------- Variables
	private List<string> m_asMissionHeader = new List<string>();
	private List<string> m_asMissionDesc = new List<string>();
	private List<string> m_asMissionTutorial = new List<string>();
}
