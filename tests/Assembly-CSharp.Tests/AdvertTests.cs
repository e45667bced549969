using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

// The advertising agency, reached through the map, played with the start's typed commands.
public class AdvertTests
{
    const string A = "\"Advert Canvas/Advert";

    // a new endless game (easy: 275000) in the agency, its advert panel open; 1995 is a start year once a game reached it
    static void agency(bool b1995)
    {
        if (b1995) newGameIn(1995, 3);
        else newGame(0);
        play("call Map onAdvertisingAgency", "call Scripts onEnterAdverticingAgency");
    }

    [Fact]
    public void AdvertsTradeFairAndPRTourAreBookedPaidAndCancelledAndTheAnalysisListsTheCompetitors()
    {
        try
        {
            agency(true);
            GameData kData = GameData.Instance;

            // company advert: the trade magazine campaign for 3 months (5 % less a month for each month more)
            string sCompany = play("call " + A + "/Company/Option1\" increaseMonths", "call " + A + "/Company/Option1\" increaseMonths",
                "call Scripts onBtnCompanyMarketingNew", "show " + A + "/Company\"");
            MarketingOption kBooking = Assert.Single(kData.MarketingOptions);
            Assert.True(kBooking.getCompany());
            Assert.Equal(2, kBooking.getID());
            Assert.Equal(3, kBooking.getRuntime());
            Assert.Equal(264170m, kData.CorporateAccount);
            Assert.Equal(10830f, kData.BalanceSheets.Last().OutgoingsMarketing);
            Assert.Contains("Company/Option1/kBooked: BOOKED", sCompany);
            Assert.Contains("Company/TotalCosts: $ 10,830.00", sCompany);
            Assert.Contains("Company/Start: 01.02.1995", sCompany);

            // cancelled on 1 January: the 4 months of 30 days to 1 May at half the monthly price come back
            play("call Scripts onBtnCompanyMarketingCancel");
            Assert.Empty(kData.MarketingOptions);
            Assert.Equal(271390m, kData.CorporateAccount);
            Assert.Contains(kData.MessageLog, s => s.EndsWith("you get $ 7,220.00 back."));

            // product advert for a released box (the production's Box, built here in its released state)
            Box kBox = new Box(0.5f) { sBoxName = "Space Race", eState = ProductionState.Released, bRelease = true };
            kData.Boxes.Add(kBox);
            play("call Scripts onBtnAdvert 1");
            GameObject.Find("Product/Boxes/List").GetComponentsInChildren<ListButton>().Single(k => k.m_kNameLabel.text == "Space Race").m_kButton.OnPointerClick(null);
            string sProduct = play("toggle " + A + "/Product/Option1/kToggle\"", "call Scripts onBtnProductMarketingNew", "show " + A + "/Product\"");
            kBooking = Assert.Single(kData.MarketingOptions);
            Assert.False(kBooking.getCompany());
            Assert.Same(kBox, kBooking.getProduct());
            Assert.Equal(3, kBooking.getID());
            Assert.Equal(12000f, kBox.CostsMarketing);
            Assert.Equal(259390m, kData.CorporateAccount);
            Assert.Contains("Product/Option1/kHeader: Radio spot", sProduct);
            Assert.Contains("Product/Option1/kBooked: BOOKED", sProduct);
            play("call Scripts onBtnProductMarketingCancel");
            Assert.Empty(kData.MarketingOptions);
            Assert.Equal(265390m, kData.CorporateAccount);

            // trade fair: a medium stand in the USA, cancelled for half its price
            string sFair = play("call Scripts onBtnAdvert 2", "call Scripts onTradefairSlider 1", "wait 1", "call Scripts onBtnTradefairNew", "show " + A + "/Tradefair\"");
            Assert.False(Tools.findGameObject<Advert>("Scripts").m_kDisbaledPanel.activeSelf);
            Tradefair kFair = Assert.Single(kData.Tradefair);
            Assert.Equal(TradefairCountry.USA, kFair.eTradefairCountry);
            Assert.Equal(TradefairStandSize.Medium, kFair.eStandSize);
            Assert.Equal(115390m, kData.CorporateAccount);
            Assert.Contains("Tradefair/Price: $ 150,000.00", sFair);
            Assert.Contains("Tradefair/Period: 10.05.1995 - 24.05.1995", sFair);
            play("call Scripts onBtnTradefairCancel");
            Assert.Empty(kData.Tradefair);
            Assert.Equal(190390m, kData.CorporateAccount);

            // PR tour: the national tour from next month
            string sPR = play("call Scripts onBtnAdvert 3", "call Scripts showPRTour 1", "call Scripts onBookPR", "show " + A + "/PRTour\"");
            Assert.Equal(1, kData.PRID);
            Assert.Equal(new System.DateTime(1995, 2, 1), kData.PR.SaveData);
            Assert.Contains("PRTour/National/Price: BOOKED", sPR);
            Assert.Contains("PRTour/Content0: 40,000 persons", sPR);
            Assert.Contains("PRTour/Content1: $ 75,000.00", sPR);

            // market analysis: each competitor with its popularity
            string sAnalysis = play("call Scripts onBtnAdvert 4", "show " + A + "/Analysis\"");
            MarketAnalysisEntry[] akEntries = GameObject.Find("Analysis/Competitors").GetComponentsInChildren<MarketAnalysisEntry>();
            Company[] akEnemies = kData.Companies.Where(k => k.IsEnemy).ToArray();
            Assert.Equal(akEnemies.Length, akEntries.Length);
            for (int i = 0; i < akEnemies.Length; i++)
            {
                Assert.Contains("Competitors/" + akEnemies[i].LongName + "/kLbCompanyName: " + akEnemies[i].LongName, sAnalysis);
                float fExpected = akEnemies[i].Reputation > 0f ? 0.25f + akEnemies[i].Reputation * 0.75f : (akEnemies[i].Reputation + 1f) * 0.25f;
                Assert.Equal(fExpected, akEntries[i].kImgCompanyPopularity.fillAmount, 4);
            }

            // back through the map: the Hud shows the account
            Assert.Contains("m_kMoneyText: $ 190,390", play("call Scripts onBack", "call Scripts onBack", "call Map onAdvertisingAgency", "show Hud"));

            // February's tour is paid at its end and reaches its 40,000 persons: 1 % of reputation each 20,000; -0.5 % a month
            kData.Reputation = 0.5f;
            play("call Hud onPauseGame", "key LeftControl+Alpha4");
            for (int i = 0; i < 20 && Timeline.Instance.Month < 3; i++)
                play("wait 2", "call Hud onHideMiddleNote", "key Mouse0", "key LeftControl+Alpha4");
            Assert.Equal(75000f, kData.BalanceSheets.Sum(o => o.OutgoingsPR));
            Assert.Equal(0.5f - 0.01f + 0.02f, kData.Reputation, 3);
        }
        finally
        {
            File.Delete("startData.gt2s");
        }
    }

    [Fact]
    public void FairAndPRWaitFor1995AndAContractCanBeNeitherBookedWithoutMoneyNorCancelledInItsLastMonth()
    {
        agency(false);
        GameData kData = GameData.Instance;
        GameObject goDisabled = Tools.findGameObject<Advert>("Scripts").m_kDisbaledPanel;

        play("call Scripts onBtnAdvert 2");
        Assert.True(goDisabled.activeSelf);
        Assert.Contains(kData.MessageLog, s => s.EndsWith(";The trade fair is only available from 1995 onwards!"));
        play("call Scripts onBtnAdvert 3");
        Assert.True(goDisabled.activeSelf);
        Assert.Contains(kData.MessageLog, s => s.EndsWith(";The PR tour is only available from 1995 onwards!"));

        // too little money for the newspaper advert
        play("call Scripts onBtnAdvert 0");
        kData.CorporateAccount = 2000;
        play("call Scripts onBtnCompanyMarketingNew");
        Assert.Empty(kData.MarketingOptions);
        Assert.Equal(2000m, kData.CorporateAccount);
        Assert.Contains(kData.MessageLog, s => s.EndsWith(";For this advertising contract you don't have enough money!"));

        // a month's contract booked in January runs in February: then it can't be cancelled
        kData.CorporateAccount = 275000;
        play("call Scripts onBtnCompanyMarketingNew", "call Hud onPauseGame", "wait 35", "call Hud onPauseGame");
        Assert.Equal(2, Timeline.Instance.Month);
        string sCompany = play("call Scripts onBtnCompanyMarketingCancel", "show " + A + "/Company\"");
        Assert.Single(kData.MarketingOptions);
        Assert.Contains("Company/Option0/kBooked: BOOKED", sCompany);
        Assert.Contains(kData.MessageLog, s => s.EndsWith("You can't cancel the contract anymore!"));
    }
}
