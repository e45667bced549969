using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

// The Bank scene as the start builds it, reached through the map from the office, played with the typed commands.
public class BankTests
{
    // a new endless game (275,000 on the account), then the Bank
    static GameData enterBank()
    {
        newEndlessGame("call GameSettings onStart", "call Map onOffice", "call Map onBank");
        Assert.Equal("Bank", Application.loadedLevelName);
        return GameData.Instance;
    }

    static string popUpTitle()
    {
        return GameObject.Find("Bank Canvas/PopUp/Title").GetComponent<Text>().text;
    }

    static int count(FinancialType eType)
    {
        return GameData.Instance.Financials.Count(o => o.Type == eType);
    }

    [Fact]
    public void ALoanIsSteppedWithinItsLimitsListedAndRepaidEarlyWithHalfTheInterest()
    {
        GameData kData = enterBank();
        // a right click closes the pop-up without taking the loan
        play("call BankScripts onBtnFinances", "call BankScripts onBtnFinanceCreditNew", "call BankScripts onBtnFinanceCreditNew 2", "key Mouse1");
        Assert.Null(GameObject.Find("Bank Canvas/PopUp"));
        Assert.Contains("refused: Bank Canvas/PopUp/BtnOk is hidden", play("call BankScripts onBtnPopUpFinalize"));
        Assert.Equal(0, count(FinancialType.Credit));
        Assert.Equal(275000m, kData.CorporateAccount);

        play("call BankScripts onBtnFinanceCreditNew",
            "call BankScripts onBtnFinanceCreditNew 0", "call BankScripts onBtnFinanceCreditNew 2", "call BankScripts onBtnFinanceCreditNew 3");
        Assert.Contains("CreditPaybackContent: $ 958.00", play("show PopUp"));
        play("call BankScripts onBtnPopUpFinalize");

        FinancialItem kLoan = kData.Financials.Single(o => o.Type == FinancialType.Credit);
        Assert.Equal(new object[] { "Loan #1", 20000f, 2, 7.5f }, new object[] { kLoan.Name, kLoan.Value, kLoan.Runtime, kLoan.Rent });
        Assert.Equal(295000m, kData.CorporateAccount);
        string sList = play("show \"Bank Canvas/Finance/Credit\"");
        Assert.Contains("Credit/List/Loan #1/m_kValue: $ 20,000.00", sList);
        // outstanding: the 24 instalments of (20,000 + 3,000) / 24 still to pay
        Assert.Contains("Credit/List/Loan #1/m_kPaid: $ 23,000.00", sList);

        // the 24 instalments still to pay of (20,000 + 1,500) / 24: half of the interest is written off
        play("call BankScripts onClickCredit \"Loan #1\"");
        Assert.Equal(295000m - 21500m, kData.CorporateAccount);
        Assert.Equal(1500f, kData.BalanceSheets.Last().OutgoingsRent, 2);
        Assert.Equal(0, count(FinancialType.Credit));

        // at most 100,000 a loan and 250,000 together; then no new loan
        play("call BankScripts onBtnFinanceCreditNew");
        for (int i = 0; i < 12; i++) play("call BankScripts onBtnFinanceCreditNew 2");
        play("call BankScripts onBtnPopUpFinalize", "call BankScripts onBtnFinanceCreditNew");
        for (int i = 0; i < 12; i++) play("call BankScripts onBtnFinanceCreditNew 2");
        play("call BankScripts onBtnPopUpFinalize", "call BankScripts onBtnFinanceCreditNew");
        for (int i = 0; i < 12; i++) play("call BankScripts onBtnFinanceCreditNew 2");
        play("call BankScripts onBtnPopUpFinalize");
        Assert.Equal(new[] { 100000f, 100000f, 50000f }, kData.Financials.Where(o => o.Type == FinancialType.Credit).Select(o => o.Value));
        play("call BankScripts onBtnFinanceCreditNew", "call BankScripts onBtnPopUpFinalize");
        Assert.Equal(3, count(FinancialType.Credit));

        // and no sixth loan
        kData.Financials.RemoveAll(o => o.Type == FinancialType.Credit);
        for (int i = 0; i < 5; i++) play("call BankScripts onBtnFinanceCreditNew", "call BankScripts onBtnPopUpFinalize");
        Assert.Equal(5, count(FinancialType.Credit));
        play("call BankScripts onBtnFinanceCreditNew");
        Assert.Equal("Credit limit reached", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize");
        Assert.Equal(5, count(FinancialType.Credit));
    }

    [Fact]
    public void AnInvestmentTakesTheMoneyForItsTermWithinItsLimits()
    {
        GameData kData = enterBank();
        play("call BankScripts onBtnFinances", "call BankScripts onBtnFinanceButtons 1", "call BankScripts onBtnFinanceInvestmentNew",
            "call BankScripts onBtnFinanceInvestmentChoise True", "call BankScripts onBtnFinanceCreditNew 2", "call BankScripts onBtnFinanceCreditNew 3");
        Assert.Contains("CreditRentContent: % 32.00", play("show PopUp"));
        play("call BankScripts onBtnPopUpFinalize");

        FinancialItem kInvestment = kData.Financials.Single(o => o.Type == FinancialType.Investment);
        Assert.Equal(new object[] { "Investment #1", 20000f, 2, 32f }, new object[] { kInvestment.Name, kInvestment.Value, kInvestment.Runtime, kInvestment.Rent });
        Assert.InRange(kInvestment.EndDate.SaveData, new System.DateTime(1980, 1, 1), new System.DateTime(1981, 12, 31));
        Assert.Equal(255000m, kData.CorporateAccount);
        Assert.Equal(0f, kData.BalanceSheets.Last().OutgoingsMisc);   // money put into a fund is no expense
        Assert.Contains("Investment/List/Investment #1/m_kPaid: $ 32,800.00", play("show \"Bank Canvas/Finance/Investment\""));

        // no more than the account holds
        kData.CorporateAccount = 25000m;
        play("call BankScripts onBtnFinanceInvestmentNew", "call BankScripts onBtnFinanceInvestmentChoise False",
            "call BankScripts onBtnFinanceCreditNew 2", "call BankScripts onBtnFinanceCreditNew 2", "call BankScripts onBtnPopUpFinalize");
        Assert.Equal(25000f, kData.Financials.Last().Value);

        // not under 10,000 on the account, and no sixth fund
        play("call BankScripts onBtnFinanceInvestmentNew");
        Assert.Equal("You do not have sufficient funds!", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize");
        kData.CorporateAccount = 100000m;
        for (int i = 0; i < 3; i++)
            play("call BankScripts onBtnFinanceInvestmentNew", "call BankScripts onBtnFinanceInvestmentChoise False", "call BankScripts onBtnPopUpFinalize");
        play("call BankScripts onBtnFinanceInvestmentNew");
        Assert.Equal("Investment limit reached", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize");
        Assert.Equal(5, count(FinancialType.Investment));
        Assert.Equal(70000m, kData.CorporateAccount);
    }

    [Fact]
    public void ThePassbookTakesAndGivesBackNoMoreThanThereIs()
    {
        GameData kData = enterBank();
        play("call BankScripts onBtnFinances", "call BankScripts onBtnFinanceButtons 2", "call BankScripts onBtnFinanceBankBookOut");
        Assert.Equal("Your passbook is empty!", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize", "call BankScripts onBtnFinanceBankBookIn");
        for (int i = 0; i < 3; i++) play("call BankScripts onBtnFinanceBankBookValue 7");
        Assert.Contains("BankBookValueContent: $ 275,000", play("show PopUp"));
        play("call BankScripts onBtnFinanceBankBookValue 6", "call BankScripts onBtnFinanceBankBookValue 3", "call BankScripts onBtnPopUpFinalize");
        Assert.Equal(176000, kData.BankBookMoney);
        Assert.Equal(99000m, kData.CorporateAccount);
        Assert.Contains("BankBook/Money: $ 176,000", play("show \"Bank Canvas/Finance/BankBook\""));

        play("call BankScripts onBtnFinanceBankBookOut");
        for (int i = 0; i < 2; i++) play("call BankScripts onBtnFinanceBankBookValue 7");
        play("call BankScripts onBtnPopUpFinalize");
        Assert.Equal(0, kData.BankBookMoney);
        Assert.Equal(275000m, kData.CorporateAccount);

        // a deposit needs 100 on the account
        kData.CorporateAccount = 99m;
        play("call BankScripts onBtnFinanceBankBookIn");
        Assert.Null(GameObject.Find("Bank Canvas/PopUp"));
    }

    [Fact]
    public void ThePrivateAccountLendsTheCompany50000AndIsRepaidWithHalfAPercent()
    {
        GameData kData = enterBank();
        play("call BankScripts onBtnFinances", "call BankScripts onBtnFinanceButtons 3", "call BankScripts onBtnPrivateCredit False");
        Assert.Contains("You need a minimum of $ 50,000 to lend your company money!", kData.MessageLog.Last());
        Assert.Equal(275000m, kData.CorporateAccount);

        kData.PrivateMoney = 100000;
        play("call BankScripts onBtnPrivateCredit False");
        Assert.Equal(new[] { 50000, 50000 }, new[] { kData.PrivateMoney, kData.PrivateMoneyInCompany });
        Assert.Equal(325000m, kData.CorporateAccount);
        string sScreen = play("show \"Bank Canvas/Finance/Private\"");
        Assert.Contains("Private/CompanyPaybackContent: $ 50,250", sScreen);
        Assert.Contains("Private/Balance/kContent: $ 50,000", sScreen);

        kData.CorporateAccount = 50000m;
        play("call BankScripts onBtnPrivateCredit True");
        Assert.Contains("Your company hasn't enough money to pay your loan back!", kData.MessageLog.Last());
        kData.CorporateAccount = 325000m;
        play("call BankScripts onBtnPrivateCredit True");
        Assert.Equal(new[] { 100250, 0 }, new[] { kData.PrivateMoney, kData.PrivateMoneyInCompany });
        Assert.Equal(274750m, kData.CorporateAccount);
        Assert.Equal(250f, kData.BalanceSheets.Last().OutgoingsRent, 2);
    }

    [Fact]
    public void SharesAreBoughtAndSoldFromTheListAndAProfitIsTaxed()
    {
        GameData kData = enterBank();
        play("call BankScripts onBtnShares");
        FinancialItem kShare = kData.Financials.First(o => o.Type == FinancialType.Share);
        Assert.Equal(kShare.Name, GameObject.Find("Bank Canvas/Shares/Shares/Info/Name").GetComponent<Text>().text);
        int nAvailable = kShare.MaxShareOwnable;

        play("call BankScripts onBtnSharesSharesSell");
        Assert.StartsWith("You do not own any of these shares", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize", "call BankScripts onBtnSharesSharesBuy",
            "call BankScripts onBtnFinanceBankBookValue 5", "call BankScripts onBtnFinanceBankBookValue 3");
        Assert.Equal(GameState.Pause, Tools.findGameObject<GameManager>("GameManager").GameState);
        int nPrice = (int)(kShare.getCurrentShareValue() * 1100);
        play("call BankScripts onBtnPopUpFinalize");
        Assert.Equal(new[] { 1100, nAvailable - 1100 }, new[] { kShare.Amount, kShare.MaxShareOwnable });
        Assert.Equal(275000m - nPrice, kData.CorporateAccount);
        Assert.Equal((float)nPrice, kData.BalanceSheets.Last().OutgoingsShares);
        Assert.Equal(GameState.Running, Tools.findGameObject<GameManager>("GameManager").GameState);
        Assert.Contains(kShare.Name + "/m_kCount: 1,100", play("show \"Bank Canvas/Shares/Shares/List\""));

        // the share rises: a quarter of the profit goes to tax
        kShare.SharePoints.Insert(0, kShare.SharePoints[0] + 4);
        decimal nBefore = kData.CorporateAccount;
        int nReceived = (int)(kShare.getCurrentShareValue() * 100);
        float fProfit = nReceived - kShare.AveragePurchase * 100;
        play("call BankScripts onBtnSharesSharesSell", "call BankScripts onBtnFinanceBankBookValue 3", "call BankScripts onBtnPopUpFinalize");
        Assert.Equal(1000, kShare.Amount);
        Assert.Equal(nBefore + nReceived - (decimal)(fProfit * 0.25f), kData.CorporateAccount);
        Assert.StartsWith("By selling shares, you have made a profit of", kData.MessageLog.Last().Split(';')[1]);
    }

    [Fact]
    public void TheFlotationNeedsTenMillionAndItsStaffAndThenListsTheCompany()
    {
        GameData kData = enterBank();
        play("call BankScripts onBtnShares", "call BankScripts onBtnSharesButtons 1");
        Assert.Contains("Flotation/Requirement1: In order to go public with your company, you need at least 30 permanently employed programmers!", play("show \"Bank Canvas/Shares\""));
        Assert.Null(GameObject.Find("Bank Canvas/PopUp"));
        Assert.False(kData.PublicCompany);

        kData.CorporateAccount = 10000000m;
        for (int i = 0; i < 30; i++)
        {
            kData.Programmers.Add(new Programmer("P" + i, Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1000, 1, 1));
            if (i < 20) kData.GraphicArtists.Add(new GraphicArtist("G" + i, Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1000, 1, 1));
            if (i < 10) kData.SoundDesigner.Add(new SoundDesigner("S" + i, Position.Junior, EmployeeContract.Employee, 1, 1, 1960, 1000, 1, 1));
        }
        play("call BankScripts onBtnSharesButtons 1");
        Assert.Equal("Flotation", popUpTitle());
        play("call BankScripts onBtnPopUpFinalize");

        Assert.True(kData.PublicCompany);
        FinancialItem kOwn = kData.Financials.Single(o => o.OwnBusniess);
        Assert.Equal(kData.CompanyName, kOwn.Name);
        Assert.Equal(kOwn.MaxShare, kOwn.Amount);
        Assert.Equal(9500000m, kData.CorporateAccount);
        Assert.Equal(500000f, kData.BalanceSheets.Last().OutgoingsMisc);
        Assert.False(GameObject.Find("Bank Canvas/Shares/Tabs/BtnFlotation").GetComponent<Button>().interactable);
    }
}
