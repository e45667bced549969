/*
 * Models one product from creation through production to release: it tracks staff, costs, income
 * and monthly sales and price trends, and works out when development ends. update() is the
 * per-tick driver. While in production, it frees staff whose share is done, releases the product
 * once releaseDate() is reached, and charges personnel costs once per elapsed day. Each daily
 * charge also checks staffing and can switch the state to Paused or back. Pause bookkeeping passes
 * between the PauseProductionDate and BackToProductionDate setters and releaseDate(), which shift
 * the expected finish by the days spent paused.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class Product  {

	

	//
	// normale Variablen, sind in allen Subklassen verfügbar
	//
	protected string					        m_sName;			// bestimmt den Namen
	protected State 					        m_eState;			// bestimmt den Status

    /// <summary>
    /// Length in days of the current or most recent pause, recomputed whenever BackToProductionDate
    /// is assigned.
    /// </summary>
    protected int                               m_nPauseDays = 0;
    /// <summary>
    /// Sum of earlier pause lengths, grown each time PauseProductionDate is assigned; PauseDays
    /// adds the two counters.
    /// </summary>
    protected int                               m_nConstantPauseDays = 0;
    protected int                               m_nProductionDays = 0;

    protected GameManager                       m_kGameManager;

    protected bool                              m_bInBetaPhase = false;

    protected int                               m_nMaxProgrammer = 0;
    protected int                               m_nMaxGraphicArtists = 0;
    protected int                               m_nMaxSoundDesigner = 0;

    protected int                               m_nMinProgrammer = 0;
    protected int                               m_nMinGraphicArtists = 0;
    protected int                               m_nMinSoundDesigner = 0;

    protected Contract                          m_kPublisher;
    protected DateTime                          m_kPublishingDate;

    /// <summary>
    /// Random value drawn once per product in the constructor, between 0 and 15.
    /// </summary>
    public float                                fRandomQuality = 0;

    public float                                fCostsPersonnel = 0;
    public float                                fCostsDevelopment = 0;
    public float                                fCostsProduction = 0;
    public float                                fCostsMarketing = 0;

    public float                                fIncomeContract = 0;
    public float                                fIncomeSoldCopies = 0;
    public float                                fIncomeSellOffCheap = 0;

    /// <summary>
    /// One entry per setSalesTrend call, with -1 as a placeholder for earlier positions; it never
    /// holds more than 12 entries.
    /// </summary>
    public List<int>                            anSalesTrend;
    public List<int>                            anPriceTrend;

    public bool                                 Statistics = false;
    //
    // Variablen als property geschützt
    //

    protected bool						        m_bProductionStarted = false;
	/// <summary>
	/// Day on which personnel costs were last charged; update() charges again once a full day has
	/// passed since it.
	/// </summary>
	protected SaveData_DateTime			        m_kProductionDays;


    /// <summary>
    /// These dates default to new DateTime(), and releaseDate() treats that default value as "not
    /// set".
    /// </summary>
    private DateTime	m_kStartProductionDate = new DateTime();
	private DateTime	m_kPauseProductionDate = new DateTime();
	private DateTime 	m_kBackToProductionDate = new DateTime();
	private DateTime	m_kDevFinishDate = new DateTime();

    protected List<NewTechnology> m_akTechnologies = new List<NewTechnology>();
    protected List<Programmer> m_akProgrammers = new List<Programmer>();
    protected List<GraphicArtist> m_akGraphicArtist = new List<GraphicArtist>();
    protected List<SoundDesigner> m_akSoundDesigner = new List<SoundDesigner>();





	/// <summary>
	/// Konstruktor und weitere Lifecyclemethoden
	/// </summary>

    public Product(string sName)
	{
        this.m_sName	                = sName;
        this.m_eState                   = State.Pattern;
        // The GameManager is found by object name here and is used later to report the release.
        this.m_kGameManager             = Tools.findGameObject<GameManager> ("GameManager"); 

        fRandomQuality                  = UnityEngine.Random.Range(0f, 15f);

        fCostsPersonnel                 = 0;
        fCostsDevelopment               = 0;
        fCostsProduction                = 0;
        fCostsMarketing                 = 0;

        fIncomeContract                 = 0;
        fIncomeSoldCopies               = 0;
        fIncomeSellOffCheap             = 0;

        anSalesTrend                    = new List<int>();
        anPriceTrend                    = new List<int>();

        Statistics                      = true;

        m_bProductionStarted            = false;

	}

    public List<int> SalesTrend
    {
        get { return anSalesTrend; }
    }

    public List<int> PriceTrend
    {
        get { return anPriceTrend; }
    }

    public void clearTrends()
    {
        anSalesTrend.Clear();
        anPriceTrend.Clear();
    }
    

    /// <summary>
    /// Appends one value per call. Example: the first call with Timeline month 5 adds three -1
    /// placeholders and then the value at index 3. In month 1 or 2 the loop adds nothing. When a
    /// value would make the list 13 long, the list restarts with only that value.
    /// </summary>
    public void setSalesTrend(int nTrend)
    {
        if (anSalesTrend.Count == 0)
        {
            for (int i = 0; i < Timeline.Instance.Time.Month - 2; i++)
                anSalesTrend.Add(-1);
        }

        anSalesTrend.Add(nTrend);
        if (anSalesTrend.Count > 12)
        {
            anSalesTrend.Clear();
            anSalesTrend.Add(nTrend);
        }
    }

    /// <summary>
    /// Same padding and restart rule as setSalesTrend, applied to the price list.
    /// </summary>
    public void setPriceTrend(int nTrend)
    {
        if (anPriceTrend.Count == 0)
        {
            for (int i = 0; i < Timeline.Instance.Time.Month - 2; i++)
                anPriceTrend.Add(-1);
        }

        anPriceTrend.Add(nTrend);
        if (anPriceTrend.Count > 12)
        {
            anPriceTrend.Clear();
            anPriceTrend.Add(nTrend);
        }
    }

    /// <summary>
    /// Sum of all cost fields; personnel costs grow daily through calculateSinglePayment while
    /// production runs.
    /// </summary>
    public float CostTOTAL { get { return fCostsPersonnel + fCostsDevelopment + fCostsProduction + fCostsMarketing; } }
    public float IncomeTOTAL { get { return fIncomeContract + fIncomeSoldCopies + fIncomeSellOffCheap; } }

    /// <summary>
    /// Order matters: staff are freed and release is checked first. The start block and the daily
    /// block follow. In the call that starts production, m_kProductionDays is set to today, so the
    /// daily check cannot also fire and charge twice.
    /// </summary>
    public virtual void update()
    {
        if (State == State.Production)
        {
            checkEmployeesDoneWorking();

            // releaseDate() can itself alter pause counters when the product is paused.
            if (releaseDate() <= Timeline.Instance.Time)
            {
                release();
                m_kGameManager.releaseProduct(this);
            }
        }
        
        if (State == State.Production && !m_bProductionStarted)
        {
            m_bProductionStarted = true;
            m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);

            // bFirst=true charges each project-based employee's full Wage once and nothing for
            // other contracts.
            calculatePersonnalCosts(true);
        }

        if (State == State.Production && m_bProductionStarted)
        {
            // At most one daily charge per call, even if several days passed since the last one.
            if (m_kProductionDays.SaveData.AddDays(1) <= Timeline.Instance.Time)
            {
                m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);

                calculatePersonnalCosts();
            }
        }
    }

    /// <summary>
    /// Walks every assigned programmer, graphic artist and sound designer, in that order, and
    /// charges each through calculateSinglePayment.
    /// </summary>
    protected void calculatePersonnalCosts(bool bFirst = false)
    {

        foreach (Programmer one in Programmers)
        {
            calculateSinglePayment(one, bFirst);
        }

        foreach (GraphicArtist one in GraphicArtist)
        {
            calculateSinglePayment(one, bFirst);
        }

        foreach (SoundDesigner one in SoundDesigner)
        {
            calculateSinglePayment(one, bFirst);
        }
    }

    /// <summary>
    /// Adds one day of an employee's cost to fCostsPersonnel, with 30 days per wage period.
    /// Example: an Employee with Wage 3600 and 10 WorkingHours costs 3600*1.2/30=144, plus overtime
    /// (450*10-3600)/30=30, plus 3600/12/30=10 for each active bonus. A Freelancer pays 3600/30=120
    /// base with the same extras. Any other contract adds nothing, but still reaches the staffing
    /// check.
    /// </summary>
    protected void calculateSinglePayment(Employee employee, bool bFirst = false)
    {
        
        if (bFirst)
        {
            if (employee.Contract == EmployeeContract.Projectbased)
                fCostsPersonnel += employee.Wage;
            // A first-day call never reaches the staffing check below.
            return;
        }

        if (employee.Contract == EmployeeContract.Employee)
        {
            fCostsPersonnel += (employee.Wage * 1.2f) / 30;

            // True only when WorkingHours exceeds 8 (for a positive wage); the surplus hours are
            // paid pro rata per day.
            if (employee.Wage / 8 * GameData.Instance.WorkingHours > employee.Wage)
            {
                fCostsPersonnel += ((employee.Wage / 8) * GameData.Instance.WorkingHours - employee.Wage) / 30;
            }

            if (GameData.Instance.WorkingBonus1)
                fCostsPersonnel += (employee.Wage / 12) / 30;

            if (GameData.Instance.WorkingBonus2)
                fCostsPersonnel += (employee.Wage / 12) / 30;

            if (GameData.Instance.WorkingBonus3)
                fCostsPersonnel += (employee.Wage / 12) / 30;
        }
        else if (employee.Contract == EmployeeContract.Freelancer)
        {
            fCostsPersonnel += (employee.Wage / 30);

            if (employee.Wage / 8 * GameData.Instance.WorkingHours > employee.Wage)
            {
                fCostsPersonnel += ((employee.Wage / 8) * GameData.Instance.WorkingHours - employee.Wage) / 30;
            }

            if (GameData.Instance.WorkingBonus1)
                fCostsPersonnel += (employee.Wage / 12) / 30;

            if (GameData.Instance.WorkingBonus2)
                fCostsPersonnel += (employee.Wage / 12) / 30;

            if (GameData.Instance.WorkingBonus3)
                fCostsPersonnel += (employee.Wage / 12) / 30;
        }

        // Staffing floor per role is one tenth of its maximum, but at least 1 when the maximum is
        // positive. Example: Max 25 gives 2, Max 5 gives 1, Max 0 gives 0. Falling short in any
        // role pauses production.
        if (State == State.Production || State == State.BetaPhase || State == State.Paused)
        {
            int nProgrammer = MaxProgrammer > 0 ? MaxProgrammer / 10 < 1 ? 1 : MaxProgrammer / 10 : 0;
            int nGraphicArtists = MaxGraphicArtists > 0 ? MaxGraphicArtists / 10 < 1 ? 1 : MaxGraphicArtists / 10 : 0;
            int nSoundDesignes = MaxSoundDesigner > 0 ? MaxSoundDesigner / 10 < 1 ? 1 : MaxSoundDesigner / 10 : 0;

            if (Programmers.Count < nProgrammer || GraphicArtist.Count < nGraphicArtists || SoundDesigner.Count < nSoundDesignes)
            {
                // The pause start is stamped only on the transition into Paused, so repeated
                // shortfalls keep the original pause date.
                if (State != State.Paused)
                    PauseProductionDate = Timeline.Instance.Time;
                State = State.Paused;
            }
            else if (Programmers.Count >= nProgrammer || GraphicArtist.Count >= nGraphicArtists || SoundDesigner.Count >= nSoundDesignes)
            {
                // Once no role is short, the state returns to BetaPhase or Production, chosen by
                // InBetaPhase.
                if (InBetaPhase)
                    State = State.BetaPhase;
                else
                    State = State.Production;
            }
        }
    }

    /// <summary>
    /// Each role (0 programmers, 1 graphic artists, 2 sound designers) has its own finish date via
    /// releaseDate(id). When that date is reached, the role's staff leave the project.
    /// Project-based staff are removed from the GameData roster. Zeroing the role's min and max
    /// then sets its staffing floor to 0, so the empty role no longer pauses production.
    /// </summary>
    public void checkEmployeesDoneWorking()
    {
        if ((releaseDate(0) - Timeline.Instance.Time).Days <= 0)
        {
            for (int i = 0; i < m_akProgrammers.Count; i++ )
            {
                m_akProgrammers[i].InProject = false;
                m_akProgrammers[i].AssignedProject = string.Empty;

                if (m_akProgrammers[i].Contract == EmployeeContract.Projectbased)
                    GameData.Instance.Programmers.Remove(m_akProgrammers[i]);
            }

            m_akProgrammers.Clear();

            MinProgrammer = 0;
            MaxProgrammer = 0;
        }

        if ((releaseDate(1) - Timeline.Instance.Time).Days <= 0)
        {
            for (int i = 0; i < m_akGraphicArtist.Count; i++)
            {
                m_akGraphicArtist[i].InProject = false;
                m_akGraphicArtist[i].AssignedProject = string.Empty;

                if (m_akGraphicArtist[i].Contract == EmployeeContract.Projectbased)
                    GameData.Instance.GraphicArtists.Remove(m_akGraphicArtist[i]);
            }
            
            m_akGraphicArtist.Clear();

            MinGraphicArtists = 0;
            MaxGraphicArtists = 0;
        }

        if ((releaseDate(2) - Timeline.Instance.Time).Days <= 0)
        {
            for (int i = 0; i < m_akSoundDesigner.Count; i++)
            {
                m_akSoundDesigner[i].InProject = false;
                m_akSoundDesigner[i].AssignedProject = string.Empty;

                if (m_akSoundDesigner[i].Contract == EmployeeContract.Projectbased)
                    GameData.Instance.SoundDesigner.Remove(m_akSoundDesigner[i]);
            }

            m_akSoundDesigner.Clear();

            MinSoundDesigner = 0;
            MaxSoundDesigner = 0;
        }
    }

    /// <summary>
    /// Gets the total remaining production days from ProjectTime (role index 0 means the whole
    /// product). If Idle, that span counts from today. If Paused, it stamps BackToProductionDate
    /// with today, which recomputes the current pause length through its setter, and extends by
    /// PauseDays. Otherwise it subtracts the days elapsed since StartProductionDate, less PauseDays
    /// once a pause date exists. Example: 30 days total, started 10 days ago, 3 pause days gives
    /// today + 30 - (10 - 3) = today + 23.
    /// </summary>
    public virtual DateTime releaseDate()
    {
        float fDifferenceDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, 0);

        if (State == State.Idle)
            return Timeline.Instance.Time.AddDays(fDifferenceDays);
        else if (State == State.Paused)
        {
            BackToProductionDate = Timeline.Instance.Time;

            if (PauseProductionDate != new DateTime())
                fDifferenceDays += (Timeline.Instance.Time - BackToProductionDate).Days + PauseDays;
            else
                fDifferenceDays += (Timeline.Instance.Time - PauseProductionDate).Days + PauseDays;
        }
        else if (PauseProductionDate != new DateTime())
            fDifferenceDays -= (Timeline.Instance.Time - StartProductionDate).Days - PauseDays;
        else
            fDifferenceDays -= (Timeline.Instance.Time - StartProductionDate).Days;

        return Timeline.Instance.Time.AddDays(fDifferenceDays);
    }

    /// <summary>
    /// Same calculation as releaseDate(), but ProjectTime receives nEmployeeId + 1 to select one
    /// role's share; checkEmployeesDoneWorking passes 0 to 2.
    /// </summary>
    public virtual DateTime releaseDate(int nEmployeeId)
    {
        float fDifferenceDays;
        fDifferenceDays = ProjectTime.calculate_ProductionDays(this, m_akProgrammers, m_akGraphicArtist, m_akSoundDesigner, nEmployeeId + 1);

        if (State == State.Idle)
            return Timeline.Instance.Time.AddDays(fDifferenceDays);
        else if (State == State.Paused)
        {
            BackToProductionDate = Timeline.Instance.Time;

            if (PauseProductionDate != new DateTime())
                fDifferenceDays += (Timeline.Instance.Time - BackToProductionDate).Days + PauseDays;
            else
                fDifferenceDays += (Timeline.Instance.Time - PauseProductionDate).Days + PauseDays;
        }
        else if (PauseProductionDate != new DateTime())
            fDifferenceDays -= (Timeline.Instance.Time - StartProductionDate).Days - PauseDays;
        else
            fDifferenceDays -= (Timeline.Instance.Time - StartProductionDate).Days;

        return Timeline.Instance.Time.AddDays(fDifferenceDays);
    }

    public virtual DateTime releaseDateWithoutBetaTest()
    {
        // In this class it is identical to releaseDate().
        return releaseDate();
    }

    /// <summary>
    /// Marks the product Released and detaches all staff from it. Unlike checkEmployeesDoneWorking,
    /// it leaves AssignedProject and the GameData rosters untouched. The finish date is stamped
    /// with the current timeline time.
    /// </summary>
    public void release()
    {
        State = State.Released;

        for (int i = 0; i < m_akProgrammers.Count; i++)
        {
            m_akProgrammers[i].InProject = false;
        }

        for (int i = 0; i < m_akGraphicArtist.Count; i++)
        {
            m_akGraphicArtist[i].InProject = false;
        }

        for (int i = 0; i < m_akSoundDesigner.Count; i++)
        {
            m_akSoundDesigner[i].InProject = false;
        }

        m_akProgrammers.Clear();
        m_akGraphicArtist.Clear();
        m_akSoundDesigner.Clear();

        DevelopmentFinished = Timeline.Instance.Time;
    }

    /// <summary>
    /// Builds a new list in role order (programmers, graphic artists, sound designers); changing it
    /// does not change the product's own lists.
    /// </summary>
    public List<Employee> getEmployees()
    {
        List<Employee> Employees = new List<Employee>();

        for (int i = 0; i < m_akProgrammers.Count; i++)
            Employees.Add(m_akProgrammers[i]);
        
        for (int i = 0; i < m_akGraphicArtist.Count; i++)
            Employees.Add(m_akGraphicArtist[i]);

        for (int i = 0; i < m_akSoundDesigner.Count; i++)
            Employees.Add(m_akSoundDesigner[i]);

        return Employees;
    }

    /// <summary>
    /// Returns a new list holding only the programmers still flagged InProject.
    /// </summary>
    public List<Programmer> workingProgrammers()
    {
        List<Programmer> workingProgrammers = new List<Programmer>();

        for (int i = 0; i < m_akProgrammers.Count; i++)
        {
            if (m_akProgrammers[i].InProject)
                workingProgrammers.Add(m_akProgrammers[i]);
        }

        return workingProgrammers;
    }

    public List<GraphicArtist> workingGraphicArtists()
    {
        List<GraphicArtist> workingGraphicArtists = new List<GraphicArtist>();

        for (int i = 0; i < m_akGraphicArtist.Count; i++)
        {
            if (m_akGraphicArtist[i].InProject)
                workingGraphicArtists.Add(m_akGraphicArtist[i]);
        }

        return workingGraphicArtists;
    }

    public List<SoundDesigner> workingSoundDesigner()
    {
        List<SoundDesigner> workingSoundDesigner = new List<SoundDesigner>();

        for (int i = 0; i < m_akSoundDesigner.Count; i++)
        {
            if (m_akSoundDesigner[i].InProject)
                workingSoundDesigner.Add(m_akSoundDesigner[i]);
        }

        return workingSoundDesigner;
    }




	//
	// Properties
	//

	public string Name
	{
		get { return this.m_sName; }
		set { this.m_sName = value; }
    }
	
	public State State
	{
        get { return this.m_eState; }
		set { this.m_eState = value; }
    }

    public List<Programmer> Programmers
    {
        // The getters hand out the live lists, so callers that add or remove entries change the
        // product's staffing directly.
        get { return this.m_akProgrammers; }
        set { this.m_akProgrammers = value; }
    }

    public List<GraphicArtist> GraphicArtist
    {
        get { return this.m_akGraphicArtist; }
        set { this.m_akGraphicArtist = value; }
    }

    public List<SoundDesigner> SoundDesigner
    {
        get { return this.m_akSoundDesigner; }
        set { this.m_akSoundDesigner = value; }
    }

    public List<NewTechnology> Technologies
    {
        get { return this.m_akTechnologies; }
        set { this.m_akTechnologies = value; }
    }

	public DateTime StartProductionDate
	{
		get { return this.m_kStartProductionDate; }
		set { this.m_kStartProductionDate = value; }
	}

	public DateTime PauseProductionDate
	{
		get { return this.m_kPauseProductionDate; }
        // Assigning a pause date first folds the last pause length into the constant total. The
        // running count keeps its value until the next BackToProductionDate assignment recomputes
        // it.
        set {
            this.m_kPauseProductionDate = value;
            m_nConstantPauseDays += m_nPauseDays;
        }
	}

	public DateTime BackToProductionDate
	{
		get { return this.m_kBackToProductionDate; }
		set {
            this.m_kBackToProductionDate = value;
            
            // Whole days between the two stamps. Example: paused on day 3 and back on day 8 gives
            // 5.
            m_nPauseDays = (int)(BackToProductionDate - PauseProductionDate).Days;
        }
	}
	
	public DateTime DevelopmentFinished
	{
		get { return this.m_kDevFinishDate; }
		set { this.m_kDevFinishDate = value; }
	}

    public int PauseDays
    {
        // Total pause days used by releaseDate(): the current pause plus all earlier ones.
        get { return m_nPauseDays + m_nConstantPauseDays; }
    }

    public int ConstantPauseDays
    {
        get { return m_nConstantPauseDays; }
        set { m_nConstantPauseDays = value; }
    }

    public bool InBetaPhase
    {
        get { return m_bInBetaPhase; }
        set { m_bInBetaPhase = value; }
    }

    /// <summary>
    /// The maxima drive the staffing floor in calculateSinglePayment; checkEmployeesDoneWorking
    /// resets them to 0 when a role is done.
    /// </summary>
    public int MaxProgrammer
    {
        get { return m_nMaxProgrammer; }
        set { m_nMaxProgrammer = value; }
    }

    public int MaxGraphicArtists
    {
        get { return m_nMaxGraphicArtists; }
        set { m_nMaxGraphicArtists = value; }
    }

    public int MaxSoundDesigner
    {
        get { return m_nMaxSoundDesigner; }
        set { m_nMaxSoundDesigner = value; }
    }

    public int MinProgrammer
    {
        get { return m_nMinProgrammer; }
        set { m_nMinProgrammer = value; }
    }

    public int MinGraphicArtists
    {
        get { return m_nMinGraphicArtists; }
        set { m_nMinGraphicArtists = value; }
    }

    public int MinSoundDesigner
    {
        get { return m_nMinSoundDesigner; }
        set { m_nMinSoundDesigner = value; }
    }

    public Contract Publisher
    {
        get { return m_kPublisher; }
        set { m_kPublisher = value; }
    }

    public DateTime PublishingDate
    {
        get { return m_kPublishingDate; }
        set { m_kPublishingDate = value; }
    }
}
