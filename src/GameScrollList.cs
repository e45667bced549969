/*
 * Builds a scrollable list of boxes, games and engines from a row prefab, and can later restyle or
 * highlight its rows. Each constructor passes the prefab path and parent to the base class, then
 * calls one populateList overload per product list. Each overload adds a non-clickable header when
 * its list is non-empty, then one row per product, and appends all of them to the shared
 * m_akListObjects in insertion order. Each row's main and patch buttons call the two supplied
 * callbacks with an "index-type" key, and setActive matches that same key to highlight a row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameScrollList : CreateScrollList
{
	/// <summary>
	/// The stripe sprites are loaded in field initializers, once per list instance. Rows alternate
	/// between the dark and light stripes, and changeBackground compares a row's sprite to
	/// kLightBackground to choose which override to apply.
	/// </summary>
	Sprite kLightBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
	Sprite kArchivedBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
	Sprite kDarkBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
	/// <summary>
	/// This is the overlay sprite that setActive puts on the selected row.
	/// </summary>
	Sprite kHighlight = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

	public GameScrollList(List<Box> asBoxes, Transform kParent, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2) : base("Prefabs/GameListButton", kParent)
	{
		populateList(asBoxes, kLambdaFunction1, kLambdaFunction2);
	}

	public GameScrollList(List<Game> asGames, Transform kParent, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2) : base("Prefabs/GameListButton", kParent)
	{
		populateList(asGames, kLambdaFunction1, kLambdaFunction2);
	}
	
	public GameScrollList(List<Engine> asEngines, Transform kParent, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2) : base("Prefabs/GameListButton", kParent)
	{
		populateList(asEngines, kLambdaFunction1, kLambdaFunction2);
	}

	/// <summary>
	/// Sections are built in the order boxes, games, engines. Each section has its own header and a
	/// counter that restarts at 0, so only the type suffix in the callback key separates the first
	/// box "0-0" from the first engine "0-2".
	/// </summary>
	public GameScrollList(List<Box> asBoxes, List<Game> asGames, List<Engine> asEngines, Transform kParent, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2) : base("Prefabs/GameListButton", kParent)
	{
		populateList(asBoxes, kLambdaFunction1, kLambdaFunction2);
		populateList(asGames, kLambdaFunction1, kLambdaFunction2);
		populateList(asEngines, kLambdaFunction1, kLambdaFunction2);
	}

	/// <summary>
	/// Adds the box section: an optional header row, then one row per box with product type 0.
	/// </summary>
	protected void populateList(List<Box> asProducts, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2)
	{
		int nCtr = 0;

        // A header is made only for a non-empty list, so an empty list adds nothing. The header
        // reuses the row prefab but hides status, score, bugs and patch, disables the button, and
        // uses a 30-unit minimum height with a bold, left-aligned label.
        if (asProducts.Count != 0)
        {
            GameObject kNewListEntry = (GameObject)Instantiate(m_kListObject);
            kNewListEntry.name = "HEADER_BOX";
            GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
            kInterface.m_kName.text = Texts.Misc("77");
            kInterface.m_kStatus.gameObject.SetActive(false);
            kInterface.m_kScore.gameObject.SetActive(false);
            kInterface.m_kBugs.gameObject.SetActive(false);
            kInterface.m_kPatch.gameObject.SetActive(false);
            kInterface.m_kButton.interactable = false;
            kInterface.GetComponent<LayoutElement>().minHeight = 30;
            kInterface.m_kName.rectTransform.anchoredPosition = new Vector2(10, 0);
            kInterface.m_kName.alignment = TextAnchor.MiddleLeft;
            kInterface.m_kName.fontStyle = FontStyle.Bold;
            // SetParent keeps the world transform by default, which can change localScale, so the
            // scale is reset to 1 afterwards.
            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect2 = kNewListEntry.GetComponent<RectTransform>();
            kRect2.localScale = new Vector3(1, 1, 1);

            // The header background is a faint, tiled white instead of a stripe sprite.
            kInterface.m_kImage.color = new Color(1, 1, 1, 0.1f);
            kInterface.m_kImage.type = Image.Type.Tiled;

            // The header is stored alongside the rows, so every walk over m_akListObjects includes
            // it.
            m_akListObjects.Add(kInterface.gameObject);
        }

        foreach (Box kProduct in asProducts)
		{
			GameObject kNewListEntry = (GameObject) Instantiate(m_kListObject);
			kNewListEntry.name = kProduct.sBoxName;

			GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
			// The ID is the position among boxes only, because nCtr skips the header and restarts
			// in each section.
			kInterface.m_nProductID = nCtr;
			kInterface.m_nProductType = 0;
            kInterface.m_kName.text = kProduct.sBoxName;
            // The status text key is 63 plus the state value, so eState 2 gives key "65".
            kInterface.m_kStatus.text = Texts.Misc("" + (63 + (int)kProduct.eState));
            // Quality is truncated to an int, formatted with no decimals, passed through
            // Tools.getMoneyNumber, and then prefixed with "% ".
            kInterface.m_kScore.text = "% " + Tools.getMoneyNumber(((int)kProduct.calculateGameQuality()).ToString("0"), 0, true);
            kInterface.m_kBugs.text = "% " + Tools.getMoneyNumber(kProduct.getBugs().ToString("0"), 0, true);
            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect = kNewListEntry.GetComponent<RectTransform>();
            kRect.localScale = new Vector3(1, 1, 1);

            kInterface.m_kImage.sprite = null;

            // Stripes alternate on nCtr, which excludes the header, so the first product row of
            // each section is dark, the second light, and so on.
            if (nCtr % 2 == 0)
            {
                kInterface.m_kImage.sprite = kDarkBackground;
            }
            else
            {
                kInterface.m_kImage.sprite = kLightBackground;
            } 

			// The listeners are registered before nCtr is incremented, so the third box gets key
			// "2-0", the same string that setActive rebuilds from m_nProductID and m_nProductType.
			passLambdaFunction(kInterface, nCtr + "-" + 0, kLambdaFunction1, kLambdaFunction2);
			m_akListObjects.Add(kInterface.gameObject);
            nCtr++;

            // The patch button shows only for boxes not marked PATCHED.
            if (!kProduct.PATCHED)
            {
                kInterface.m_kPatch.gameObject.SetActive(true);
            }
            else
            {
                kInterface.m_kPatch.gameObject.SetActive(false);
            }
        }
	}

	/// <summary>
	/// Adds the game section with product type 1; unlike boxes, the score, bugs and patch button
	/// depend on the game's state.
	/// </summary>
	protected void populateList(List<Game> asProducts, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2)
	{
		int nCtr = 0;

        if (asProducts.Count != 0)
        {
            GameObject kNewListEntry = (GameObject)Instantiate(m_kListObject);
            kNewListEntry.name = "HEADER_GAME";

            GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
            kInterface.m_kName.text = Texts.Misc("78");
            kInterface.m_kStatus.gameObject.SetActive(false);
            kInterface.m_kScore.gameObject.SetActive(false);
            kInterface.m_kBugs.gameObject.SetActive(false);
            kInterface.m_kPatch.gameObject.SetActive(false);
            kInterface.m_kButton.interactable = false;
            kInterface.GetComponent<LayoutElement>().minHeight = 30;
            kInterface.m_kName.rectTransform.anchoredPosition = new Vector2(10, 0);
            kInterface.m_kName.alignment = TextAnchor.MiddleLeft;
            kInterface.m_kName.fontStyle = FontStyle.Bold;
            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect2 = kNewListEntry.GetComponent<RectTransform>();
            kRect2.localScale = new Vector3(1, 1, 1);

            kInterface.m_kImage.color = new Color(1, 1, 1, 0.1f);
            kInterface.m_kImage.type = Image.Type.Tiled;

            m_akListObjects.Add(kInterface.gameObject);
        }

        foreach (Game kProduct in asProducts)
		{
			GameObject kNewListEntry = (GameObject) Instantiate(m_kListObject);
			kNewListEntry.name = kProduct.Name;

			GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
			kInterface.m_nProductID = nCtr;
			kInterface.m_nProductType = 1;
            kInterface.m_kName.text = kProduct.Name;
			// The status key is 67 plus the state, so State 4 gives "71".
			kInterface.m_kStatus.text = Texts.Misc("" + (67 + (int) kProduct.State));

			// Below state 4, score and bugs show "?" and the patch button stays hidden; from state
			// 4 on, the real values are shown.
			if ((int) kProduct.State < 4)
			{
				kInterface.m_kScore.text = "?";
				kInterface.m_kBugs.text = "?";
                kInterface.m_kPatch.gameObject.SetActive(false);
            }
			else
			{
                kInterface.m_kScore.text = "% " + Tools.getMoneyNumber(((int)kProduct.calculateGameQuality()).ToString("0"), 0, true);
                kInterface.m_kBugs.text = "% " + Tools.getMoneyNumber(kProduct.Bugs.ToString("0"), 0, true);
            }

            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect = kNewListEntry.GetComponent<RectTransform>();
            kRect.localScale = new Vector3(1, 1, 1);

            kInterface.m_kImage.sprite = null;

            if (nCtr % 2 == 0)
            {
                kInterface.m_kImage.sprite = kDarkBackground;
            }
            else
            {
                kInterface.m_kImage.sprite = kLightBackground;
            }

            passLambdaFunction(kInterface, nCtr + "-" + 1, kLambdaFunction1, kLambdaFunction2);
			m_akListObjects.Add(kInterface.gameObject);
            nCtr++;

            // Patch visibility is changed only for state 4 and above, so the earlier hide for
            // lower states stays in force. The two PATCHED checks together cover both values.
            if ((int)kProduct.State >= 4)
            {
                if (!kProduct.PATCHED)
                {
                    kInterface.m_kPatch.gameObject.SetActive(true);
                }
                if (kProduct.PATCHED == true)
                {
                    kInterface.m_kPatch.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Adds the engine section with product type 2; engines always show "-" for score and bugs and
    /// never show the patch button.
    /// </summary>
    protected void populateList(List<Engine> asProducts, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2)
    {
        int nCtr = 0;

        if (asProducts.Count != 0)
        {
            GameObject kNewListEntry = (GameObject)Instantiate(m_kListObject);
            kNewListEntry.name = "HEADER_ENGINE";
            GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
            kInterface.m_kName.text = Texts.Misc("79");
            kInterface.m_kStatus.gameObject.SetActive(false);
            kInterface.m_kScore.gameObject.SetActive(false);
            kInterface.m_kBugs.gameObject.SetActive(false);
            kInterface.m_kPatch.gameObject.SetActive(false);
            kInterface.m_kButton.interactable = false;
            kInterface.GetComponent<LayoutElement>().minHeight = 30;
            kInterface.m_kName.rectTransform.anchoredPosition = new Vector2(10, 0);
            kInterface.m_kName.alignment = TextAnchor.MiddleLeft;
            kInterface.m_kName.fontStyle = FontStyle.Bold;
            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect2 = kNewListEntry.GetComponent<RectTransform>();
            kRect2.localScale = new Vector3(1, 1, 1);

            kInterface.m_kImage.color = new Color(1, 1, 1, 0.1f);
            kInterface.m_kImage.type = Image.Type.Tiled;

            m_akListObjects.Add(kInterface.gameObject);
        }

        foreach (Engine kProduct in asProducts)
        {
            GameObject kNewListEntry = (GameObject)Instantiate(m_kListObject);
            kNewListEntry.name = kProduct.Name;

            GameListButton kInterface = kNewListEntry.GetComponent<GameListButton>();
            // The patch button is hidden both here and after the listeners are attached, yet
            // passLambdaFunction still wires its click to the second callback.
            kInterface.m_kPatch.gameObject.SetActive(false);
            kInterface.m_nProductID = nCtr;
            kInterface.m_nProductType = 2;
            kInterface.m_kName.text = kProduct.Name;

            // When SelfDevelopment is false, the status uses the fixed key "58"; otherwise it uses
            // the same 67-plus-state key as games.
            if (!kProduct.SelfDevelopment)
            {
                kInterface.m_kStatus.text = Texts.Misc("58");
            }
            else
            {
                kInterface.m_kStatus.text = Texts.Misc("" + (67 + (int)kProduct.State));
            }

            kInterface.m_kScore.text = "-";
            kInterface.m_kBugs.text = "-";
            kInterface.transform.SetParent(m_kParent);
            RectTransform kRect = kNewListEntry.GetComponent<RectTransform>();
            kRect.localScale = new Vector3(1, 1, 1);

            kInterface.m_kImage.sprite = null;

            if (nCtr % 2 == 0)
            {
                kInterface.m_kImage.sprite = kDarkBackground;
            }
            else
            {
                kInterface.m_kImage.sprite = kLightBackground;
            }

            passLambdaFunction(kInterface, nCtr + "-" + 2, kLambdaFunction1, kLambdaFunction2);
            m_akListObjects.Add(kInterface.gameObject);
            nCtr++;

            kInterface.m_kPatch.gameObject.SetActive(false);
        }
    }

    public override void add(Action<string> kLambdaFunction, params string[] asFeatures)
    {
    }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures)
    {
    }

    public void add(Action<string> kLambdaFunction, List<string> asFeatures, bool bAvailableData = false)
    {
    }

    /// <summary>
    /// Finds rows whose ListButton label equals sFeature and sets overrideSprite, which leaves the
    /// stripe in sprite intact so clearing the override restores it. A row whose sprite is
    /// kLightBackground gets kLightSprite, and any other row gets kDarkSprite. With bSetItBack, the
    /// first match has its override cleared and the method returns at once; otherwise every match
    /// is changed.
    /// </summary>
    public void changeBackground(string sFeature, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (GameObject kListEntry in m_akListObjects)
        {
            ListButton kListButton = kListEntry.GetComponent<ListButton>();

            if (kListButton.m_kNameLabel.text == sFeature)
            {
                if (bSetItBack)
                {
                    kListButton.m_kImage.overrideSprite = null;
                    return;
                }
                else
                {
                    if (kListButton.m_kImage.sprite == kLightBackground)
                    {
                        kListButton.m_kImage.overrideSprite = kLightSprite;
                    }
                    else
                    {
                        kListButton.m_kImage.overrideSprite = kDarkSprite;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the single-name matching to each name in turn. In bSetItBack mode the return exits
    /// the whole method at the first match, so any remaining names are not visited.
    /// </summary>
    public void changeBackground(List<string> sFeatures, Sprite kLightSprite, Sprite kDarkSprite, bool bSetItBack = false)
    {
        foreach (string sString in sFeatures)
        {
            foreach (GameObject kListEntry in m_akListObjects)
            {
                ListButton kListButton = kListEntry.GetComponent<ListButton>();

                if (kListButton.m_kNameLabel.text == sString)
                {
                    if (bSetItBack)
                    {
                        kListButton.m_kImage.overrideSprite = null;
                        return;
                    }
                    else
                    {
                        if (kListButton.m_kImage.sprite == kLightBackground)
                        {
                            kListButton.m_kImage.overrideSprite = kLightSprite;
                        }
                        else
                        {
                            kListButton.m_kImage.overrideSprite = kDarkSprite;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears every row's override first, then gives kHighlight to each row whose ID and type
    /// rebuild to sName, for example "1-2" for the second engine. Header rows take part in the
    /// comparison using the ID and type they carry from the prefab.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kListEntry in m_akListObjects)
        {
            GameListButton kListButton = kListEntry.GetComponent<GameListButton>();
            kListButton.m_kImage.overrideSprite = null;

            if (kListButton.m_nProductID + "-" + kListButton.m_nProductType == sName)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

	/// <summary>
	/// Both delegates capture the same key string: the main button calls the first callback and the
	/// patch button calls the second. AddListener appends rather than replaces, so wiring the same
	/// row twice would fire each callback twice.
	/// </summary>
	private void passLambdaFunction(GameListButton kListButton, string sProduct, Action<string> kLambdaFunction1, Action<string> kLambdaFunction2)
    {
        kListButton.m_kButton.onClick.AddListener(delegate{kLambdaFunction1(sProduct);});
        kListButton.m_kPatch.onClick.AddListener(delegate { kLambdaFunction2(sProduct); });
    }
    public override void highlightRow(int nId)
    {
    }

    /// <summary>
    /// Collects the label text of each entry's IncludeFeatureListText component in list order,
    /// including header rows.
    /// </summary>
    public List<string> entries()
    {
        List<string> sEntries = new List<string>();

        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            sEntries.Add(m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text);
        }
        
        return sEntries;
    }
}
