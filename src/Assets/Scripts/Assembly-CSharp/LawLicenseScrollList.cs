/*
 * Lists licenses as striped, clickable rows identified by license ID rather than name. The ID is
 * stored on the row, used as the GameObject name and passed as a string to the click callback, and
 * setActive matches against it, so callers must highlight with ID strings. add(List<License>)
 * repeats the population steps to append rows; the string-list add overloads and highlightRow do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LawLicenseScrollList : CreateScrollList
{
    private Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    private Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

    public LawLicenseScrollList(List<License> asLicenses, Transform kParent, System.Action<string> kLambdaFunction) : base("Prefabs/LawLicenseListButton", kParent)
    {
        populateList(asLicenses, kLambdaFunction);
    }
    /// <summary>
    /// Creates one row per license in list order, with stripe alternation starting at dark.
    /// </summary>
    protected void populateList(List<License> asLicenses, System.Action<string> kLambdaFunction)
    {
        int nCount = 0;

        foreach (License kLicense in asLicenses)
        {
            GameObject kListEntry;
            LawLicenseListButton kLawLicenseListButton;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            // The row name is the ID as text, so ID 7 becomes "7"; two licenses with the same ID
            // give rows that setActive cannot tell apart.
            kListEntry.name = kLicense.nID.ToString();
            kLawLicenseListButton = kListEntry.GetComponent<LawLicenseListButton>();
            kLawLicenseListButton.m_nID = kLicense.nID;
            kLawLicenseListButton.m_kLicense.text = kLicense.sName;
            kLawLicenseListButton.m_kPrice.text = Tools.getMoneyNumber(kLicense.fActualPrice.ToString("0.00"), 2, false);

            kLawLicenseListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            kLawLicenseListButton.m_kImage.sprite = null;
            if (nCount % 2 == 0)
            {
                kLawLicenseListButton.m_kImage.sprite = kDarkBackground;
            }
            else
                kLawLicenseListButton.m_kImage.sprite = kLightBackground;
            passLambdaFunction(kLawLicenseListButton, kLicense.nID.ToString(), kLambdaFunction);
            m_akListObjects.Add(kLawLicenseListButton.gameObject);
            nCount++;
        }
    }

    public override void add(System.Action<string> kLambdaFunction, params string[] asFeatures)
    {
        return;
    }

    public override void add(System.Action<string> kLambdaFunction, List<string> asFeatures)
    {
        return;
    }

    /// <summary>
    /// Appends rows with the same layout as populateList, but the stripe counter starts at 0 again,
    /// so the first appended row is dark whatever came before; after three rows (dark, light, dark)
    /// the next one is dark again.
    /// </summary>
    public void add(System.Action<string> kLambdaFunction, List<License> asLicenses, bool bAvailableData = false)
    {
        int nCount = 0;

        foreach (License kLicense in asLicenses)
        {
            GameObject kListEntry;
            LawLicenseListButton kLawLicenseListButton;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = kLicense.nID.ToString();
            kLawLicenseListButton = kListEntry.GetComponent<LawLicenseListButton>();
            kLawLicenseListButton.m_nID = kLicense.nID;
            kLawLicenseListButton.m_kLicense.text = kLicense.sName;
            kLawLicenseListButton.m_kPrice.text = Tools.getMoneyNumber(kLicense.fActualPrice.ToString("0.00"), 2, false);

            kLawLicenseListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            kLawLicenseListButton.m_kImage.sprite = null;
            if (nCount % 2 == 0)
            {
                kLawLicenseListButton.m_kImage.sprite = kDarkBackground;
            }
            else
                kLawLicenseListButton.m_kImage.sprite = kLightBackground;

            passLambdaFunction(kLawLicenseListButton, kLicense.nID.ToString(), kLambdaFunction);
            m_akListObjects.Add(kLawLicenseListButton.gameObject);
            nCount++;
        }
    }

    /// <summary>
    /// Compares each row's stored m_nID as text with sName, so sName must be the ID string the
    /// click callback delivered, such as "7"; every other row loses its override.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kIterator in m_akListObjects)
        {
            LawLicenseListButton kListButton = kIterator.GetComponent<LawLicenseListButton>();
            kListButton.m_kImage.overrideSprite = null;
            if (kListButton.m_nID.ToString() == sName)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Each listener captures its own sName, so the callback receives that row's ID string.
    /// </summary>
    private void passLambdaFunction(LawLicenseListButton kListButton, string sName, System.Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => {
            kLambdaFunction(sName);
        });
    }

    public override void highlightRow(int nId)
    {
        return;
    }
}
