using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The trade fair and the university, reached through the map, played with the start's typed commands.
public class FairUniversityTests
{
    const string T = "\"Tradefair Canvas/Tradefair\"";
    const string K = "\"University Canvas/Kiosk\"";

    [Fact]
    public void AtTheBookedFairTheOptionsAreOrderedForTheirCostsAndAfterItTheGameReturnsToTheOffice()
    {
        try
        {
            GameData kData = newGameIn(1995, 3);   // easy: 275,000 on 1 January 1995, the map shown

            // a medium stand at the USA fair, booked at the agency; then in the office at full speed to 14 May
            play("call Map onAdvertisingAgency", "call Scripts onEnterAdverticingAgency", "call Scripts onBtnAdvert 2",
                "call Scripts onTradefairSlider 1", "wait 1", "call Scripts onBtnTradefairNew", "call Scripts onBack");
            Assert.Equal(125000m, kData.CorporateAccount);
            play("call Map onOffice", "call Hud onChangeSpeed", "call Hud onChangeSpeed", "call Hud onChangeSpeed", "wait 33", "call Hud onPauseGame", "call Scripts onBack");
            Assert.Equal(new System.DateTime(1995, 5, 14), Timeline.Instance.Time.Date);
            Assert.True(Tools.findGameObject<Map>("Map").kTradefairUSA.gameObject.activeSelf);

            play("call Map onTradefair");
            Assert.Equal("Exhibition", Application.loadedLevelName);
            Assert.True(GameObject.Find("Booth/Medium").activeSelf);
            Assert.Null(GameObject.Find("Booth/Small"));
            Assert.Null(GameObject.Find("Booth/Merchandise"));

            // the stand's panel opens on the merchandise: medium quality ordered
            string sStand = play("call Scripts onTradefairStand", "call Scripts onChangeQuality 2", "show " + T);
            Assert.Contains("Tradefair/Tradefair: USA 1995", sStand);
            Assert.Contains("Tradefair/Period: 10.05.1995 - 24.05.1995", sStand);
            Assert.Contains("Tradefair/Quality: T-shirts and posters of your games", sStand);
            Assert.Contains("Tradefair/Costs: $ 15,000.00", sStand);
            Assert.Contains("Tradefair/Effect: + Reputation + Sales", sStand);
            decimal dBefore = kData.CorporateAccount;
            play("call Scripts onOrder");
            Tradefair kFair = Assert.Single(kData.Tradefair);
            Assert.Equal(TradefairQuality.Mid, kFair.eMerchandise);
            Assert.Equal(dBefore - 15000m, kData.CorporateAccount);
            Assert.Equal(15000f, kData.BalanceSheets.Last().OutgoingsMarketing);
            Assert.True(GameObject.Find("Booth/Merchandise").activeSelf);
            Assert.False(GameObject.Find("Scripts").GetComponent<ExhibitionGUIHelper>().kBtnOrder.interactable);

            // the superior hostesses: too dear with 40,000, ordered with the money back
            kData.CorporateAccount = 40000;
            play("call Scripts onTradefairOptions 2", "call Scripts onChangeQuality 3", "call Scripts onOrder");
            Assert.Equal(TradefairQuality.None, kFair.eHostess);
            Assert.Equal(40000m, kData.CorporateAccount);
            Assert.Contains(kData.MessageLog, s => s.EndsWith(";You don't have enough money to afford this promotion!"));
            kData.CorporateAccount = 110000;
            string sHostess = play("call Scripts onOrder", "show " + T);
            Assert.Equal(TradefairQuality.High, kFair.eHostess);
            Assert.Equal(TradefairQuality.None, kFair.eContest);
            Assert.Equal(65000m, kData.CorporateAccount);
            Assert.Contains("Tradefair/Quality: A whole team of hostesses in costumes of your heroes", sHostess);
            Assert.True(GameObject.Find("Booth/Hostesses").activeSelf);

            // the fair's last day passes at the stand: the office
            play("call Scripts onBack", "call Hud onPauseGame", "wait 3");
            Assert.Equal("Office", Application.loadedLevelName);
            Assert.Equal(5, Timeline.Instance.Month);
        }
        finally
        {
            File.Delete("startData.gt2s");
        }
    }

    [Fact]
    public void TheUniversityBoardHiresByDisciplineAndTheKioskSellsTheMagazines()
    {
        try
        {
            GameData kData = newGameIn(1995, 3);   // easy: 275,000 on 1 January 1995, the map shown
            play("call Map onUniversity");
            Assert.Equal("University", Application.loadedLevelName);

            // the board pages through the disciplines, both ways round
            Employee[] akProgrammers = kData.AvailableProgrammer.ToArray();
            string sBoard = play("call University onEmployeeBoard", "show \"University Canvas/EmployeeBoard\"");
            Assert.Contains("EmployeeBoard/Headline: Programmer", sBoard);
            Assert.Contains("EmployeeBoard/Employee5/Name: " + akProgrammers[5].Name, sBoard);
            Assert.Contains("EmployeeBoard/Headline: Sound Designer", play("call University onChangeEmployeeBoard -1", "show \"University Canvas/EmployeeBoard\""));
            Assert.Contains("EmployeeBoard/Employee0/Name: " + kData.AvailableProgrammer[0].Name, play("call University onChangeEmployeeBoard 1", "show \"University Canvas/EmployeeBoard\""));

            // a project-based programmer's wage is paid when he is hired: refused without the money
            Employee kHired = akProgrammers[1];
            kHired.Contract = EmployeeContract.Projectbased;
            kData.CorporateAccount = (decimal)kHired.Wage - 1;
            play("call University onEmployee 1");
            Assert.DoesNotContain(kHired, kData.Programmers);
            Assert.Contains(kData.MessageLog, s => s.EndsWith(";You do not have enough money to hire this employee!"));
            kData.CorporateAccount = 275000;
            kData.Reputation = 0.5f;
            play("call University onEmployee 1");
            Assert.Contains(kHired, kData.Programmers);
            Assert.DoesNotContain(kHired, kData.AvailableProgrammer);
            Assert.Equal(275000m - (decimal)kHired.Wage, kData.CorporateAccount);
            Assert.Equal(kHired.Wage, kData.BalanceSheets.Last().OutgoingsPersonal);
            Assert.Equal(1995, kHired.YearOfHiring);
            Assert.Equal(0.51f, kData.Reputation, 4);
            Assert.DoesNotContain("Employee1/Name", play("show \"University Canvas/EmployeeBoard\""));

            // the kiosk: the market magazine with this year's genres and platforms, then a genre's details
            play("call University onBack", "call University on3dObject 0");
            string sMarket = play("call University onBtnMagazineMarket", "wait 1", "call University onBtnGenre 4", "show " + K);
            Assert.Equal(275000m - (decimal)kHired.Wage - 20, kData.CorporateAccount);
            Assert.Contains("Market/Genre0/kTitle: First-person shooter", sMarket);
            Assert.Contains("Market/Platforms/GoMagazine(Clone)/kTitle: PC", sMarket);
            Assert.Contains("GenreDetail/Header: Adventure", sMarket);
            MagazineEntry[] akGenres = GameObject.Find("University Helper").GetComponent<UniversityGuiHelper>().kGenreEntries;
            Assert.Equal(0.30f, akGenres[0].kProgress.fillAmount, 1);

            // the game magazine lists the released products: the own box of two genres first, then a competitor's game of 1995
            Box kBox = new Box(0.5f) { sBoxName = "Space Race (Apex II)", eState = ProductionState.Released, bRelease = true };
            kBox.akIncludedProducts.Add(new Game("Space Race") { Genre = Genre.Racer });
            kBox.akIncludedProducts.Add(new Game("Moon Race") { Genre = Genre.Sports });
            kData.Boxes.Add(kBox);
            kData.EnemyGames.Add(new EnemyProduct("Ludo Soft", "Star Quest", ArtificialIntelligence.Gamemaster, Genre.Adventure, 80f));
            string sBox = play("call University onBtnMagazineGame", "show " + K);
            Assert.Equal(275000m - (decimal)kHired.Wage - 40, kData.CorporateAccount);
            Assert.Contains("Games/List/0-0/m_kNameLabel: Space Race (Apex II)", sBox);
            Assert.Contains("Games/System: Apex II", sBox);
            Assert.Contains("Games/Genre: Various", sBox);
            GameObject.Find("Games/List/2-0").GetComponent<ListButton>().m_kButton.OnPointerClick(null);
            string sGames = play("show " + K);
            Assert.Contains("Games/Title: Star Quest", sGames);
            Assert.Contains("Games/Company: Ludo Soft", sGames);
            Assert.Contains("Games/Genre: Adventure", sGames);
            Assert.Contains("Games/Quality: % 80", sGames);
            Assert.Contains("Games/Feature0/Text: High resolution", sGames);
        }
        finally
        {
            File.Delete("startData.gt2s");
        }
    }
}
