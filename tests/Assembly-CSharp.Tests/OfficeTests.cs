using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The office's staff, research, statistics, balance sheet and message log: the Office scene of a new game of 1980, played with the start's typed commands.
public class OfficeTests
{
    static Office newGame()
    {
        newEndlessGame("call GameSettings onStart", "call Map onOffice");
        return Tools.findGameObject<Office>("Scripts");
    }

    // a click on the list row of that name under the parent
    static void click(string sParent, string sRow)
    {
        GameObject.Find(sParent).GetComponentsInChildren<ListButton>().First(k => k.m_kNameLabel.text == sRow).m_kButton.OnPointerClick(null);
    }

    [Fact]
    public void TheJobPortalHiresTheEmployeePanelTrainsPromotesAndDismissesAndTheConditionsAreKept()
    {
        Office kOffice = newGame();
        GameData kData = GameData.Instance;
        Employee[] akApplicants = kData.AdditionalAvailableProgrammer.Take(2).ToArray();
        foreach (Employee k in akApplicants) { k.Contract = EmployeeContract.Projectbased; k.Position = Position.Professional; k.Quality = 1; k.Speed = 1; }

        string sScreen = play("call Scripts onBtnPC", "call Scripts onBtn_BrowserChange 2", "show \"Office Canvas/PC/Jobportal\"");
        Assert.Contains("Jobportal/Employee0/Name: " + akApplicants[0].Name, sScreen);
        Assert.Equal(1, kOffice.m_nActivePCEmployeeID);

        // a project-based applicant is paid at once: refused without the money
        kData.CorporateAccount = akApplicants[0].Wage - 1;
        play("call Scripts onBtn_Jobportal_Employee 0");
        Assert.Empty(kData.Programmers);
        Assert.EndsWith(";" + Texts.Misc("160"), kData.MessageLog.Last());

        kData.CorporateAccount = 100000;
        play("call Scripts onBtn_Jobportal_Employee 0", "call Scripts onBtn_Jobportal_Employee 1");
        Assert.Equal(akApplicants, kData.Programmers);
        Assert.Equal(100000 - akApplicants[0].Wage - akApplicants[1].Wage, (int)kData.CorporateAccount);
        Assert.False(kOffice.GetComponent<OfficeGUIHelper>().kEmployeePCNodes[1].gameObject.activeSelf);

        // a quality seminar for the first one
        foreach (Employee k in akApplicants) k.Contract = EmployeeContract.Employee;
        play("call Scripts onBack", "call Scripts showEmployeePanel", "call Scripts onEducateEmployee", "call Scripts onAddQuality");
        Assert.Contains("PopUp/Text: " + akApplicants[0].Name + " attends a seminar", play("show \"Office Canvas/PopUp\""));
        play("call Scripts onPopUpOK False");
        Assert.EndsWith("/Q/" + akApplicants[0].Name, kData.Seminar.Keys.Single());
        Assert.True(akApplicants[0].InProject);
        Assert.Equal(1120f, kData.BalanceSheets.Last().OutgoingsPersonalAdditional);
        Assert.False(kOffice.kPanelPopUp.activeSelf);

        // the second one is promoted, then dismissed
        click("Office Canvas/Employee/List", akApplicants[1].Name);
        play("call Scripts onPromoteEmployee", "call Scripts onPopUpOK False");
        Assert.Equal(Position.Expert, akApplicants[1].Position);
        Assert.Contains("Details/Position: Expert Programmer", play("show \"Office Canvas/Employee\""));
        play("call Scripts onDismissEmployee");
        Assert.Equal(new[] { akApplicants[0] }, kData.Programmers);
        Assert.Contains(akApplicants[1].Name, kData.MessageLog.Last());
        decimal dAccount = kData.CorporateAccount;   // a second dismiss has no one to dismiss
        play("call Scripts onDismissEmployee");
        Assert.Equal(dAccount, kData.CorporateAccount);

        play("call Scripts onBack", "call Scripts onStartGeneralEmployeeSettings", "call Scripts onChangeWorkingType 2",
            "call Scripts onChangeWorkingHours 5", "call Scripts onChangeHolidays -30", "call Scripts onChangeWorkingBonus 3");
        Assert.Equal(2, kData.WorkingType);
        Assert.True(kData.WorkingBonus3);
        sScreen = play("show \"Office Canvas/Settings\"");
        Assert.Contains("WorkingHours/Value: 12", sScreen);
        Assert.Contains("Holidays/Value: 6", sScreen);
    }

    [Fact]
    public void ThePopUpSetsTheOfficesAnswersForEachStateAndForgetsThemOnReturn()
    {
        Office kOffice = newGame();
        OfficeGUIHelper kHelper = kOffice.GetComponent<OfficeGUIHelper>();
        Employee kEmployee = GameData.Instance.AdditionalAvailableProgrammer[0];
        kEmployee.Quality = 5;
        kEmployee.Speed = 1;

        kHelper.showPopUp(EmployeePopUpState.FullyEducated, kEmployee);
        Assert.True(kOffice.bPopUpBack);
        kHelper.showPopUp(EmployeePopUpState.Hire, kEmployee);
        Assert.True(kOffice.bHireHim);
        Assert.False(kOffice.bPopUpBack);
        kHelper.showPopUp(EmployeePopUpState.Promotion, kEmployee);
        Assert.True(kOffice.bPromoteHim);
        Assert.False(kOffice.bHireHim);

        // a skill at five stars can't be trained: OK only goes back
        kHelper.showPopUp(EmployeePopUpState.AddQuality, kEmployee);
        Assert.True(kOffice.bPopUpBack);
        kHelper.showPopUp(EmployeePopUpState.AddSpeed, kEmployee);
        Assert.False(kOffice.bPopUpBack);

        kHelper.showPopUp(EmployeePopUpState.Patch, null);
        Assert.True(kHelper.bPatchPopUp);
        Assert.True(kOffice.kPanelPopUp.activeSelf);
        kOffice.m_bCanLearn = true;
        kHelper.showPopUp(EmployeePopUpState.Return, null);
        Assert.False(kHelper.bPatchPopUp);
        Assert.False(kOffice.m_bCanLearn);
        Assert.False(kOffice.kPanelPopUp.activeSelf);
    }

    [Fact]
    public void AResearchStartsAloneATechnologyIsBoughtAndAFeatureNeedsItsTechnology()
    {
        newGame();
        GameData kData = GameData.Instance;

        play("call Scripts onStartResearch");
        click("Office Canvas/Research/Technologies", "2D graphics");
        play("call Scripts onBtn_ResearchStart");
        NewTechnology kTech = kData.Researched.Single();
        Assert.Equal("Graphic.1", kTech.ID);
        Assert.True(kTech.InResearch && !kTech.Own);
        Assert.Equal(Timeline.Instance.Time, kTech.ResearchStartDate);
        Assert.Contains("Research/State: In research until 31.01.1980", play("show \"Office Canvas/Research\""));
        Assert.Equal("2D graphics", Tools.findGameObject<Hud>("Hud").kResearchTechName.text);

        // one research at a time
        play("call Scripts onBtn_SelectTech 2");
        click("Office Canvas/Research/Technologies", "Joystick");
        play("call Scripts onBtn_ResearchStart");
        Assert.Single(kData.Researched);
        Assert.EndsWith(";A research is already running!", kData.MessageLog.Last());

        // bought for its price of January 1980 (24 months after its release: 3000 - 24 * 60), not without the money
        kData.CorporateAccount = 1000;
        play("call Scripts onBtn_ResearchBuy");
        Assert.Single(kData.Researched);
        kData.CorporateAccount = 10000;
        play("call Scripts onBtn_ResearchBuy");
        Assert.True(kData.Researched.Single(o => o.ID == "Control.1").Own);
        Assert.Equal(10000 - 1560, (int)kData.CorporateAccount);
        Assert.Equal(1560f, kData.BalanceSheets.Last().OutgoingsResearch);

        // a cancelled research is gone; a feature needs its technology and is then usable in the wizard
        play("call Scripts onBtn_SelectTech 1");
        click("Office Canvas/Research/Technologies", "2D graphics");
        click("Office Canvas/Research/Features", "Parallax scrolling");
        play("call Scripts onBtn_ResearchCancel", "call Scripts onBtn_ResearchStart");
        Assert.Equal(new[] { "Control.1" }, kData.Researched.Select(o => o.ID));
        click("Office Canvas/Research/Technologies", "2D graphics");
        play("call Scripts onBtn_ResearchBuy");
        click("Office Canvas/Research/Features", "Parallax scrolling");
        play("call Scripts onBtn_ResearchBuy");
        Assert.Contains(kData.Researched, o => o.ID == "Graphic.1+Graphic-1" && o.IsFeature && o.Own);
        NewTechnologyData kTechnology = Tools.findGameObject<GameManager>("GameManager").Technology;
        Assert.Equal(new[] { "Parallax scrolling" }, kTechnology.getAvailableFeatureNames(kTechnology.getTechnologyDataByID("Graphic.1")));
        Assert.Equal(10000 - 1560 - 2600 - 3000, (int)kData.CorporateAccount);
    }

    [Fact]
    public void StatisticsBalanceSheetAndMessageLogShowGameDatasFigures()
    {
        newGame();
        GameData kData = GameData.Instance;
        Engine kEngine = new Engine("Pixel Engine");
        kEngine.State = State.Released;
        kData.Engines.Add(kEngine);
        kData.BalanceSheets.Last().OutgoingsResearch = 1500;
        kData.BalanceSheets.Last().IncomeMisc = 250;
        kData.BalanceSheets.Add(new BalanceSheet(2, 1980) { OutgoingsResearch = 500 });
        kData.BalanceSheets.Add(new BalanceSheet(1, 1981) { OutgoingsResearch = 7 });
        kData.MessageLog.Add("02.01.1980;first");
        kData.MessageLog.Add("03.01.1980;second");

        string sScreen = play("call Scripts onBtnStatistics", "show \"Office Canvas/Statistics\"");
        Assert.Contains("Figure0: Products on the market: 0", sScreen);
        Assert.Contains("kLbProductName: Pixel Engine", sScreen);

        // the details of the second engine stay open on it when the first is deleted
        kData.Engines.Add(new Engine("Forge Engine") { State = State.Released });
        Assert.DoesNotContain("!", play("call Scripts onBack", "call Scripts onBtnStatistics", "click \"Office Canvas/Statistics/List/Forge Engine/kBtnOnEntry\"",
            "click \"Office Canvas/Statistics/List/Pixel Engine/kBtnRemove\""));
        Assert.Equal("Forge Engine", GameObject.Find("Office Canvas").GetComponentsInChildren<GameStatsEntryOverview>().Single(k => k.bDetailed).name);
        play("call Scripts onBack");
        Assert.Empty(GameObject.Find("Office Canvas").GetComponentsInChildren<GameStatsEntryOverview>(true));

        sScreen = play("call Scripts onBtnEndResult", "show \"Office Canvas/BalanceSheet\"");
        Assert.Contains("BalanceSheet/Year: 1980", sScreen);
        Assert.Contains("Outgoings/Row4: Research", sScreen);
        Assert.Contains("Outgoings/Sum4: $ 2,000.00", sScreen);
        Assert.Contains("Income/Total: $ 250.00", sScreen);
        Assert.DoesNotContain("Income/Row3", sScreen);   // server income from 2000 on
        play("call Scripts onBtnShowBalanceSheet -1");
        Assert.Equal(1980, Tools.findGameObject<OfficeGUIHelper>("Scripts").nBalanceActiveYear);

        sScreen = play("call Scripts onBack", "call Scripts onBtnMessageLog", "show \"Office Canvas/MessageLog\"");
        Assert.True(sScreen.IndexOf("03.01.1980  second") < sScreen.IndexOf("02.01.1980  first"));
    }
}
