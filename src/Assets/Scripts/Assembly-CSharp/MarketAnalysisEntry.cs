/*
 * References to a market analysis row's background, logo, company name and popularity bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketAnalysisEntry : MonoBehaviour
{
    public Image kImgBackground;
    public Image kImgCompanyLogo;
    public Text kLbCompanyName;
    public Image kImgCompanyPopularity;
}
