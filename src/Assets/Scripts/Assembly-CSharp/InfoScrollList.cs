/*
 * Builds a striped, clickable table of rows from parallel lists of title, type, genre, platform
 * and deadline strings, each row an InfoLine prefab with an InfoListButton. Clicking a row's
 * background calls the supplied callback with the row's title, which is also the GameObject name.
 * populateList sets the base stripe sprite, while changeBackground and setActive work through
 * Image.overrideSprite, so the base stripe stays underneath and comes back when the override is
 * cleared. The string-list add overloads and highlightRow do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InfoScrollList : CreateScrollList
{
    /// <summary>
    /// Loaded through Resources.Load each time an instance is created; changeBackground compares
    /// row sprites against kLightBackground by reference.
    /// </summary>
    private Sprite kLightBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kDarkBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    private Sprite kHighlight = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

    public InfoScrollList(List<string> asHeader, List<string> asType, List<string> asGenre, List<string> asPlatform, List<string> asDeadline, System.Action<string> kLambdaFunction, Transform kParent)
        : base("Prefabs/InfoLine", kParent)
    {
        populateList(asHeader, asType, asGenre, asPlatform, asDeadline, kLambdaFunction);
    }

    protected void populateList(List<string> asHeader, List<string> asType, List<string> asGenre, List<string> asPlatform, List<string> asDeadline, System.Action<string> kLambdaFunction)
    {
        int nCount;

        // asHeader sets the row count, and the other four lists are read at the same index, so
        // each must hold at least asHeader.Count items or indexing throws.
        for (nCount = 0; nCount < asHeader.Count; nCount++)
        {
            GameObject kListEntry;
            InfoListButton kInfoListButton;
            RectTransform l_tRectTransform;
            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = asHeader[nCount];
            kInfoListButton = kListEntry.GetComponent<InfoListButton>();
            kInfoListButton.kLbTitle.text = asHeader[nCount];
            kInfoListButton.kLbType.text = asType[nCount];
            kInfoListButton.kLbGenre.text = asGenre[nCount];
            kInfoListButton.kLbPlatform.text = asPlatform[nCount];
            kInfoListButton.kLbDeadline.text = asDeadline[nCount];
            kInfoListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);

            // Even rows get the dark stripe and odd rows the light one: index 0 dark, 1 light, 2
            // dark.
            if (nCount % 2 == 0)
            {
                kInfoListButton.kImage.sprite = kDarkBackground;
            }
            else
                kInfoListButton.kImage.sprite = kLightBackground;

            // kListEntry is declared inside the loop, so each listener captures its own row and
            // reports that row's name.
            kInfoListButton.kBtnBackground.onClick.AddListener(() => {
                kLambdaFunction(kListEntry.name);
            });

            m_akListObjects.Add(kInfoListButton.gameObject);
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
    /// Accepts data but builds no rows.
    /// </summary>
    public void add(System.Action<string> kLambdaFunction, List<string> asFeatures, bool bAvailableData = false)
    {

    }

    /// <summary>
    /// Finds rows through a ListButton component and its name label. With bSetItBack the override
    /// is cleared on the first matching row and the method returns at once; otherwise every
    /// matching row gets kLightSprite if its base stripe is the light one, else kDarkSprite, so the
    /// stripe pattern stays visible.
    /// </summary>
    public void changeBackground(string sFeature, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (GameObject kIterator in m_akListObjects)
        {
            ListButton kListButton = kIterator.GetComponent<ListButton>();
            if (kListButton.m_kNameLabel.text == sFeature)
            {
                if (bSetItBack == true)
                {
                    kListButton.m_kImage.overrideSprite = null;
                    return;
                }
                if (kListButton.m_kImage.sprite == kLightBackground)
                    kListButton.m_kImage.overrideSprite = kLightSprite;
                else
                    kListButton.m_kImage.overrideSprite = kDarkSprite;
            }
        }
    }

    /// <summary>
    /// Same rule for several names, but with bSetItBack the return ends the whole call after the
    /// first match, leaving later names untouched.
    /// </summary>
    public void changeBackground(List<string> sFeatures, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (string sFeature in sFeatures)
        {
            foreach (GameObject kIterator in m_akListObjects)
            {
                ListButton kListButton = kIterator.GetComponent<ListButton>();
                if (kListButton.m_kNameLabel.text == sFeature)
                {
                    if (bSetItBack == true)
                    {
                        kListButton.m_kImage.overrideSprite = null;
                        return;
                    }
                    if (kListButton.m_kImage.sprite == kLightBackground)
                        kListButton.m_kImage.overrideSprite = kLightSprite;
                    else
                        kListButton.m_kImage.overrideSprite = kDarkSprite;
                }
            }
        }
    }

    /// <summary>
    /// Clears every row's override, then highlights each row whose name label equals sName; an
    /// unknown name just leaves all rows cleared.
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
    /// Adds a click listener that passes the fixed sFeature string to the callback; each call adds
    /// one more listener to the button.
    /// </summary>
    private void passLambdaFunction(ListButton kListButton, string sFeature, System.Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => {
            kLambdaFunction(sFeature);
        });
    }

    public override void highlightRow(int nId)
    {
        return;
    }

    /// <summary>
    /// Reads each tracked row's IncludeFeatureListText label, in list order.
    /// </summary>
    public List<string> entries()
    {
        List<string> sRv = new List<string>();
        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            sRv.Add(m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text);
        }
        return sRv;
    }
}
