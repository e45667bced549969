using System.IO;
using System.Linq;
using Talmevia.uGUI;
using UnityEngine;
using Xunit;
using static Player;

// The Law scene reached through the map, its notary and lawyer played with the start's typed commands.
public class LawTests
{
    // a new endless game of 1980 (easy), the map's lawyer building, its notary (door 0) or lawyer (door 2)
    static void enterLaw(int nDoor)
    {
        newEndlessGame("call GameSettings onStart",
            "call Map onLawyer", "call Scripts on3dObject " + nDoor, "wait 0.5");
    }

    static string quoted(string s)
    {
        return "\"" + s + "\"";
    }

    static ComboBox comboBox(string sPath)
    {
        return GameObject.Find(sPath).GetComponent<ComboBox>();
    }

    // a game as the development leaves it: of a contract's genre and system, with a technology
    static Game game(string sName, Contract kContract, State eState)
    {
        Game kGame = new Game(sName);
        kGame.Genre = kContract.eGenre == Genre.None ? (Genre)1 : kContract.eGenre;
        kGame.Platforms[(int)kContract.ePlatform].Add(kContract.nSystem);
        kGame.Technologies.Add(Tools.findGameObject<GameManager>("GameManager").Technology.getAllAvailableTechnology()[0]);
        kGame.Budget = Budget.Low;
        kGame.State = eState;
        GameData.Instance.Games.Add(kGame);
        return kGame;
    }

    // the game's random quality set so that its quality is fQuality
    static void setQuality(Game kGame, float fQuality)
    {
        kGame.fRandomQuality += fQuality - kGame.calculateGameQuality();
    }

    [Fact]
    public void TheNotarySellsTheLicenceOfTheMonthForItsPriceOnlyWithTheMoney()
    {
        enterLaw(0);
        GameData kData = GameData.Instance;
        Assert.Equal("Law", Application.loadedLevelName);
        Assert.DoesNotContain("List/1/", play("show \"Law Canvas/Notary/Licenses/List\""));

        // Galaxy Raiders (licence 1) is sold in March, for a year
        play("key LeftControl+Alpha4", "wait 15", "key LeftControl+Space");
        Assert.Equal(3, Timeline.Instance.Month);
        string sScreen = play("call Scripts onScrollNotaryLicense 1", "show \"Law Canvas/Notary/Licenses\"");
        Assert.Contains("List/1/m_kLicense: Galaxy Raiders", sScreen);
        Assert.Contains("Licenses/Period: 1 years", sScreen);
        Assert.Contains("Licenses/Price: $ 150,000.00", sScreen);
        License kLicense = kData.Licenses.Single(o => o.nID == 1);

        kData.CorporateAccount = 100000;
        play("call Scripts onBtnNotaryLicenseBuy");
        Assert.False(kLicense.bOwnThis);
        Assert.Equal(100000m, kData.CorporateAccount);
        Assert.EndsWith("To acquire this license you havn't enough money!", kData.MessageLog.Last());

        kData.CorporateAccount = 275000;
        play("call Scripts onBtnNotaryLicenseBuy");
        Assert.True(kLicense.bOwnThis);
        Assert.Equal(new[] { 3, 1980 }, new[] { kLicense.nBuyMonth, kLicense.nBuyYear });
        Assert.Equal(1981, kLicense.nYear);
        Assert.Equal(125000m, kData.CorporateAccount);
        Assert.Equal(150000f, kData.BalanceSheets.Last().OutgoingsLicenses);
        Assert.DoesNotContain("List/1/", play("show \"Law Canvas/Notary/Licenses/List\""));
    }

    [Fact]
    public void TheNotaryBuysAPublicEngineAndListsAndWithdrawsAnEngineOfThePlayer()
    {
        enterLaw(0);
        GameData kData = GameData.Instance;
        play("call Scripts onBtnNotaryClick 1");
        Engine kPublic = kData.PublicEngines[0];
        Assert.Contains("List/" + kPublic.Name + "/m_kEngine: " + kPublic.Name, play("show \"Law Canvas/Notary/Engines/List\""));

        play("call Scripts onScrollNotaryEngine " + quoted(kPublic.Name));
        kData.CorporateAccount = (decimal)kPublic.Price - 1;
        play("call Scripts onBtnNotaryEngineBuy");
        Assert.Contains(kPublic, kData.PublicEngines);
        Assert.EndsWith("To acquire this engine you havn't enough money!", kData.MessageLog.Last());

        kData.CorporateAccount = 275000;
        play("call Scripts onBtnNotaryEngineBuy");
        Assert.Contains(kPublic, kData.Engines);
        Assert.DoesNotContain(kPublic, kData.PublicEngines);
        Assert.Equal(275000m - (decimal)kPublic.Price, kData.CorporateAccount);
        Assert.Equal(kPublic.Price, kData.BalanceSheets.Last().OutgoingsEngines);

        // an engine of the player's own, released: offered with a price and a licence model, then withdrawn
        Engine kOwn = new Engine("Own Engine") { SelfDevelopment = true, State = State.Released };
        kData.Engines.Add(kOwn);
        play("call Scripts onBtnNotaryClick 2", "call CbxEngine SelectItem 1", "call Scripts onBtnNotaryEngineSell False");
        Assert.EndsWith("No price selected", kData.MessageLog.Last());
        play("type Price 50000", "call CbxLicense SelectItem 2", "call Scripts onBtnNotaryEngineSell False");
        Assert.Contains(kOwn, kData.PublicEngines);
        Assert.Equal(50000f, kOwn.Price);
        Assert.Equal(EngineLicense.Projectbased, kOwn.License);
        string sScreen = play("show \"Law Canvas/Notary/Engines/List\"");
        Assert.Contains("List/Own Engine/m_kPrice: $ 50,000.00", sScreen);
        Assert.Contains("List/Own Engine/m_kLicense: Project-based licence", sScreen);
        Assert.DoesNotContain(kPublic.Name, sScreen);

        play("call CbxEngine SelectItem 1", "call CbxLicense SelectItem 1", "call Scripts onBtnNotaryEngineSell False");
        Assert.EndsWith("You are already selling this engine!", kData.MessageLog.Last());
        Assert.Single(kData.PublicEngines, o => o == kOwn);

        play("call Scripts onScrollNotaryEngine " + quoted("Own Engine"), "call Scripts onBtnNotaryEngineSell True");
        Assert.DoesNotContain(kOwn, kData.PublicEngines);
        Assert.Contains(kOwn, kData.Engines);
        Assert.DoesNotContain("Own Engine", play("show \"Law Canvas/Notary/Engines/List\""));
    }

    [Fact]
    public void TheLawyerListsTheOffersSignsACommissionForItsAdvanceAndRenegotiatesUntilTheMoodRunsOut()
    {
        enterLaw(2);
        GameData kData = GameData.Instance;
        foreach (int nTab in new[] { 2, 3, 1 })
        {
            string sList = play("call Scripts onBtnLawyerClick " + nTab, "show \"Law Canvas/Lawyer/List\"");
            foreach (Contract k in kData.Contracts)
            {
                bool bListed = (int)k.eType == nTab || (nTab == 1 && k.eType == ContractType.PublisherJob);
                Assert.Equal(bListed, sList.Contains("List/" + k.sContractName + "/"));
            }
        }

        // my contracts: none signed yet, so no list and no contract's details
        string sScreen = play("wait 0.5", "call Scripts onBtnLawyerSignedClick", "wait 0.5", "show \"Law Canvas/Lawyer\"");
        Assert.Contains("Lawyer/Header: My contracts", sScreen);
        Assert.DoesNotContain("List/", sScreen);
        Assert.DoesNotContain("Details/Name:", sScreen);
        play("call Scripts onBtnLawyerSignedClick", "wait 0.5");

        // a commissioned job pays its first milestone when signed
        Contract kJob = kData.Contracts.First(o => o.eType == ContractType.PublisherJob);
        sScreen = play("call Scripts onScrollLawyerClick " + quoted(kJob.sContractName), "show \"Law Canvas/Lawyer/Details\"");
        Assert.Contains("Details/Name: " + kJob.sContractName + "  >>> commissioned work <<<", sScreen);
        play("call Scripts onBtnLawyerSign");
        Assert.True(kJob.bSigned);
        Assert.Equal(275000m + (decimal)kJob.fPenalty, kData.CorporateAccount);
        Assert.Equal(kJob.fPenalty, kData.BalanceSheets.Last().IncomePublisherJob);
        Assert.DoesNotContain("List/" + kJob.sContractName + "/", play("show \"Law Canvas/Lawyer/List\""));

        // renegotiating: the share rises, quality and purchase fall, the mood sinks until the publisher leaves
        Contract kOffer = kData.Contracts.First(o => o.eType == ContractType.Publisher);
        play("call Scripts onScrollLawyerClick " + quoted(kOffer.sContractName));
        float fShare = kOffer.fShare, fQuality = kOffer.fQuality, fPurchase = kOffer.fPurchase;
        play("call Scripts onBtnLawyerRenegotiate", "wait 0.5");
        Assert.True(kOffer.fShare >= fShare && kOffer.fQuality <= fQuality && kOffer.fPurchase <= fPurchase);
        Assert.True(kOffer.fMood < 1f);
        if (kData.Contracts.Contains(kOffer)) // a big first step can use up the whole mood at once
            Assert.Contains("Details/Share: % " + (kOffer.fShare * 100).ToString("0.00"), play("show \"Law Canvas/Lawyer/Details\""));
        for (int i = 0; i < 60 && kData.Contracts.Contains(kOffer); i++)
        {
            if (kOffer.fQuality <= 0.25f) kOffer.fQuality = 0.5f;
            play("call Scripts onScrollLawyerClick " + quoted(kOffer.sContractName), "call Scripts onBtnLawyerRenegotiate");
        }
        Assert.DoesNotContain(kOffer, kData.Contracts);
        Assert.DoesNotContain("List/" + kOffer.sContractName + "/", play("show \"Law Canvas/Lawyer/List\""));

        // nothing left to offer: a contract at the lowest quality is not renegotiated
        Contract kLow = kData.Contracts.First(o => o.eType == ContractType.Publisher && !o.bSigned);
        kLow.fQuality = 0.25f;
        play("call Scripts onScrollLawyerClick " + quoted(kLow.sContractName), "call Scripts onBtnLawyerRenegotiate");
        Assert.Equal(1f, kLow.fMood);
        Assert.EndsWith("You have nothing left to offer!", kData.MessageLog.Last());

    }

    [Fact]
    public void AFinishedGameGoesToAPublisherOnlyAtTheContractsQualityAndBooksItsPurchase()
    {
        enterLaw(2);
        GameData kData = GameData.Instance;
        Contract kContract = kData.Contracts.First(o => o.eType == ContractType.Publisher);
        kContract.fQuality = 0.5f;
        Game kGame = game("Space Duel", kContract, State.Released);
        play("call Scripts onScrollLawyerClick " + quoted(kContract.sContractName), "call Scripts onBtnLawyerSign",
            "call Scripts onBtnLawyerSignedClick", "call Scripts onScrollLawyerClick " + quoted(kContract.sContractName), "wait 0.5");
        ComboBox kGames = comboBox("CbxGames");
        Assert.Equal(new[] { "No game selected", "Space Duel" }, kGames.Items.Select(o => o.Caption));

        setQuality(kGame, kContract.fQuality * 100 - 1);
        play("call CbxGames SelectItem 1", "call Scripts onBtnLawyerPublishGame");
        Assert.Equal(State.Released, kGame.State);
        Assert.Equal(275000m, kData.CorporateAccount);
        Assert.EndsWith("does not meet the quality requirements of the contract!", kData.MessageLog.Last());

        // a game rated below one half costs reputation
        setQuality(kGame, kContract.fQuality * 100 + 1);
        kData.Reputation = 0.5f;
        play("call Scripts onBtnLawyerPublishGame");
        Assert.Equal(State.Published, kGame.State);
        Assert.Equal(0.5f + kGame.calculateGameRating() - 0.5f, kData.Reputation, 4);
        Assert.Same(kContract, kGame.Publisher);
        Assert.DoesNotContain(kContract, kData.Contracts);
        float fIncome = kGame.fIncomeContract;
        Assert.InRange(fIncome, 5f * kContract.fPurchase * kContract.fShare, 20f * kContract.fPurchase * kContract.fShare);
        Assert.Equal(fIncome, kData.BalanceSheets.Last().IncomePublisher);
        Assert.Equal(275000.0, (double)kData.CorporateAccount - fIncome, 0);
    }

    [Fact]
    public void ACommissionIsDeliveredByItsConceptAndThenByTheFinishedGame()
    {
        enterLaw(2);
        GameData kData = GameData.Instance;
        Contract kJob = kData.Contracts.First(o => o.eType == ContractType.PublisherJob);
        play("call Scripts onScrollLawyerClick " + quoted(kJob.sContractName), "call Scripts onBtnLawyerSign");
        Game kGame = game("Commissioned", kJob, State.Pattern);
        decimal dSigned = kData.CorporateAccount;

        play("call Scripts onBtnLawyerSignedClick", "call Scripts onScrollLawyerClick " + quoted(kJob.sContractName), "wait 0.5");
        Assert.True(GameObject.Find("Law Canvas/Lawyer/Job") != null);
        Assert.False(comboBox("CbxJobGames").Interactable);
        play("call Scripts onBtnLawyerPublishJobMilestone");
        Assert.EndsWith("Please select a concept from the drop-down menu!", kData.MessageLog.Last());
        play("call CbxMilestone SelectItem 1", "call Scripts onBtnLawyerPublishJobMilestone", "wait 0.5");
        Assert.Equal("Commissioned", kJob.sMilestone);
        Assert.Equal(dSigned + (decimal)(kJob.fPenalty * 1.5f), kData.CorporateAccount);
        Assert.False(comboBox("CbxMilestone").Interactable);

        // the game is finished: submitted below the contract's quality it is refused, at it the job is done
        kGame.State = State.Released;
        setQuality(kGame, kJob.fQuality * 100 - 1);
        play("call Scripts onScrollLawyerClick " + quoted(kJob.sContractName), "wait 0.5", "call CbxJobGames SelectItem 1", "call Scripts onBtnLawyerPublishJobGame");
        Assert.Equal(State.Released, kGame.State);
        setQuality(kGame, kJob.fQuality * 100 + 1);
        play("call Scripts onBtnLawyerPublishJobGame");
        Assert.Equal(State.Sold, kGame.State);
        Assert.Same(kJob, kGame.Publisher);
        Assert.DoesNotContain(kJob, kData.Contracts);
        Assert.Equal(dSigned + (decimal)(kJob.fPenalty * 1.5f) + (decimal)(kJob.fPenalty * 2.5f), kData.CorporateAccount);
        Assert.Equal(kJob.fPenalty * 5f, kData.BalanceSheets.Last().IncomePublisherJob);
    }
}
