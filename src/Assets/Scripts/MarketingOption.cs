/*
 * A UI row for one advertising option. It keeps the option's price, reach and duration data, shows
 * them in its UI fields, and lets the player change the booked months. setMarketingOption prepares
 * a fresh option and setSavedMarketingOption a restored one; both register a toggle listener that
 * calls onChange, which forwards the ID to the Advert component on the "Scripts" object. Changing
 * the month count moves the monthly price one discount step per month, and the getters derive
 * runtime, reach and costs from that state.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MarketingOption : MonoBehaviour
{
    public Toggle kToggle;
    public Image kImage;
    public Text kHeader;
    public Text kMonths;
    public Text kPriceHeader;
    public Text kPrice;
    public Text kBooked;
    public Button kNext;
    public Button kBack;

    // Saved Attributes, to show option
    public bool bCompanyMarketing;
    public string m_sName;          // Name for this Advertising Option
    public int m_nID;               // Unique ID of this Advertising Option
    public int m_nStartYear;        // Year in which this option becomes available
    public float m_fPrice;          // Basic Price for this Option
    public float m_fReducedPrice;   // Price displayed, with set Runtime
    public float m_fDiscount;       // Discount, for staying cloase to the full price
    public int m_nReach;      // how many targets do we reach
    public float m_fReachFactor;    // Showing the targed people per month

    public int m_nMinMonths;        // Shortest possible duration
    public int m_nMaxMonths;        // Longest possible duration

    public bool m_bCompanyOnly;     // Is this advert possible for Company or for a Product?

    public int m_nSetMonths;

    public int m_nStartAdvertDay;
    public int m_nStartAdvertMonth;
    public int m_nStartAdvertYear;

    public Box m_kProduct = null;

    /// <summary>
    /// Copies only data fields, not UI references. The bCompanyMarketing parameter goes into
    /// m_bCompanyOnly; the field of the same name is not assigned here.
    /// </summary>
    public MarketingOption(MarketingOption kOption, bool bCompanyMarketing)
    {
        m_sName = kOption.m_sName;
        m_nID = kOption.m_nID;
        m_nStartYear = kOption.m_nStartYear;
        m_fPrice = kOption.m_fPrice;
        m_fReducedPrice = kOption.m_fReducedPrice;
        m_fDiscount = kOption.m_fDiscount;
        m_nReach = kOption.m_nReach;
        m_fReachFactor = kOption.m_fReachFactor;
        m_nMinMonths = kOption.m_nMinMonths;
        m_nMaxMonths = kOption.m_nMaxMonths;
        m_bCompanyOnly = bCompanyMarketing;
        m_nSetMonths = kOption.m_nSetMonths;
        m_nStartAdvertDay = kOption.m_nStartAdvertDay;
        m_nStartAdvertMonth = kOption.m_nStartAdvertMonth;
        m_nStartAdvertYear = kOption.m_nStartAdvertYear;
        m_kProduct = kOption.m_kProduct;
    }

    /// <summary>
    /// Rebuilds an option from save data, with the product box supplied separately.
    /// </summary>
    public MarketingOption(SaveData_MarketingOption _option, Box _box)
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

    public void setMarketingOption(string sName, int nID, int nStartYear, float fPrice, float fDiscount, int nReach, float fReachFactor, int nMinMonths, int nMaxMonths, bool bCompanyOnly)
    {
        m_sName = sName;
        m_nID = nID;
        m_nStartYear = nStartYear;
        m_fPrice = fPrice;
        // A fresh option starts at full price and at the shortest runtime.
        m_fReducedPrice = m_fPrice;
        m_fDiscount = fDiscount;
        m_nReach = nReach;
        m_fReachFactor = fReachFactor;
        m_nMinMonths = nMinMonths;
        m_nMaxMonths = nMaxMonths;
        m_nSetMonths = m_nMinMonths;
        m_bCompanyOnly = bCompanyOnly;
        m_nStartAdvertDay = 1;
        // The advert starts on the first day of the next month. In month 12 of year 5 this rolls
        // over to month 1 of year 6.
        m_nStartAdvertMonth = Timeline.Instance.Month + 1 > 12 ? 1 : Timeline.Instance.Month + 1;
        m_nStartAdvertYear = Timeline.Instance.Month + 1 > 12 ? Timeline.Instance.Year + 1 : Timeline.Instance.Year;
        kImage.sprite = (Sprite)Resources.Load("Textures/AdvertisingAgency/Adverts/" + nID, typeof(Sprite));
        kHeader.text = m_sName;
        updateMonths();
        kPriceHeader.text = Texts.Advert("Costs / month:");
        kPrice.text = Tools.getMoneyNumber(((int)m_fReducedPrice).ToString(), 0, false);
        kBooked.text = Texts.Advert("BOOKED");

        m_kProduct = null;
        // Marketing Option on change flow enabled
        kToggle.onValueChanged.AddListener((bool x)=>
                                           
        {
            onChange();
        });

    }

    public void setSavedMarketingOption(MarketingOption kOption)
    {
        m_sName = kOption.m_sName;
        m_nID = kOption.m_nID;
        m_nStartYear = kOption.m_nStartYear;
        m_fPrice = kOption.m_fPrice;
        m_fReducedPrice = kOption.m_fReducedPrice;
        m_fDiscount = kOption.m_fDiscount;
        m_nReach = kOption.m_nReach;
        m_fReachFactor = kOption.m_fReachFactor;
        m_nMinMonths = kOption.m_nMinMonths;
        m_nMaxMonths = kOption.m_nMaxMonths;
        // The company flag comes from this object's bCompanyMarketing field, not from kOption.
        m_bCompanyOnly = bCompanyMarketing;
        m_nSetMonths = kOption.m_nSetMonths;
        m_nStartAdvertDay = kOption.m_nStartAdvertDay;
        m_nStartAdvertMonth = kOption.m_nStartAdvertMonth;
        m_nStartAdvertYear = kOption.m_nStartAdvertYear;
        kImage.sprite = (Sprite)Resources.Load("Textures/AdvertisingAgency/Adverts/" + m_nID, typeof(Sprite));
        kHeader.text = m_sName;
        updateMonths();
        kPriceHeader.text = Texts.Advert("Costs / month:");
        kPrice.text = Tools.getMoneyNumber(((int)m_fReducedPrice).ToString(), 0, false);
        kBooked.text = Texts.Advert("BOOKED");

        kToggle.onValueChanged.AddListener ((bool x) => 
        {
            onChange();
        } );

    }

    public void onChange()
    {
        // Routing follows the bCompanyMarketing field, which can differ from m_bCompanyOnly.
        if (bCompanyMarketing)
            Tools.findGameObject<Advert>("Scripts").onShowCompanyMarketingDetails(m_nID);
        else
            Tools.findGameObject<Advert>("Scripts").onShowProductMarketingDetails(m_nID);
    }

    private void updateMonths()
    {
       // Counts of 1 or less use the singular word.
       if (m_nSetMonths > 1)
         kMonths.text = m_nSetMonths + " " + Texts.Advert("months");
       else
         kMonths.text = m_nSetMonths + " " + Texts.Advert("month");
    }

    private void updateCosts()
    {
        // The old month count is read back from the first word of kMonths' text, so this must run
        // before updateMonths rewrites that text. In the reverse order the difference would be 0
        // and the price would stay the same.
        int nDiffMonth = (m_nSetMonths - int.Parse(kMonths.text.Split(' ')[0]));
        float fDiscountP = 0;

        if (nDiffMonth > 0)
        {
            // Each added month takes m_fDiscount percent off the current monthly price,
            // compounding: 1000 with a 10% discount becomes 900, then 810.
            fDiscountP = (m_fReducedPrice * (m_fDiscount * 0.01f));
            m_fReducedPrice = m_fReducedPrice - fDiscountP;
        }
        else if (nDiffMonth < 0)
        {
            // Undoes one discount step: 900 / 90 * 100 = 1000, restoring the previous price.
            m_fReducedPrice = (m_fReducedPrice / (100 - m_fDiscount)) * 100;
        }

        kPrice.text = Tools.getMoneyNumber(((int)m_fReducedPrice).ToString(), 0, false);
    }

    public void increaseMonths()
    {
        // Turning the toggle on fires its listener. onChange still runs at the end even when the
        // limit blocks the change.
        if (!kToggle.isOn)
            kToggle.isOn = true;
        // Months never go above m_nMaxMonths; at that limit only onChange runs.
        if (m_nSetMonths + 1 <= m_nMaxMonths)
        {
            m_nSetMonths +=1;
            updateCosts();
            updateMonths();
        }
        onChange();
    }

    public void decreaseMonths()
    {
        if (!kToggle.isOn)
            kToggle.isOn = true;
        // Months never go below m_nMinMonths.
        if (m_nSetMonths - 1 >= m_nMinMonths)
        {
            m_nSetMonths -= 1;
            updateCosts();
            updateMonths();
        }
        onChange();
    }

    public int getID()
    {
        return m_nID;
    } 


    public int getReach()
    {
        // Reach is m_nReach * months * (1 + m_fReachFactor), truncated. For example, 1000 reach,
        // factor 0.5 and 3 months give 1000 * (3 + 1.5) = 4500.
        return (int)(m_nReach * (m_nSetMonths +(m_fReachFactor * m_nSetMonths)));
    }
    public float getMonthyCosts()
    {
        return m_fReducedPrice;
    }
    public float getTotalCosts()
    {
        // Uses the current discounted monthly price: two months at 900 cost 1800.
        return (m_fReducedPrice * m_nSetMonths);
    }
    public int getRuntime()
    {
        return m_nSetMonths;
    }
    public int getStartDay()
    {
        return m_nStartAdvertDay;
    }
    public int getStartMonth()
    {
        return m_nStartAdvertMonth;
    }
    public int getStartYear()
    {
        return m_nStartAdvertYear;
    }
    public void setBooked(bool bBooked)
    {
        // A booked option shows its label and locks both month buttons.
        kBooked.gameObject.SetActive(bBooked);
        kNext.interactable = !bBooked;
        kBack.interactable = !bBooked;
    }

    public bool getCompany()
    {
        return m_bCompanyOnly;
    }

    public void setProduct(Box _box)
    {
        m_kProduct = _box;
    }

    public Box getProduct()
    {
        return m_kProduct;
    }
}
