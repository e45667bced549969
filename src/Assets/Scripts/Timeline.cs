using UnityEngine;
using System;
using System.Collections.Generic;

// The game's calendar: the current date, the game speed and the start of each new month.
public class Timeline
{
    // one game day passes in this many seconds at speed 1
    public const float DaySeconds = 1.0f;

    private static Timeline s_kInstance;

    private DateTime m_kTime;
    private int m_nSpeed;
    private int m_nMonthDone;      // the month whose monthly work is done
    private DateTime m_kDayDone;   // the day whose daily work is done

    public static Timeline Instance
    {
        get { return s_kInstance; }
        set { s_kInstance = value; }
    }

    public Timeline(int nYear)
        : this(new DateTime(nYear, 1, 1))
    {
    }

    public Timeline(DateTime kTime)
    {
        m_kTime = kTime;
        m_nSpeed = 0;              // a new calendar starts paused (the Hud shows the pause button on)
        m_nMonthDone = kTime.Month;
        m_kDayDone = kTime.Date;
    }

    public DateTime Time
    {
        get { return m_kTime; }
    }

    public int Day
    {
        get { return m_kTime.Day; }
    }

    public int Month
    {
        get { return m_kTime.Month; }
    }

    public int Year
    {
        get { return m_kTime.Year; }
    }

    // 0 paused, 1..4
    public int Speed
    {
        get { return m_nSpeed; }
        set { m_nSpeed = Mathf.Clamp(value, 0, 4); }
    }

    // after loading a saved game its month is not new
    public int SetMonthAfterSave
    {
        get { return m_nMonthDone; }
        set { m_nMonthDone = value; }
    }

    public void update(float fDeltaTime)
    {
        if (m_nSpeed <= 0 || fDeltaTime <= 0.0f)
        {
            return;
        }

        m_kTime = m_kTime.AddDays(fDeltaTime * m_nSpeed / DaySeconds);

        if (m_kTime.Month != m_nMonthDone)
        {
            // GameManager.newMonth calls update again: the month is marked first
            m_nMonthDone = m_kTime.Month;
            newMonth();
        }

        if (m_kTime.Date != m_kDayDone)
        {
            m_kDayDone = m_kTime.Date;
            newDay();
        }
    }

    private void newMonth()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        if (kGameManager == null)
        {
            return;
        }

        kGameManager.newMonth();

        kGameManager.StartCoroutine(kGameManager.monthlyUpdate1());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate2());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate3());
        kGameManager.monthlyUpdate4();
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate5());

        if (m_kTime.Month == 1)
        {
            newYear(kGameManager);
        }
    }

    // credits whose 12 instalments a year of runtime are paid off leave the bank's list
    public void checkFinancials()
    {
        GameData.Instance.Financials.RemoveAll(delegate(FinancialItem o)
        {
            return o.Type == FinancialType.Credit && (m_kTime.Year - o.StartDate.SaveData.Year) * 12 + m_kTime.Month - o.StartDate.SaveData.Month > 12 * o.Runtime;
        });
    }

    // the month's interest of the passbook at the rate the bank sets for the month (an investment pays its interest at its end)
    public void addRent()
    {
        GameData kData = GameData.Instance;
        BalanceSheet kSheet = kData.BalanceSheets[kData.BalanceSheets.Count - 1];

        kData.BankBookRent = UnityEngine.Random.Range(0.005f, 0.03f);
        int nRent = (int)(kData.BankBookMoney * kData.BankBookRent / 12.0f);
        kData.BankBookMoney += nRent;
        kSheet.IncomeRent += nRent;
    }

    // the work of a new day: seminars, research, box production and contract deadlines that end today; a mission's goal
    private void newDay()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");
        GameData kData = GameData.Instance;

        // "d/M/yyyy/Q|S/name": the end of the seminar and what it trains
        foreach (string sKey in new List<string>(kData.Seminar.Keys))
        {
            string[] asKey = sKey.Split('/');
            if (new DateTime(int.Parse(asKey[2]), int.Parse(asKey[1]), int.Parse(asKey[0])) > m_kTime)
            {
                continue;
            }

            Employee kEmployee = kData.Seminar[sKey];
            if (asKey[3] == "Q")
            {
                kEmployee.Quality++;
            }
            else
            {
                kEmployee.Speed++;
            }
            kEmployee.InProject = false;
            kEmployee.AssignedProject = string.Empty;
            kData.Seminar.Remove(sKey);
            kGameManager.Hud.showNote(Texts.Misc("163").Replace("%X", kEmployee.Name));
        }

        foreach (NewTechnology kTechnology in kData.Researched)
        {
            if (kTechnology.InResearch && !kTechnology.Own &&
                kTechnology.ResearchStartDate.AddDays(kTechnology.ProductionDays) <= m_kTime)
            {
                kTechnology.Own = true;
                kTechnology.InResearch = false;
                string[] asID = kTechnology.ID.Split('+');
                kGameManager.Hud.showNote(Texts.Misc("156").Replace("%X",
                    kGameManager.Technology.getTechnologyNameByID(asID[asID.Length - 1])));
            }
        }

        // a production or re-production delivers its boxes to the warehouse
        foreach (Box kBox in kData.Boxes)
        {
            if (!kBox.bInProduction || new DateTime(kBox.nFinishYear, kBox.nFinishMonth, kBox.nFinishDay) > m_kTime)
            {
                continue;
            }

            kBox.bInProduction = false;
            kBox.nInStorage += kBox.nReProduction;
            kBox.nReProduction = 0;
            kBox.eState = ProductionState.Released;
            kGameManager.Hud.showNote(Texts.Misc("157").Replace("%X", kBox.sBoxName));
        }

        // a signed contract not fulfilled by its deadline costs its penalty; a commissioned game what was paid for it and half of that
        foreach (Contract kContract in kData.Contracts.FindAll(delegate(Contract o)
            {
                return o.bSigned && new DateTime(o.nDeadlineYear, o.nDeadlineMonth, o.nDeadlineDay) < m_kTime.Date;
            }))
        {
            float fPenalty = kContract.fPenalty;
            if (kContract.eType == ContractType.PublisherJob)
            {
                fPenalty *= (kContract.sMilestone != string.Empty ? 2.5f : 1.0f) * 1.5f;
            }

            kData.CorporateAccount -= (decimal)fPenalty;
            kData.BalanceSheets[kData.BalanceSheets.Count - 1].OutgoingsPenalties += fPenalty;
            kData.Contracts.Remove(kContract);
            kGameManager.Hud.showNote(Texts.Misc("179").Replace("%X", kContract.sContractName)
                .Replace("%Y", Tools.getMoneyNumber(fPenalty.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), 2, false)));
        }

        // a running mission's goal, met or missed
        if (kData.MISSION_DATA != null)
        {
            kData.MISSION_DATA.checkMission();
        }
    }

    // the work of a new year: last year's charts and trophies, the competitors' releases of the year, the balance sheet with its tax
    private void newYear(GameManager kGameManager)
    {
        chartsAndTrophies(kGameManager.Hud, m_kTime.Year - 1);

        foreach (Company kCompany in GameData.Instance.Companies)
        {
            if (kCompany.IsEnemy)
            {
                kCompany.resetProducts();
            }
        }

        kGameManager.StartCoroutine(kGameManager.Hud.showMiddleNote(MiddleNodeType.BalanceSheet,
            Texts.Misc("155") + " " + (m_kTime.Year - 1), string.Empty));
    }

    // a game of the year's charts: its maker, name, figures and genre
    private class ChartEntry
    {
        public string sCompany;
        public string sName;
        public float[] afValues;     // rating, technology, quality, -bugs, languages
        public Genre eGenre;
        public bool bNewcomer;
    }

    // GameData.ChartsTrophies: 0-2 the top three of the year by rating, 3-15 the trophies of Texts.Misc 88-100
    // ("-" where no game qualifies): game of the year, graphics, sound, gameplay, story, genres, newcomer
    private void chartsAndTrophies(Hud kHud, int nYear)
    {
        GameData kData = GameData.Instance;
        List<ChartEntry> akEntries = new List<ChartEntry>();

        foreach (EnemyProduct kGame in kData.EnemyGames)
        {
            if (kGame.ReleaseDate.Year == nYear)
            {
                akEntries.Add(new ChartEntry { sCompany = kGame.CompanyName, sName = kGame.Name, eGenre = kGame.Genre,
                    afValues = new float[] { kGame.calculateGameRating(), kGame.getTechnology(), kGame.calculateGameQuality(), -kGame.Bugs, kGame.Languages },
                    bNewcomer = !kData.EnemyGames.Exists(delegate(EnemyProduct o) { return o.CompanyName == kGame.CompanyName && o.ReleaseDate.Year < nYear; }) });
            }
        }
        bool bNewcomer = kData.StartDate != null && kData.StartDate.SaveData.Year == nYear;
        foreach (Box kBox in kData.Boxes)
        {
            if (kBox.bRelease && kBox.nReleaseYear == nYear && kBox.akIncludedProducts.Count != 0)
            {
                akEntries.Add(new ChartEntry { sCompany = kData.CompanyName, sName = kBox.sBoxName, eGenre = kBox.akIncludedProducts[0].Genre, bNewcomer = bNewcomer,
                    afValues = new float[] { kBox.calculateGameRating(), kBox.getTechnology(), kBox.calculateGameQuality(), -kBox.getBugs(), kBox.getLanguage() } });
            }
        }
        foreach (Game kGame in kData.Games)
        {
            if (kGame.Publisher != null && kGame.PublishingDate.Year == nYear)
            {
                akEntries.Add(new ChartEntry { sCompany = kData.CompanyName, sName = kGame.Name, eGenre = kGame.Genre, bNewcomer = bNewcomer,
                    afValues = new float[] { kGame.calculateGameRating(), kGame.getTechnology(), kGame.calculateGameQuality(), -kGame.Bugs, kGame.Languages } });
            }
        }

        List<ChartEntry> akWinners = new List<ChartEntry>();
        List<ChartEntry> akByRating = new List<ChartEntry>(akEntries);
        akByRating.Sort(delegate(ChartEntry a, ChartEntry b) { return b.afValues[0].CompareTo(a.afValues[0]); });
        for (int i = 0; i < 3; i++)
            akWinners.Add(i < akByRating.Count ? akByRating[i] : null);

        // game of the year, graphics, sound, gameplay, story: by rating, technology, quality, fewest bugs, languages
        for (int n = 0; n < 5; n++)
            akWinners.Add(best(akEntries, n, null, false));
        Genre[][] aeGenres = {
            new Genre[] { Genre.ShooterFirstPerson, Genre.ShooterThirdPerson, Genre.BeatEmUp, Genre.JumpNRun },
            new Genre[] { Genre.Adventure }, new Genre[] { Genre.Roleplay },
            new Genre[] { Genre.Strategy, Genre.BuildingStrategy, Genre.EcoStrategy },
            new Genre[] { Genre.Racer }, new Genre[] { Genre.Sports }, new Genre[] { Genre.Simulation } };
        foreach (Genre[] aeGenre in aeGenres)
            akWinners.Add(best(akEntries, 0, aeGenre, false));
        akWinners.Add(best(akEntries, 0, null, true));

        kData.ChartsTrophies.Clear();
        for (int i = 0; i < akWinners.Count; i++)
        {
            ChartEntry kEntry = akWinners[i];
            kData.ChartsTrophies.Add(kEntry == null ? new SaveData_ChartsTrophies("-", "-") : new SaveData_ChartsTrophies(kEntry.sCompany, kEntry.sName));
            if (kEntry != null && kEntry.sCompany == kData.CompanyName)
            {
                kHud.changeReputationRelative(2.0f);
                if (i < 3)
                {
                    kHud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductInCharts, Texts.Mall("TOP CHARTS") + " " + nYear,
                        (i + 1) + ". " + kEntry.sName, "Textures/Awards/" + i);
                }
                else
                {
                    kHud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductGetsTrophy, Texts.Misc((88 + i - 3).ToString()) + " " + nYear,
                        kEntry.sName, "Textures/Awards/" + i);
                }
            }
        }
    }

    private static ChartEntry best(List<ChartEntry> akEntries, int nValue, Genre[] aeGenres, bool bNewcomer)
    {
        ChartEntry kBest = null;
        foreach (ChartEntry kEntry in akEntries)
        {
            if ((aeGenres == null || Array.IndexOf(aeGenres, kEntry.eGenre) >= 0) && (!bNewcomer || kEntry.bNewcomer) &&
                (kBest == null || kEntry.afValues[nValue] > kBest.afValues[nValue]))
            {
                kBest = kEntry;
            }
        }
        return kBest;
    }
}
