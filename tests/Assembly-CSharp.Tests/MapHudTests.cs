using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

// The map, the Hud, the in-game menu, the help system, the cheat console, achievements and the music,
// in a new endless game of 1980 played with the start's typed commands.
public class MapHudTests
{
    // a new endless game: the office, with the map shown over it until the player enters the office
    static GameManager newGame(string sDifficulty = "onEasyDifficulty")
    {
        newEndlessGame("call GameSettings " + sDifficulty, "call GameSettings onStart");
        return Tools.findGameObject<GameManager>("GameManager");
    }

    static readonly string[] CHEAT_KEYS = "SUNLIGHT".Select(c => "key LeftControl+" + c).ToArray();

    [Fact]
    public void TheMapOpensFromTheOfficeLoadsEachLocationSellsTheLargeOfficeAndShowsTheFairOnItsDates()
    {
        GameManager kGameManager = newGame();
        Map kMap = kGameManager.Map;
        Assert.True(kMap.visible());
        play("call Map onOffice");
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.False(kMap.visible());

        // a right click in the office (Scene.onBack) opens the map; Escape closes it and opens the menu
        play("key Mouse1");
        Assert.True(kMap.visible());
        play("call Map onHover 0");
        Assert.Contains("Map Canvas/m_kNameField: Bank", play("show \"Map Canvas\""));
        play("key Escape");
        Assert.False(kMap.visible());
        Assert.Equal(GameState.Pause, kGameManager.GameState);
        play("call MainMenuScripts onResume", "key Mouse1", "call \"Map Canvas/Options\" onOptions");
        Assert.NotNull(GameObject.Find("Main Menu Panel"));
        play("call MainMenuScripts onResume");

        // each location's scene, then back to the office
        foreach (string[] a in new[] { new[] { "onBank", "Bank" }, new[] { "onAdvertisingAgency", "AdvertisingAgency" },
            new[] { "onHome", "Home" }, new[] { "onLawyer", "Law" }, new[] { "onMall", "Mall" }, new[] { "onProduction", "Production" },
            new[] { "onUniversity", "University" }, new[] { "onTradefair", "Exhibition" } })
        {
            play("key Mouse1", "call Map " + a[0]);
            Assert.Equal(a[1], Application.loadedLevelName);
            Application.LoadLevel("Office");
            play("wait 0.1");
        }
        play("call Hud onChangeScene 8");   // the Hud's scene numbers
        Assert.Equal("Exhibition", Application.loadedLevelName);
        play("call Hud onChangeScene 1");

        // the open-plan office costs 1,500,000: not to be had with 275,000
        play("key Mouse1", "call Map onOffice2");
        Assert.Contains("kLbPopUpContent: Do you want to move into the open-plan office? It costs $ 1,500,000.00.", play("show \"Map Canvas\""));
        Assert.False(kMap.kBtnOK.interactable);
        play("call Map onClosePopUp");
        GameData.Instance.CorporateAccount = 2000000;
        play("call Map onOffice2");
        Assert.True(kMap.kBtnOK.interactable);
        play("call Map onBuyLargeOffice");
        Assert.True(GameData.Instance.LargeOffice);
        Assert.Equal(500000m, GameData.Instance.CorporateAccount);
        Assert.Equal(1500000f, GameData.Instance.BalanceSheets.Last().OutgoingsOffice);
        Assert.False(kMap.kGoPopUp.activeSelf);
        play("call Map onOffice");
        Assert.True(kMap.visible());
        play("call Map onOffice2");
        Assert.False(kMap.visible());
        Assert.Equal("Office", Application.loadedLevelName);

        // the trade fairs: USA from 10 to 24 May, Germany from 10 to 24 August, from 1995 on
        Timeline.Instance = new Timeline(new DateTime(1995, 5, 12));
        Assert.Contains("kTradefairUSA/kLbTradefairYear1: 1995", play("key Mouse1", "show \"Map Canvas\""));
        Assert.Contains("kTradefairUSA/kLbTradefair1: Trade fair USA", play("show \"Map Canvas\""));
        Timeline.Instance = new Timeline(new DateTime(1995, 8, 24));
        Assert.Contains("kTradefairGermany/kLbTradefair2: Trade fair Germany", play("wait 0.1", "show \"Map Canvas\""));
        Assert.False(kMap.kTradefairUSA.gameObject.activeSelf);
        Timeline.Instance = new Timeline(new DateTime(1995, 8, 25));
        play("wait 0.1");
        Assert.False(kMap.kTradefairGermany.gameObject.activeSelf);
        Timeline.Instance = new Timeline(new DateTime(1994, 5, 12));
        play("wait 0.1");
        Assert.False(kMap.kTradefairUSA.gameObject.activeSelf);
    }

    [Fact]
    public void ANoteHiddenByAClickLeavesTheNextNotesToShowAndHideByThemselves()
    {
        try
        {
            newGameIn(1995, 3, "call Map onOffice");
            // a click on the note panel hides the first note; the second then hides by itself, so the third shows
            play("call Hud showNote First", "wait 0.5");
            Input.mousePosition = new Vector3(1600, 100, 0);
            play("key Mouse0", "wait 3", "call Hud showNote Second", "wait 6", "call Hud showNote Third", "wait 0.5");
            Assert.Contains("m_kNote90/Text: Third", play("show Hud"));
        }
        finally
        {
            Input.mousePosition = Vector3.zero;
            File.Delete("startData.gt2s");
        }
    }

    [Fact]
    public void TheHudQueuesAndLogsNotesMiddleNotesPauseTheInfoPanelListsAndTheMenuPausesAndResumes()
    {
        GameManager kGameManager = newGame();
        play("call Map onOffice");
        Hud kHud = kGameManager.Hud;

        // notes: the second waits for the first; both are logged with the date
        play("call Hud showNote First", "call Hud showNote Second");
        Assert.Contains("m_kNote80/Text:  + + +  First  + + + ", play("show Hud"));
        Assert.Equal(new[] { "01.01.1980;First", "01.01.1980;Second" }, GameData.Instance.MessageLog);
        Assert.Contains("m_kNote80/Text:  + + +  Second  + + + ", play("wait 5", "show Hud"));

        // a middle note pauses the game until a key; OK closes it
        kHud.startCoRoutineShowMiddleNote(MiddleNodeType.GameWin, "Winner", "You won");
        Assert.Contains("kMiddleNote/kLbMiddleNoteContentLeft: You won", play("wait 0.1", "show Hud"));
        Assert.Equal(GameState.Pause, kGameManager.GameState);
        Assert.Equal("01.01.1980;Winner: You won", GameData.Instance.MessageLog.Last());
        play("key Mouse0", "call Hud onHideMiddleNote");
        Assert.Equal(GameState.Running, kGameManager.GameState);
        Assert.False(kHud.kMiddleNote.activeSelf);

        // the info panel: research, projects, contracts and products
        Assert.Contains("kResearchTechName: Research a technology!", play("call Hud onShowInfo 1", "show Hud"));
        Game kGame = new Game("Space Race");
        GameData.Instance.Games.Add(kGame);
        Assert.Contains("kInfoScrollListParent/Space Race/kLbTitle: Space Race", play("call Hud onShowInfo 2", "show Hud"));
        Contract kContract = GameData.Instance.Contracts[0];
        kContract.bSigned = true;
        string sContracts = play("call Hud onShowInfo 3", "show Hud");
        Assert.Contains("kGoInfoScrollView/akLbScrollListHeader0: Contract", sContracts);
        Assert.Contains("kInfoScrollListParent/" + kContract.sContractName + "/kLbTitle: " + kContract.sContractName, sContracts);
        Assert.DoesNotContain("Space Race", sContracts);
        kGame.State = State.Published;
        kGame.Publisher = kContract;
        Assert.Contains("kInfoScrollListParent/Space Race/kLbDeadline: Retail", play("call Hud onShowInfo 4", "show Hud"));
        kHud.onDetailInfoContract(kContract.sContractName);
        Assert.Contains("HelpSystemText: " + kContract.sContractName + " - Details", play("show \"Hud Canvas\""));
        play("key Escape");
        Assert.False(kGameManager.HelpSystemActive);

        // the options button and Escape open the in-game menu, which pauses; resume and Escape close it
        play("call Hud onOptions");
        Assert.Equal(GameState.Pause, kGameManager.GameState);
        Assert.Contains("BtnResume/Text: Resume", play("show \"Main Menu Panel\""));
        play("call MainMenuScripts onResume");
        Assert.Equal(GameState.Running, kGameManager.GameState);
        Assert.Null(GameObject.Find("Main Menu Panel"));
        play("key Escape");
        Assert.Equal(GameState.Pause, kGameManager.GameState);
        Assert.NotNull(GameObject.Find("Main Menu Panel"));
        play("key Escape");
        Assert.Equal(GameState.Running, kGameManager.GameState);
        Assert.Null(GameObject.Find("Main Menu Panel"));

        // from the menu the save and load panels
        play("key Escape", "call MainMenuScripts onBtnGameMenu_Save");
        Assert.NotNull(GameObject.Find("SavePanel"));
        play("call MainMenuScripts onBtnGameMenu_Back", "call MainMenuScripts onBtnGameMenu_Load");
        Assert.NotNull(GameObject.Find("LoadPanel"));
    }

    [Fact]
    public void TheHelpSystemShowsItsTextAndHidesOnEscapeOrClickOnlyWhenItIsOn()
    {
        GameManager kGameManager = newGame();
        play("call Map onOffice", "call Help onShowHelpSystem");
        Assert.True(kGameManager.HelpSystemActive);
        Assert.Contains("HelpSystemBox/HelpSystemText: Here you can develop new games and engines on your computer.", play("show \"Hud Canvas\""));

        // a click hides it; shown again, Escape hides it and opens no menu
        play("key Mouse0");
        Assert.False(kGameManager.HelpSystemActive);
        play("wait 0.1", "call Help onShowHelpSystem");
        Assert.True(kGameManager.HelpSystemActive);
        play("key Escape");
        Assert.False(kGameManager.HelpSystemActive);
        Assert.Null(GameObject.Find("Main Menu Panel"));

        // each place has its own help
        play("key Mouse1", "call Map onBank", "call Help onShowHelpSystem");
        Assert.Contains("HelpSystemText: The bank gives you loans, investments and shares.", play("show \"Hud Canvas\""));

        // switched off in the options, the scene's help is not there
        GameData.Instance.HelpSystem = false;
        Application.LoadLevel("Office");
        play("wait 0.1");
        Assert.Null(GameObject.Find("Help"));
    }

    [Fact]
    public void CtrlSunlightOpensTheCheatConsoleWhoseCheatsTakeEffectAndMarkTheCheater()
    {
        newGame();
        play("call Map onOffice");

        // out of order the keys open nothing
        play("key LeftControl+U", "key LeftControl+S", "key LeftControl+N");
        Assert.Null(GameObject.Find("m_kConsole"));

        play(CHEAT_KEYS);
        Assert.NotNull(GameObject.Find("m_kConsole"));
        play("type m_kConsoleInput the cake is not a lie", "key Return");
        Assert.Null(GameObject.Find("m_kConsole"));
        Assert.False(GameData.Instance.Cheater);
        Assert.Contains("Command unknown!", play("show Hud"));

        play(CHEAT_KEYS);
        play("type m_kConsoleInput robins tanke", "key Return");
        Assert.Equal(1275000m, GameData.Instance.CorporateAccount);
        Assert.Equal(1000000f, GameData.Instance.BalanceSheets.Last().IncomeCheat);
        Assert.True(GameData.Instance.Cheater);
        Assert.Contains("01.01.1980;Accepted - shame on you, you cheater!", GameData.Instance.MessageLog);
        Assert.Contains("m_kMoneyText: $ 1,275,000", play("wait 2", "show Hud"));
    }

    [Fact]
    public void ABankruptCheaterGetsNoAchievement()
    {
        newGame("onHardDifficulty");
        play("call Map onOffice");
        play(CHEAT_KEYS);
        play("type m_kConsoleInput dagobert duck.-1", "key Return", "call Hud onPauseGame", "key LeftControl+Alpha4", "wait 16");
        Assert.Contains("kMiddleNote/kLbMiddleNoteTitle: Game over", play("show Hud"));
        bool bAchieved;
        Steamworks.SteamUserStats.GetAchievement("STEAM_ACHIEVEMENT_LOSER_1", out bAchieved);
        Assert.False(bAchieved);
        File.Delete("startData.gt2s");
    }

    [Fact]
    public void TheSoundPlaysTheMusicEachPlaceAsksForAndFadesOutTheOld()
    {
        GameManager kGameManager = newGame();
        Assert.Equal("Sound [playing]: Map-Music, volume 0.40", play("wait 1", "show Sound").Trim());
        play("call Map onOffice");
        string sFading = play("show Sound");
        Assert.Contains("Sound [playing]: Dev-Music, volume 0.25", sFading);
        Assert.Contains("Sound [playing]: Map-Music", sFading);   // fading out
        Assert.Equal("Sound [playing]: Dev-Music, volume 0.25", play("wait 1", "show Sound").Trim());

        play("key Escape", "wait 1");
        Assert.Equal("Sound [playing]: Menu-Music, volume 0.25", play("show Sound").Trim());
        play("call MainMenuScripts onResume", "wait 1");
        Assert.Equal("Sound [playing]: Dev-Music, volume 0.25", play("show Sound").Trim());   // the scene's music again
        kGameManager.Sound.stopMusic();
        Assert.Equal(string.Empty, play("show Sound"));
    }
}
