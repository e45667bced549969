/*
 * Builds and refreshes a striped list of share rows, each wired to a callback that receives the
 * share's name. Rows come either from FinancialItem objects in the constructor or from string
 * arrays through add. Both paths store the rows in m_akListObjects. update and setActive later
 * match rows to data or to a selection by their displayed name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ShareScrollList : CreateScrollList
{
    public ShareScrollList(List<FinancialItem> asFinancial, Transform kParent, Action<string> kLambdaFunction)
        : base("Prefabs/SharesScrollViewItem", kParent)
    {
        populateList(asFinancial, kLambdaFunction);
    }

    protected void populateList(List<FinancialItem> _asFinancial, Action<string> kLambdaFunction)
    {
        int nOddEven = 0;
        // OrderBy is a stable sort by Name, so items with the same name keep their input order.
        List<FinancialItem> asFinancialSorted = _asFinancial.OrderBy(o => o.Name).ToList();

        foreach (FinancialItem kFinantialItem in asFinancialSorted)
        {
            // Only share items get a row, and nOddEven counts only these rows, so the stripes
            // alternate among shares.
            if (kFinantialItem.Type == FinancialType.Share)
            {
                GameObject kEntry = UnityEngine.Object.Instantiate(m_kListObject);

                kEntry.name = kFinantialItem.Name;

                ShareListButton kEntryValues = kEntry.GetComponent<ShareListButton>();

                kEntryValues.m_kName.text = kFinantialItem.Name;
                kEntryValues.m_kValue.text = Tools.getMoneyNumber(kFinantialItem.getCurrentShareValue().ToString("0.00"), 2, false);
                kEntryValues.m_kCount.text = Tools.getMoneyNumber(kFinantialItem.Amount.ToString(), 0, true);
                kEntryValues.m_kAvailable.text = Tools.getMoneyNumber(kFinantialItem.MaxShareOwnable.ToString(), 0, true) + " / " + Tools.getMoneyNumber(kFinantialItem.MaxShare.ToString(), 0, true);

                kEntryValues.transform.SetParent(m_kParent);

                RectTransform rectTransform = kEntry.GetComponent<RectTransform>();
                rectTransform.localScale = new Vector3(1, 1, 1);
                kEntryValues.m_kImage.sprite = null;

                if (nOddEven % 2 == 0)
                {
                    kEntryValues.m_kImage.sprite = kDarkBackground;
                }
                else
                {
                    kEntryValues.m_kImage.sprite = kLightBackground;
                }

                passLambdaFunction(kEntryValues, kFinantialItem.Name, kLambdaFunction);
                m_akListObjects.Add(kEntryValues.gameObject);
                nOddEven++;
            }
        }
    }

    /// <summary>
    /// Refreshes the value and availability of each row from GameData.Instance.Financials by
    /// matching names; the count label is left unchanged.
    /// </summary>
    public void update()
    {
        bool bFound = false;

        foreach (GameObject _kElement in m_akListObjects)
        {
            ShareListButton kElement = _kElement.GetComponent<ShareListButton>();

            foreach (FinancialItem kFinantialItem2 in GameData.Instance.Financials)
            {
                // The search does not stop at a match, so when several items share a name, the
                // last one's values are shown.
                if (kElement.m_kName.text == kFinantialItem2.Name)
                {
                    kElement.m_kValue.text = Tools.getMoneyNumber(kFinantialItem2.getCurrentShareValue().ToString("0.00"), 2, false);
                    kElement.m_kAvailable.text = Tools.getMoneyNumber(kFinantialItem2.MaxShareOwnable.ToString("0"), 0, true) + " / " + Tools.getMoneyNumber(kFinantialItem2.MaxShare.ToString(), 0, true);
                    bFound = true;
                }
            }

            // A row with no matching item gets the Texts.Misc("85") text in place of its value;
            // bFound is reset for the next row.
            if (!bFound)
            {
                kElement.m_kValue.text = Texts.Misc("85");
            }

            bFound = false;
        }
    }

    /// <summary>
    /// Both base add overloads do nothing for this list.
    /// </summary>
    public override void add(Action<string> kLambdaFunction, params string[] asFeatures)
    { }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures)
    { }

    /// <summary>
    /// Appends a row for each array whose first field is "sh". Fields 1 to 5 are the name, price,
    /// count, an "owned.max" pair and a multiplier.
    /// </summary>
    public void add(Action<string> kLambdaFunction, List<string[]> asFinancial, bool bAvailableData = false)
    {
        // The stripe counter restarts at zero on each call, so rows appended after earlier ones
        // may repeat the previous shade.
        int nOddEven = 0;
        foreach (string[] asFeature in asFinancial)
        {
            if (asFeature[0] == "sh")
            {
                GameObject kEntry = GameObject.Instantiate(m_kListObject);

                kEntry.name = asFeature[1];

                ShareListButton kEntryValues = kEntry.GetComponent<ShareListButton>();

                kEntryValues.m_kName.text = asFeature[1];
                // Only the part of field 5 before '.' is used: "2.5" and "4.9" give 2.5 * 4 = 10,
                // shown as "10.00".
                kEntryValues.m_kValue.text = Tools.getMoneyNumber((float.Parse(asFeature[2]) * float.Parse(asFeature[5].Split('.')[0])).ToString("0.00"), 2, false);

                kEntryValues.m_kCount.text = asFeature[3];
                // Field 4 must contain a '.', so "30.100" is shown as "30 / 100"; without a '.',
                // indexing [1] throws.
                kEntryValues.m_kAvailable.text = asFeature[4].Split('.')[0] + " / " + asFeature[4].Split('.')[1];

                kEntryValues.transform.SetParent(m_kParent);

                RectTransform rectTransform = kEntry.GetComponent<RectTransform>();
                rectTransform.localScale = new Vector3(1, 1, 1);
                kEntryValues.m_kImage.sprite = null;

                if (nOddEven % 2 == 0)
                {
                    kEntryValues.m_kImage.sprite = kDarkBackground;
                }
                else
                {
                    kEntryValues.m_kImage.sprite = kLightBackground;
                }

                passLambdaFunction(kEntryValues, asFeature[1], kLambdaFunction);
                m_akListObjects.Add(kEntryValues.gameObject);
                nOddEven++;
            }
        }
    }

    public void setActive(string sName)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ShareListButton kButton = kGameObject.GetComponent<ShareListButton>();
            kButton.m_kImage.overrideSprite = null;
            if (kButton.m_kName.text == sName)
            {
                kButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Each call captures its own sFeature, so every button passes its own row's name to the
    /// callback.
    /// </summary>
    private void passLambdaFunction(ShareListButton kListButton, string sFeature, Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(sFeature); });
    }

    /// <summary>
    /// Row highlighting by index does nothing here; setActive highlights by name instead.
    /// </summary>
    public override void highlightRow(int nId) { }

    #region Background Sprites
    /// <summary>
    /// Loaded by field initializers before the constructor body runs populateList.
    /// </summary>
    Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
    #endregion
}
