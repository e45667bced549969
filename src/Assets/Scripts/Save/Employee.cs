using System;
using System.Collections.Generic;

[Serializable()]
public abstract class Employee
{
    protected string m_sName;
    protected Position m_ePosition;
    protected EmployeeContract m_eContract;
    protected string m_sAssignedProject;

    protected int m_nBirthday_Day;
    protected int m_nBirthday_Month;
    protected int m_nBirthday_Year;

    protected int m_nWage;

    protected int m_nQuality;
    protected int m_nSpeed;
    protected int m_nSatisfaction;
    protected bool m_bInProject;

    protected int m_nDateOfHire_Day;
    protected int m_nDateOfHire_Month;
    protected int m_nDateOfHire_Year;

    protected float m_fHappiness = 0.75f;

    public Employee(string sName, Position ePosition, EmployeeContract eContract, int nBirthdayDay, int nBirthdayMonth, int nBirthdayYear,
                    int nWage, int nQuality, int nSpeed)
    {
        m_sName = sName;
        m_ePosition = ePosition;
        m_eContract = eContract;
        m_nBirthday_Day = nBirthdayDay;
        m_nBirthday_Month = nBirthdayMonth;
        m_nBirthday_Year = nBirthdayYear;
        m_nWage = nWage;
        m_nQuality = nQuality;
        m_nSpeed = nSpeed;
    }

    public string AssignedProject
    {
        get
        {
            if (m_sAssignedProject == string.Empty || !m_bInProject)
            {
                if (GameData.Instance.Language == 1)
                    return "Kein Projekt"; // No Project
                else
                    return "No Project";
            }
            else
            {
                return m_sAssignedProject;
            }
        }
        set
        {
            m_sAssignedProject = value;
        }
    }

    public string Name
    {
        get
        {
            return m_sName;
        }
        set
        {
            m_sName = value;
        }
    }

    public Position Position
    {
        get
        {
            return m_ePosition;
        }
        set
        {
            m_ePosition = value;
        }
    }

    public EmployeeContract Contract
    {
        get
        {
            return m_eContract;
        }
        set
        {
            m_eContract = value;
        }
    }

    public int Wage
    {
        get
        {
            return m_nWage;
        }
        set
        {
            m_nWage= value;
        }
    }

    public int Quality
    {
        get
        {
            return m_nQuality;
        }
        set
        {
            m_nQuality= value;
        }
    }

    public int Speed
    {
        get
        {
            return m_nSpeed;
        }
        set
        {
            m_nSpeed= value;
        }
    }

    public int Satisfaction
    {
        get
        {
            return m_nSatisfaction;
        }
        set
        {
            m_nSatisfaction = value;
        }
    }

    public bool InProject
    {
        get
        {
            return m_bInProject;
        }
        set
        {
            m_bInProject = value;
        }
    }

    public int DayOfHiring
    {
        get { return m_nDateOfHire_Day; }
        set { m_nDateOfHire_Day = value; }
    }

    public int MonthOfHiring
    {
        get { return m_nDateOfHire_Month; }
        set { m_nDateOfHire_Month = value; }
    }

    public int YearOfHiring
    {
        get { return m_nDateOfHire_Year; }
        set { m_nDateOfHire_Year = value; }
    }

    public float Happiness
    {
        get { return m_fHappiness; }
        set { m_fHappiness = value; }
    }

    public int Age
    {
        get
        {
            return CalculateAge();
        }
    }

    public int BirthdayDay
    {
        get { return m_nBirthday_Day; }
        set { m_nBirthday_Day = value; }
    }

    public int BirthdayMonth
    {
        get { return m_nBirthday_Month; }
        set { m_nBirthday_Month = value; }
    }

    public int BirthdayYear
    {
        get { return m_nBirthday_Year; }
        set { m_nBirthday_Year = value; }
    }
    
    public void SetDateOfHire(int nDay, int nMonth, int nYear)
    {
        m_nDateOfHire_Day = nDay;
        m_nDateOfHire_Month = nMonth;
        m_nDateOfHire_Year = nYear;
    }

    private int CalculateAge()
    {
        try
        {
            float fAge;

            DateTime pDate = Timeline.Instance.Time;
            TimeSpan pAge = pDate.Subtract(new DateTime(m_nBirthday_Year, m_nBirthday_Month, m_nBirthday_Day));
            fAge = (pAge.Days /365);

            return (int)fAge;
        }
        catch
        {
            return (int)77;
        }
    }

    public int GetMaxStars(Position ePosition)
    {
        switch (ePosition)
        {
            case Position.None:
                return -1;
            case Position.Newbie:
                return 1;
            case Position.Junior:
                return 2;
            case Position.Intermediate:
                return 3;
            case Position.Professional:
                return 5;
            case Position.Expert:
                return 7;
            case Position.Senior:
                return 8;
            default:
                return -1;
        }    
    }

    public void dismiss()
    {
        if (m_bInProject || m_sAssignedProject != string.Empty)
        {
            foreach (Game pGame in GameData.Instance.Games)
            {
                if (pGame.Name == m_sAssignedProject)
                {
                    if (pGame.Programmers.Count != 0)
                    {
                        try
                        {
                            if (pGame.Programmers.Contains((Programmer)this))
                            {
                                pGame.Programmers.Remove((Programmer)this);
                                break;
                            }
                        }
                        catch { }
                    }

                    if (pGame.GraphicArtist.Count != 0)
                    {
                        try
                        {
                            if (pGame.GraphicArtist.Contains((GraphicArtist)this))
                            {
                                pGame.GraphicArtist.Remove((GraphicArtist)this);
                                break;
                            }
                        }
                        catch { }
                    }

                    if (pGame.SoundDesigner.Count != 0)
                    {
                        try
                        {
                            if (pGame.SoundDesigner.Contains((SoundDesigner)this))
                            {
                                pGame.SoundDesigner.Remove((SoundDesigner)this);
                                break;
                            }
                        }
                        catch { }
                    }

                    break;
                }
            }

            foreach (Engine pEngine in GameData.Instance.Engines)
            {
                if (pEngine.Name == m_sAssignedProject)
                {
                    if (pEngine.Programmers.Count != 0)
                    {
                        if (this is Programmer && pEngine.Programmers.Contains((Programmer)this))
                        {
                            pEngine.Programmers.Remove((Programmer)this);
                            break;
                        }
                    }
                    if (pEngine.GraphicArtist.Count != 0)
                    {
                        if (this is GraphicArtist && pEngine.GraphicArtist.Contains((GraphicArtist)this))
                        {
                            pEngine.GraphicArtist.Remove((GraphicArtist)this);
                            break;
                        }
                    }
                    if (pEngine.SoundDesigner.Count != 0)
                    {
                        if (this is SoundDesigner && pEngine.SoundDesigner.Contains((SoundDesigner)this))
                        {
                            pEngine.SoundDesigner.Remove((SoundDesigner)this);
                            break;
                        }
                    }

                    break;
                }
            }
        }
    }

    public void monthlyProjectCheck()
    {
        if (m_bInProject || m_sAssignedProject != string.Empty)
        {
            if (m_sAssignedProject == Texts.Misc("30"))
            {
                return;
            }

            // check to see if the project the employee is assigned to is still in production (means if it isn't being released, is cancelled etc).
            // when not, he is "free".

            if (GameData.Instance.Games.FindAll(delegate(Game o) { return o.Name == m_sAssignedProject && (int)o.State < 4; }).Count > 0)
            {
                return;
            }

            if (GameData.Instance.Engines.FindAll(delegate(Engine o) { return o.Name == m_sAssignedProject && (int)o.State < 4; }).Count > 0)
            {
                return;
            }

            m_bInProject = false;
            m_sAssignedProject = string.Empty;
        }
    }
}
