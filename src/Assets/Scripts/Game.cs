/*
 * Models one game product in the simulation, from production settings through release to sales
 * figures. update is called repeatedly against Timeline's clock: it compares the projected release
 * date with the current time to start a beta phase and a release through the GameManager, and
 * charges personnel costs once a day while in production. Production settings such as budget,
 * platforms, languages, resolution, beta length and age rating are held as plain properties.
 * Quality comes from the bug level, a random quality share and the current popularity of the
 * chosen technologies. Rating and sales figures are built on top of quality, and patch lowers the
 * stored bug value over time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Game : Product
{
    public bool PATCHED = false;
    /// <summary>
    /// Holds None until a budget is chosen; getCopyProtection reads it.
    /// </summary>
    Budget m_eBudget = Budget.None;
    Genre m_sGenre;
    bool m_bFree2Play = false;

    /// <summary>
    /// Keys are platform slots (the constructor fills 1 to 6); each list holds ids within that
    /// slot.
    /// </summary>
    protected Dictionary<int, List<int>> m_asPlatforms = new Dictionary<int, List<int>>();

    int m_nPrice;

    int m_nLanguages;
    int m_nResolution;
    int m_nBetaTest;
    int m_nUsk;
    int m_nAddonCount;

    float m_fBugs;
    License m_kLicense;

    /// <summary>
    /// Stays null until assigned through Stars.
    /// </summary>
    int[] m_anStars;
    Engine m_kEngine = new Engine("");  // game engine

    Game m_kPredecessor;
    /// <summary>
    /// Every platform slot starts with an empty list. The starting bug value is drawn between 4 and
    /// 20; Unity's float Random.Range includes both ends.
    /// </summary>
    public Game(string sName)
    :
        base(sName)
    {
        m_asPlatforms.Add(1, new List<int>());
        m_asPlatforms.Add(2, new List<int>());
        m_asPlatforms.Add(3, new List<int>());
        m_asPlatforms.Add(4, new List<int>());
        m_asPlatforms.Add(5, new List<int>());
        m_asPlatforms.Add(6, new List<int>());

        m_fBugs = UnityEngine.Random.Range(4.0f, 20.0f);
    }
    public Game Predecessor
    {
        get { return m_kPredecessor; }
        set { m_kPredecessor = value; }
    }
    public int[] Stars
    {
      get { return m_anStars; }
      set { m_anStars = value; }
    }
    public Engine Engine
    {
        get { return m_kEngine; }
        set { m_kEngine = value; }
    }

    /// <summary>
    /// Reference-typed values assigned through the setters shown here (Stars, Engine, Platforms)
    /// are shared with the source rather than duplicated. PATCHED and AddOnCount are not assigned,
    /// so they keep this instance's values.
    /// </summary>
    public void CopyGame(Game _game)
    {
        Name = _game.Name;
        State = _game.State;
        StartProductionDate = _game.StartProductionDate;
        Technologies = _game.Technologies;
        Programmers = _game.Programmers;
        GraphicArtist = _game.GraphicArtist;
        SoundDesigner = _game.SoundDesigner;
        InBetaPhase = _game.InBetaPhase;
        MaxProgrammer = _game.MaxProgrammer;
        MaxGraphicArtists = _game.MaxGraphicArtists;
        MaxSoundDesigner = _game.MaxSoundDesigner;
        Genre = _game.Genre;
        Budget = _game.Budget;
        Languages = _game.Languages;
        Resolution = _game.Resolution;
        BetaTest = _game.BetaTest;
        USK = _game.USK;
        License = _game.License;
        Stars = _game.Stars;
        PauseProductionDate = _game.PauseProductionDate;
        BackToProductionDate = _game.BackToProductionDate;
        DevelopmentFinished = _game.DevelopmentFinished;
        ConstantPauseDays = _game.ConstantPauseDays;
        Publisher = _game.Publisher;
        PublishingDate = _game.PublishingDate;
        fRandomQuality = _game.fRandomQuality;
        Engine = _game.Engine;
        Platforms = _game.Platforms;
        // Copies the raw stored value (BugValue), not the beta-test-reduced Bugs, so the reduction
        // is not applied twice.
        m_fBugs = _game.BugValue;
        Price = _game.Price;
        Free2Play = _game.Free2Play;
        fCostsPersonnel = _game.fCostsPersonnel;
        fCostsDevelopment = _game.fCostsDevelopment;
        fCostsProduction = _game.fCostsProduction;
        fCostsMarketing = _game.fCostsMarketing;
        fIncomeContract = _game.fIncomeContract;
        fIncomeSoldCopies = _game.fIncomeSoldCopies;
        fIncomeSellOffCheap = _game.fIncomeSellOffCheap;
        // Each stored trend entry is passed through setSalesTrend and setPriceTrend in the
        // source's order.
        foreach (int trend in _game.SalesTrend)
            setSalesTrend(trend);
        foreach (int trend in _game.PriceTrend)
            setPriceTrend(trend);
    }

    public override void update()
    {
        if (m_eState == State.BetaPhase || m_eState == State.Production)
        {
            // The beta phase opens only when a beta length is set and the game is still in
            // Production. Example: with BetaTest 20, it starts 20 days before releaseDate().
            if (m_nBetaTest != 0 && m_eState != State.BetaPhase && releaseDateWithoutBetaTest() <= Timeline.Instance.Time)
            {
                m_eState = State.BetaPhase;
                m_bInBetaPhase = true;
                m_kGameManager.startBetaPhase(this);
            }

            // Release is checked right after the beta switch in the same call, so a date already
            // in the past can trigger both in one update.
            if (releaseDate() <= Timeline.Instance.Time)
            {
                release();
                m_kGameManager.releaseProduct(this);
            }
            checkEmployeesDoneWorking();
        }
        // Runs on the first update in Production: it records the start time and calls
        // calculatePersonnalCosts with true, once per production run.
        if (m_eState == State.Production && m_bProductionStarted == false)
        {
            m_bProductionStarted = true;
            m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);
            calculatePersonnalCosts(true);
        }
        if (m_eState == State.Production && m_bProductionStarted == true)
        {
            // From then on costs are charged at most once per elapsed simulated day, and the
            // reference time moves to now each time.
            if (m_kProductionDays.SaveData.AddDays(1) <= Timeline.Instance.Time)
            {
                m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);
                calculatePersonnalCosts(false);
            }
        }
    }

    #region Production
    /// <summary>
    /// Total production days come from ProjectTime with selector 0. An idle game finishes that many
    /// days from now. A running game subtracts the days already worked. Example: 100 days, started
    /// 30 days ago, no pause recorded gives now plus 70. With a pause recorded and PauseDays 5 it
    /// subtracts 25, giving now plus 75.
    /// </summary>
    public override DateTime releaseDate()
    {
        float fProductionDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, 0);

        if (m_eState == State.Idle)
        {
            return Timeline.Instance.Time.AddDays(fProductionDays);
        }
        if (m_eState == State.Paused)
        {
            // Resuming is stamped as now before the pause length is added to the remaining days.
            BackToProductionDate = Timeline.Instance.Time;
            if (PauseProductionDate != DateTime.MinValue)
                fProductionDays += (Timeline.Instance.Time - BackToProductionDate).Days + PauseDays;
            else
                fProductionDays += (Timeline.Instance.Time - PauseProductionDate).Days + PauseDays;
        }
        else
        {
            if (PauseProductionDate != DateTime.MinValue)
                fProductionDays -= ((Timeline.Instance.Time - StartProductionDate).Days - PauseDays);
            else
                fProductionDays -= (Timeline.Instance.Time - StartProductionDate).Days;
        }

        return Timeline.Instance.Time.AddDays(fProductionDays);
    }

    /// <summary>
    /// Same date logic as releaseDate(), except that ProjectTime gets selector 1, 2 or 3 for
    /// employee id 0, 1 or anything else.
    /// </summary>
    public override DateTime releaseDate(int nEmployeeId)
    {
        float fProductionDays = 0.0f;

        if (nEmployeeId == 0)
        {
            fProductionDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, 1);
        }
        else if (nEmployeeId == 1)
        {
            fProductionDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, 2);
        }
        else
        {
            fProductionDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, 3);
        }

        if (m_eState == State.Idle)
        {
            return Timeline.Instance.Time.AddDays(fProductionDays);
        }
        if (m_eState == State.Paused)
        {
            BackToProductionDate = Timeline.Instance.Time;
            if (PauseProductionDate != DateTime.MinValue)
                fProductionDays += (Timeline.Instance.Time - BackToProductionDate).Days + PauseDays;
            else
                fProductionDays += (Timeline.Instance.Time - PauseProductionDate).Days + PauseDays;
        }
        else
        {
            if (PauseProductionDate != DateTime.MinValue)
                fProductionDays -= ((Timeline.Instance.Time - StartProductionDate).Days - PauseDays);
            else
                fProductionDays -= (Timeline.Instance.Time - StartProductionDate).Days;
        }

        return Timeline.Instance.Time.AddDays(fProductionDays);
    }

    /// <summary>
    /// Used by update to decide when the beta phase begins.
    /// </summary>
    public override DateTime releaseDateWithoutBetaTest()
    {
        return releaseDate().AddDays(-m_nBetaTest);
    }

    int systemDevelopmentPercentage()
    {
        int nPercentage = 0;

        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        // Each int key of Platforms is cast to ProductPlatform by the foreach.
        foreach (ProductPlatform ePlatform in Platforms.Keys)
        {
            List<string[]> asData;
            switch (ePlatform)
            {
                case ProductPlatform.PC:
                    asData = kGameManager.Pc.availableData();
                    break;
                case ProductPlatform.Console:
                    asData = kGameManager.Console.availableData();
                    break;
                case ProductPlatform.Handheld:
                    asData = kGameManager.HandHeld.availableData();
                    break;
                case ProductPlatform.Smartphone:
                    asData = kGameManager.Smartphone.availableData();
                    break;
                case ProductPlatform.Browser:
                    asData = kGameManager.BrowserPlatform.availableData();
                    break;
                case ProductPlatform.Arcade:
                    asData = kGameManager.Arcade.availableData();
                    break;
                // Keys with no matching platform get an empty data list.
                default:
                    asData = new List<String[]>();
                    break;
            }
            foreach (int id in Platforms[(int)ePlatform])
            {
            }
        }

        return nPercentage;
    }

    #endregion
    #region Production_Settings

    public Budget Budget
    {
        get { return m_eBudget; }
        set { m_eBudget = value; }
    }

    public int Price
    {
        get { return m_nPrice; }
        set { m_nPrice = value; }
    }

    public bool Free2Play
    {
        get { return m_bFree2Play; }
        set { m_bFree2Play = value; }
    }

    public Dictionary<int, List<int>> Platforms
    {
        get { return m_asPlatforms; }
        set { m_asPlatforms = value; }
    }

    public int Languages
    {
        get { return m_nLanguages; }
        set { m_nLanguages = value; }
    }
    public int Resolution
    {
        get { return m_nResolution; }
        set { m_nResolution = value; }
    }
    public int BetaTest
    {
        get { return m_nBetaTest; }
        set { m_nBetaTest = value; }
    }
    public int USK
    {
        get { return m_nUsk; }
        set { m_nUsk = value; }
    }
    public int AddOnCount
    {
        get { return m_nAddonCount; }
        set { m_nAddonCount = value; }
    }
    /// <summary>
    /// Each beta-test day removes about 0.2 bugs, with a floor of 0. Example: stored 10, BetaTest
    /// 20 gives 10 minus 4, so 6.
    /// </summary>
    public float Bugs
    {
        get { return m_fBugs - ((0.19999999f) * BetaTest) < 0.0f ? 0.0f : m_fBugs - ((0.19999999f) * BetaTest); }
    }
    public float BugValue
    {
        get { return m_fBugs; }
        set { m_fBugs = value; }
    }
    /// <summary>
    /// verringert fBugs um 1
    /// Wenn Bugs 0, dann wird das Game gepatched. Bonusbeginn
    /// </summary>
    public void patch()
    {
        if (PATCHED)
            return;
        // The check uses the beta-reduced Bugs while the decrement hits the stored value. Example:
        // stored 3 with BetaTest 20 gives Bugs 0, so the game counts as patched on the first call.
        if (Bugs > 0.0f)
        {
            m_fBugs -= 1.0f;
            if (m_fBugs < 0.0f)
            {
                m_fBugs = 0.0f;
            }
        }
        else
            PATCHED = true;
    }
    #endregion

    #region Quality_Rating_Sell

    public Genre Genre
    {
        get { return m_sGenre; }
        set { m_sGenre = value; }
    }

    public License License
    {
        get { return m_kLicense; }
        set { m_kLicense = value; }
    }
    public float calculateGameQuality()
    {
        int nCounter = 0;
        float fQuality = 0.0f;
        float fQualityCount = 0.0f;

        float fQualityEnd = 0;

        fQualityCount = 0.0f;
        nCounter = 0;

        // Each technology's Popularity entries read "year:value". The last entry in list order
        // whose year is not after the current year wins, and 0 is used if none qualifies.
        foreach (NewTechnology kTech in Technologies)
        {
            fQuality = 0.0f;

            foreach (string asPopularity in kTech.Popularity)
            {
                if (Timeline.Instance.Year >= int.Parse(asPopularity.Split(':')[0]))
                {
                    fQuality = float.Parse(asPopularity.Split(':')[1]);
                }
            }
            fQualityCount += fQuality;
            nCounter += 1;
        }

        // Average popularity across technologies. An empty technology list makes this a float 0/0,
        // which is NaN.
        fQualityEnd += fQualityCount / nCounter;

        // Capped at 100. Example: Bugs 6, fRandomQuality 10, average 80, unpatched gives 20 minus
        // 6 plus 10 plus 52, so 76.
        return (20 - Bugs + fRandomQuality + fQualityEnd * 0.65f + (PATCHED == true ? 5 : 0)) < 100.0f ? (20 - Bugs + fRandomQuality + fQualityEnd * 0.65f + (PATCHED == true ? 5 : 0)) : 100.0f;
    }
    /// <summary>
    /// Aus der Auflösung, einer eventuellen Lizenz und der Qualität, wird das Game bewertet.
    /// </summary>
    public float calculateGameRating()
    {
        // The resolution halving is integer division, so 3 gives 1, then 0.3. Example: resolution
        // 3, license popularity 2 and quality 76 give 0.3 plus 0.1 plus 0.494, so 0.894, capped at
        // 1.
        return ((m_nResolution / 2) * 0.3f + (m_kLicense != null ? m_kLicense.fPopularity : 0.0f) * 0.05f + ((calculateGameQuality() / 100) * 0.65f)) > 1.0f ? 1.0f : ((m_nResolution / 2) * 0.3f + (m_kLicense != null ? m_kLicense.fPopularity : 0.0f) * 0.05f + ((calculateGameQuality() / 100) * 0.65f));
    }

    /// <summary>
    /// Die maximal erreichbare Verkaufszahl
    /// </summary>
    public float calculateGameMaxSell()
    {
        TextAsset kText = Resources.Load("Data/Games/Sales", typeof(TextAsset)) as TextAsset;
        Parser kParser = new Parser(kText, 2);

        // Base sales for the current year are read from column 1 of the Sales table, and
        // float.Parse throws if the cell is not a number.
        float fSellIntern = float.Parse(kParser.text(Timeline.Instance.Year.ToString(), 1));


        // The integer Random.Range(0, 2) yields 0 or 1, so: 50% chance of minus 5%, 25% of plus
        // 7%, 25% of plus 15%.
        if (UnityEngine.Random.Range(0, 2) == 1)
            fSellIntern -= fSellIntern * 0.05f;
        else
            if (UnityEngine.Random.Range(0, 2) == 1)
                fSellIntern += fSellIntern * 0.07f;
            else
                fSellIntern += fSellIntern * 0.15f;

        bool bMultiplayerFeature = true;
        float fLicensePopilarity = 0.0f;
        float fReleaseDays = 0.0f;

        fReleaseDays += Mathf.Max(365.0f / 12.0f, (Timeline.Instance.Time - DevelopmentFinished).Days);   // a game younger than a month sells as one of a month

        if (Technologies.FindAll(item => item.TechnologyType == FeatureTechnology.Multiplayer).Count == 0)
            bMultiplayerFeature = false;

        if (License != null)
            fLicensePopilarity += License.fPopularity;

        if (bMultiplayerFeature == true)
            fSellIntern += fSellIntern * 0.2f;

        // Both bonuses use the same base. Each language adds 2.5%, and each unit of license
        // popularity adds 10%.
        fSellIntern += fSellIntern * 0.025f * Languages + fSellIntern * 0.1f * fLicensePopilarity;

        // Only ratings 6 and 16 change sales (halved or increased by half). Other values leave it
        // unchanged.
        switch (USK)
        {
            case 6: fSellIntern -= fSellIntern * 0.5f;
                break;
            case 16: fSellIntern += fSellIntern * 0.5f;
                break;
            default: break;
        }

        // Days become years. Example: 73 days gives 0.2 years, so the 1/years factor is 5.
        fReleaseDays = fReleaseDays / 365;

        // Negative results become 0. Example: base 1,000,000, quality 76, 0.2 years and reputation
        // 1 give 760,000 times 5, so 3,800,000.
        return ((fSellIntern * (calculateGameQuality() / 100)) * (1.5f / fReleaseDays) * GameData.Instance.Reputation) < 0.0f ? 0.0f : ((fSellIntern * (calculateGameQuality() / 100)) * (1.0f / fReleaseDays) * GameData.Instance.Reputation);
    }

    /// <summary>
    /// Die total erreichbare Verkaufszahl
    /// </summary>
    public float calculateGameTOTALSell()
    {
        // Example: max 3,800,000 at rating 0.894 gives about 2,242,000.
        return calculateGameMaxSell() * calculateGameRating() * 0.66f;
    }
    #endregion

    #region Game_Helper
    public bool getHighResolution()
    {
        // For an integer resolution this is true from 3 upward.
        return m_nResolution > 2.5f ? true : false;
    }

    public string getLicense()
    {
        // An absent license and a license with an empty name both report "NONE".
        if (m_kLicense == null || m_kLicense.sName == string.Empty)
            return "NONE";
        return m_kLicense.sName;
    }

    public bool getMultiplayer()
    {
        bool bMultiplayerFeature = true;

        // True as soon as any one technology has the Multiplayer type.
        if (m_akTechnologies.FindAll(item => item.TechnologyType == FeatureTechnology.Multiplayer).Count == 0)
            bMultiplayerFeature = false;

        return bMultiplayerFeature;
    }

    /// <summary>
    /// Same averaging as the technology share of calculateGameQuality, read from m_akTechnologies
    /// and returned unscaled. It gives NaN when there are no technologies.
    /// </summary>
    public float getTechnology()
    {
        int nCounter = 0;
        float fQuality = 0.0f;
        float fQualityCount = 0.0f;
        float fQualityEnd = 0.0f;

        fQualityCount = 0.0f;
        nCounter = 0;

        foreach (NewTechnology kTech in m_akTechnologies)
        {
            fQuality = 0.0f;

            foreach (string asPopularity in kTech.Popularity)
            {
                if (Timeline.Instance.Year >= int.Parse(asPopularity.Split(':')[0]))
                {
                    fQuality = float.Parse(asPopularity.Split(':')[1]);
                }
            }

            fQualityCount += fQuality;
            nCounter += 1;
        }

        fQualityEnd += fQualityCount / nCounter;

        return (fQualityEnd);
    }

    public bool getCopyProtection()
    {
        // Only the High budget includes copy protection.
        if (Budget == Budget.High)
            return true;
        return false;
    }
    #endregion
}
