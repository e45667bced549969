using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The tutorials and missions chosen in the menu, their world, the adviser of each scene, their goals and the progress file.
public class MissionTests
{
    static string advice()
    {
        return GameObject.Find("Mission Canvas/Advice").GetComponent<Text>().text;
    }

    // the adviser is back in its idle animation once the voices of its advice have ended
    static bool adviserIdle()
    {
        return GameObject.Find("Mission Canvas/Adviser").GetComponent<Animation>().IsPlaying("Advisor_idle");
    }

    static void boot()
    {
        PlayerPrefs.DeleteAll();
        File.Delete("missionOverview.gt2s");
        Commands.boot();
        play("key Space");
    }

    // a mission of the campaign, the one before it won, started from the menu in its office
    static GameData startMission(int nMission)
    {
        boot();
        play("call GameManager archiveMission " + (nMission - 1), "call MainMenuScripts onShowGamePanel 1", "call MainMenuScripts onSubMenuNew 1", "call SettingScripts onMissionSelect " + nMission,
            "call SettingScripts onStartMission", "wait 1");
        return GameData.Instance;
    }

    // the first tutorial started from the menu in its office
    static void startTutorial()
    {
        boot();
        play("call MainMenuScripts onShowGamePanel 0", "call MainMenuScripts onSubMenuNew 0", "call SettingScripts onStartMission", "wait 1");
    }

    // a day of the calendar; its check of the goal shows the win note
    static bool wonNextDay()
    {
        play("key LeftControl+Alpha1", "wait 2");
        return GameData.Instance.WaitForMissionEnd;
    }

    [Fact]
    public void TheFirstTutorialLeadsThroughOfficeUniversityAndDeveloperOfficeAndUnlocksTheSecond()
    {
        boot();
        Assert.Contains("TutorialSettings/Title:  The company", play("call MainMenuScripts onShowGamePanel 0", "call MainMenuScripts onSubMenuNew 0", "show \"Menu Canvas\""));
        play("call SettingScripts onStartMission", "wait 1");
        GameData kData = GameData.Instance;
        Office kOffice = Tools.findGameObject<Office>("Scripts");
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal(DateTime.Now.Date, Timeline.Instance.Time.Date);
        Assert.Equal(new[] { "Graphic.1", "Control.1" }, kData.Researched.Where(o => o.Own).Select(o => o.ID));
        Assert.Equal(new object[] { 275000m, "Sunlight Games", 1 }, new object[] { kData.CorporateAccount, kData.CompanyName, kData.MISSION_NUMBER });
        Assert.Equal(kData.MISSION_DATA.GetAdviserText(1), advice());
        Assert.True(adviserIdle());
        Assert.Null(GameObject.Find("TutorialSettings"));

        // the computer stays blocked until the adviser points at it
        play("call Scripts on3dObject 0");
        Assert.False(kOffice.kPanelPC.activeSelf);
        for (int i = 0; i < 20; i++) play("call Scripts onNext");
        Assert.Equal(kData.MISSION_DATA.GetAdviserText(22), advice());
        Assert.Null(GameObject.Find("Mission Canvas/BtnNext"));

        // the game is planned on the computer, step by step with the adviser
        play("call Scripts on3dObject 0", "wait 0.5", "call Scripts onNext", "call Scripts onNext", "call Scripts onNext",
            "call Scripts onBtn_Start_GameNew", "wait 0.5", "call Scripts onBtn_Genre_Genre 4", "type \"Office Canvas/PC/Genre/Title\" Pixel Quest",
            "call Scripts onBtn_Genre_Next", "wait 0.5", "call Scripts onBtn_Skills_Story 1", "call Scripts onBtn_Skills_Gameplay 1",
            "call Scripts onBtn_Skills_Next", "wait 0.5", "click \"Office Canvas/PC/Technology/List/2D graphics\"", "call Scripts onNext",
            "call Scripts onNext", "call Scripts onNext", "call Scripts onBtn_Technology_Next", "wait 0.5", "call Scripts onNext",
            "call Scripts onNext", "call Scripts onNext", "call Scripts onBtn_Settings_Systems 1", "call Scripts onBtn_Settings_Budget 1",
            "call Scripts onBtn_Settings_FinishGame", "wait 0.5");
        Assert.Equal("Pixel Quest", kData.Games.Single().Name);
        Assert.Equal(35, kData.MISSION_TEXT);

        // on the map only the University is open; there the tutorial waits for one employee of each kind
        play("call Scripts onBack", "call Map onBank", "wait 0.5");
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal(kData.MISSION_DATA.GetAdviserText(36), GameObject.Find("Map Canvas/Mission Canvas/Advice").GetComponent<Text>().text);
        play("call Map onUniversity", "wait 0.5", "call University onNext", "call University onNext", "call University onNext",
            "call University onEmployeeBoard", "wait 1.5", "call University onNext", "call University onEmployee 0", "wait 1.5");
        University kUniversity = Tools.findGameObject<University>("University");
        Assert.True(kUniversity.bBlockEscape);
        play("call University onChangeEmployeeBoard 1", "call University onEmployee 0", "call University onChangeEmployeeBoard 1",
            "call University onEmployee 0", "wait 1.5");
        Assert.False(kUniversity.bBlockEscape);
        Assert.True(adviserIdle());
        Assert.Equal(new[] { 1, 1, 1 }, new[] { kData.Programmers.Count, kData.GraphicArtists.Count, kData.SoundDesigner.Count });

        // back to the office and into the developer office, where the adviser ends the tutorial
        play("call University onBack", "call University onBack", "call Map onOffice", "wait 0.5", "call Scripts on3dObject 1", "wait 0.5",
            "call DeveloperOffice onNext", "call DeveloperOffice onNext", "call DeveloperOffice onShowProjectsPanel", "wait 1.5");
        for (int i = 0; i < 3; i++) play("call DeveloperOffice onNext");
        play("wait 0.5");
        Assert.True(adviserIdle());
        Assert.Contains("Mission Canvas/BtnNext/Text: Quit", play("show \"Mission Canvas\""));
        Assert.False(File.Exists("missionOverview.gt2s"));
        play("call DeveloperOffice onNext");
        Assert.True(File.Exists("missionOverview.gt2s"));

        // the menu: the first tutorial done, the second one open and chosen
        string sMenu = play("call MainMenuScripts onSubMenuNew 0", "show \"Menu Canvas\"");
        Assert.Contains("TutorialSettings/Header: Tutorial 2", sMenu);
        MissionSettingFunctions kSettings = Tools.findGameObject<MissionSettingFunctions>("SettingScripts");
        Assert.Equal(new[] { true, true, false }, kSettings.m_kMissionButtons.Take(3).Select(o => o.interactable));
        Assert.Same(kSettings.m_kCompletedMission, kSettings.m_kMissionButtons[0].image.sprite);
    }

    [Fact]
    public void TheAdvisersButtonsStepItsTextOnAndBack()
    {
        startTutorial();
        play("click \"Mission Canvas/BtnNext\"", "click \"Mission Canvas/BtnNext\"", "click \"Mission Canvas/BtnNext\"", "click \"Mission Canvas/BtnBack\"");
        Assert.Equal(GameData.Instance.MISSION_DATA.GetAdviserText(3), advice());
    }

    [Fact]
    public void ANewEndlessGameAfterATutorialOpensTheOfficeAndItsMapWithoutTheAdviser()
    {
        startTutorial();
        play("call Map visible True False");
        Assert.Contains("Map Canvas/Mission Canvas/Advice: " + GameData.Instance.MISSION_DATA.GetAdviserText(36), play("show \"Map Canvas\""));
        Office kTutorial = Tools.findGameObject<Office>("Scripts");

        string sMap = play("call GameManager showMenu True", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_New",
            "call GameSettings onStart", "show \"Map Canvas\"");
        Assert.NotSame(kTutorial, Tools.findGameObject<Office>("Scripts"));
        Assert.True(Tools.findGameObject<GameManager>("GameManager").Map.visible());
        Assert.DoesNotContain("Mission Canvas", sMap);
    }

    [Fact]
    public void TheCampaignsButtonsSelectTheirMissionAndALockedOneIsRefused()
    {
        boot();
        play("call GameManager archiveMission 7", "call MainMenuScripts onShowGamePanel 1", "call MainMenuScripts onSubMenuNew 1",
            "click \"Menu Canvas/MissionSettings/Mission0\"");
        Assert.Contains("refused: Menu Canvas/MissionSettings/Mission3 is disabled", play("call SettingScripts onMissionSelect 9"));
        Assert.Contains("refused: no Button passes 26", play("call SettingScripts onMissionSelect 26"));
        Assert.Contains("MissionSettings/Header: Mission 1", play("show \"Menu Canvas/MissionSettings\""));
    }

    [Fact]
    public void AMissionOfItsYearIsLostWhenItsContractRunsOutAndWonByTheGameDeliveredForIt()
    {
        GameData kData = startMission(10);
        Contract kContract = kData.Contracts.Single(o => o.sContractName == "Cheetah Mission Contract");
        Assert.Equal(new DateTime(1985, 1, 1), Timeline.Instance.Time);
        Assert.True(kContract.bSigned);
        Assert.Null(GameObject.Find("Mission Canvas"));

        // the contract runs out: its penalty, the lost note, and back to the menu
        kContract.nDeadlineDay = 3;
        kContract.nDeadlineMonth = 1;
        kContract.nDeadlineYear = 1985;
        string sNote = play("key LeftControl+Alpha1", "wait 4", "show Hud");
        Assert.Contains("kMiddleNote/kLbMiddleNoteTitle: Game over", sNote);
        Assert.Contains(kData.MISSION_DATA.GetMissionData("10")[0], sNote);
        Assert.True(kData.MISSION_FAILED);
        Assert.Contains("GoMainMenu/BtnEndless: Endless", play("call Hud onHideMiddleNote", "show \"Main Menu Panel\""));
        Assert.Equal(9, Tools.findGameObject<MissionSettingFunctions>("SettingScripts").checkMissionProgress()[1]);

        // again: an adventure of the contract's quality handed to Cheetah at the lawyer wins it the next day
        play("call MainMenuScripts onSubMenuNew 1", "call SettingScripts onMissionSelect 10", "call SettingScripts onStartMission", "wait 1",
            "call Scripts onBack", "call Map onLawyer", "call Scripts on3dObject 2", "wait 0.5");
        kContract = kData.Contracts.Single(o => o.sContractName == "Cheetah Mission Contract");
        Game kGame = new Game("Jungle Quest");
        kGame.Genre = Genre.Adventure;
        kGame.Platforms[(int)ProductPlatform.PC].Add(1);
        kGame.Technologies.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getAllAvailableTechnology()[0]);
        kGame.State = State.Released;
        kGame.fRandomQuality += kContract.fQuality * 100 + 1 - kGame.calculateGameQuality();
        kData.Games.Add(kGame);
        play("call Scripts onBtnLawyerSignedClick", "call Scripts onScrollLawyerClick \"Cheetah Mission Contract\"", "wait 0.5",
            "call CbxGames SelectItem 1", "call Scripts onBtnLawyerPublishGame");
        Assert.Same(kContract, kGame.Publisher);
        sNote = play("call Hud onHideMiddleNote", "key LeftControl+Alpha1", "key LeftControl+Alpha1", "wait 2", "show Hud");
        Assert.Contains("kMiddleNote/kLbMiddleNoteTitle: Mission accomplished", sNote);
        Assert.True(kData.WaitForMissionEnd);

        // closing the note archives the mission: the next one is open in the menu
        play("call Hud onHideMiddleNote");
        Assert.True(File.Exists("missionOverview.gt2s"));
        Assert.Contains("MissionSettings/Title:  " + kData.MISSION_DATA.GetMissionData("11")[0].Split(':')[1].Trim(),
            play("call MainMenuScripts onSubMenuNew 1", "show \"Menu Canvas\""));
        Assert.True(Tools.findGameObject<MissionSettingFunctions>("SettingScripts").m_kMissionButtons[10].interactable);
    }

    [Fact]
    public void TechnologyConsoleHandheldAndSequelGoalsAreMetOnlyByWhatTheirTextsName()
    {
        // mission 8: a feature bought beside three technologies is not the fourth technology
        GameData kData = startMission(8);
        const string R = "\"Office Canvas/Research/";
        play("call Scripts onStartResearch", "click " + R + "Technologies/2D graphics\"", "call Scripts onBtn_ResearchBuy",
            "click " + R + "Features/Parallax scrolling\"", "call Scripts onBtn_ResearchBuy", "call Scripts onBtn_SelectTech 2",
            "click " + R + "Technologies/Joystick\"", "call Scripts onBtn_ResearchBuy", "call Scripts onBtn_SelectTech 3",
            "click " + R + "Technologies/Beeper sound\"", "call Scripts onBtn_ResearchBuy");
        Assert.Equal(4, kData.Researched.Count(o => o.Own));
        Assert.False(wonNextDay());
        play("call Scripts onBtn_SelectTech 6", "click " + R + "Technologies/Highscore list\"", "call Scripts onBtn_ResearchBuy");
        Assert.True(wonNextDay());

        // missions 13 and 19: a released game for the PC alone is not one for a console or a handheld
        foreach (ProductPlatform ePlatform in new[] { ProductPlatform.Console, ProductPlatform.Handheld })
        {
            kData = startMission(ePlatform == ProductPlatform.Console ? 13 : 19);
            Game kGame = new Game("Moon Raid") { State = State.Released };
            kGame.Platforms[(int)ProductPlatform.PC].Add(1);
            kData.Games.Add(kGame);
            Assert.False(wonNextDay());
            kGame.Platforms[(int)ePlatform].Add(1);
            Assert.True(wonNextDay());
        }

        // mission 17: a released add-on has its game as predecessor but is no sequel; the game's successor is
        kData = startMission(17);
        Game kBase = new Game("Moon Raid") { State = State.Released };
        kData.Games.Add(kBase);
        kData.Games.Add(new Game("Moon Raid Add-on 1") { State = State.Released, Predecessor = kBase });
        kData.AddOns.Add(new AddOn("Moon Raid Add-on 1"));
        Assert.False(wonNextDay());
        kData.Games.Add(new Game("Moon Raid 2") { State = State.Released, Predecessor = kBase });
        Assert.True(wonNextDay());
    }

    [Fact]
    public void TheSportsDealIsWonByTheBoxTakenToMarketThroughItsContract()
    {
        GameData kData = startMission(14);
        Game kGame = new Game("Goal Rush") { Genre = Genre.Sports, State = State.Released };
        kGame.Platforms[(int)ProductPlatform.PC].Add(1);
        kGame.Technologies.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.2"));
        Box kBox = new Box(50f) { sBoxName = "Goal Rush (Apex II)", ePlatform = ProductPlatform.PC, nSystem = 1, eState = ProductionState.Released, nInStorage = 1000 };
        kBox.akIncludedProducts.Add(kGame);
        kData.Games.Add(kGame);
        kData.Boxes.Add(kBox);

        play("call Scripts onBack", "call Map onProduction", "call Scripts onStartStorage", "click \"Production Canvas/Storage/Boxes/List/Goal Rush (Apex II)/m_kButton\"",
            "call \"Production Canvas/Storage/Distributor\" SelectItem 1", "call Scripts onBoxMarket", "call Scripts onPopUpOK", "call Hud onHideMiddleNote", "key LeftControl+Alpha1");
        Assert.Equal("Cheetah GlobalGaming Inc.", kBox.sDistributor);
        Assert.DoesNotContain(kData.Contracts, o => o.sContractName == "Cheetah Mission Contract");
        Assert.True(wonNextDay());
        Assert.False(kData.MISSION_FAILED);
    }

    [Fact]
    public void ATradeFairStandCancelledTakesBackOnlyTheCountOfItsBooking()
    {
        GameData kData = startMission(20);
        play("call Scripts onBack", "call Map onAdvertisingAgency", "call Scripts onEnterAdverticingAgency", "call Scripts onBtnAdvert 2",
            "call Scripts onTradefairSlider 0", "wait 1", "call Scripts onBtnTradefairNew", "call Scripts onBtnTradefairCancel",
            "call Scripts onBtnTradefairNew", "call Scripts onBtnTradefairCancel", "call Scripts onBtnTradefairNew");
        Assert.Single(kData.Tradefair);
        Assert.Equal(0, kData.MISSION_COUNTER);
        Assert.False(wonNextDay());
    }

    [Fact]
    public void AfterTheLastMissionTheMenuOffersItAgainAndStartsATutorial()
    {
        GameData kData = startMission(25);
        kData.CorporateAccount = 10000000;
        Assert.True(wonNextDay());
        play("call Hud onHideMiddleNote");
        Assert.Contains("MissionSettings/Title:  Market leader", play("call MainMenuScripts onSubMenuNew 1", "show \"Menu Canvas\""));

        // a later start of the game: the first tutorial is started from the menu
        Commands.boot();
        play("key Space", "call MainMenuScripts onShowGamePanel 0", "call MainMenuScripts onSubMenuNew 0", "call SettingScripts onStartMission", "wait 1");
        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal(1, GameData.Instance.MISSION_NUMBER);
        File.Delete("missionOverview.gt2s");
    }
}
