using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

// The calendar's daily, monthly and yearly work, played from the start in a new endless game.
public class EconomyTests
{
    // a new endless game of 1980 in the Office, the calendar still paused
    static void newGame(bool bHard = false)
    {
        newEndlessGame();
        if (bHard) play("call GameSettings onHardDifficulty");
        play("call GameSettings onStart", "call Map onOffice");
    }

    static Programmer hire(EmployeeContract eContract, int nWage)
    {
        Programmer kProgrammer = new Programmer("Ada Test", Position.Junior, eContract, 1, 1, 1955, nWage, 2, 2);
        kProgrammer.AssignedProject = string.Empty;
        GameData.Instance.Programmers.Add(kProgrammer);
        return kProgrammer;
    }

    [Fact]
    public void TheMonthBooksSalesCreditsAndWagesIntoItsBalanceSheetAndTheAccount()
    {
        newGame();
        GameData kData = GameData.Instance;
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        hire(EmployeeContract.Employee, 2000);
        hire(EmployeeContract.Projectbased, 6000);
        // a loan over a year taken on 1 February 1979: this turn is due its 12th and last instalment
        kData.Financials.Add(new FinancialItem(FinancialType.Credit, "Loan #1", 12000f, 1, 7f,
            new SaveData_DateTime(Timeline.Instance.Time.AddMonths(-11)), false, null));

        // a box of a game finished two months ago, on the market with 30 % for the company
        Game kGame = new Game("Test Game");
        kGame.Technologies.Add(kGameManager.Technology.getTechnologyDataByID("Graphic.1"));
        kGame.DevelopmentFinished = Timeline.Instance.Time.AddDays(-60);
        Box kBox = new Box(5f) { sBoxName = "Test Game (PC)", bRelease = true, eState = ProductionState.Released,
            nInStorage = 100000, fPriceToSell = 20f, fStartPrice = 20f, fYourShare = 0.3f };
        kBox.akIncludedProducts.Add(kGame);
        kData.Boxes.Add(kBox);
        decimal dStart = kData.CorporateAccount;

        Assert.Equal(0, Timeline.Instance.Speed);   // a new calendar is paused
        play("call Hud onPauseGame");
        Assert.Equal(1, Timeline.Instance.Speed);
        play("wait 33");

        Assert.Equal(2, Timeline.Instance.Month);
        // the turn adds the new month's balance sheet
        Assert.Equal(new[] { 1, 2 }, kData.BalanceSheets.Select(o => o.Month));
        BalanceSheet kJanuary = kData.BalanceSheets.First(o => o.Month == 1 && o.Year == 1980);
        // wages: a permanent employee costs 120 %, the project-based one was paid when hired; the owner's 1000
        Assert.Equal(2000f * 1.2f + 1000f, kJanuary.OutgoingsPersonal, 2);
        Assert.Equal(1500f + 2 * 100f, kJanuary.OutgoingsOffice, 2);
        Assert.Equal(1000, kData.PrivateMoney);
        // the credit's instalment: 12000 and 7 % a year over 12 months, its interest booked
        Assert.Equal(12000f * 0.07f / 12f, kJanuary.OutgoingsRent, 2);
        // the box sold from the warehouse
        Assert.True(kBox.nSold > 0);
        Assert.Equal(100000, kBox.nSold + kBox.nInStorage);
        Assert.Equal(kBox.nSold * 20f * 0.3f, kJanuary.IncomeDistributor, 0);
        Assert.Equal(kBox.nSold, kBox.SalesTrend.Last());
        decimal dExpected = dStart + (decimal)kJanuary.IncomeDistributor - (decimal)(kJanuary.OutgoingsPersonal + kJanuary.OutgoingsOffice)
            - (decimal)(12000f / 12f + kJanuary.OutgoingsRent);
        Assert.InRange(kData.CorporateAccount, dExpected - 1m, dExpected + 1m);
        Assert.Equal(0.995f, kData.Reputation, 3);

        // the credit has paid its 12 instalments and leaves the bank's list at the next turn
        FinancialItem kCredit = kData.Financials.Single(o => o.Type == FinancialType.Credit);
        play("wait 30");
        Assert.Equal(3, Timeline.Instance.Month);
        Assert.DoesNotContain(kCredit, kData.Financials);
        Assert.Equal(0f, kData.BalanceSheets.First(o => o.Month == 2).OutgoingsRent);
    }

    [Fact]
    public void AFundPaysWhatItPromisedAtItsEndOfContractAndAFailingOneIsLostAtItsDrawnDate()
    {
        newGame();
        GameData kData = GameData.Instance;
        Func<string, int, bool, FinancialItem> fund = (sName, nMonthsAgo, bFail) => new FinancialItem(FinancialType.Investment, sName, 10000f, 1, 16f,
            new SaveData_DateTime(Timeline.Instance.Time.AddMonths(-nMonthsAgo)), bFail, new SaveData_DateTime(Timeline.Instance.Time.AddDays(5)));
        // 10,000 at 16 % over a year: its end of contract (a year and a month) comes at the turn; two more of this month
        // whose drawn dates come before the turn, one of them failing
        kData.Financials.AddRange(new[] { fund("Investment #1", 12, false), fund("Investment #2", 0, false), fund("Investment #3", 0, true) });

        play("call Hud onPauseGame", "wait 33");

        Assert.Equal(2, Timeline.Instance.Month);
        Assert.Equal(new[] { "Investment #2" }, kData.Financials.Where(o => o.Type == FinancialType.Investment).Select(o => o.Name));
        Assert.Contains(kData.MessageLog, s => s.EndsWith("Investment #1 has ended. $ 11,600.00 are paid back to your corporate account."));
        Assert.Equal(1600f, kData.BalanceSheets.First(o => o.Month == 1).IncomeRent);
    }

    [Fact]
    public void AnAccountInTheRedForTheMonthsTheDifficultyAllowsEndsTheGame()
    {
        newGame(true);
        GameData kData = GameData.Instance;
        kData.CorporateAccount = -10m;

        // February: the first month in the red warns; on hard, March ends the game
        play("call Hud onPauseGame", "key LeftControl+Alpha4", "wait 9");
        Assert.Equal(1, kData.MonthInMinus);
        Assert.False(kData.MISSION);
        Assert.Contains(kData.MessageLog, s => s.Contains("still in the red in 1"));

        play("wait 8");
        Assert.Equal(2, kData.MonthInMinus);
        Assert.True(kData.MISSION);
        Assert.True(kData.MISSION_FAILED);
        Assert.Contains(kData.MessageLog, s => s.Contains(Texts.Misc("158") + ": ") && s.Contains("bankrupt"));
        // the bankrupt's achievement reaches Steam, once
        bool bAchieved;
        Steamworks.SteamUserStats.GetAchievement("STEAM_ACHIEVEMENT_LOSER_1", out bAchieved);
        Assert.True(bAchieved);
        Assert.False(Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_LOSER_1"));
        // the note stops the calendar
        DateTime kStopped = Timeline.Instance.Time;
        play("wait 3");
        Assert.Equal(kStopped, Timeline.Instance.Time);
        File.Delete("startData.gt2s");
    }

    [Fact]
    public void SeminarsAndResearchEndOnTheirDay()
    {
        newGame();
        GameData kData = GameData.Instance;
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        Programmer kProgrammer = hire(EmployeeContract.Employee, 2000);
        kProgrammer.InProject = true;
        kProgrammer.AssignedProject = Texts.Misc("30");
        DateTime kEnd = Timeline.Instance.Time.AddDays(2);
        kData.Seminar.Add(kEnd.Day + "/" + kEnd.Month + "/" + kEnd.Year + "/S/" + kProgrammer.Name, kProgrammer);

        NewTechnology kTechnology = kGameManager.Technology.getTechnologyDataByID("Sound.1");
        kTechnology.InResearch = true;
        kTechnology.ResearchStartDate = Timeline.Instance.Time.AddDays(3 - kTechnology.ProductionDays);
        kData.Researched.Add(kTechnology);

        play("call Hud onPauseGame", "wait 1");
        Assert.Equal(2, kProgrammer.Speed);
        Assert.True(kProgrammer.InProject);
        Assert.False(kTechnology.Own);

        play("wait 3");
        Assert.Equal(3, kProgrammer.Speed);
        Assert.Equal(2, kProgrammer.Quality);
        Assert.False(kProgrammer.InProject);
        Assert.Empty(kData.Seminar);
        Assert.Contains(kProgrammer, kData.freeProgrammers());
        Assert.True(kTechnology.Own);
        Assert.False(kTechnology.InResearch);
        Assert.Contains(kData.MessageLog, s => s.Contains(kProgrammer.Name) && s.Contains("seminar"));
    }

    [Fact]
    public void CompetitorsReleaseTheirGamesInTheMonthsOfTheCalendar()
    {
        newGame(true);
        GameData kData = GameData.Instance;
        Assert.Empty(kData.EnemyGames);

        // on hard the competitors release from the year after the start on
        play("call Hud onPauseGame", "key LeftControl+Alpha4", "wait 10");
        Assert.Empty(kData.EnemyGames);
        Timeline.Instance = new Timeline(new DateTime(1981, 3, 20));
        play("key LeftControl+Alpha4");
        for (int i = 0; i < 60 && kData.EnemyGames.Count == 0; i++)
            play("wait 8", "call Hud onHideMiddleNote", "key Mouse0");

        EnemyProduct kGame = kData.EnemyGames.First();
        Company kCompany = kData.Companies.First(o => o.LongName == kGame.CompanyName);
        Assert.True(kCompany.IsEnemy);
        Assert.Equal(Timeline.Instance.Year, kGame.ReleaseDate.Year);
        Assert.Contains(kData.MessageLog, s => s.Contains(kCompany.LongName) && s.Contains(">> " + kGame.Name + " <<"));
    }
}
