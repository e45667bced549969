using UnityEngine;
using System;

// The game's calendar: the current date, the game speed and the start of each new month.
public class Timeline
{
    // one game day passes in this many seconds at speed 1
    public const float DaySeconds = 1.0f;

    private static Timeline s_kInstance;

    private DateTime m_kTime;
    private int m_nSpeed;
    private int m_nMonthDone;      // the month whose monthly work is done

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
            return;

        m_kTime = m_kTime.AddDays(fDeltaTime * m_nSpeed / DaySeconds);

        if (m_kTime.Month != m_nMonthDone)
        {
            // GameManager.newMonth calls update again: the month is marked first
            m_nMonthDone = m_kTime.Month;
            newMonth();
        }
    }

    private void newMonth()
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        if (kGameManager == null)
            return;

        kGameManager.newMonth();

        kGameManager.StartCoroutine(kGameManager.monthlyUpdate1());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate2());
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate3());
        kGameManager.monthlyUpdate4();
        kGameManager.StartCoroutine(kGameManager.monthlyUpdate5());
    }

    // [economy]: the monthly check of credits and investments
    public void checkFinancials()
    {
    }

    // [economy]: the monthly interest of the passbook
    public void addRent()
    {
    }
}
