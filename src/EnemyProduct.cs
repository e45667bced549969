/*
 * Builds a rival company's released game with random stats that scale with an AI level. The first
 * constructor derives quality from random bugs and technology. The second constructor takes
 * quality as given. Both build a rating from resolution, license and quality, stamp the release
 * date with the current timeline time, and pick a platform and system through setSystem, which
 * reads GameManager's platform lists. The getters expose the stored values, and the rating getter
 * caps it at 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class EnemyProduct
{
    private string m_sCompanyName;
    private string m_sName;
    private float m_fBugs;
    private int m_nLanguages;
    private float m_fQuality;
    private float m_fRating;
    private int m_nResolution;
    private string m_sLicense;
    private bool m_bMultiplayer;
    private float m_fTechnology;
    private bool m_bCopyProtection;
    private Genre m_eGenre;
    private SaveData_DateTime m_kReleaseDate;
    private ProductPlatform m_ePlatform;
    private int m_nSystem;

    public EnemyProduct(string sCompany, string sName, ArtificialIntelligence eAILevel, Genre eGenre, string sLicense = "")
    {
        // Basic
        m_sCompanyName = sCompany;
        m_sName = sName;
        m_sLicense = sLicense;
        // Unity's integer Random.Range excludes its maximum, so this gives 1 to 5 languages.
        m_nLanguages = UnityEngine.Random.Range(1, 6);
        // A higher AI level lowers the minimum bug count; AI level 3 gives a float between 2 and
        // 20.
        m_fBugs = UnityEngine.Random.Range(5f - (int)eAILevel, 20f);
        // Ranges from the AI level up to 10, then is scaled by ten; AI level 3 gives 30 to 100.
        m_fTechnology = UnityEngine.Random.Range((float)(int)eAILevel, 10f) * 10f;
        // The AI level minus one, but never below 1: levels 1 and 2 give 1, and level 4 gives 3.
        m_nResolution = ((int)eAILevel-1 < 1 ? 1 : (int)eAILevel-1);
        // Example: bugs 10, a random part of 8 and technology 50 give 20 - 10 + 8 + 32.5 = 50.5.
        m_fQuality = 20f - m_fBugs + UnityEngine.Random.Range(5f-(int)eAILevel, 15f) + m_fTechnology * 0.65f;
        // Must follow the quality line, because calculateGameQuality returns m_fQuality. A
        // non-empty license adds 0.01 to 0.04. Example: resolution 1, no license and quality 50.5
        // give 0.3 + 0 + 0.328 = 0.628.
        m_fRating = (m_nResolution) * 0.3f + (m_sLicense != string.Empty ? UnityEngine.Random.Range(0.2f, 0.8f) : 0f) * 0.05f + calculateGameQuality()/100f * 0.65f;
        // Range(0, 4) yields 0 to 3, so three draws in four give multiplayer.
        m_bMultiplayer = (UnityEngine.Random.Range(0, 4) == 0 ? false : true);
        // Below Dull, m_bCopyProtection keeps its default of false.
        if ((int)eAILevel >= (int)ArtificialIntelligence.Dull)
	    {
            if (UnityEngine.Random.Range(0, 1) == UnityEngine.Random.Range(0, 1))
            {
                m_bCopyProtection = true;
            }
            else
                m_bCopyProtection = false;
        }

        // Others
        m_eGenre = eGenre;

        // The release date is the timeline time at construction, not a future date.
        m_kReleaseDate = new SaveData_DateTime(Timeline.Instance.Time);

        // Platform
        setSystem();
    }
    /// <summary>
    /// Same as the first constructor except that quality comes from the caller and bugs range from
    /// the AI level to 10. Bugs therefore do not feed into quality here.
    /// </summary>
    public EnemyProduct(string sCompany, string sName, ArtificialIntelligence eAILevel, Genre eGenre, float fQuality, string sLicense = "")
    {
        // Basic
        m_sCompanyName = sCompany;
        m_sName = sName;
        m_sLicense = sLicense;
        m_nLanguages = UnityEngine.Random.Range(1, 6);
        m_fBugs = UnityEngine.Random.Range((float)(int)eAILevel, 10f);
        m_fTechnology = UnityEngine.Random.Range((float)(int)eAILevel, 10f) * 10f;
        m_nResolution = ((int)eAILevel - 1 < 1 ? 1 : (int)eAILevel - 1);
        m_fQuality = fQuality;
        // The rating uses the supplied quality through calculateGameQuality.
        m_fRating = (m_nResolution) * 0.3f + (m_sLicense != string.Empty ? UnityEngine.Random.Range(0.2f, 0.8f) : 0f) * 0.05f + calculateGameQuality() / 100f * 0.65f;
        m_bMultiplayer = (UnityEngine.Random.Range(0, 4) == 0 ? false : true);
        if ((int)eAILevel >= (int)ArtificialIntelligence.Dull)
        {
            if (UnityEngine.Random.Range(0, 1) == UnityEngine.Random.Range(0, 1))
            {
                m_bCopyProtection = true;
            }
            else
                m_bCopyProtection = false;
        }

        // Others
        m_eGenre = eGenre;

        m_kReleaseDate = new SaveData_DateTime(Timeline.Instance.Time);

        // Platform
        setSystem();
    }

    /// <summary>
    /// Draws a platform category until one has at least one available entry, then picks a random
    /// system id from that category's data rows. Each row's first column is parsed as the id.
    /// </summary>
    private void setSystem()
    {
        List<int> l = new List<int>();
        int platform;
        int result = 0;
        bool findSystem = false;

        GameManager manager = Tools.findGameObject<GameManager>("GameManager");

        while (true)
        {
            // Draws 4 and 5 are redrawn as 1 or 2, so platform ends as 1, 2 or 3 with chances of
            // 40%, 40% and 20%.
            platform = UnityEngine.Random.Range(1, 6);
            if (platform == 4 || platform == 5)
            {
                platform = UnityEngine.Random.Range(1, 3);
            }
            // Assumed found. A case with no available names clears it and uses continue to draw
            // again before anything is added to l.
            findSystem = true;

            switch (platform)
            {
                case 1: // PC
                    if (manager.Pc.availableNames().Count == 0)
                    {
                        findSystem = false;
                        continue;
                    }
                    foreach (string[] s in manager.Pc.availableData())
                    {
                        // Collects the ids; l is cleared after each pick so it starts empty on any
                        // later use.
                        l.Add(global::System.Convert.ToInt32(s[0]));
                    }
                    result = l[UnityEngine.Random.Range(0, manager.Pc.availableData().Count - 1)];
                    l.Clear();
                    break;
                case 2: // Console
                    if (manager.Console.availableNames().Count == 0)
                    {
                        findSystem = false;
                        continue;
                    }
                    foreach (string[] s in manager.Console.availableData())
                    {
                        l.Add(global::System.Convert.ToInt32(s[0]));
                    }
                    result = l[UnityEngine.Random.Range(0, manager.Console.availableData().Count - 1)];
                    l.Clear();
                    break;
                case 3: // HandHeld
                    if (manager.HandHeld.availableNames().Count == 0)
                    {
                        findSystem = false;
                        continue;
                    }
                    foreach (string[] s in manager.HandHeld.availableData())
                    {
                        l.Add(global::System.Convert.ToInt32(s[0]));
                    }
                    result = l[UnityEngine.Random.Range(0, manager.HandHeld.availableData().Count - 1)];
                    l.Clear();
                    break;
                case 4: // Smartphone
                    if (manager.Smartphone.availableNames().Count == 0)
                    {
                        findSystem = false;
                        continue;
                    }
                    foreach (string[] s in manager.Smartphone.availableData())
                    {
                        l.Add(global::System.Convert.ToInt32(s[0]));
                    }
                    result = l[UnityEngine.Random.Range(0, manager.Smartphone.availableData().Count - 1)];
                    l.Clear();
                    break;
                case 5: // Online
                    break;
                case 6: // Arcade
                    if (manager.Arcade.availableNames().Count == 0)
                    {
                        findSystem = false;
                        continue;
                    }
                    foreach (string[] s in manager.Arcade.availableData())
                    {
                        l.Add(global::System.Convert.ToInt32(s[0]));
                    }
                    result = l[UnityEngine.Random.Range(0, manager.Arcade.availableData().Count - 1)];
                    l.Clear();
                    break;
            }

            if (findSystem == true)
                break;
        }

        // The chosen case number is cast directly, so ProductPlatform values must match the case
        // numbers.
        m_ePlatform = (ProductPlatform)platform;
        m_nSystem = result;
    }
    public DateTime ReleaseDate
    {
        get { return m_kReleaseDate.SaveData; }
    }
    public string CompanyName
    {
        get { return m_sCompanyName; }
    }
    public string Name
    {
        get { return m_sName; }
    }
    public Genre Genre
    {
        get { return m_eGenre; }
    }
    public ProductPlatform Platform
    {
        get { return m_ePlatform; }
    }
    public int System
    {
        get { return m_nSystem; }
    }
    public float Bugs
    {
        get { return m_fBugs; }
    }
    public int Languages
    {
        get { return m_nLanguages; }
    }
    public int Resolution
    {
        get { return m_nResolution; }
    }

    public float calculateGameQuality()
    {
        return m_fQuality;
    }
    public float calculateGameRating()
    {
        // Capped at 1. Resolution 3 alone contributes 0.9, so quality can push the raw value past
        // 1.
        return (m_fRating > 1f ? 1f : m_fRating);
    }
    public bool getHighResolution()
    {
        // True for a resolution of 3 or more.
        return (m_nResolution > 2.5f ? true : false);
    }
    public string getLicense()
    {
        return "NONE";
    }
    public bool getMultiplayer()
    {
        return m_bMultiplayer;
    }
    public float getTechnology()
    {
        return m_fTechnology;
    }
    public bool getCopyProtection()
    {
        return m_bCopyProtection;
    }
}
