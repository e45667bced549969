/*
 * Lists contracts as striped, clickable rows built from the EmployeeListButton prefab's ListButton
 * component. Publisher jobs are tinted dark green and all others black. nSecondLine picks the row
 * layout: 0 shows only the large name label, while 1, 2 and 3 switch to the small name label plus
 * a second small label showing the platform system, the genre or the deadline. Clicks pass the
 * contract name to the callback, and setActive highlights rows by that same name, so contract
 * names act as row keys.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LawScrollList : CreateScrollList
{
    private Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    private Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

    public LawScrollList(List<Contract> asContracts, Transform kParent, System.Action<string> kLambdaFunction, int nSecondLine = 0) : base("Prefabs/EmployeeListButton", kParent)
    {
        populateList(asContracts, kLambdaFunction, nSecondLine);
    }

    protected void populateList(List<Contract> asContracts, System.Action<string> kLambdaFunction, int nSecondLines)
    {
        int nCount = 0;
        // Used only in layout 1, to turn a system index into a platform name.
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        foreach (Contract kContract in asContracts)
        {
            GameObject kListEntry;
            ListButton kListButton;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = kContract.sContractName;
            kListButton = kListEntry.GetComponent<ListButton>();
            // The colour is set on all three labels whichever ones are shown later; Color(0, 0.5,
            // 0) is half-intensity green.
            if(kContract.eType == ContractType.PublisherJob)
            {
                kListButton.m_kNameLabel.color = new Color(0f, 0.5f, 0f);
                kListButton.kLbSmallName.color = new Color(0f, 0.5f, 0f);
                kListButton.kLbSmallSortData.color = new Color(0f, 0.5f, 0f);
            }
            else
            {
                kListButton.m_kNameLabel.color = Color.black;
                kListButton.kLbSmallName.color = Color.black;
                kListButton.kLbSmallSortData.color = Color.black;
            }

            // Any value other than 0 to 3 leaves the label texts and visibility as the prefab had
            // them, keeping only the colour set above.
            switch (nSecondLines)
            {
                case 0:
                    { 
                        kListButton.m_kNameLabel.text = kContract.sContractName;
                        // The small labels are emptied and hidden so only the large name shows.
                        kListButton.kLbSmallName.text = string.Empty;
                        kListButton.kLbSmallSortData.text = string.Empty;
                        kListButton.m_kNameLabel.gameObject.SetActive(true);
                        kListButton.kLbSmallName.gameObject.SetActive(false);
                        kListButton.kLbSmallSortData.gameObject.SetActive(false);
                        break;
                    }
                case 1:
                    {
                        kListButton.m_kNameLabel.text = kContract.sContractName;
                        kListButton.kLbSmallName.text = kContract.sContractName;
                        kListButton.kLbSmallSortData.text = string.Empty;

                        // An nSystem of -1 shows Misc text "82" instead of a system name;
                        // otherwise the platform decides which manager resolves the index.
                        if (kContract.nSystem == -1)
                        {
                            kListButton.kLbSmallSortData.text = Texts.Misc("82");
                        }
                        else
                        {
                            // Each platform has its own manager in GameManager and Browser uses a
                            // fixed label; a platform not listed leaves the sort label empty, as
                            // set above.
                            switch (kContract.ePlatform)
                            {
                                case ProductPlatform.PC:
                                    kListButton.kLbSmallSortData.text = kGameManager.Pc.getName(kContract.nSystem);
                                    break;
                                case ProductPlatform.Console:
                                    kListButton.kLbSmallSortData.text = kGameManager.Console.getName(kContract.nSystem);
                                    break;
                                case ProductPlatform.Handheld:
                                    kListButton.kLbSmallSortData.text = kGameManager.HandHeld.getName(kContract.nSystem);
                                    break;
                                case ProductPlatform.Smartphone:
                                    kListButton.kLbSmallSortData.text = kGameManager.Smartphone.getName(kContract.nSystem);
                                    break;
                                case ProductPlatform.Browser:
                                    kListButton.kLbSmallSortData.text = "Browser";
                                    break;
                                case ProductPlatform.Arcade:
                                    kListButton.kLbSmallSortData.text = kGameManager.Arcade.getName(kContract.nSystem);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Hides the large label and shows both small ones, the same as layouts 2
                        // and 3.
                        kListButton.m_kNameLabel.gameObject.SetActive(false);
                        kListButton.kLbSmallName.gameObject.SetActive(true);
                        kListButton.kLbSmallSortData.gameObject.SetActive(true);
                        break;
                    }
                case 2:
                    {
                        kListButton.m_kNameLabel.text = kContract.sContractName;
                        kListButton.kLbSmallName.text = kContract.sContractName;

                        // Genre values above zero are looked up in the genre text table by their
                        // integer value, so 4 reads key "4"; zero or less falls back to Misc text
                        // "82".
                        if (kContract.eGenre > 0)
                        {
                            kListButton.kLbSmallSortData.text = Texts.Genre(((int)kContract.eGenre).ToString());
                        }
                        else
                        {
                            kListButton.kLbSmallSortData.text = Texts.Misc("82");
                        }
                        kListButton.m_kNameLabel.gameObject.SetActive(false);
                        kListButton.kLbSmallName.gameObject.SetActive(true);
                        kListButton.kLbSmallSortData.gameObject.SetActive(true);
                        break;
                    }
                case 3:
                    {
                        kListButton.m_kNameLabel.text = kContract.sContractName;
                        kListButton.kLbSmallName.text = kContract.sContractName;
                        // Builds day.month.year with each part padded to at least two digits: day
                        // 5, month 3, year 12 gives "05.03.12", while a four-digit year stays four
                        // digits, as in "05.03.1990".
                        kListButton.kLbSmallSortData.text = kContract.nDeadlineDay.ToString("00") + "." + kContract.nDeadlineMonth.ToString("00") + "." + kContract.nDeadlineYear.ToString("00");
                        kListButton.m_kNameLabel.gameObject.SetActive(false);
                        kListButton.kLbSmallName.gameObject.SetActive(true);
                        kListButton.kLbSmallSortData.gameObject.SetActive(true);
                        break;
                    }
                default:
                    break;
            }


            kListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            // Cleared before the stripe is picked from nCount: first row dark, second light, and
            // so on.
            kListButton.m_kImage.sprite = null;
            if (nCount % 2 == 0)
            {
                kListButton.m_kImage.sprite = kDarkBackground;
            }
            else
                kListButton.m_kImage.sprite = kLightBackground;
            // The callback receives the contract name, the same key setActive matches on.
            passLambdaFunction(kListButton, kContract.sContractName, kLambdaFunction);
            m_akListObjects.Add(kListButton.gameObject);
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
    /// Appends rows with only the large name label filled; colours, small labels and layout
    /// switching stay as the prefab had them. The stripe counter restarts at 0, so the first
    /// appended row is always dark even if the last existing row was dark too.
    /// </summary>
    public void add(System.Action<string> kLambdaFunction, List<Contract> asContracts, bool bAvailableData = false)
    {
        int nCount = 0;

        foreach (Contract kContract in asContracts)
        {
            GameObject kListEntry;
            ListButton kListButton;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = kContract.sContractName;
            kListButton = kListEntry.GetComponent<ListButton>();
            kListButton.m_kNameLabel.text = kContract.sContractName;

            kListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            kListButton.m_kImage.sprite = null;
            if (nCount % 2 == 0)
            {
                kListButton.m_kImage.sprite = kDarkBackground;
            }
            else
                kListButton.m_kImage.sprite = kLightBackground;

            passLambdaFunction(kListButton, kContract.sContractName, kLambdaFunction);
            m_akListObjects.Add(kListButton.gameObject);
            nCount++;
        }
    }

    /// <summary>
    /// Removes every row's override, then puts the highlight stripe on rows whose large name label
    /// equals sName; that label holds the contract name in layouts 0 to 3 and in add, so matching
    /// works even while the label is hidden.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kIterator in m_akListObjects)
        {
            ListButton kListButton = kIterator.GetComponent<ListButton>();
            kListButton.m_kImage.overrideSprite = null;
            if (kListButton.m_kNameLabel.text == sName)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Each call adds one more listener, and the closure keeps this row's name.
    /// </summary>
    private void passLambdaFunction(ListButton kListButton, string sName, System.Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => {
            kLambdaFunction(sName);
        });
    }

    /// <summary>
    /// Does nothing; row highlighting goes through setActive.
    /// </summary>
    public override void highlightRow(int nId)
    {
        return;
    }
}
