using System;
using System.IO;
using System.Linq;
using Talmevia.uGUI;
using UnityEngine;
using Xunit;
using static Player;

// The production hall, reached through the map, played with the start's typed commands. The released game is made
// here as a release leaves it, the distributor contract as the lawyer signs it.
public class ProductionTests
{
    const string P = "\"Production Canvas/Production";
    const string S = "\"Production Canvas/Storage";
    const string K = "\"Production Canvas/Packaging";


    static string click(string sList, string sRow)
    {
        return play("click " + sList + "/List/" + sRow + "/m_kButton\"");
    }

    static void note(string sText)
    {
        Assert.Contains(GameData.Instance.MessageLog, s => s.EndsWith(";" + sText));
    }

    // a new endless game of 1980 (easy: 275000) with the adventure "Space Race" for the first PC, released today
    static Game newGame()
    {
        newEndlessGame("call GameSettings onStart");
        Game kGame = new Game("Space Race");
        kGame.Genre = Genre.Adventure;
        kGame.Budget = Budget.Middle;
        kGame.Platforms[1].Add(1);
        kGame.Technologies.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyDataByID("Graphic.1"));
        kGame.Languages = 2;
        kGame.Resolution = 2;
        kGame.USK = 12;
        kGame.State = State.Production;
        kGame.release();
        GameData.Instance.Games.Add(kGame);
        return kGame;
    }

    static Contract distributor(string sName, Genre eGenre, float fQuality)
    {
        Contract kContract = new Contract(sName, GameData.Instance.Companies.First(o => !o.IsEnemy), ContractType.Distributor,
            Timeline.Instance.Time.AddYears(1), eGenre, ProductPlatform.PC, -1, fQuality, 0.25f, 10000f, 20000f);
        kContract.bSigned = true;
        GameData.Instance.Contracts.Add(kContract);
        return kContract;
    }

    // lets the calendar run to the date; a message that pauses the game is clicked away
    static void waitUntil(DateTime kDate)
    {
        for (int i = 0; i < 200 && Timeline.Instance.Time < kDate; i++)
        {
            DateTime kBefore = Timeline.Instance.Time;
            play("wait 0.5");
            if (Timeline.Instance.Time == kBefore) play("call Hud onHideMiddleNote", "key Mouse0");
        }
        Assert.True(Timeline.Instance.Time >= kDate);
    }

    [Fact]
    public void ABoxIsPackedProducedReleasedSoldReproducedAndDeleted()
    {
        Game kGame = newGame();
        GameData kData = GameData.Instance;
        Contract kContract = distributor("Space Deals #1", Genre.Archaeological, 0.3f);
        kData.Reputation = 0.5f;

        // packaging: the low case with a manual, a sticker and a collector card; the pattern waits as a concept
        play("call Map onProduction", "call Scripts onStartPacking");
        click(K + "/Games", "Space Race");
        Assert.Contains("Packaging/Calc: $ 1.20", play("call Scripts addManual 2", "call Scripts removeManual", "show " + K + "\""));   // not charged once taken out
        string sPacking = play("type " + K + "/BoxName\" Space Race Deluxe", "call Scripts addBoxName", "call Scripts addManual 0",
            "call Scripts addGoodies 0", "call Scripts addGoodies 3", "show " + K + "\"", "call Scripts onFinalizePacking");
        Assert.Contains("Packaging/Calc: $ 2.25", sPacking);
        Box kPattern = Assert.Single(kData.Boxes);
        Assert.Equal(ProductionState.None, kPattern.eState);
        Assert.Same(kGame, Assert.Single(kPattern.akIncludedProducts));
        Assert.Equal(new[] { Goodies.Sticker, Goodies.Card }, kPattern.eIncludedGoodies);
        Assert.Equal(ManualType.Low, kPattern.eManual);
        note("The concept is complete, so the box Space Race Deluxe is ready to be produced.");

        // production: 2000 units with the high value cover for the first PC, paid at once
        play("call Scripts onStartProduction");
        click(P + "/Patterns", "Space Race Deluxe");
        string sOrder = play("call Scripts onProductionUnit 1", "call Scripts onProductionCover 1", "call " + P + "/Platform\" SelectItem 1",
            "show " + P + "\"", "call Scripts onProductionStart 0", "wait 2", "show Hud");
        Assert.Contains("Production/Total: $ 5,420.00", sOrder);
        Assert.Contains("Production/TotalExpress: $ 6,545.00", sOrder);
        Assert.Contains("Production/Length: 8 days", sOrder);
        Assert.Contains("m_kMoneyText: $ 269,580", sOrder);
        Box kBox = kData.Boxes.Single(o => o != kPattern);
        Assert.Equal("Space Race Deluxe (Apex II)", kBox.sBoxName);
        Assert.Equal(ProductionState.Production, kBox.eState);
        Assert.Equal(2000, kBox.nInStorage);
        Assert.Equal(269580m, kData.CorporateAccount);
        Assert.Equal(5420f, kData.BalanceSheets.Last().OutgoingsProduction);
        Assert.Equal(new DateTime(1980, 1, 9), new DateTime(kBox.nFinishYear, kBox.nFinishMonth, kBox.nFinishDay));

        // the calendar delivers the boxes on their date
        play("call Scripts onBack", "call Hud onPauseGame");
        waitUntil(new DateTime(1980, 1, 8));
        Assert.True(kBox.bInProduction);
        waitUntil(new DateTime(1980, 1, 9));
        Assert.False(kBox.bInProduction);
        Assert.Equal(ProductionState.Released, kBox.eState);
        note("The boxes of Space Race Deluxe (Apex II) are produced and stored in your warehouse.");

        // storage: on the market for $ 30 with the distributor, who takes the contract; the rating moves the reputation
        play("call Scripts onStartStorage");
        click(S + "/Boxes", "Space Race Deluxe (Apex II)");
        string sStorage = play("call Scripts increasePrice 10", "call Scripts increasePrice 10", "call Scripts increasePrice 10",
            "call Scripts increasePrice -1", "call " + S + "/Distributor\" SelectItem 1", "show " + S + "\"", "call Scripts onBoxMarket",
            "show \"Production Canvas/PopUp\"", "call Scripts onPopUpOK");
        Assert.Contains("Storage/Stock: 2,000", sStorage);
        Assert.Contains("Storage/Status: In stock", sStorage);
        Assert.Contains("Storage/Price: $ 30.00", sStorage);
        Assert.Contains("PopUp/Content: The game Space Race Deluxe (Apex II) is sold now at a retail price of $ 30.00.", sStorage);
        Assert.True(kBox.bRelease);
        Assert.Equal(30f, kBox.fStartPrice);
        Assert.Equal(0.25f, kBox.fYourShare);
        Assert.Equal(kContract.kCompany.LongName, kBox.sDistributor);
        Assert.DoesNotContain(kContract, kData.Contracts);
        Assert.Equal(0.5f + kBox.calculateGameRating() - 0.5f, kData.Reputation, 4);

        // the month's end sells from the warehouse at the company's share
        play("call Hud onHideMiddleNote", "key Mouse0");
        waitUntil(new DateTime(1980, 2, 1));
        play("wait 0.5");
        Assert.True(kBox.nSold > 0);
        Assert.Equal(2000, kBox.nSold + kBox.nInStorage);
        Assert.Equal(kBox.nSold * 30f * 0.25f, kBox.IncomeSoldCopies);
        Assert.Equal(kBox.IncomeSoldCopies, kData.BalanceSheets.First(o => o.Month == 1).IncomeDistributor);
        int nStock = kBox.nInStorage;

        // re-production, express: 1000 more units at the box's own qualities, delivered after 5 days
        decimal dAccount = kData.CorporateAccount;
        play("call Hud onPauseGame", "call Scripts onBack", "call Scripts onStartProduction");
        click(P + "/Patterns", "Space Race Deluxe");
        play("call " + P + "/Platform\" SelectItem 1", "call Scripts onProductionStart 1");
        Assert.Equal(ProductionState.ReProduction, kBox.eState);
        Assert.Equal(1000, kBox.nReProduction);
        Assert.Equal(dAccount - 3732.5m, kData.CorporateAccount);
        Assert.Equal(5420f + 3732.5f, kBox.CostsProduction);
        play("call Hud onPauseGame");
        waitUntil(Timeline.Instance.Time.Date.AddDays(5));
        Assert.Equal(ProductionState.Released, kBox.eState);
        Assert.Equal(nStock + 1000, kBox.nInStorage);

        // a released box is sold off cheap only after half a year; deleted, its stock is removed for $ 0.10 a box
        play("call Hud onPauseGame", "call Scripts onBack", "call Scripts onStartStorage");
        click(S + "/Boxes", "Space Race Deluxe (Apex II)");
        play("call Scripts onBoxSellOffCheap");
        Assert.False(Tools.findGameObject<Production>("Scripts").m_kPopUpPanel.activeSelf);
        note("The game must have been on the market for at least half a year if you want to sell it off cheap!");
        dAccount = kData.CorporateAccount;
        string sDelete = play("call Scripts onBoxDelete", "show \"Production Canvas/PopUp\"", "call Scripts onPopUpOK");
        Assert.Contains("PopUp/Content: Are you sure you want to have the boxes removed from the warehouse at a price of $ 0.10 per box?", sDelete);
        Assert.Equal(dAccount - (decimal)((nStock + 1000) * 0.1f), kData.CorporateAccount);
        Assert.Equal(new[] { kPattern }, kData.Boxes);
    }

    [Fact]
    public void PackagingProductionAndStorageRefuseWhatTheirRulesForbidAndSellOffCheapPaysOrRefuses()
    {
        Game kGame = newGame();
        GameData kData = GameData.Instance;
        distributor("Strategy Deals #1", Genre.Strategy, 0.1f);
        Contract kDemanding = distributor("Quality Deals #1", Genre.Adventure, 0.99f);

        // a box needs a name, a game and a name of its own
        play("call Map onProduction", "call Scripts onStartPacking", "call Scripts onFinalizePacking");
        note("Please enter a box name!");
        play("type " + K + "/BoxName\" Space Race", "call Scripts addBoxName", "call Scripts onFinalizePacking");
        note("Please add at least one game to the box!");
        click(K + "/Games", "Space Race");
        play("call Scripts onFinalizePacking", "call Scripts onStartPacking", "type " + K + "/BoxName\" Space Race", "call Scripts addBoxName");
        click(K + "/Games", "Space Race");
        play("call Scripts onFinalizePacking");
        note("There already is a box with the same name in the production process. Please choose another name!");
        Box kPattern = Assert.Single(kData.Boxes);

        // production needs a platform and the money; a follow-up order waits for the running one
        play("call Scripts onBack", "call Scripts onStartProduction");
        click(P + "/Patterns", "Space Race");
        play("call Scripts onProductionStart 0");
        note("No platform selected. Please choose one from the combobox!");
        kData.CorporateAccount = 1000;
        play("call " + P + "/Platform\" SelectItem 1", "call Scripts onProductionStart 0");
        note("For this order you havn't enough money!");
        Assert.Single(kData.Boxes);
        kData.CorporateAccount = 100000;
        play("call Scripts onProductionStart 0");
        click(P + "/Patterns", "Space Race");
        play("call " + P + "/Platform\" SelectItem 1", "call Scripts onProductionStart 1");
        note("To place a follow-up order, you have to wait until the current production is finished!");
        Box kBox = kData.Boxes.Single(o => o != kPattern);
        Assert.Equal(0, kBox.nReProduction);
        kBox.eState = ProductionState.Released;
        kBox.bInProduction = false;

        // the market needs a distributor of the game's genre (or of any) whose quality the game reaches
        play("call Scripts onBack", "call Scripts onStartStorage", "call Scripts onBoxMarket");
        note("Please select a box from the drop-down menu!");
        click(S + "/Boxes", "Space Race (Apex II)");
        ComboBoxItem[] akItems = Tools.findGameObject<ProductionGUIHelper>("Scripts").m_kCbxDistributor.Items;
        Assert.Equal(new[] { "No distributor selected", "Quality Deals #1" }, akItems.Select(o => o.Caption));
        play("call Scripts onBoxMarket");
        note("Please select a distributor from the drop-down menu!");
        play("call " + S + "/Distributor\" SelectItem 1", "call Scripts onBoxMarket", "call Scripts onPopUpOK");
        note("The quality of the game does not meet the quality requirements of the contract!");
        Assert.False(kBox.bRelease);
        Assert.Contains(kDemanding, kData.Contracts);

        // removing boxes costs money the company must have
        kData.CorporateAccount = 10;
        play("call Scripts onBoxDelete", "call Scripts onPopUpOK");
        note("For this order you havn't enough money!");
        Assert.Contains(kBox, kData.Boxes);

        // sold off cheap: a distributor pays 2 to 7 % of the unit price a box, or none wants them, then never
        click(S + "/Boxes", "Space Race (Apex II)");
        string sPopUp = play("call Scripts onBoxSellOffCheap", "show \"Production Canvas/PopUp\"", "call Scripts onPopUpOK");
        if (kBox.bCanSellOffCheap)
        {
            float fPaid = kBox.IncomeSellOffCheap / 1000f / kBox.calculateUnitPrice();
            Assert.InRange(fPaid, 0.02f, 0.07f);
            Assert.Equal(10m + (decimal)kBox.IncomeSellOffCheap, kData.CorporateAccount);
            Assert.Contains("PopUp/Content: Fortunately, a distributor agreed to buy your remainders of Space Race (Apex II)", sPopUp);
            Assert.DoesNotContain(kBox, kData.Boxes);
        }
        else
        {
            Assert.Contains("PopUp/Content: Unfortunately, no distributor wanted to buy your remainders of Space Race (Apex II)!", sPopUp);
            Assert.Contains(kBox, kData.Boxes);
            Assert.Equal(10m, kData.CorporateAccount);
        }
    }
}
