/*
 * Holds the references for one product statistics summary row: name, genre, system, cover and USK
 * images, outgoings, income and trend labels, and remove and entry buttons, plus an ID and a
 * detailed flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatsEntryOverview : MonoBehaviour
{     
    public int nID;
    public bool bDetailed;
    public Image kImgBackground;

    public Text kLbProductName;
    public Text kLbProductGenre;
    public Text kLbProductSystem;

    public Image kImgProductCover;
    public Image kImgProductUSK;

    public Text kLbOutgoingsHeader;
    public Text kLbOutgoingsContent;

    public Text kLbIncomeHeader;
    public Text kLbIncomeContent;

    public Text kLbTrend;

    public Button kBtnRemove;
    public Button kBtnOnEntry;

    public Text kBtnLbRemove;
}
