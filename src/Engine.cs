/*
 * Represents a game engine as a Product with a price, license, self-developed flag, description
 * and an optional base engine. While the state is Production, update checks on employees and
 * releases the engine once its release date is reached. On release it merges the base engine's
 * technologies, runs the base release and hands the engine to GameManager.releaseProduct. update
 * also charges personnel costs at the start of production and then once per elapsed day. The
 * technology helpers resolve ids to names through GameManager's Technology.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Engine : Product
{
    private float m_fPrice;
    private EngineLicense m_eLicense;
    private bool m_bSelfDeveloped;
    private string m_sDesc;

    private Engine m_kBaseEngine;

    public Engine(string sName) : base(sName)
    {
        m_kBaseEngine = null;
    }

    public float Price
    {
        get { return m_fPrice; }
        set { m_fPrice = value; }
    }
    public EngineLicense License
    {
        get { return m_eLicense; }
        set { m_eLicense = value; }
    }
    public bool SelfDevelopment
    {
        get { return m_bSelfDeveloped; }
        set { m_bSelfDeveloped = value; }
    }
    public string Desc
    {
        get { return m_sDesc; }
        set { m_sDesc = value; }
    }

    public override void update()
    {
        if (m_eState == global::State.Production)
        {
            checkEmployeesDoneWorking();
            // releaseEngine runs first, so inherited technologies are already on the engine when
            // release and releaseProduct see it.
            if (releaseDate() <= Timeline.Instance.Time)
            {
                releaseEngine();
                release();
                m_kGameManager.releaseProduct(this);
            }

        }
        // Wenn das Spiel fertig ist, werden die Techonlogies dem Spiel hinzugefügt.
        // Danach wir das Spiel an den GameManager gegeben, der das Spiel gebrauchsfertig macht.


        if (m_eState == global::State.Production && m_bProductionStarted == false)
        {
            // On the first Production tick, stamps the day counter and charges costs with true.
            // Later ticks charge with false.
            m_bProductionStarted = true;
            m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);

            calculatePersonnalCosts(true);
        }
        if (m_eState == global::State.Production && m_bProductionStarted == true)
        {
            // Example: stamped on day 10 at 08:00, the next charge falls due at or after day 11 at
            // 08:00. The new stamp is the current time, so the interval follows the actual tick
            // times.
            if (m_kProductionDays.SaveData.AddDays(1) <= Timeline.Instance.Time)
            {
                m_kProductionDays = new SaveData_DateTime(Timeline.Instance.Time);

                calculatePersonnalCosts(false);
            }
        }
    }

    public override DateTime releaseDate()
    {
        return base.releaseDate();
    }

    /// <summary>
    /// Linear search by resolved name, not by id; returns false when there are no technologies.
    /// </summary>
    public bool includeTechnology(string name)
    {
        for (int i = 0; i < m_akTechnologies.Count; i++)
        {
            if (m_kGameManager.Technology.getTechnologyNameByID(m_akTechnologies[i].ID) == name)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns a new list of names for technologies of the given type, empty when none match.
    /// </summary>
    public List<string> getIncludetTechnologyNames(FeatureTechnology _TecLevel)
    {
        List<string> ProducTechnologie = new List<string>();

        foreach (NewTechnology a in Technologies)
        {
            if (a.TechnologyType == _TecLevel)
            {
                ProducTechnologie.Add(m_kGameManager.Technology.getTechnologyNameByID(a.ID));
            }
            
        }

        return ProducTechnologie;
    }

    // Sonstiges
    public Engine BaseEngine
    {
        get { return m_kBaseEngine; }
        set { m_kBaseEngine = value; }
    }

    /// <summary>
    /// Appends each base engine technology as is; does nothing when there is no base engine.
    /// </summary>
    public void releaseEngine()
    {
        if (m_kBaseEngine != null)
            foreach (var item in m_kBaseEngine.Technologies)
            {
                Technologies.Add(item);
            }
    }
}
