using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// StartScene as the start builds it (the splash, the options, the credits, quitting and a new endless game), played with the start's typed commands.
public class MenuTests
{
    static void boot()
    {
        PlayerPrefs.DeleteAll();
        Commands.boot();
    }

    [Fact]
    public void TheSplashFadesIntoTheMainMenuWithMusicAndVersion()
    {
        boot();
        Splash kSplash = Object.FindObjectOfType<Splash>();
        Assert.Null(GameObject.Find("Main Menu Panel"));

        string sScreen = play("wait 12", "show");

        Assert.False(kSplash.m_kImage3.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Main Menu Panel"));
        Assert.Contains("Main Menu Panel/Version: v. 1.0.6", sScreen);
        Assert.Contains("GoMainMenu/BtnEndless: Endless", sScreen);
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        Assert.Equal("Menu-Music", kGameManager.m_sActiveMusic);
        Assert.True(kGameManager.Sound.isSoundPlaying());

        // a key skips the splash
        boot();
        play("key Escape");
        Assert.NotNull(GameObject.Find("Main Menu Panel"));
        Assert.False(kSplash.m_kImage1.gameObject.activeSelf);
    }

    [Fact]
    public void OptionsSetGameDataKeepTheVolumesAndChangeTheTexts()
    {
        boot();
        play("key Space", "call MainMenuScripts onShowSubPanel 0", "call MainMenuScripts onShowOptions",
            "call Currency SelectItem 1", "toggle HelpSystem", "call MainMenuScripts onHelpSystem",
            "toggle AllMessages", "call MainMenuScripts onAllMessages",
            "type SFX 0.8", "call MainMenuScripts onSfxSliderChanged", "type Music 0.3", "call MainMenuScripts onMusicSliderChanged");

        Assert.Equal("€", GameData.Instance.Monetary);
        Assert.False(GameData.Instance.HelpSystem);
        Assert.Equal(InformationMessageStop.All, GameData.Instance.InformationMessageStop);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("SfxVolume"), 3);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume"), 3);
        Assert.Equal(0.3f, GameData.Instance.MusicVolume, 3);

        string sEnglish = play("show Options");
        play("call Language SelectItem 1");
        Assert.Equal(1, GameData.Instance.Language);
        Assert.Contains("Options/SfxLabel: SFX", sEnglish);
        Assert.Contains("Options/LanguageLabel: Textsprache", play("show Options"));
        Assert.Contains("GoMainMenu/BtnQuit: Beenden", play("show GoMainMenu"));
    }

    [Fact]
    public void CreditsFillAndScrollAndQuitAsksFirst()
    {
        boot();
        play("key Return", "call MainMenuScripts onCredits", "wait 2");
        Transform kCredits = GameObject.Find("Credits").transform;
        Assert.InRange(kCredits.position.y, -0.9f, 0f);
        Assert.Contains("Credits/Line1: Alex Brenner", play("show Credits"));

        play("wait 8");
        Assert.Null(GameObject.Find("Credits"));
        Assert.NotNull(GameObject.Find("Chars"));

        play("call MainMenuScripts onShowSubPanel 1", "call MainMenuScripts onNoQuitGame");
        Assert.Null(GameObject.Find("Quit"));
        Assert.False(Commands.Quit);
        play("call MainMenuScripts onShowSubPanel 1", "call MainMenuScripts onYesQuitGame");
        Assert.True(Commands.Quit);
    }

    static void newEndlessGame(string sDifficulty, string sName)
    {
        boot();
        play("key Space", "call MainMenuScripts onShowGamePanel 2", "call MainMenuScripts onBtnGameMenu_New",
            "call GameSettings onNextLogo", "call GameSettings onNextCharacter", "call GameSettings " + sDifficulty,
            "type CompanyName " + sName);
    }

    [Fact]
    public void ANewEndlessGameOpensTheOfficeWithTheMoneyOfItsDifficulty()
    {
        newEndlessGame("onHardDifficulty", "Pixel Forge");
        Assert.Null(GameObject.Find("Character0"));
        Assert.NotNull(GameObject.Find("Character1"));
        play("call GameSettings onStartYear 1", "call GameSettings onStart");

        Assert.Equal("Office", Application.loadedLevelName);
        Assert.Equal(125000m, GameData.Instance.CorporateAccount);
        Assert.Equal("Pixel Forge", GameData.Instance.CompanyName);
        Assert.Equal(1, GameData.Instance.Logo);
        Assert.Equal(1, GameData.Instance.Character);
        Assert.Equal(1980, Timeline.Instance.Year);
        // the new world: job market, companies, shares, contracts, engines, licences and the systems on the market
        GameData kData = GameData.Instance;
        Assert.Equal(1980, kData.StartDate.SaveData.Year);
        Assert.Equal(6, kData.AvailableProgrammer.Count);
        Assert.Equal(9, kData.AdditionalAvailableSoundDesigner.Count);
        // 1 to 5 stars a skill; quality and speed together within the position's maximum + 2, as the office's training counts
        Assert.All(kData.AvailableGraphicArtists.Concat(kData.AdditionalAvailableProgrammer), o => {
            Assert.InRange(o.Quality, 1, 5); Assert.InRange(o.Speed, 1, 5); Assert.InRange(o.Quality + o.Speed, 2, o.GetMaxStars(o.Position) + 2); });
        Assert.Contains(kData.Companies, k => k.IsEnemy);
        Assert.Contains(kData.Companies, o => !o.IsEnemy);
        Assert.Contains(kData.Financials, o => o.Type == FinancialType.Share && o.MaxShareOwnable > 0);
        foreach (ContractType eType in new[] { ContractType.Publisher, ContractType.Distributor, ContractType.Online, ContractType.PublisherJob })
            Assert.Contains(kData.Contracts, o => o.eType == eType && !o.bSigned && o.fQuality > 0.25f && o.fShare >= 0.05f);
        Assert.Contains(kData.PublicEngines, o => o.State == State.Released && !o.SelfDevelopment && o.Price > 0);
        Assert.NotEmpty(kData.Licenses);
        Assert.Single(kData.BalanceSheets);
        // Pc 1 (1977) and Console 1 (1977) are on the market in January 1980
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        Assert.Contains("1", kGameManager.Pc.m_asReleasedPlatforms);
        Assert.Contains("1", kGameManager.Console.m_asReleasedPlatforms);
        Assert.Contains("m_kMoneyText: $ 125,000", play("show Hud"));
        // the menu's loading screen and background are gone, its Status is empty
        Assert.Equal(string.Empty, play("show \"Menu Canvas\""));
        Assert.Null(GameObject.Find("LoadingScreen") ?? GameObject.Find("SubMenuBackground"));

        // a blank name takes the placeholder's name
        Player.newEndlessGame("type CompanyName \"   \"");
        string sPlaceholder = ((Text)GameObject.Find("CompanyName").GetComponent<InputField>().placeholder).text;
        play("call GameSettings onStart");
        Assert.Equal(sPlaceholder, GameData.Instance.CompanyName);
        Assert.NotEmpty(sPlaceholder);
    }
}
