/*
 * License holds one licence's release date, popularity parameters, genre and purchase state. Its
 * price and popularity are recomputed on every read from the current Timeline year, and its name
 * and description come from the LicenseManager reached through the GameManager object.
 * LicenseManager loads two text resources into Parsers. It returns every row of the data table,
 * and it finds localized names and descriptions by matching an id against column 0 of the
 * localization table, then picking a column from the current language.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class License
{
    public int nID; //define licence
    public int nYear; //year of comming up
    public int nMonth; //month of comming up
    public float fFactor; //factor of popularity of the licence in percentage
    public int nLicensingTimeInYears; //time to buy
    public float fDifference; //yearly change of the popularity factor
    public float fBasePrice; //standard price
    public float fEndFactor; // end of the yearly change if popularity
    public Genre eGenre; // game genre
    public bool bOwnThis; //I own this licence
    public int nBuyDay; public int nBuyMonth; public int nBuyYear;
    //actual price
    public float fActualPrice
    {
        // The popularity fraction times the base price, recomputed on each read. For example,
        // popularity 0.5 with the default base of 200000 gives 100000.
        get { return fPopularity * fBasePrice; }
    }
    //name of the licence
    public string sName
    {
        // The GameManager object is searched for on every read, and nID is passed as a string key
        // into the localization lookup.
        get { return Tools.findGameObject<GameManager>("GameManager").Licenses.getName(nID.ToString()); }
    }
    public string sDesc
    {
        get { return Tools.findGameObject<GameManager>("GameManager").Licenses.getDesc(nID.ToString()); }
    }
    //calculate popularity 
    public float fPopularity
    {
        get {
            // Raw popularity is (years since nYear * fDifference + fFactor) / 100. A negative
            // fFactor makes fEndFactor a floor, so the result never drops below it; otherwise
            // fEndFactor is a ceiling. For example, fFactor 40 and fDifference 10 three years
            // after release give (30 + 40) / 100 = 0.7, which is below a ceiling of about 0.95 and
            // is returned unchanged.
            if(fFactor < 0)
                return ((Timeline.Instance.Year - nYear) * fDifference + fFactor)/100 < fEndFactor ? fEndFactor : ((Timeline.Instance.Year - nYear) * fDifference + fFactor) / 100;
            return ((Timeline.Instance.Year - nYear) * fDifference + fFactor) / 100 > fEndFactor ? fEndFactor : ((Timeline.Instance.Year - nYear) * fDifference + fFactor) / 100;
        }
    }
    /// <summary>
    /// fBasePrice defaults to 200000. fEndFactor is drawn at random, so two licences built from the
    /// same arguments can end at different popularity bounds. Ownership and the buy date start
    /// cleared.
    /// </summary>
    public License(int _nID, int _nYear, float _fFactor, float _fDifference, int _nLicensingTimeInYears, Genre _eGenre, int _nMonth, float _fBasePrice=200000)
    {
        nID = _nID;
        nYear = _nYear;
        nMonth = _nMonth;
        fFactor = _fFactor;
        fDifference = _fDifference;
        fBasePrice = _fBasePrice;
        // The sign of fFactor chooses both the range of the bound (0.02 to 0.05, or 0.95 to 0.98)
        // and whether fPopularity treats it as a floor or a ceiling.
        if (fFactor < 0)
            fEndFactor = UnityEngine.Random.Range(0.02f, 0.05f);
        else
            fEndFactor = UnityEngine.Random.Range(0.95f, 0.98f);
        nLicensingTimeInYears = _nLicensingTimeInYears;
        eGenre = _eGenre;
        bOwnThis = false;
        nBuyDay = 0;
        nBuyMonth = 0;
        nBuyYear = 0;
    }
}

public class LicenseManager {

    Parser m_kLocalizationParser;
    Parser m_kDataParser;
    public LicenseManager(string sDataPath, string sLocalizationPath)
    {
        TextAsset asset = Resources.Load(sDataPath, typeof(TextAsset)) as TextAsset;
        TextAsset assetZwei = Resources.Load(sLocalizationPath, typeof(TextAsset)) as TextAsset;
        m_kDataParser = new Parser(asset, 7);
        m_kLocalizationParser = new Parser(assetZwei, 11);
    }

    public List<string[]> getData()
    {
        List<string[]> kData = new List<string[]>();
        // Rows are addressed from 1 to rows() inclusive, with the row index passed as a string
        // key.
        for (int index = 1; index <= m_kDataParser.rows(); index++)
        {
            string[] asDataToParse = m_kDataParser.row(index.ToString());
            kData.Add(asDataToParse);
        }
        return kData;
    }
    public string getName(string sId)
    {
        for (int index = 1; index <= m_kLocalizationParser.rows(); index++)
        {
            // The scan is linear on every call, and the first row whose column 0 equals sId wins.
            if (sId == m_kLocalizationParser.text(index.ToString(), 0))
            {
                // The name sits at column Language + 1; getDesc reads Language + 6, so for each
                // language the description lies five columns past the name.
                return m_kLocalizationParser.text(index.ToString(), GameData.Instance.Language + 1);
            }
        }
        // An unknown id yields an empty string rather than null.
        return "";
    }
    public string getDesc(string sId)
    {
        for (int index = 1; index <= m_kLocalizationParser.rows(); index++)
        {
            if (sId == m_kLocalizationParser.text(index.ToString(), 0))
            {
                return m_kLocalizationParser.text(index.ToString(), GameData.Instance.Language + 6);
            }
        }
        return "";
    }
}
