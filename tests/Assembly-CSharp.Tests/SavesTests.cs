using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

// Save games are the .gt2s files in the working directory; each test plays in an empty directory of its own.
public class SavesTests : IDisposable
{
    readonly string m_sHome = Directory.GetCurrentDirectory();
    readonly DirectoryInfo m_kDirectory = Directory.CreateTempSubdirectory();

    public SavesTests()
    {
        PlayerPrefs.DeleteAll();   // PlayerPrefs.txt stays where it was
        Directory.SetCurrentDirectory(m_kDirectory.FullName);
        Commands.boot();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(m_sHome);
        m_kDirectory.Delete(true);
    }


    static string saveFile(string sPattern)
    {
        return Directory.GetFiles(Directory.GetCurrentDirectory(), sPattern).Single();
    }

    static GameManager gameManager()
    {
        return Tools.findGameObject<GameManager>("GameManager");
    }

    // a new endless game of Pixel Forge, some days on in the office
    static void newGame()
    {
        play("key Space", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_New",
            "type CompanyName Pixel Forge", "call GameSettings onStart", "call Map onOffice", "call Hud onPauseGame", "wait 5");
    }

    [Fact]
    public void SaveGameAndLoadGameBringBackTheCompanyItsStaffProductsAndFinancesAndSoDoTheMissionSaves()
    {
        newGame();
        GameData kData = GameData.Instance;
        Employee kProgrammer = kData.AvailableProgrammer[0];
        kData.Programmers.Add(kProgrammer);
        Game kFirst = new Game("Space Pong");
        kData.Games.Add(kFirst);
        kData.Games.Add(new Game("Space Pong 2") { Predecessor = kFirst });
        kData.Boxes.Add(new Box(kFirst, kData.Contracts[0], 1, 0.5f));
        kData.CorporateAccount = 123456.78m;
        DateTime kDate = Timeline.Instance.Time;
        int nFinancials = kData.Financials.Count;
        gameManager().saveGame("Office", "Round trip");
        string sPath = saveFile("endlessData_Round trip_*.gt2s");

        // another game in between, then the start again
        kData.CompanyName = "Other";
        kData.CorporateAccount = 1;
        kData.Programmers.Clear();
        kData.Games.Clear();
        kData.Boxes.Clear();
        kData.Financials.Clear();
        Timeline.Instance = new Timeline(1990);
        Commands.boot();
        play("key Space");
        Assert.True(gameManager().loadGame(sPath));
        play("wait 0.1");

        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal(GameState.Running, gameManager().GameState);
        Assert.False(kData.MISSION);
        Assert.Equal("Pixel Forge", kData.CompanyName);
        Assert.Equal(123456.78m, kData.CorporateAccount);
        Assert.Equal(kDate, Timeline.Instance.Time, TimeSpan.FromMilliseconds(1));
        Assert.Equal(kProgrammer.Name, kData.Programmers.Single().Name);
        Assert.Equal(new[] { "Space Pong", "Space Pong 2" }, kData.Games.Select(o => o.Name));
        Assert.Same(kData.Games[0], kData.Games[1].Predecessor);
        Assert.Equal("Space Pong", kData.Boxes.Single().sBoxName);
        Assert.Equal(nFinancials, kData.Financials.Count);

        // a mission's state: mission saves (number above 5) and tutorial saves, read back by loadMission
        kData.MISSION = true;
        kData.MISSION_NUMBER = 7;
        gameManager().saveMission(7, "Office", 3, "Mission");
        gameManager().saveMission(2, "Office", 1, "Tutorial");
        Assert.Single(Directory.GetFiles(".", "tutorialData_Tutorial_*.gt2s"));
        kData.MISSION = false;
        kData.MISSION_NUMBER = 0;
        kData.CorporateAccount = 1;
        Assert.True(gameManager().loadMission(new MissionData(), saveFile("missionData_Mission_*.gt2s")));
        Assert.True(kData.MISSION);
        Assert.Equal(7, kData.MISSION_NUMBER);
        Assert.Equal(2, kData.MISSION_TEXT);   // the adviser goes on with the saved text
        Assert.Equal(123456.78m, kData.CorporateAccount);
    }

    [Fact]
    public void TheMenuSavesOverwritesListsNewestFirstLoadsAndDeletes()
    {
        newGame();
        play("call GameManager showMenu True", "call MainMenuScripts onBtnGameMenu_Save", "call MainMenuScripts selectNewSaveSlot",
            "type NewSlot/Name First", "call MainMenuScripts onBtnSavegame");
        string sFirst = saveFile("endlessData_First_*.gt2s");
        File.Copy(sFirst, "endlessData_Older_10-00-00-01-01-2020.gt2s");
        gameManager().saveMission(7, "Office", 1, "Mission");

        // ten days on, saved over the first slot after the alert
        play("call Hud onPauseGame", "wait 10", "call GameManager showMenu True", "call MainMenuScripts onBtnGameMenu_Save",
            "call MainMenuScripts selectSaveData " + sFirst, "call MainMenuScripts onBtnSavegame");
        Assert.Contains("AlertPanel/Header: Overwrite", play("show AlertPanel"));
        play("call MainMenuScripts onCheckAlert");
        DateTime kDate = Timeline.Instance.Time;
        sFirst = saveFile("endlessData_First_*.gt2s");

        // the start again: the endless list, newest first, without the mission's save
        Commands.boot();
        play("key Space", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_Load");
        MainMenuButtonFunctions kMenu = Tools.findGameObject<MainMenuButtonFunctions>("MainMenuScripts");
        SaveEntry[] akEntries = kMenu.kLoadListParent.GetComponentsInChildren<SaveEntry>();
        Assert.Equal(new[] { "First", "Older" }, akEntries.Select(o => o.kLbSavegameName.text));
        Assert.Equal("Office - " + kDate.ToString("dd.MM.yyyy"), akEntries[0].kLbSceneName.text);
        Assert.Equal("Free savegame slots: 8 / 10", kMenu.kLbLoadCount.text);
        play("call MainMenuScripts onSubMenuLoad 1");
        Assert.Equal("Mission", kMenu.kLoadListParent.GetComponentsInChildren<SaveEntry>().Single().kLbSavegameName.text);

        play("call MainMenuScripts onSubMenuLoad 2", "call MainMenuScripts selectSaveData " + sFirst, "call MainMenuScripts onBtnLoadgame");
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal("Pixel Forge", GameData.Instance.CompanyName);
        Assert.Equal(kDate, Timeline.Instance.Time, TimeSpan.FromMilliseconds(1));
        Assert.Equal(string.Empty, play("show \"Menu Canvas\""));   // no menu panel over the office

        play("call GameManager showMenu True", "call MainMenuScripts onBtnGameMenu_Load", "call MainMenuScripts selectSaveData " + sFirst,
            "call MainMenuScripts onBtnRemoveSavegame");
        Assert.Contains("AlertPanel/Header: Delete", play("show AlertPanel"));
        play("call MainMenuScripts onCheckAlert");
        Assert.False(File.Exists(sFirst));
        Assert.Equal("Older", kMenu.kLoadListParent.GetComponentsInChildren<SaveEntry>().Single().kLbSavegameName.text);
    }

    [Fact]
    public void AnUnreadableSaveIsReported()
    {
        File.WriteAllText("endlessData_Broken_10-00-00-01-01-2020.gt2s", "not a save game");
        string sPath = saveFile("endlessData_Broken_*.gt2s");
        play("key Space", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_Load",
            "call MainMenuScripts selectSaveData " + sPath, "call MainMenuScripts onBtnLoadgame");

        Assert.Contains("AlertPanel/Header: Old savegame", play("show AlertPanel"));
        Assert.Equal("StartScene", Application.loadedLevelName);
        Assert.False(gameManager().loadMission(new MissionData(), sPath));
        Assert.Null(gameManager().getSaveMissionInfo(sPath)[0]);
    }
}
