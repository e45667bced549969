/*
 * Holds a whole saved game as plain public fields (company data, money, staff, engines, games,
 * platform lists, finances, rivals and dates), marked serializable so a serializer can write and
 * read it as one object. It has no methods and no checks of its own; every field is set and read
 * from outside. Some lists start as new empty lists, while the others and all object fields stay
 * null until something assigns them, so any reader of an unassigned field must allow for null.
 */
using System;
using System.Collections.Generic;

[Serializable]
class SaveData_Endless
{
    public string SAVE_VERSION;

    public string SAVE_ActiveScene;
    public SaveData_DateTime SAVE_Date;

    //Company informations
    public string SAVE_CompanyName;
    public int SAVE_CompanyLogo;
    /// <summary>
    /// Money is a decimal, so sums of base-ten amounts stay exact, while reputation and the rates
    /// below are floats with binary rounding.
    /// </summary>
    public decimal SAVE_Money;
    public float SAVE_Reputation;
    public Difficulty SAVE_Difficulty;

    //List of engines and games
    public List<SaveData_Engine> SAVE_Engines;
    public List<SaveData_Game> SAVE_Games;
    /// <summary>
    /// Unlike the other engine and game lists here, this one starts as an empty list, so it is
    /// never null on a fresh instance even if nothing assigns it.
    /// </summary>
    public List<SaveData_Engine> SAVE_PublicEngines = new List<SaveData_Engine>();
    public List<SaveData_Engine> SAVE_EnginesInDevelopment;

    //List of employees
    public List<Employee> SAVE_Programmer;
    public List<Employee> SAVE_Artist;
    public List<Employee> SAVE_SoundDesginer;

    //List of PR
    public List<string> SAVE_Seminar_STRING;
    public List<Employee> SAVE_Seminar_EMPLOYEE;

    //List of announcements
    public List<string> SAVE_PC_Announcments;
    /// <summary>
    /// One string list per platform, six in all; the release lists below use the same platform
    /// order.
    /// </summary>
    public List<string> SAVE_Console_Announcments;
    public List<string> SAVE_Handheld_Announcments;
    public List<string> SAVE_Smartphone_Announcments;
    public List<string> SAVE_Browser_Announcments;
    public List<string> SAVE_Arcade_Announcments;
 
    //List of releases
    public List<string> SAVE_PC_Release;
    public List<string> SAVE_Console_Release;
    public List<string> SAVE_Handheld_Release;
    public List<string> SAVE_Smartphone_Release;
    public List<string> SAVE_Browser_Release;
    public List<string> SAVE_Arcade_Release;

    //Research
    public List<NewTechnology> SAVE_Researched;

    //List of Finances
    public List<FinancialItem> SAVE_Financials;

    public int SAVE_AmountOfCredits;
    public int SAVE_AmountOfInvests;

    public int SAVE_BBMoney;
    public float SAVE_BBRent;

    public int SAVE_WorkingType;
    public int SAVE_WorkingHours;
    public int SAVE_Holidays;

    public bool SAVE_WorkingBonus1;
    public bool SAVE_WorkingBonus2;
    public bool SAVE_WorkingBonus3;

    public string SAVE_PrivateSalaryLastChange;
    public int SAVE_PrivateSalary;
    public int SAVE_PrivateMoney;
    public int SAVE_PrivateMoneyInCompany;

    public List<AddOn> SAVE_AddOns;
    /// <summary>
    /// Plain array with no set length here; its size is whatever the assigned array has.
    /// </summary>
    public bool[] SAVE_HomeInventory;

    public bool SAVE_Mafia;
    public float SAVE_PercentageOnlineShop;
    public float SAVE_PercentageServer;
    public float SAVE_PercentageAntiVirus;
    public SaveData_DateTime SAVE_UpdateOnlineShop;
    public SaveData_DateTime SAVE_UpdateServer;
    public SaveData_DateTime SAVE_UpdateAntiVirus;

    /// <summary>
    /// This and the later collections start empty, so a fresh instance can be iterated without null
    /// checks, unlike the earlier lists.
    /// </summary>
    public List<SaveData_Box> SAVE_Boxes = new List<SaveData_Box>();
    public List<Company> SAVE_Companies = new List<Company>();
    public List<SaveData_Contract> SAVE_Contracts = new List<SaveData_Contract>();
    public List<License> SAVE_Licenses = new List<License>();

    public List<string> SAVE_MessageLog = new List<string>();

    public bool SAVE_EasterEgg;
    public int SAVE_EasterEggCount;

    public bool SAVE_Cheater;

    public List<SaveData_MarketingOption> SAVE_MarketingOptions = new List<SaveData_MarketingOption>();

    public List<Tradefair> SAVE_Tradefair = new List<Tradefair>();

    public List<EnemyProduct> SAVE_EnemyGames = new List<EnemyProduct>();

    public List<SaveData_ChartsTrophies> SAVE_ChartsTrophies = new List<SaveData_ChartsTrophies>();

    public bool SAVE_LargeOffice;

    public List<BalanceSheet> SAVE_BalanceSheets = new List<BalanceSheet>();

    public SaveData_DateTime SAVE_PR;

    public int SAVE_PR_ID;

    public SaveData_DateTime SAVE_StartDate;
    public int SAVE_MonthInMinus;
}
