/*
 * Models one boxed product release: the included games, packaging choices, stock and sales
 * counters, money totals and monthly trend lists, plus the formulas that turn these into a unit
 * price, quality, rating and sales figures. There are four ways to build one: a blank pattern, a
 * copy of another box, a rebuild from saved data, or a new production from a game and a contract.
 * Quality, rating and sales figures are worked out again on each call from the included games, the
 * current Timeline year and date, and GameData reputation. calculateGameRating and
 * calculateGameMaxSell both call calculateGameQuality, and calculateGameTOTALSell combines the
 * latter two.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Box {
    /// <summary>
    /// Set by patch() only once the average bug count has reached zero; calculateGameQuality then
    /// adds 5 points.
    /// </summary>
    public bool PATCHED;

    public string sBoxName;
    public ProductPlatform ePlatform;
    public int nSystem;
    public List<Game> akIncludedProducts;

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
    public bool   bInProduction;

    public int nFinishDay;
    public int nFinishMonth;
    public int nFinishYear;

    public bool bCanSellOffCheap;

    public int   nReleaseDay;
    public int   nReleaseMonth;
    public int   nReleaseYear;
    public bool  bRelease;

    /// <summary>
    /// Random offset handed in at construction and added unchanged to the quality score in
    /// calculateGameQuality.
    /// </summary>
    public float fRandomQuality;

    /// <summary>
    /// When built from a contract this is 1 minus the contract's share, so a contract share of 0.3
    /// leaves 0.7 here.
    /// </summary>
    public float fYourShare;

    public float CostsProduction;
    public float CostsMarketing;
    public float IncomeContract;
    public float IncomeSoldCopies;
    public float IncomeSellOffCheap;

    /// <summary>
    /// One entry per monthly call to setSalesTrend, with -1 marking months before the first
    /// recorded value.
    /// </summary>
    public List<int> SalesTrend;
    public List<int> PriceTrend;
    
    public bool Statistics;

    /// <summary>
    /// Blank box in the Pattern state, with no products or goodies and the cheapest case; only the
    /// random quality offset is given by the caller.
    /// </summary>
    public Box(float fRandom) {
        sBoxName       =string.Empty;
        ePlatform      = ProductPlatform.None;
        nSystem = 0;
        akIncludedProducts = new List<Game>();
        
        eIncludedGoodies = new List<Goodies>();
        eManual = ManualType.None;
        eBox = BoxType.LowCase;
        eState         = ProductionState.Pattern;
        eCP = Quality.None;
        eCover = Quality.None;
        eQualityManual = Quality.None;

        nInStorage = 0;
        nReProduction = 0;
        nInProduction = 0;
        nSold = 0;
        nScore = 0;

        fPriceToSell = 1.0f;

        sDistributor = string.Empty;
        bInProduction = false;

        nFinishDay = 0;
        nFinishMonth = 0;
        nFinishYear = 0;

        bCanSellOffCheap = true;

        nReleaseDay = 0;
        nReleaseMonth = 0;
        nReleaseYear = 0;
        bRelease = false;

        fRandomQuality = fRandom;
        
        fYourShare = 0.0f;
        
        CostsProduction    = 0.0f;
        CostsMarketing     = 0.0f;
        IncomeContract     = 0.0f;
        IncomeSoldCopies   = 0.0f;
        IncomeSellOffCheap = 0.0f;

        SalesTrend  = new List<int>();
        PriceTrend  = new List<int>();
        Statistics = true;
    }

    /// <summary>
    /// The four lists are assigned by reference, not copied, so adding a product, goodie or trend
    /// value through either box shows up in both.
    /// </summary>
    public Box(Box _box) {
        sBoxName       = _box.sBoxName;
        ePlatform      = _box.ePlatform;
        nSystem = _box.nSystem;
        akIncludedProducts = _box.akIncludedProducts;

        eIncludedGoodies = _box.eIncludedGoodies;
        eManual = _box.eManual;
        eBox = _box.eBox;
        eState         = _box.eState;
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

        CostsProduction    = _box.CostsProduction;
        CostsMarketing     = _box.CostsMarketing;
        IncomeContract     = _box.IncomeContract;
        IncomeSoldCopies   = _box.IncomeSoldCopies;
        IncomeSellOffCheap = _box.IncomeSellOffCheap;

        SalesTrend  = _box.SalesTrend;
        PriceTrend  = _box.PriceTrend;
        Statistics = _box.Statistics;
    }

    /// <summary>
    /// The product list is rebuilt by turning each saved game back into a Game, while the goodies
    /// and trend lists are taken over from the save object as they are.
    /// </summary>
    public Box(SaveData_Box _box) {
        sBoxName       = _box.sBoxName;
        ePlatform      = _box.ePlatform;
        nSystem = _box.nSystem;
        List<Game> productList = new List<Game>();
        if (_box.akIncludedProducts.Count != 0) {
            foreach(SaveData_Game saveGame in _box.akIncludedProducts){
                Game game = saveGame.getGame();
                productList.Add(game);
            }
        }
        akIncludedProducts = productList;
       
        eIncludedGoodies = _box.eIncludedGoodies;
        eManual = _box.eManual;
        eBox = _box.eBox;
        eState         = _box.eState;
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

        CostsProduction    = _box.CostsProduction;
        CostsMarketing     = _box.CostsMarketing;
        IncomeContract     = _box.IncomeContract;
        IncomeSoldCopies   = _box.IncomeSoldCopies;
        IncomeSellOffCheap = _box.IncomeSellOffCheap;

        SalesTrend  = _box.SalesTrend;
        PriceTrend  = _box.PriceTrend;
        Statistics = _box.Statistics;
    }

    /// <summary>
    /// One marketing level (0, 1 or 2) drives the manual type, all three quality enums and, in the
    /// switch below, the case type and the bundled goodies.
    /// </summary>
    public Box(Game _game, Contract _contract, int nMarketing, float fRandom){
        sBoxName       = _game.Name;
        ePlatform      = _contract.ePlatform;
        nSystem = _contract.nSystem;
        akIncludedProducts = new List<Game>();
        akIncludedProducts.Add(_game);
        
        eIncludedGoodies = new List<Goodies>();
        eManual = (ManualType)nMarketing;
        eState = ProductionState.Production;
        eCP = (Quality)nMarketing;
        eCover = (Quality)nMarketing;
        eQualityManual = (Quality)nMarketing;

        nInStorage = 0;
        nReProduction = 0;
        nSold = 0;
        nScore = 0;
        
        sDistributor = _contract.sContractName;
        this.bInProduction = true;
        
        // Production finishes 14 days after the current Timeline date, stored as separate day,
        // month and year values.
        this.nFinishDay = Timeline.Instance.Time.AddDays(14.0).Day;
        this.nFinishMonth = Timeline.Instance.Time.AddDays(14.0).Month;
        this.nFinishYear = Timeline.Instance.Time.AddDays(14.0).Year;
        
        this.bCanSellOffCheap = false;
        
        this.nReleaseDay = 0;
        this.nReleaseMonth = 0;
        this.nReleaseYear = 0;
        this.bRelease = false;

        fRandomQuality = fRandom;
        fYourShare = 1.0f - _contract.fShare;
        PATCHED = false;

        // Level 1 adds a sticker and a card in a high case, and level 2 a high box with six
        // goodies; for values outside 0 to 2, eBox, nInProduction and both prices keep their field
        // defaults.
        switch(nMarketing){
            case 0:
                this.eBox = BoxType.LowCase;
                this.nInProduction = 0;
                this.fStartPrice = 0.0f;
                this.fPriceToSell = 0.0f;
                break;
            case 1:
                this.eBox = BoxType.HighCase;
                eIncludedGoodies.Add(Goodies.Sticker);
                eIncludedGoodies.Add(Goodies.Card);
                this.nInProduction = 0;
                this.fStartPrice = 0.0f;
                this.fPriceToSell = 0.0f;
                break;
            case 2:
                this.eBox = BoxType.HighBox;
                eIncludedGoodies.Add(Goodies.Sticker);
                eIncludedGoodies.Add(Goodies.Poster);
                eIncludedGoodies.Add(Goodies.Shirt);
                eIncludedGoodies.Add(Goodies.Card);
                eIncludedGoodies.Add(Goodies.ActionFigure);
                eIncludedGoodies.Add(Goodies.Soundtrack);
                this.nInProduction = 0;
                this.fStartPrice = 0.0f;
                this.fPriceToSell = 0.0f;
                break;
        }
        
        CostsProduction    = 0.0f;
        CostsMarketing     = 0.0f;
        IncomeContract     = 0.0f;
        IncomeSoldCopies   = 0.0f;
        IncomeSellOffCheap = 0.0f;

        SalesTrend  = new List<int>();
        PriceTrend  = new List<int>();
        Statistics = true;
    }

    /// <summary>
    /// Sum of the personnel costs of every included game, worked out afresh on each read.
    /// </summary>
    public float CostsPersonnel {
        get {
            float costs = 0.0f;
            foreach (Game game in this.akIncludedProducts) {
                costs += game.fCostsPersonnel;
            }
            return costs;
        }
    }

    public float CostsDevelopment {
        get {
            float costs = 0.0f;
            foreach (Game game in this.akIncludedProducts) {
                costs += game.fCostsDevelopment;
            }
            return costs;
        }
    }

    public List<int> getSalesTrend {
        get {
            return SalesTrend;
        }
    }

    public List<int> getPriceTrend {
        get {
            return PriceTrend;
        }
    }

    /// <summary>
    /// On the first value, the list is padded with one -1 per month before the previous one, so a
    /// first call in May (month 5) adds three -1 entries and the value lands at index 3. In January
    /// or February the padding loop does not run. Once the list passes 12 entries it is cleared and
    /// restarted with only the newest value.
    /// </summary>
    public void setSalesTrend(int nTrend) {
        if (this.SalesTrend.Count == 0) {
            for (int i = 0; i < Timeline.Instance.Time.Month-2; i++) {
                this.SalesTrend.Add(-1);
            }
        }
        this.SalesTrend.Add(nTrend);
        if (this.SalesTrend.Count > 12) {
            this.SalesTrend.Clear();
            this.SalesTrend.Add(nTrend);
        }
    }   
    
    /// <summary>
    /// Same padding and 12-entry reset as setSalesTrend, applied to the price history.
    /// </summary>
    public void setPriceTrend(int nTrend) {
        if (this.PriceTrend.Count == 0) {
            for (int i = 0; i < Timeline.Instance.Time.Month - 2; i++) {
                this.PriceTrend.Add(-1);
            }
        }
        this.PriceTrend.Add(nTrend);
        if (this.PriceTrend.Count > 12) {
            this.PriceTrend.Clear();
            this.PriceTrend.Add(nTrend);
        }
    }

    /// <summary>
    /// Personnel and development come from the included games; production and marketing are the
    /// totals stored on the box.
    /// </summary>
    public float CostTOTAL {
        get {
            return CostsPersonnel+CostsDevelopment+CostsProduction+CostsMarketing;
        }
    }

    public float IncomeTOTAL {
        get {
            return IncomeContract+IncomeSoldCopies+IncomeSellOffCheap;
        }
    }

    /// <summary>
    /// Adds a fixed amount for the case, one for the manual, one for each goodie and 1.0 per
    /// included game. Example: a high case (0.6), a Mid manual (0.42), a sticker (0.4), a card
    /// (0.6) and one game (1.0) give 3.02.
    /// </summary>
    public float calculateUnitPrice(){
        float fUnitPrice = 0.0f;
        switch (eBox) {
        case BoxType.LowCase:
            fUnitPrice+=0.2f;
            break;
        case BoxType.HighCase:
            fUnitPrice+=0.6f;
            break;
        case BoxType.LowBox:
            fUnitPrice+=2.1f;
            break;
        case BoxType.MidBox:
            fUnitPrice+=2.5f;
            break;
        case BoxType.HighBox:
            fUnitPrice+=3.5f;
            break;
        }
        switch (eManual) {
        case ManualType.Low:
            fUnitPrice+=0.05f;
            break;
        case ManualType.Mid:
            fUnitPrice+=0.42f;
            break;
        case ManualType.High:
            fUnitPrice+=0.72f;
            break;
        }
        // Contains is used, so a goodie listed twice is still charged only once.
        if (eIncludedGoodies.Contains(Goodies.Sticker))
            fUnitPrice+=0.4f;
        if (eIncludedGoodies.Contains(Goodies.Poster))
            fUnitPrice+=0.25f;
        if (eIncludedGoodies.Contains(Goodies.Shirt))
            fUnitPrice+=4.5f;
        if (eIncludedGoodies.Contains(Goodies.Card))
            fUnitPrice+=0.6f;
        if (eIncludedGoodies.Contains(Goodies.ActionFigure))
            fUnitPrice+=8.5f;
        if (eIncludedGoodies.Contains(Goodies.Soundtrack))
            fUnitPrice+=0.6f;
        fUnitPrice += 1.0f * akIncludedProducts.Count;
        return fUnitPrice;
    }

    /// <summary>
    /// Averages bugs and technology popularity over the included games, with no floor but a cap of
    /// 100. With none included, the division by a count of zero makes the result NaN or infinite.
    /// </summary>
    public float calculateGameQuality(){
        int nTechs = 0;
        float fTechPopularity = 0.0f;
        float fCurrentTech = 0.0f;
        float fTotalTechs = 0.0f;
        float fTotalBugs = 0.0f;
        foreach (Game game in akIncludedProducts) {
            fTotalBugs += game.Bugs;
            fCurrentTech = 0.0f;
            nTechs = 0;
            foreach(NewTechnology tech in game.Technologies){
                fTechPopularity = 0.0f;
                // Popularity entries have the form "year:value"; the last entry in list order
                // whose year is not after the current year sets the value, and 0 is used if none
                // qualifies.
                foreach(string s in tech.Popularity){
                    if (Timeline.Instance.Year >= int.Parse(s.Split(':')[0]))
                        fTechPopularity = float.Parse(s.Split(':')[1]);
                }
                fCurrentTech += fTechPopularity;
                nTechs++;
            }
            // Each game adds the mean popularity of its own technologies, so a game with many weak
            // technologies is not favoured over one with a few strong ones.
            fTotalTechs += fCurrentTech/nTechs;
        }
        // Score = 20 - average bugs + random offset + 0.65 × average technology popularity, plus 5
        // if patched, capped at 100. Example: 10 bugs, offset 5, popularity 40, unpatched gives 20
        // - 10 + 5 + 26 = 41.
        return (20.0f - fTotalBugs/akIncludedProducts.Count + fRandomQuality + (fTotalTechs/akIncludedProducts.Count*0.65f) + (PATCHED ? 5.0f : 0.0f) < 100) ? 20.0f - fTotalBugs/akIncludedProducts.Count + fRandomQuality + (fTotalTechs/akIncludedProducts.Count*0.65f) + (PATCHED ? 5.0f : 0.0f) : 100.0f;
    }

    /// <summary>
    /// Weighted mix capped at 1.0: 30% from half the average resolution, 5% from average license
    /// popularity and 65% from quality out of 100. Example: resolution 2, no license and quality 41
    /// give 0.3 + 0 + 0.2665 = 0.5665.
    /// </summary>
    public float calculateGameRating(){
        float fTotalResolution = 0.0f;
        float fTotalLicense = 0.0f;
        
        foreach (Game game in akIncludedProducts) {
            fTotalResolution += game.Resolution;
            if(game.License != null)
                fTotalLicense += game.License.fPopularity;
        }

        return (fTotalResolution/2.0f/akIncludedProducts.Count*0.3f + fTotalLicense/akIncludedProducts.Count*0.05f + calculateGameQuality()/100f*0.65f > 1.0f) ? 1.0f : fTotalResolution/2.0f/akIncludedProducts.Count*0.3f + fTotalLicense/akIncludedProducts.Count*0.05f + calculateGameQuality()/100f*0.65f;
    }

    public float calculateGameMaxSell(){
        // The base sales figure for the current year comes from column 1 of the Data/Games/Sales
        // text resource, looked up by year.
        TextAsset asset = (TextAsset)Resources.Load("Data/Games/Sales", typeof(TextAsset));
        Parser p = new Parser(asset, 2);
        float sell = float.Parse(p.text(Timeline.Instance.Year.ToString(), 1));
        // Each adjustment below multiplies the running figure, so the percentages compound rather
        // than add up.
        switch (eCP) {
        case Quality.None:
            sell-=sell*0.05f;
            break;
        case Quality.Simple:
            sell+=sell*0.07f;
            break;
        case Quality.Complex:
            sell+=sell*0.15f;
            break;
        }

        // Multiplayer counts only if every included game has a multiplayer technology. Languages
        // start at 10, so each game lowers the minimum but nothing lifts it above 10.
        bool bMulty = true;
        int minLang = 10;
        int maxUSK = 0;
        float licPop = 0.0f;
        int amt = 0;
        float days = 0.0f;
        foreach (Game game in akIncludedProducts) {
            amt ++;
            days += (Timeline.Instance.Time - game.DevelopmentFinished).Days;
            if (game.Technologies.FindAll(delegate(NewTechnology o) { return o.TechnologyType == FeatureTechnology.Multiplayer; }).Count == 0){
                bMulty = false;
            }
            if (minLang > game.Languages){
                minLang = game.Languages;
            }
            if (maxUSK < game.USK){
                maxUSK = game.USK;
            }
            if (game.License != null)
                licPop += game.License.fPopularity;
        }
        if (bMulty)
            sell+=sell*0.2f;
        
        // Each supported language adds 2.5% (10 languages give +25%), and average license
        // popularity adds up to 10% per unit of popularity.
        sell += sell*0.025f*minLang + sell*0.1f*(licPop/akIncludedProducts.Count);

        // Only ratings of exactly 6 or 16 change the figure: 6 halves it and 16 raises it by half.
        // Any other rating leaves it unchanged.
        switch (maxUSK) {
        	case 6:
        		sell -= sell*0.5f;
        		break;
        	case 16:
        		sell += sell*0.5f;
        		break;
        }
        
        // Average days since development finished, raised to at least one month (365/12 ≈ 30.4
        // days) and then turned into years. A game finished 10 days ago counts as 1/12 year, so
        // the later 1/days factor is at most 12.
        days = Mathf.Max(days / amt, 365.0f / 12.0f) / 365.0f;;
        // The result is also scaled by quality out of 100 and by company reputation, and it drops
        // to 0 if the check comes out negative.
        return (sell*calculateGameQuality()/100.0f*(1.5f/days)* GameData.Instance.Reputation < 0.0f) ? 0.0f : sell*calculateGameQuality()/100.0f*(1.0f/days)* GameData.Instance.Reputation;
    }

    /// <summary>
    /// Maximum sales times rating (0 to 1) times 0.66; each call reloads the sales resource and
    /// works out quality twice.
    /// </summary>
    public float calculateGameTOTALSell(){
        return this.calculateGameMaxSell()*this.calculateGameRating()*0.66f;
    }

    /// <summary>
    /// Average bugs per included game; with an empty product list the result is not a number.
    /// </summary>
    public float getBugs() {
        float fBugs = 0.0f;
        foreach (Game game in akIncludedProducts) {
            fBugs += game.Bugs;
        }
        return fBugs/akIncludedProducts.Count;
    }

    /// <summary>
    /// Each call while bugs remain patches every game, and a later call that finds the average at
    /// zero sets PATCHED, so it can take several calls before the quality bonus applies.
    /// </summary>
    public void patch() {
        if (PATCHED)
            return;
        if (getBugs() > 0.0f) {
            foreach (Game game in this.akIncludedProducts) {
                game.patch();
            }
        } else {
            this.PATCHED = true;
        }
    }

    /// <summary>
    /// True only when the average resolution across the games is above 2.5.
    /// </summary>
    public bool getHighResolution() {
        return (getResolutionValue() > 2.5f) ? true : false;
    }

    public float getResolutionValue() {
        float fResolution = 0.0f;
        foreach (Game game in akIncludedProducts) {
            fResolution += game.Resolution;
        }
        return fResolution/akIncludedProducts.Count;
    }

    /// <summary>
    /// Counts games carrying a license rather than distinct names, so two games with the same
    /// license still return the localized "Various" text. None returns "NONE", and exactly one
    /// returns that license's name.
    /// </summary>
    public string getLicense() {
        string sLicense = string.Empty;
        int nLicenses = 0;
        foreach (Game game in akIncludedProducts) {
            if (game.License != null) {
                if (sLicense != game.License.sName)
                    sLicense = game.License.sName;
                nLicenses++;
            }
        }
        if (nLicenses > 1)
		{
			return Texts.University("Various");
		}
        if (nLicenses == 0)
			return "NONE";
		return sLicense;
    }

    public bool getMultiplayer() {
        bool bMultiplayer = true;
        foreach (Game game in akIncludedProducts) {
            if (game.Technologies.FindAll(delegate(NewTechnology o) { return o.TechnologyType == FeatureTechnology.Multiplayer; }).Count == 0)
                bMultiplayer = false;
        }
        return bMultiplayer;
    }

    /// <summary>
    /// Smallest language count among the games, capped at 10; an empty box returns 10.
    /// </summary>
    public int getLanguage() {
        int nLanguages = 10;
        foreach (Game game in akIncludedProducts) {
            if (nLanguages > game.Languages)
                nLanguages = game.Languages;
        }
        return nLanguages;
    }

    /// <summary>
    /// Same per-game and cross-game technology popularity average that calculateGameQuality uses,
    /// returned without the 0.65 weight.
    /// </summary>
    public float getTechnology() {
        int nTechs = 0;
        float fTechPopularity = 0.0f;
        float fCurrentTech = 0.0f;
        float fTotalTechs = 0.0f;
        foreach (Game game in akIncludedProducts) {
            fCurrentTech = 0.0f;
            nTechs = 0;
            foreach(NewTechnology tech in game.Technologies){
                fTechPopularity = 0.0f;
                foreach(string s in tech.Popularity){
                    if (Timeline.Instance.Year >= int.Parse(s.Split(':')[0]))
                        fTechPopularity = float.Parse(s.Split(':')[1]);
                }
                fCurrentTech += fTechPopularity;
                nTechs++;
            }
            fTotalTechs += fCurrentTech/nTechs;
        }
        return fTotalTechs/akIncludedProducts.Count;
    }

    /// <summary>
    /// Only the Complex level counts as copy protection; Simple does not.
    /// </summary>
    public bool getCopyProtection() {
        if (this.eCP == Quality.Complex)
            return true;
        else
            return false;
    }
}
