using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

// The office PC's wizard plans a game, an engine or an add-on; the developer office staffs and starts it; the
// calendar develops it through its beta phase to its release.
public class DevelopTests
{
    // a new endless game of 1980 in the office; staff and technologies put in as hiring and research leave them
    static GameManager newCompany(int nProgrammers, int nArtists, params string[] asTechnologies)
    {
        newEndlessGame("call GameSettings onStart", "call Map onOffice");
        GameData kData = GameData.Instance;
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        kData.Programmers.AddRange(kData.AvailableProgrammer.Take(nProgrammers));
        kData.GraphicArtists.AddRange(kData.AvailableGraphicArtists.Take(nArtists));
        foreach (string sID in asTechnologies)
        {
            NewTechnology kTech = kGameManager.Technology.getTechnologyDataByID(sID);
            kTech.Own = true;
            kData.Researched.Add(kTech);
        }
        return kGameManager;
    }

    // the developer office: the project staffed with the first free programmers and artists, then started
    static string staffAndStart(string sProject, int nProgrammers, int nArtists)
    {
        string sScreen = play("call Scripts on3dObject 1", "call DeveloperOffice onShowProjectsPanel", "click \"" + sProject + " Button\"");
        for (int i = 0; i < nProgrammers; i++)
            play("call DeveloperOffice showEmployeeData 0 true", "call DeveloperOffice onAssignEmployeeToProject");
        play("call DeveloperOffice changeScrollListEmployees 1");
        for (int i = 0; i < nArtists; i++)
            play("call DeveloperOffice showEmployeeData 0 true", "call DeveloperOffice onAssignEmployeeToProject");
        return sScreen + play("call DeveloperOffice onStartProject", "show \"DeveloperOffice Canvas\"");
    }

    [Fact]
    public void AGameIsPlannedStaffedDevelopedThroughItsBetaPhaseAndReleasedWithItsScore()
    {
        newCompany(2, 1, "Graphic.1", "Control.1");
        GameData kData = GameData.Instance;

        string sWizard = play("call Scripts onBtnPC", "call Scripts onBtn_Start_GameNew", "call Scripts onBtn_Genre_Genre 4",
            "type \"Office Canvas/PC/Genre/Title\" Pixel Quest", "call Scripts onBtn_Genre_Next",
            "call Scripts onBtn_Skills_Story 1", "call Scripts onBtn_Skills_Gameplay 1", "call Scripts onBtn_Skills_Next",
            "click \"Office Canvas/PC/Technology/List/2D graphics\"", "call Scripts onBtn_Technologies 1",
            "click \"Office Canvas/PC/Technology/List/Joystick\"", "show \"Office Canvas/PC\"", "call Scripts onBtn_Technology_Next",
            "call Scripts onBtn_Settings_Systems 1", "call Scripts onBtn_Settings_Language 2", "call Scripts onBtn_Settings_Resolution 2",
            "call Scripts onBtn_Settings_Budget 1", "call Scripts onBtn_Settings_USK 12", "call Scripts onBtn_Settings_Betaphase 20",
            "call Scripts onBtn_ProjectOverview_Programmer 1", "show \"Office Canvas/PC\"", "call Scripts onBtn_Settings_FinishGame");

        Assert.Contains("Included/IncludeFeaturesListText(Clone)/m_kLabel: Joystick", sWizard);
        Assert.Contains("Settings/Setting0: Platforms: Apex II", sWizard);
        Assert.Contains("ProjectOverview/Staff0: Programmer: 2", sWizard);
        Game kGame = kData.Games.Single();
        Assert.Equal("Pixel Quest", kGame.Name);
        Assert.Equal(State.Planned, kGame.State);
        Assert.Equal(Genre.Adventure, kGame.Genre);
        Assert.Equal(new[] { 0, 0, 1, 1 }, kGame.Stars);
        Assert.Equal(new[] { "Graphic.1", "Control.1" }, kGame.Technologies.Select(o => o.ID));
        Assert.Equal(new[] { 1 }, kGame.Platforms[(int)ProductPlatform.PC]);
        Assert.Equal(2, kGame.Languages);
        Assert.Equal(Budget.Middle, kGame.Budget);
        Assert.Equal(12, kGame.USK);
        Assert.Equal(20, kGame.BetaTest);
        Assert.Equal(new[] { 2, 1, 0 }, new[] { kGame.MaxProgrammer, kGame.MaxGraphicArtists, kGame.MaxSoundDesigner });

        string sOffice = staffAndStart("Pixel Quest", 2, 1);
        Assert.Contains("Projects/Programmer/Count: 2  /  2", sOffice);
        Assert.Equal(State.Production, kGame.State);
        Assert.True(kData.Programmers.All(o => o.InProject));

        // the calendar at its highest speed; beta phase and release stop it
        System.DateTime kRelease = kGame.releaseDate();
        play("key LeftControl+Alpha4", "wait 45");
        Assert.Equal(State.BetaPhase, kGame.State);
        Assert.Contains(kData.MessageLog, o => o.EndsWith("The beta phase of  >> Pixel Quest <<  has started."));
        play("key LeftControl+Alpha4", "wait 10");
        Assert.Equal(State.Released, kGame.State);
        Assert.Contains(kData.MessageLog, o => o.EndsWith("Pixel Quest: The game has been released."));
        Assert.InRange((Timeline.Instance.Time - kRelease).TotalDays, -1, 1);
        Assert.True(kData.Programmers.All(o => !o.InProject));

        string sStats = play("call DeveloperOffice onBack", "call DeveloperOffice onBack", "call Scripts onBtnPC", "call Scripts onBtn_BrowserChange 3", "call Scripts initializePC_Stats 2", "show \"Office Canvas/PC/Stats\"");
        Assert.Contains("Pixel Quest/m_kScore: % " + (int)kGame.calculateGameQuality(), sStats);

        // a patch from the stats tab, once the player says yes to the office's question
        kGame.BugValue = 10f;
        Assert.Contains("PopUp/Text: Do you want to release a patch for this game?", play("click \"Office Canvas/PC/Stats/List/Pixel Quest/m_kPatch\"", "show \"Office Canvas/PopUp\""));
        sStats = play("call Scripts onPopUpOK false", "show \"Office Canvas/PC/Stats\"");
        Assert.Equal(9f, kGame.BugValue);
        Assert.Contains("Pixel Quest/m_kBugs: % 5", sStats);
    }

    [Fact]
    public void AnEngineIsRefusedWithoutStaffThenDevelopedAndItsTechnologiesServeTheNextGame()
    {
        newCompany(1, 0, "Misc.1");
        GameData kData = GameData.Instance;

        play("call Scripts onBtnPC", "call Scripts onBtn_Start_EngineNew", "type \"Office Canvas/PC/Technology/EngineName\" Forge",
            "call Scripts onBtn_Technologies 5", "click \"Office Canvas/PC/Technology/List/Highscore list\"", "call Scripts Technology_Close");
        Engine kEngine = kData.Engines.Single();
        Assert.Equal("Forge", kEngine.Name);
        Assert.Equal(State.Planned, kEngine.State);
        Assert.True(kEngine.SelfDevelopment);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { kEngine.MaxProgrammer, kEngine.MaxGraphicArtists, kEngine.MaxSoundDesigner });

        // no programmer in the project: the start is refused
        play("call Scripts on3dObject 1", "call DeveloperOffice onShowProjectsPanel", "click \"Forge Button\"", "call DeveloperOffice onStartProject");
        Assert.Equal(State.Planned, kEngine.State);
        Assert.EndsWith("You have not selected enough developers!", kData.MessageLog.Last());

        play("call DeveloperOffice showEmployeeData 0 true", "call DeveloperOffice onAssignEmployeeToProject", "call DeveloperOffice onStartProject",
            "key LeftControl+Alpha4", "wait 15");
        Assert.Equal(State.Released, kEngine.State);
        Assert.Contains(kData.MessageLog, o => o.EndsWith("The development of  >> Forge <<  is finished. The game is released."));
        Assert.DoesNotContain("Forge Button", play("show \"DeveloperOffice Canvas/Projects/List\""));

        // a game with the engine may use the engine's technologies
        string sScreen = play("call DeveloperOffice onBack", "call DeveloperOffice onBack", "call Scripts onBtnPC", "call Scripts onBtn_Start_GameNew",
            "call Scripts onBtn_Genre_Genre 7", "call Scripts onBtn_Genre_Next", "call Scripts onBtn_Skills_Next",
            "call \"Office Canvas/PC/Technology/Engine\" SelectItem 1", "call Scripts onBtn_Technologies 5", "show \"Office Canvas/PC/Technology\"");
        Assert.Contains("Technology/List/Highscore list/m_kNameLabel: Highscore list", sScreen);
    }

    [Fact]
    public void AnAddOnOfAReleasedGameKeepsItsSettingsTakesNewSkillsAndIsDevelopedAndDeleted()
    {
        GameManager kGameManager = newCompany(1, 0);
        GameData kData = GameData.Instance;
        Game kBase = new Game("Pixel Quest");
        kBase.State = State.Released;
        kBase.Genre = Genre.Adventure;
        kBase.Stars = new int[4];
        kBase.Budget = Budget.Low;
        kBase.Resolution = 1;
        kBase.Languages = 1;
        kBase.Platforms[(int)ProductPlatform.PC].Add(1);
        kBase.Technologies.Add(kGameManager.Technology.getTechnologyDataByID("Misc.1"));
        kData.Games.Add(kBase);

        string[] asAddOn = { "call Scripts onBtnPC", "call \"Office Canvas/PC/Start/Games\" SelectItem 1", "toggle \"Office Canvas/PC/Start/AddOn\"",
            "call Scripts onBtn_Start_GameNew", "call Scripts onBtn_Skills_Difficulty 1", "call Scripts onBtn_Skills_Next" };
        play(asAddOn);
        play(asAddOn);

        Assert.Equal(2, kBase.AddOnCount);
        Assert.Equal(new[] { "Pixel Quest Add-on 1", "Pixel Quest Add-on 2" }, kData.AddOns.Select(o => o.Name));
        Game kAddOn = kData.Games[1];
        Assert.Equal("Pixel Quest Add-on 1", kAddOn.Name);
        Assert.Equal(State.Planned, kAddOn.State);
        Assert.Same(kBase, kAddOn.Predecessor);
        Assert.Equal(new[] { 1, 0, 0, 0 }, kAddOn.Stars);
        Assert.Equal(kBase.Technologies, kAddOn.Technologies);
        Assert.Equal(new[] { 1 }, kAddOn.Platforms[(int)ProductPlatform.PC]);

        play("call Scripts on3dObject 1", "call DeveloperOffice onShowProjectsPanel", "click \"Pixel Quest Add-on 2 Button\"", "call DeveloperOffice onDeleteProject");
        Assert.Equal(new[] { "Pixel Quest", "Pixel Quest Add-on 1" }, kData.Games.Select(o => o.Name));

        play("click \"Pixel Quest Add-on 1 Button\"", "call DeveloperOffice showEmployeeData 0 true", "call DeveloperOffice onAssignEmployeeToProject",
            "call DeveloperOffice onStartProject", "key LeftControl+Alpha4", "wait 25");
        Assert.Equal(State.Released, kAddOn.State);
        Assert.Contains(kData.MessageLog, o => o.EndsWith("Pixel Quest Add-on 1: The game has been released."));
    }

    static Game testGame(NewTechnologyData kTechnology, params string[] asTechnologies)
    {
        Game kGame = new Game("Test");
        foreach (string sID in asTechnologies)
            kGame.Technologies.Add(kTechnology.getTechnologyDataByID(sID));
        return kGame;
    }

    [Fact]
    public void ProjectTimeCountsSkillsSettingsSystemsAndTheTechnologySharesOfTheAssignedStaff()
    {
        Commands.boot();
        Timeline.Instance = new Timeline(1980);
        GameData.Instance.WorkingType = 0;
        GameData.Instance.WorkingHours = 8;
        GameData.Instance.Holidays = 25;             // work time factor 0.9 + 25 * 0.005 = 1.025
        NewTechnologyData kTechnology = new NewTechnologyData();

        // skills 4 * 7 + resolution 2 * 20 + languages 3 * 7 = 89, budget middle * 1.5, two systems + 60 = 193.5 days;
        // Graphic.1 (30 days, 40/60/0 %) and Sound.1 (20 days, 30/0/70 %): 50 days over shares of 300 (100 + 70, 60, 70)
        Game kGame = testGame(kTechnology, "Graphic.1", "Sound.1");
        kGame.Stars = new[] { 1, 0, 2, 1 };
        kGame.Resolution = 2;
        kGame.Languages = 3;
        kGame.Budget = Budget.Middle;
        kGame.BetaTest = 10;
        kGame.Platforms[(int)ProductPlatform.PC].AddRange(new[] { 1, 3 });
        kGame.MinProgrammer = 2;
        kGame.MinGraphicArtists = 1;
        kGame.MinSoundDesigner = 1;
        List<Programmer> akProgrammers = new List<Programmer>();
        List<GraphicArtist> akArtists = new List<GraphicArtist>();
        List<SoundDesigner> akDesigners = new List<SoundDesigner>();
        for (int i = 0; i < 2; i++)
            akProgrammers.Add(new Programmer("P" + i, Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1500, 2, 2));
        akArtists.Add(new GraphicArtist("G", Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1500, 2, 2));
        akDesigners.Add(new SoundDesigner("S", Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1500, 2, 2));

        // programmers: 170 % * 2 * 2 / 2 of 50/300 days, the longest part, with the beta phase
        Assert.Equal((193.5f + 340f / 6f) * 1.025f + 10f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers, akArtists, akDesigners), 2);
        Assert.Equal((193.5f + 340f / 6f) * 1.025f + 10f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers, akArtists, akDesigners, 1), 2);
        Assert.Equal((193.5f + 60f / 6f) * 1.025f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers, akArtists, akDesigners, 2), 2);
        Assert.Equal((193.5f + 70f / 6f) * 1.025f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers, akArtists, akDesigners, 3), 2);

        // one programmer takes twice as long for his part; the plan with the same staff is the days without the beta phase
        Assert.Equal((193.5f + 680f / 6f) * 1.025f + 10f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers.Take(1).ToList(), akArtists, akDesigners), 2);
        Assert.Equal((193.5f + 340f / 6f) * 1.025f, ProjectTime.calculate_ProductionDaysPlanning(kGame.Stars, kGame.Technologies, Budget.Middle, 2, 3,
            new[] { 2, 1, 1 }, new[] { 2, 1, 1 }, true, 2, false), 2);

        // with an engine the technologies count half: 25 days over shares of 200 (100 + 35, 30, 35)
        kGame.Engine = new Engine("Forge");
        Assert.Equal((193.5f + 135f * 2f * 0.125f) * 1.025f + 10f, ProjectTime.calculate_ProductionDays(kGame, akProgrammers, akArtists, akDesigners), 2);

        // an engine: 30 days and its technologies at one and a half: Misc.1 and Graphic.1, 60 days over shares of 400 (100 + 210, 90)
        Engine kEngine = new Engine("Forge");
        kEngine.Technologies.Add(kTechnology.getTechnologyDataByID("Misc.1"));
        kEngine.Technologies.Add(kTechnology.getTechnologyDataByID("Graphic.1"));
        kEngine.MinProgrammer = 1;
        kEngine.MinGraphicArtists = 1;
        Assert.Equal((30f + 310f * 0.15f) * 1.025f, ProjectTime.calculate_ProductionDays(kEngine, akProgrammers.Take(1).ToList(), akArtists, akDesigners), 2);
        Assert.Equal((30f + 310f * 0.15f) * 1.025f, ProjectTime.calculate_ProductionDaysPlanning(new int[0], kEngine.Technologies, Budget.None, 0, 0,
            new[] { 1, 1, 0 }, new[] { 1, 1, 0 }), 2);

        // crunch time: work time factor + 0.2
        GameData.Instance.WorkingType = 2;
        Assert.Equal((30f + 310f * 0.15f) * 1.225f, ProjectTime.calculate_ProductionDays(kEngine, akProgrammers.Take(1).ToList(), akArtists, akDesigners), 2);
        GameData.Instance.WorkingType = 0;
    }

    [Fact]
    public void TheReleaseScoreCountsBugsBetaPhaseTechnologyPopularityAndThePatchAndTheRatingResolutionAndLicence()
    {
        Commands.boot();
        Timeline.Instance = new Timeline(1980);
        NewTechnologyData kTechnology = new NewTechnologyData();

        // Graphic.1 and Control.1 are both 60 % popular in 1980: 60 * 0.65 = 39
        Game kGame = testGame(kTechnology, "Graphic.1", "Control.1");
        kGame.BugValue = 10f;
        kGame.fRandomQuality = 5f;
        kGame.Resolution = 2;
        Assert.Equal(20f - 10f + 5f + 39f, kGame.calculateGameQuality(), 3);

        // a beta phase of 20 days finds 4 bugs; a patch removes one
        kGame.BetaTest = 20;
        Assert.Equal(6f, kGame.Bugs, 3);
        kGame.patch();
        Assert.Equal(5f, kGame.Bugs, 3);
        Assert.Equal(20f - 5f + 5f + 39f, kGame.calculateGameQuality(), 3);
        Assert.Equal(0.3f + 0.59f * 0.65f, kGame.calculateGameRating(), 3);

        // without bugs the next patch finishes the game: 5 points more, never above 100
        kGame.BetaTest = 50;
        Assert.False(kGame.PATCHED);
        kGame.patch();
        Assert.True(kGame.PATCHED);
        Assert.Equal(20f + 5f + 39f + 5f, kGame.calculateGameQuality(), 3);
        kGame.fRandomQuality = 60f;
        Assert.Equal(100f, kGame.calculateGameQuality(), 3);
        Assert.Equal(0.3f + 0.65f, kGame.calculateGameRating(), 3);

        // a licence adds its popularity (Galaxy Raiders 75 % in 1980) * 0.05 to the rating
        kGame.fRandomQuality = 0f;
        kGame.License = new License(1, 1980, 75f, -0.5f, 1, Genre.Adventure, 3);
        Assert.Equal(0.3f + 0.75f * 0.05f + 0.64f * 0.65f, kGame.calculateGameRating(), 3);
    }
}
