/*
 * Builds and manages a scrolling list of clickable rows made from a prefab, either from a list of
 * names or from three collections (boxes, games, enemy products). Each row is instantiated,
 * parented under the base class's parent transform, given a dark or light stripe sprite by
 * position, wired to a callback through passLambdaFunction, and stored in m_akListObjects. Later
 * calls such as changeBackground, setActive and setActive2 find rows in that list by label text or
 * object name and set the image's overrideSprite. Because they leave the stripe sprite underneath
 * untouched, clearing the override restores the row. The stripe sprites are loaded through
 * Resources.Load in field initializers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TechScrollList : CreateScrollList
{
    /// <summary>
    /// Passes the prefab path and parent to the base constructor, then fills the list. With
    /// bAvailableData left false, researched technologies are checked so owned entries get the
    /// archived stripe.
    /// </summary>
    public TechScrollList(List<string> asFeatures, Transform kParent, Action<string> kLambdaFunction, bool bAvailableData = false, string sActiveTech = "")
        : base("Prefabs/EmployeeListButton", kParent)
    {
        populateList(asFeatures, kLambdaFunction, bAvailableData, sActiveTech);
    }

    /// <summary>
    /// Rows built here are named by source group and index, and that name rather than the display
    /// text is what the callback receives.
    /// </summary>
    public TechScrollList(List<Box> asBoxes, List<Game> asGames, List<EnemyProduct> asEnemyProducts, Transform kParent, Action<string> kLambdaFunction)
        : base("Prefabs/EmployeeListButton", kParent)
    {
        populateList(asBoxes, asGames, asEnemyProducts, kLambdaFunction);
    }

    protected void populateList(List<string> asFeatures, Action<string> kLambdaFunction, bool bAvailableData, string sActiveTech)
    {
        // Parity counter: row 0 gets the dark stripe, row 1 light, row 2 dark, and so on.
        int nOddEven = 0;
        foreach (string sFeature in asFeatures)
        {
            GameObject kEntry = GameObject.Instantiate(m_kListObject);

            // The object name equals the feature text, so setActive2 can also match these rows by
            // that text.
            kEntry.name = sFeature;

            ListButton kEntryValues = kEntry.GetComponent<ListButton>();

            kEntryValues.m_kNameLabel.text = sFeature;
            // SetParent keeps world position by default, which can change local scale, so the
            // scale is reset to 1 right after.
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

            // Scans every researched technology, and an owned match replaces the stripe with the
            // archived sprite. Later matches simply set the same sprite again.
            if (!bAvailableData)
            {
                foreach (NewTechnology kTech in GameData.Instance.Researched)
                {
                    if (Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID) == sFeature && kTech.Own)
                    {
                        kEntryValues.m_kImage.sprite = kArchivedBackground;
                    }

                    // For combined feature IDs, the ID is split on '+'. The row is archived when
                    // the first part's name equals sActiveTech and the second part's name equals
                    // this row's feature.
                    if (kTech.IsFeature &&
                        Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID.Split('+')[0]) == sActiveTech &&
                        Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID.Split('+')[1]) == sFeature && kTech.Own)
                    {
                        kEntryValues.m_kImage.sprite = kArchivedBackground;
                    }
                }
            }

            // The lambda captures this row's sFeature, so a click on this row passes its feature
            // name to the callback.
            passLambdaFunction(kEntryValues, sFeature, kLambdaFunction);
            m_akListObjects.Add(kEntryValues.gameObject);
            nOddEven++;
        }
    }

    protected void populateList(List<Box> asBoxes, List<Game> asGames, List<EnemyProduct> asEnemyProducts, Action<string> kLambdaFunction)
    {
        // One counter spans all three loops, so stripes alternate across the whole list. With 2
        // boxes, the first game row has count 2 and gets the dark stripe.
        int nOddEven = 0;

        for (int i = 0; i < asBoxes.Count; i++)
        {
            GameObject kEntry = GameObject.Instantiate(m_kListObject);

            // Boxes are named "0-i", games "1-i" and enemy products "2-i". This name is passed to
            // the callback and matched by setActive2.
            kEntry.name = "0" + "-" + i.ToString();

            ListButton kEntryValues = kEntry.GetComponent<ListButton>();
            kEntryValues.m_kNameLabel.text = asBoxes[i].sBoxName;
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

            passLambdaFunction(kEntryValues, kEntry.name, kLambdaFunction);
            m_akListObjects.Add(kEntryValues.gameObject);
            nOddEven++;
        }

        for (int i = 0; i < asGames.Count; i++)
        {
            GameObject kEntry = GameObject.Instantiate(m_kListObject);

            kEntry.name = "1" + "-" + i.ToString();

            ListButton kEntryValues = kEntry.GetComponent<ListButton>();

            // Only Published, Online and MobileBrowser games get their name written. Any other
            // state keeps the prefab's label text. A published game whose Publisher.nSystem is -1
            // is named only if at least one platform entry has a non-empty list.
            if (asGames[i].State == State.Published)
            {
                if (asGames[i].Publisher.nSystem == -1)
                {
                    foreach (KeyValuePair<int, List<int>> kKvP in asGames[i].Platforms)
                    {
                        if (kKvP.Value.Count > 0)
                        {
                            kEntryValues.m_kNameLabel.text = asGames[i].Name;
                            break;
                        }
                    }
                }
                else
                {
                    kEntryValues.m_kNameLabel.text = asGames[i].Name;
                }
            }
            else if (asGames[i].State == State.Online)
            {
                kEntryValues.m_kNameLabel.text = asGames[i].Name;
            }
            else if (asGames[i].State == State.MobileBrowser)
            {
                kEntryValues.m_kNameLabel.text = asGames[i].Name;
            }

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

            passLambdaFunction(kEntryValues, kEntry.name, kLambdaFunction);
            m_akListObjects.Add(kEntryValues.gameObject);
            nOddEven++;
        }

        for (int i = 0; i < asEnemyProducts.Count; i++)
        {
            GameObject kEntry = GameObject.Instantiate(m_kListObject);

            kEntry.name = "2" + "-" + i.ToString();

            ListButton kEntryValues = kEntry.GetComponent<ListButton>();
            kEntryValues.m_kNameLabel.text = asEnemyProducts[i].Name;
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

            passLambdaFunction(kEntryValues, kEntry.name, kLambdaFunction);
            m_akListObjects.Add(kEntryValues.gameObject);
            nOddEven++;
        }
    }

    /// <summary>
    /// This base overload and the next one are left empty. Rows are added through the
    /// three-parameter add below.
    /// </summary>
    public override void add(Action<string> kLambdaFunction, params string[] asFeatures)
    { }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures)
    { }

    /// <summary>
    /// Works like the name-based populateList but without the combined-feature check. nOddEven
    /// starts again at 0, so striping is counted from the first added row, not from rows already in
    /// the list.
    /// </summary>
    public void add(Action<string> kLambdaFunction, List<string> asFeatures, bool bAvailableData = false)
    {
        int nOddEven = 0;
        foreach (string sFeature in asFeatures)
        {
            GameObject kEntry = GameObject.Instantiate(m_kListObject);

            kEntry.name = sFeature;

            ListButton kEntryValues = kEntry.GetComponent<ListButton>();

            kEntryValues.m_kNameLabel.text = sFeature;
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

            if (!bAvailableData)
            {
                foreach (NewTechnology kTech in GameData.Instance.Researched)
                {
                    if (Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID) == sFeature && kTech.Own)
                    {
                        kEntryValues.m_kImage.sprite = kArchivedBackground;
                    }
                }
            }

            passLambdaFunction(kEntryValues, sFeature, kLambdaFunction);
            m_akListObjects.Add(kEntryValues.gameObject);
            nOddEven++;
        }
    }

    /// <summary>
    /// Finds rows by label text. With bSetItBack set, only the first match has its override cleared
    /// before returning. Otherwise every match gets the light variant if its stripe is the light
    /// sprite, or the dark variant for dark and archived rows.
    /// </summary>
    public void changeBackground(string sFeature, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kButton = kGameObject.GetComponent<ListButton>();
            if (kButton.m_kNameLabel.text == sFeature)
            {
                if (bSetItBack)
                {
                    kButton.m_kImage.overrideSprite = null;
                    return;
                }

                if (kButton.m_kImage.sprite == kLightBackground)
                {
                    kButton.m_kImage.overrideSprite = kLightSprite;
                }
                else
                {
                    kButton.m_kImage.overrideSprite = kDarkSprite;
                }
            }
        }
    }

    /// <summary>
    /// Here continue only moves to the next row, so bSetItBack clears the override on every row
    /// whose label matches each name.
    /// </summary>
    public void changeBackground(List<string> sFeatures, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (string sFeature in sFeatures)
        {
            foreach (GameObject kGameObject in m_akListObjects)
            {
                ListButton kButton = kGameObject.GetComponent<ListButton>();
                if (kButton.m_kNameLabel.text == sFeature)
                {
                    if (bSetItBack)
                    {
                        kButton.m_kImage.overrideSprite = null;
                        continue;
                    }

                    if (kButton.m_kImage.sprite == kLightBackground)
                    {
                        kButton.m_kImage.overrideSprite = kLightSprite;
                    }
                    else
                    {
                        kButton.m_kImage.overrideSprite = kDarkSprite;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the override on every row before highlighting matches by label, so this also removes
    /// anything changeBackground set.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kButton = kGameObject.GetComponent<ListButton>();
            kButton.m_kImage.overrideSprite = null;
            if (kButton.m_kNameLabel.text == sName)
            {
                kButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Matches the GameObject name instead of the label, for example "1-0" for the first game row.
    /// </summary>
    public void setActive2(string sID)
    {
        foreach (GameObject kGameObject in m_akListObjects)
        {
            ListButton kButton = kGameObject.GetComponent<ListButton>();
            kButton.m_kImage.overrideSprite = null;
            if (kButton.name == sID)
            {
                kButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// AddListener appends, so a button keeps any listeners it already had.
    /// </summary>
    private void passLambdaFunction(ListButton kListButton, string sFeature, Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(sFeature); });
    }

    public override void highlightRow(int nId) { }

    #region Background Sprites
    /// <summary>
    /// Field initializers run before any constructor body, so these sprites are already loaded when
    /// populateList runs from the constructors.
    /// </summary>
    Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
    #endregion

    public List<string> entries()
    {
        List<string> asEntries = new List<string>();
        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            // Reads the label from an IncludeFeatureListText component on each row, not from the
            // ListButton name label used elsewhere in this class.
            asEntries.Add(m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text);
        }

        return asEntries;
    }
}
