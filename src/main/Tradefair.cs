/*
 * Serializable record of one trade fair booking: country, stand size and quality levels for
 * merchandise, contest and hostess.
 */
using UnityEngine;

[System.Serializable]
public class Tradefair {

    public TradefairCountry eTradefairCountry;
    public TradefairStandSize eStandSize;
    public TradefairQuality eMerchandise;
    public TradefairQuality eContest;
    public TradefairQuality eHostess;

    public Tradefair()
    { }

    /// <summary>
    /// Copies all five fields from the source, which must not be null.
    /// </summary>
    public Tradefair(Tradefair _tradefair)
    {
        eTradefairCountry = _tradefair.eTradefairCountry;
        eStandSize = _tradefair.eStandSize;
        eMerchandise = _tradefair.eMerchandise;
        eContest = _tradefair.eContest;
        eHostess = _tradefair.eHostess;
    }
}
