/*
 * Holds the widget references for a detailed product statistics panel and has no behavior of its
 * own. It groups paired title and content labels for license, contract, share, copies, bugs,
 * quality and rating, then outgoings and income blocks, then sales and price trend areas with
 * their date labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatsEntry : MonoBehaviour
{
    public Image kImgBackground;

    public GameObject kStatisticLine;

    public Text kLbProductLicenseTitle;
    public Text kLbProductContractTitle;
    public Text kLbProductShareTitle;
    public Text kLbProductProducedCopiesTitle;
    public Text kLbProductSoldCopiesTitle;

    public Text kLbProductLicenseContent;
    public Text kLbProductContractContent;
    public Text kLbProductShareContent;
    public Text kLbProductProducedCopiesContent;
    public Text kLbProductSoldCopiesContent;

    public Text kLbProductBugTitle;
    public Text kLbProductQualityTitle;
    public Text kLbProductRatingTitle;

    public Text kLbProductBugContent;
    public Text kLbProductQualityContent;
    public Text kLbProductRatingContent;

    public Text kLbOutgoingsHeader;
    /// <summary>
    /// These arrays are parallel, but nothing here keeps their lengths equal.
    /// </summary>
    public Text[] akLbOutgoingsSubHeader;
    public Text[] akLbOutgoingsContent;

    public Text kLbIncomeHeader;
    public Text[] akLbIncomeSubHeader;
    public Text[] akLbIncomeContent;

    public Text kLbSalesTrend;
    public Text kLbPriceTrend;
    public Text[] akLbDates1;
    public Text[] akLbDates2;

    public GameObject kSalesTrend;
    public GameObject kPriceTrend;
}
