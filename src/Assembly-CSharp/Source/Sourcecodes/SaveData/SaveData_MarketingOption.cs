/*
 * Holds a serializable copy of one marketing option's settings together with the saved box passed
 * in with it.
 */
using System;
[Serializable]
public class SaveData_MarketingOption
{
    public string m_sName;
    public int m_nID;
    public int m_nStartYear;
    public float m_fPrice;
    public float m_fReducedPrice;
    public float m_fDiscount;
    public int m_nReach;
    public float m_fReachFactor;
    public int m_nMinMonths;
    public int m_nMaxMonths;
    public bool m_bCompanyOnly;
    public int m_nSetMonths;
    public int m_nStartAdvertDay;
    public int m_nStartAdvertMonth;
    public int m_nStartAdvertYear;
    public SaveData_Box m_kProduct;

    /// <summary>
    /// Copies each setting of _option one to one, so _option must not be null; _box is kept as
    /// given and may be null, in which case the option is stored without a product.
    /// </summary>
    public SaveData_MarketingOption(MarketingOption _option, SaveData_Box _box)
    {
        m_sName = _option.m_sName;
        m_nID = _option.m_nID;
        m_nStartYear = _option.m_nStartYear;
        m_fPrice = _option.m_fPrice;
        m_fReducedPrice = _option.m_fReducedPrice;
        m_fDiscount = _option.m_fDiscount;
        m_nReach = _option.m_nReach;
        m_fReachFactor = _option.m_fReachFactor;
        m_nMinMonths = _option.m_nMinMonths;
        m_nMaxMonths = _option.m_nMaxMonths;
        m_bCompanyOnly = _option.m_bCompanyOnly;
        m_nSetMonths = _option.m_nSetMonths;
        m_nStartAdvertDay = _option.m_nStartAdvertDay;
        m_nStartAdvertMonth = _option.m_nStartAdvertMonth;
        m_nStartAdvertYear = _option.m_nStartAdvertYear;
        m_kProduct = _box;
    }
}
