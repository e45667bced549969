/*
 * Serializable snapshot types copy the state of boxes, contracts and dates into plain fields for
 * saving. SaveData_Box copies a Box field by field and converts each included Game into a
 * SaveData_Game. SaveData_Contract copies a Contract, nesting a SaveData_Box for its box and
 * keeping only the game's Name. SaveData_DateTime stores a DateTime as separate parts and rebuilds
 * it through its SaveData property, and SaveData_ChartsTrophies pairs a company name with a game
 * name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData_Box {
    public bool PATCHED;
    public string sBoxName;
    public ProductPlatform ePlatform;
    public int nSystem;
    public List<SaveData_Game> akIncludedProducts;
    public List<Goodies> eIncludedGoodies;
    public ManualType eManual;
    public BoxType eBox;
    public ProductionState eState;
    public Quality eCP;
    public Quality eCover;
    public Quality eQualityManual;
    public int nInStorage;
    public int nReProduction;
    public int nInProduction;
    public int nSold;
    public int nScore;
    public float fStartPrice;
    public float fPriceToSell;
    public string sDistributor;
    public bool bInProduction;
    public int nFinishDay;
    public int nFinishMonth;
    public int nFinishYear;
    public bool bCanSellOffCheap;
    public int nReleaseDay;
    public int nReleaseMonth;
    public int nReleaseYear;
    public bool bRelease;
    public float fRandomQuality;
    public float fYourShare;
    public float CostsProduction;
    public float CostsMarketing;
    public float IncomeContract;
    public float IncomeSoldCopies;
    public float IncomeSellOffCheap;
    public List<int> SalesTrend;
    public List<int> PriceTrend;
    public bool Statistics;
    /// <summary>
    /// Everything runs inside a catch that discards errors, so a failure leaves the remaining
    /// fields at their defaults. For example, if the box's product list is null, the loop throws
    /// and only sBoxName, ePlatform and nSystem are filled.
    /// </summary>
    public SaveData_Box(Box _box) {
        try {
            sBoxName = _box.sBoxName;
            ePlatform = _box.ePlatform;
            nSystem = _box.nSystem;
            // The games are collected into a new list and assigned only once all are converted, so
            // a failing game leaves akIncludedProducts null.
            List<SaveData_Game> akTmpGames = new List<SaveData_Game>();
            foreach (Game _game in _box.akIncludedProducts) {
                SaveData_Game tmpGame = new SaveData_Game(_game);
                akTmpGames.Add(tmpGame);
            }
            akIncludedProducts = akTmpGames;
            // The goodies list and, further down, the two trend lists are taken as given rather
            // than rebuilt like the games.
            eIncludedGoodies = _box.eIncludedGoodies;
            eManual = _box.eManual;
            eBox = _box.eBox;
            eState = _box.eState;
            eCP = _box.eCP;
            eCover = _box.eCover;
            eQualityManual = _box.eQualityManual;
            nInStorage = _box.nInStorage;
            nReProduction = _box.nReProduction;
            nInProduction = _box.nInProduction;
            nSold = _box.nSold;
            nScore = _box.nScore;
            fStartPrice = _box.fStartPrice;
            fPriceToSell = _box.fPriceToSell;
            sDistributor = _box.sDistributor;
            bInProduction = _box.bInProduction;
            nFinishDay = _box.nFinishDay;
            nFinishMonth = _box.nFinishMonth;
            nFinishYear = _box.nFinishYear;
            bCanSellOffCheap = _box.bCanSellOffCheap;
            nReleaseDay = _box.nReleaseDay;
            nReleaseMonth = _box.nReleaseMonth;
            nReleaseYear = _box.nReleaseYear;
            bRelease = _box.bRelease;
            fRandomQuality = _box.fRandomQuality;
            fYourShare = _box.fYourShare;
            PATCHED = _box.PATCHED;
            CostsProduction = _box.CostsProduction;
            CostsMarketing = _box.CostsMarketing;
            IncomeContract = _box.IncomeContract;
            IncomeSoldCopies = _box.IncomeSoldCopies;
            IncomeSellOffCheap = _box.IncomeSellOffCheap;
            SalesTrend = _box.SalesTrend;
            PriceTrend = _box.PriceTrend;
            this.Statistics = _box.Statistics;
        } catch {
        }
    }
}

[Serializable]
public class SaveData_ChartsTrophies {
    public string CompanyName;
    public string GameName;
    /// <summary>
    /// Parameterless constructor that leaves both names null.
    /// </summary>
    public SaveData_ChartsTrophies() {
    }
    public SaveData_ChartsTrophies(string sCompanyName, string sGameName) {
        CompanyName = sCompanyName;
        GameName = sGameName;
    }
}

[Serializable]
public class SaveData_Contract {
    // general
    public string sContractName;
    /// <summary>
    /// Stored as the Company itself, not converted into a save type as the box is.
    /// </summary>
    public Company kCompany;
    public ContractType eType;
    public int nDeadlineDay;
    public int nDeadlineMonth;
    public int nDeadlineYear;
    public Genre eGenre;
    public ProductPlatform ePlatform;
    public int nSystem;
    public float fQuality;
    // financial
    public float fShare;
    public float fPurchase;
    public float fPenalty;
    public float fMood;
    // box or game
    public SaveData_Box kBoxes;
    /// <summary>
    /// Holds only the game's Name, or "NONE" when the contract has no game, so a game actually
    /// named "NONE" reads the same.
    /// </summary>
    public string kGames;
    public bool bSigned;
    public bool bUsed;
    // milestone
    public string sMilestone;

    public SaveData_Contract(Contract contract) {
        sContractName = contract.sContractName;
        kCompany = contract.kCompany;
        eType = contract.eType;
        nDeadlineDay = contract.nDeadlineDay;
        nDeadlineMonth = contract.nDeadlineMonth;
        nDeadlineYear = contract.nDeadlineYear;
        eGenre = contract.eGenre;
        ePlatform = contract.ePlatform;
        nSystem = contract.nSystem;
        fQuality = contract.fQuality;
        fShare = contract.fShare;
        fPurchase = contract.fPurchase;
        fPenalty = contract.fPenalty;
        fMood = contract.fMood;
        bSigned = contract.bSigned;
        bUsed = contract.bUsed;
        // kBoxes stays null for a contract without a box.
        if (contract.kBoxes != null) kBoxes = new SaveData_Box(contract.kBoxes);
        sMilestone = contract.sMilestone;
        if (contract.kGames != null) kGames = contract.kGames.Name;
        else kGames = "NONE";
    }
}

[Serializable]
public class SaveData_DateTime {
    private int SAVE_Day;
    private int SAVE_Hour;
    private int SAVE_Millisecond;
    private int SAVE_Minute;
    private int SAVE_Month;
    private int SAVE_Second;
    private int SAVE_Year;

    /// <summary>
    /// Copies the parts down to milliseconds; ticks below a millisecond and the DateTime's Kind are
    /// not kept.
    /// </summary>
    public SaveData_DateTime(DateTime _dt) {
        SAVE_Day = _dt.Day;
        SAVE_Hour = _dt.Hour;
        SAVE_Millisecond = _dt.Millisecond;
        SAVE_Minute = _dt.Minute;
        SAVE_Month = _dt.Month;
        SAVE_Second = _dt.Second;
        SAVE_Year = _dt.Year;
    }

    public DateTime SaveData {
        get {
            // Rebuilds the value from the stored parts, so the result has Kind Unspecified and a
            // time cut to whole milliseconds.
            return new DateTime(SAVE_Year, SAVE_Month, SAVE_Day, SAVE_Hour, SAVE_Minute, SAVE_Second, SAVE_Millisecond);
        }
    }
}
