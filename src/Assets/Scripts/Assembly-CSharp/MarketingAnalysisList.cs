/*
 * Shows companies as striped rows with a name and a popularity bar whose fill and colour come from
 * the company's reputation. The constructor copies the caller's list into akCompanies before
 * populating, so later changes to the caller's list do not reach this one. Calling populateList
 * again appends a second set of rows for the same companies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class MarketingAnalysisList : CreateScrollList
{
    private List<Company> akCompanies;
    private Sprite kLightBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kDarkBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    private Sprite kHighlight = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

    public MarketingAnalysisList(List<Company> kCompanies, Transform kParent)
        : base("Prefabs/GoMarketAnalysisEntry", kParent)
    {
        akCompanies = new List<Company>(kCompanies);
        populateList();
    }

    public void populateList()
    {
        int nCount = 0;

        foreach (Company kCurCompany in akCompanies)
        {
            GameObject kListEntry;
            MarketAnalysisEntry kMarketAnalysisEntry;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = kCurCompany.LongName;
            kMarketAnalysisEntry = kListEntry.GetComponent<MarketAnalysisEntry>();
            kMarketAnalysisEntry.kImgCompanyLogo.gameObject.SetActive(false);
            kMarketAnalysisEntry.kLbCompanyName.text = kCurCompany.LongName;

            // Maps reputation onto the fill: positive values give 0.25 plus three quarters of the
            // reputation, others give (reputation + 1) times 0.25. Reputation 0.5 gives 0.625, 0
            // gives 0.25 and -0.5 gives 0.125; across -1 to 1 the fill runs from 0 to 1.
            if (kCurCompany.Reputation > 0f)
            {
                kMarketAnalysisEntry.kImgCompanyPopularity.fillAmount = 0.25f + kCurCompany.Reputation * 0.75f;
            }
            else
            {
                kMarketAnalysisEntry.kImgCompanyPopularity.fillAmount = (kCurCompany.Reputation + 1f) * 0.25f;
            }

            kMarketAnalysisEntry.kImgCompanyPopularity.color = new Color32(41, 191, 28, 255);

            // Above half fill, green stays full and Calculator.Map takes the fill over the range
            // 0.5 to 1 with targets 255 to 0 for red. At or below half, red stays full and green
            // comes from the fill over 0 to 0.5 with targets 0 to 255.
            if (kMarketAnalysisEntry.kImgCompanyPopularity.fillAmount > 0.5f)
            {
                kMarketAnalysisEntry.kImgCompanyPopularity.color = new Color32
                (
                    (Byte)Calculator.Map(kMarketAnalysisEntry.kImgCompanyPopularity.fillAmount, 0.5f, 1f, 255f, 0f),
                    (Byte)Byte.MaxValue,
                    (Byte)0,
                    (Byte)Byte.MaxValue
                );
            }
            else
            {
                kMarketAnalysisEntry.kImgCompanyPopularity.color = new Color32
                (
                    (Byte)Byte.MaxValue,
                    (Byte)Calculator.Map(kMarketAnalysisEntry.kImgCompanyPopularity.fillAmount, 0f, 0.5f, 0f, 255f),
                    (Byte)0,
                    (Byte)Byte.MaxValue
                );
            }

            kMarketAnalysisEntry.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            kMarketAnalysisEntry.kImgBackground.sprite = null;
            // Even rows are dark and odd rows light, counting from the first company.
            if (nCount % 2 == 0)
            {
                kMarketAnalysisEntry.kImgBackground.sprite = kDarkBackground;
            }
            else
                kMarketAnalysisEntry.kImgBackground.sprite = kLightBackground;

            m_akListObjects.Add(kMarketAnalysisEntry.gameObject);
            nCount++;
        }
    }
}
