using System.Linq;
using UnityEngine;
using Xunit;

// GameData and Timeline: a new world and the calendar's months.
public class StateTests
{
    // StartScene (GameManager, Sound, Initializer) and a new endless game of 1980 on it
    static GameManager newWorld()
    {
        Commands.boot();
        Timeline.Instance = new Timeline(1980);
        GameData.Instance.Difficulty = Difficulty.Easy;
        GameData.Instance.CompanyName = "Test Games";
        GameData.Instance.initGame();
        Tools.findGameObject<GameManager>("GameManager").checkForFirstReleases();   // due with the game's first scene
        GameData.Instance.CorporateAccount = 275000;
        return Tools.findGameObject<GameManager>("GameManager");
    }

    [Fact]
    public void ANewWorldHoldsTheJobMarketCompaniesSharesContractsEnginesLicencesAndPlatforms()
    {
        GameManager kGameManager = newWorld();
        GameData kData = GameData.Instance;

        Assert.Equal(1980, kData.StartDate.SaveData.Year);
        Assert.Equal(6, kData.AvailableProgrammer.Count);
        Assert.Equal(9, kData.AdditionalAvailableSoundDesigner.Count);
        // 1 to 5 stars a skill; quality and speed together within the position's maximum + 2, as the office's training counts
        Assert.All(kData.AvailableGraphicArtists.Concat(kData.AdditionalAvailableProgrammer), o => {
            Assert.InRange(o.Quality, 1, 5); Assert.InRange(o.Speed, 1, 5); Assert.InRange(o.Quality + o.Speed, 2, o.GetMaxStars(o.Position) + 2); });

        Assert.Contains(kData.Companies, o => o.IsEnemy);
        Assert.Contains(kData.Companies, o => !o.IsEnemy);
        Assert.Contains(kData.Financials, o => o.Type == FinancialType.Share && o.MaxShareOwnable > 0);
        foreach (ContractType eType in new[] { ContractType.Publisher, ContractType.Distributor, ContractType.Online, ContractType.PublisherJob })
            Assert.Contains(kData.Contracts, o => o.eType == eType && !o.bSigned && o.fQuality > 0.25f && o.fShare >= 0.05f);
        Assert.Contains(kData.PublicEngines, o => o.State == State.Released && !o.SelfDevelopment && o.Price > 0);
        Assert.NotEmpty(kData.Licenses);
        Assert.Single(kData.BalanceSheets);

        // Pc 1 (1977) and Console 1 (1977) are on the market in January 1980
        Assert.Contains("1", kGameManager.Pc.m_asReleasedPlatforms);
        Assert.Contains("1", kGameManager.Console.m_asReleasedPlatforms);
    }

    [Fact]
    public void AtSpeedOneTheDatePassesTheMonthEndAndNewMonthAddsOneBalanceSheet()
    {
        // a new endless game of 1980, in the Office, where GameManager drives the calendar frame by frame
        Player.newEndlessGame("call GameSettings onStart", "call Map onOffice");
        Assert.Equal(0, Timeline.Instance.Speed);   // a new calendar is paused
        Assert.Single(GameData.Instance.BalanceSheets);

        Player.play("call Hud onPauseGame");
        Assert.Equal(1, Timeline.Instance.Speed);
        Player.play("wait 40");

        Assert.Equal(2, Timeline.Instance.Month);
        Assert.InRange(Timeline.Instance.Day, 5, 15);
        Assert.Equal(2, GameData.Instance.BalanceSheets.Count);
        Assert.Equal(2, GameData.Instance.BalanceSheets.Last().Month);
        Assert.Equal(1980, GameData.Instance.BalanceSheets.Last().Year);
    }
}
