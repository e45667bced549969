using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The developer office's online shop, server and online publisher in a new endless game of 2000, played with the
// start's typed commands; the month's income comes from the calendar.
public class DevOfficeTests
{
    // a game as the development leaves it, released on the market
    static Game game(string sName, Genre eGenre, ProductPlatform ePlatform, int nSystem)
    {
        Game kGame = new Game(sName);
        kGame.Genre = eGenre;
        kGame.Platforms[(int)ePlatform].Add(nSystem);
        kGame.Technologies.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.1"));
        kGame.Budget = Budget.Middle;
        kGame.DevelopmentFinished = Timeline.Instance.Time;
        kGame.State = State.Released;
        GameData.Instance.Games.Add(kGame);
        return kGame;
    }

    // after a game of 1980 reached 2000: a new endless game of 1 January 2000 in the office, the calendar paused
    static GameData newGame2000()
    {
        GameData kData = newGameIn(2000, 4, "call Map onOffice");
        File.Delete("startData.gt2s");
        return kData;
    }

    // a month of the calendar: the release's note away, then at full speed into February
    static void nextMonth()
    {
        play("wait 0.5", "call Hud onHideMiddleNote", "key Mouse0", "key LeftControl+Alpha4");
        for (int i = 0; i < 40 && Timeline.Instance.Month == 1; i++)
            play("wait 1");
        play("key LeftControl+Space");
        Assert.Equal(2, Timeline.Instance.Month);
    }

    static string shown()
    {
        return play("show DeveloperOfficeGuiHelper", "show \"DeveloperOffice Canvas/Server\"");
    }

    [Fact]
    public void TheOnlineShopSellsAPcGameForItsPriceEarnsMonthlyIsUpdatedForItsCostAndTakesTheGameOffline()
    {
        // before 2000 only a note
        newGame(0);
        play("call Scripts on3dObject 1", "call DeveloperOffice onServer 0");
        Assert.EndsWith("The toilet is out of order because it is clogged! #A plumber has been informed!", GameData.Instance.MessageLog.Last());
        Assert.Null(GameObject.Find("DeveloperOffice Canvas/Server"));

        GameData kData = newGame2000();
        // the shop takes games on the first PC: the wizard offers it in 2000
        Assert.Contains(Tools.findGameObject<GameManager>("GameManager").Pc.availableData(), o => o[0] == "1");
        Game kGame = game("Net Quest", Genre.Adventure, ProductPlatform.PC, 1);
        game("Web Quest", Genre.Adventure, ProductPlatform.Browser, 1);
        string sScreen = play("call Scripts on3dObject 1", "call DeveloperOffice onServer 0", "wait 0.5") + shown();
        Assert.Contains("Server/List/Net Quest/m_kNameLabel", sScreen);
        Assert.DoesNotContain("Web Quest", sScreen);
        Assert.Contains("m_kLbServerDetailDesc: Please fix a price for this game!", sScreen);

        // at most 40 for a middle budget
        play("call DeveloperOfficeGuiHelper changePrice 50");
        Assert.EndsWith("You have selected the highest price for your budget!", kData.MessageLog.Last());
        play("call DeveloperOfficeGuiHelper changePrice -15", "call DeveloperOfficeGuiHelper release", "wait 0.5");
        Game kOnline = kData.Games.Single(o => o.State == State.Online);
        Assert.Equal("Net Quest", kOnline.Name);
        Assert.Equal(25f, kOnline.Price);
        Assert.Equal(kData.CompanyName + " Net Quest o", kOnline.Publisher.sContractName);
        Assert.Null(kOnline.Publisher.kCompany);
        Assert.Equal(new object[] { ContractType.Online, ProductPlatform.PC, 1 }, new object[] { kOnline.Publisher.eType, kOnline.Publisher.ePlatform, kOnline.Publisher.nSystem });
        Assert.Equal(State.Released, kGame.State);
        Assert.DoesNotContain("Net Quest", shown());

        // the month: the copies sold online are the shop's income
        decimal dBefore = kData.CorporateAccount;
        nextMonth();
        float fIncome = kData.BalanceSheets.Where(o => o.Year == 2000).Sum(o => o.IncomeServer);
        Assert.True(fIncome > 0f);
        Assert.Equal(kOnline.fIncomeSoldCopies, fIncome);
        sScreen = play("call DeveloperOffice onBack", "call DeveloperOffice onBack", "call Scripts onBtnEndResult", "show \"Office Canvas/BalanceSheet\"");
        Assert.Contains("Income/Sum3: " + Tools.getMoneyNumber(fIncome.ToString("0.00"), 2, false), sScreen);

        // the shop has aged a month: its update costs 35 a missing percent
        float fCost = (100f - kData.PercentageOnlineShop * 100f) * 35f;
        Assert.True(fCost > 0f);
        play("call Scripts onBack", "call Scripts on3dObject 1", "call DeveloperOffice onServer 0", "wait 0.5");
        decimal dAccount = kData.CorporateAccount;
        float fMaintenance = kData.BalanceSheets.Last().OutgoingsMaintenance;
        play("call DeveloperOfficeGuiHelper updateSoftware 0");
        Assert.Equal(1f, kData.PercentageOnlineShop);
        Assert.Equal(Timeline.Instance.Time, kData.UpdateOnlineShop);
        Assert.Equal(dAccount - (decimal)fCost, kData.CorporateAccount);
        Assert.Equal(fMaintenance + fCost, kData.BalanceSheets.Last().OutgoingsMaintenance);
        Assert.EndsWith("The update costed you " + Tools.getMoneyNumber(((int)fCost).ToString(), 0, false) + "!", kData.MessageLog.Last());

        // the released games: the game taken offline is on the unreleased list again
        sScreen = play("call DeveloperOfficeGuiHelper changeScrollList", "wait 0.5") + shown();
        Assert.Contains("m_kLbServerScrollListHeader: Released Games", sScreen);
        Assert.Contains("Server/List/Net Quest/m_kNameLabel", sScreen);
        play("call DeveloperOfficeGuiHelper release", "call DeveloperOfficeGuiHelper changeScrollList", "wait 0.5");
        Assert.DoesNotContain(kOnline, kData.Games);
        Assert.Contains(kGame, kData.Games);
        Assert.Contains("Server/List/Net Quest/m_kNameLabel", shown());
    }

    [Fact]
    public void TheServerTakesBrowserGamesOnlyAsAPurchaseOrFree2PlayAndItsAntivirusIsUpdated()
    {
        GameData kData = newGame2000();
        game("Net Quest", Genre.Adventure, ProductPlatform.PC, 1);
        Game kGame = game("Web Quest", Genre.Adventure, ProductPlatform.Browser, 1);
        play("call Scripts on3dObject 1", "call DeveloperOffice onServer 1", "wait 0.5");
        string sScreen = shown();
        Assert.Contains("m_kLbServerScrollListHeader: Browsergames / smartphone apps", sScreen);
        Assert.Contains("Server/List/Web Quest/m_kNameLabel", sScreen);
        Assert.DoesNotContain("Net Quest", sScreen);
        Assert.Contains("Server/Shipping2/Text: Subscription", sScreen);

        // sold, not free to play; at most 10 for a middle budget
        play("toggle \"DeveloperOffice Canvas/Server/Shipping2\"", "call DeveloperOfficeGuiHelper changePrice 20", "call DeveloperOfficeGuiHelper release");
        Game kOnline = kData.Games.Single(o => o.State == State.MobileBrowser);
        Assert.Equal(10f, kOnline.Price);
        Assert.False(kOnline.Free2Play);
        Assert.Equal(kData.CompanyName + " Web Quest b", kOnline.Publisher.sContractName);
        Assert.Equal(new object[] { ContractType.Online, ProductPlatform.Browser, 1 }, new object[] { kOnline.Publisher.eType, kOnline.Publisher.ePlatform, kOnline.Publisher.nSystem });

        nextMonth();
        BalanceSheet[] akSheets = kData.BalanceSheets.Where(o => o.Year == 2000).ToArray();
        Assert.True(akSheets.Sum(o => o.IncomeMobilePurchase) > 0f);
        Assert.Equal(kOnline.fIncomeSoldCopies, akSheets.Sum(o => o.IncomeMobilePurchase));
        Assert.Equal(0f, akSheets.Sum(o => o.IncomeMobileFree + o.IncomeServer));

        // the server costs 40 and the antivirus program 25 a missing percent
        play("call DeveloperOffice onServer 1", "wait 0.5");
        decimal dAccount = kData.CorporateAccount;
        float fCost = (100f - kData.PercentageServer * 100f) * 40f + (100f - kData.PercentageAntiVirus * 100f) * 25f;
        play("call DeveloperOfficeGuiHelper updateSoftware 0", "call DeveloperOfficeGuiHelper updateSoftware 1");
        Assert.Equal(new[] { 1f, 1f }, new[] { kData.PercentageServer, kData.PercentageAntiVirus });
        Assert.Equal((double)(dAccount - (decimal)fCost), (double)kData.CorporateAccount, 2);

        play("call DeveloperOfficeGuiHelper changeScrollList", "wait 0.5", "call DeveloperOfficeGuiHelper release");
        Assert.DoesNotContain(kOnline, kData.Games);
        Assert.Equal(State.Released, kGame.State);
    }

    [Fact]
    public void TheOnlinePublisherPublishesAGameOfTheContractsGenreAndPaysItsShare()
    {
        GameData kData = newGame2000();
        Contract kContract = kData.Contracts.First(o => o.eType == ContractType.Online);
        kContract.bSigned = true;
        game("Other Quest", kContract.eGenre == Genre.Adventure ? Genre.Action : Genre.Adventure, ProductPlatform.PC, 1);
        Game kGame = game("Net Quest", kContract.eGenre, ProductPlatform.PC, 1);

        string sScreen = play("call Scripts on3dObject 1", "call DeveloperOffice onServer 2", "wait 0.5") + shown();
        Assert.Contains("m_kLbServerScrollListHeader: Contracts", sScreen);
        Assert.Contains("Server/List/" + kContract.sContractName + "/m_kNameLabel", sScreen);
        Assert.Contains("m_kLbServerDetailDesc: Please select a game and fix a price!", sScreen);
        Assert.Equal(new[] { "Net Quest" }, GameObject.Find("DeveloperOfficeGuiHelper/m_kCbxServerGames").GetComponent<Talmevia.uGUI.ComboBox>().Items.Select(o => o.Caption));

        play("call DeveloperOfficeGuiHelper changePrice 30", "call DeveloperOfficeGuiHelper release", "wait 0.5");
        Game kOnline = kData.Games.Single(o => o.State == State.Online);
        Assert.Equal("Net Quest", kOnline.Name);
        Assert.Equal(30f, kOnline.Price);
        Assert.Same(kContract, kOnline.Publisher);
        Assert.Same(kOnline, kContract.kGames);
        Assert.True(kContract.bUsed);
        Assert.DoesNotContain(kContract, kData.Contracts);
        Assert.DoesNotContain(kContract.sContractName, shown());

        // the publisher pays its share of the copies sold, less what the aged antivirus program lets pass
        nextMonth();
        float fIncome = kData.BalanceSheets.Where(o => o.Year == 2000).Sum(o => o.IncomeServer);
        Assert.True(fIncome > 0f);
        Assert.Equal(kOnline.fIncomeSoldCopies, fIncome);
        int nCopies = (int)(kOnline.SalesTrend.Last());
        Assert.Equal(nCopies * 30f * kContract.fShare * (0.5f + 0.5f * kData.PercentageAntiVirus), fIncome, 1);
        // the copies sold online are counted: an online contract has no guaranteed purchase
        Assert.Equal(nCopies, kData.getProductStatistics(Statistics.AmountOfAllSoldCopies));
    }

    [Fact]
    public void AGameFinishedTheDayBeforeTheTurnSellsItsFirstMonthAsAGameOfAMonthAndCopiesSoldCountWhatWasSold()
    {
        GameData kData = newGame2000();
        Game kOld = game("Old Quest", Genre.Adventure, ProductPlatform.PC, 1), kNew = game("New Quest", Genre.Adventure, ProductPlatform.PC, 1);
        kNew.fRandomQuality = kOld.fRandomQuality;
        kNew.BugValue = kOld.BugValue;
        kNew.DevelopmentFinished = Timeline.Instance.Time.AddDays(30.5);
        play("call Scripts on3dObject 1", "call DeveloperOffice onServer 0", "wait 0.5");
        foreach (string sGame in new[] { "Old Quest", "New Quest" })
            play("click \"DeveloperOffice Canvas/Server/List/" + sGame + "/m_kButton\"", "call DeveloperOfficeGuiHelper changePrice 15", "call DeveloperOfficeGuiHelper release", "wait 0.5");

        // a publisher's guaranteed purchase not yet sold is no copy sold
        Contract kPublisher = kData.Contracts.First(o => o.eType == ContractType.Publisher);
        kPublisher.fPurchase = 6500f;
        kData.Games.Add(new Game("Shelf Quest") { State = State.Published, Publisher = kPublisher });
        Assert.Equal(0, kData.getProductStatistics(Statistics.AmountOfAllSoldCopies));

        // a month old at the turn or a day old: the same formula, within its random spread (-5 % to +15 %)
        nextMonth();
        int[] anCopies = kData.Games.Where(o => o.State == State.Online).Select(o => o.SalesTrend.Last()).ToArray();
        Assert.Equal(2, anCopies.Length);
        Assert.InRange(anCopies[1], anCopies[0] * 0.8f, anCopies[0] * 1.25f);
        Assert.Equal(anCopies.Sum() + (int)Mathf.Max(0f, -kPublisher.fPurchase), kData.getProductStatistics(Statistics.AmountOfAllSoldCopies));
    }
}
