/*
 * Builds a scrollable statistics list for one of three product kinds (boxes, games or engines) and
 * expands one row at a time into a detailed panel with sales and price charts. A constructor
 * copies the given list, records which kind it holds in nActiveID, and calls populateList to
 * create one overview row per item. Each row stores its position as nID, so the row's index in
 * m_akListObjects matches its item's index in the active list. Row clicks go to onShowDetails,
 * which opens or closes a detail panel. Remove clicks go to onRemoveProduct, which drops the item,
 * renumbers the rows and rebuilds the list through updateDetails.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exactly one of the three item lists is non-null, and nActiveID says which one (1 boxes, 2 games,
/// 3 engines). Every switch in this class branches on that value. A value outside 1 to 3 makes the
/// switches fall to their empty default branches, so no rows are built and clicks do nothing.
/// </summary>
public class GameStatsScrollList : CreateScrollList
{
    /* ==========================================[[ Members ]]=========================================== */

    #region Members

    private List<Box> akBoxes;
    /// <summary>
    /// Private copy of the caller's games. Removing an entry changes only this copy, but the Game
    /// objects themselves are shared with the caller.
    /// </summary>
    private List<Game> akGames;
    /// <summary>
    /// Engines shown in mode 3; null in the other modes.
    /// </summary>
    private List<Engine> akEngines;
    /// <summary>
    /// Mode selector set once by the constructor: 1 reads akBoxes, 2 reads akGames, 3 reads
    /// akEngines.
    /// </summary>
    private int nActiveID;

    #endregion

    #region Assets

    /// <summary>
    /// The row stripe sprites are loaded from Resources once per instance by field initializers,
    /// which run before the base constructor. Only the dark and light stripes are used, alternating
    /// between even and odd rows.
    /// </summary>
    private Sprite kLightBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof (Sprite));
    private Sprite kArchivedBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof (Sprite));
    private Sprite kDarkBackground = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof (Sprite));
    private Sprite kHighlight = (Sprite) Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof (Sprite));

    #endregion

    /* ==========================================[[ Functions: Public ]]=========================================== */

    #region Public

    public GameStatsScrollList(List<Box> asBoxes, Transform kParent) : base("Prefabs/GameStatsEntryOverview", kParent)
    {
        // The list is copied so that removing a row here does not shorten the caller's list.
        akBoxes = new List<Box>(asBoxes);
        akGames = null;
        akEngines = null;
        // Mode must be set before populateList runs, because populateList picks its branch from
        // nActiveID.
        nActiveID = 1;

        // Runs last, once the list and mode are in place, because it reads both.
        populateList();
    }

    public GameStatsScrollList(List<Game> asGames, Transform kParent) : base("Prefabs/GameStatsEntryOverview", kParent)
    {
        akBoxes = null;
        akGames = new List<Game>(asGames);
        akEngines = null;
        // Mode 2 makes every switch read akGames and the Publisher data of each game.
        nActiveID = 2;

        populateList();
    }

    public GameStatsScrollList(List<Engine> asEngines, Transform kParent) : base("Prefabs/GameStatsEntryOverview", kParent)
    {
        akBoxes = null;
        akGames = null;
        akEngines = new List<Engine>(asEngines);
        // Mode 3 shows engines. These rows have no genre and no age badge, and show an
        // up-to-dateness percentage in place of a system name.
        nActiveID = 3;

        populateList();
    }

    #endregion

    /* ==========================================[[ Functions: Private ]]=========================================== */

    #region Private

    private void populateList()
    {
        // The GameManager supplies the per-platform registries that turn a system number into a
        // display name.
        GameManager kManager = Tools.findGameObject<GameManager>("GameManager");
        // The genre table is parsed once per rebuild. Each genre is looked up by its numeric enum
        // value in the column given by the current language plus one.
        Parser kParser = new Parser((TextAsset)Resources.Load("Localization/Genres/Genres", typeof(TextAsset)), 6);

        // nID counts the rows created so far. Because rows are appended in list order, nID equals
        // both the item's list index and the row's index in m_akListObjects.
        int nMaxProductUSK = 0;
        int nID = 0;

        // The three branches differ only in where they read name, genre, system, cover and age
        // data. Stripes, trend label and button wiring work the same way in all three.
        switch (nActiveID)
        {
            case (1):
                // An empty list creates no rows and leaves nID at 0.
                for (int i = 0; i < akBoxes.Count; i++)
                {
                    // Clones the row template held by the base class. The clone's name is set to
                    // the product name so it can be told apart in the hierarchy.
                    GameObject kInstantiatedListView = (GameObject)Object.Instantiate(m_kListObject);
                    kInstantiatedListView.name = akBoxes[i].sBoxName;
                    GameStatsEntryOverview kListButton = kInstantiatedListView.GetComponent<GameStatsEntryOverview>();

                    // This index is read later, when the remove button is clicked, and
                    // onRemoveProduct decrements it when an earlier row is removed.
                    kListButton.nID = nID;

                    // Generic
                    kListButton.kLbProductName.text = akBoxes[i].sBoxName.Split('(')[0];
                    // The genre is taken from the first included product only, so a box with an
                    // empty akIncludedProducts list fails here. The text before the first '(' of
                    // the box name is used as the display name; a name with no '(' is shown whole.
                    kListButton.kLbProductGenre.text = kParser.text(((int)akBoxes[i].akIncludedProducts[0].Genre).ToString(), GameData.Instance.Language + 1);

                    // System
                    switch (akBoxes[i].ePlatform)
                    {
                        // Each platform has its own registry on the GameManager, and nSystem is
                        // looked up only in the one that matches the box's platform. Any platform
                        // not listed here shows "-".
                        case (ProductPlatform.PC):
                            kListButton.kLbProductSystem.text = kManager.Pc.getName(akBoxes[i].nSystem);
                            break;

                        case (ProductPlatform.Console):
                            kListButton.kLbProductSystem.text = kManager.Console.getName(akBoxes[i].nSystem);
                            break;

                        case (ProductPlatform.Handheld):
                            kListButton.kLbProductSystem.text = kManager.HandHeld.getName(akBoxes[i].nSystem);
                            break;

                        case (ProductPlatform.Smartphone):
                            kListButton.kLbProductSystem.text = kManager.Smartphone.getName(akBoxes[i].nSystem);
                            break;

                        case (ProductPlatform.Browser):
                            kListButton.kLbProductSystem.text = kManager.BrowserPlatform.getName(akBoxes[i].nSystem);
                            break;

                        case (ProductPlatform.Arcade):
                            kListButton.kLbProductSystem.text = kManager.Arcade.getName(akBoxes[i].nSystem);
                            break;

                        default:
                            kListButton.kLbProductSystem.text = "-";
                            break;
                    }

                    // USK
                    nMaxProductUSK = 0;
                    // The badge shows the highest age value among the included products. Null
                    // slots are skipped, and a box with only null slots keeps 0. For example,
                    // products rated 1, 3 and 2 give 3.
                    foreach (Game kInner in akBoxes[i].akIncludedProducts)
                    {
                        if (null != kInner)
                        {
                            if (nMaxProductUSK < kInner.USK)
                            {
                                nMaxProductUSK = kInner.USK;
                            }
                        }
                    }

                    // The cover sprite path ends in the numeric value of the box's cover enum.
                    kListButton.kImgProductCover.sprite = (Sprite)Resources.Load("Textures/Production/PreviewCover/" + (int)akBoxes[i].eCover, typeof(Sprite));
                    // Only values 0 to 4 change the badge; any other value leaves it as the prefab
                    // set it.
                    setUSKImage(nMaxProductUSK, kListButton.kImgProductUSK);

                    kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                    // Totals are formatted to two decimals before being passed to
                    // Tools.getMoneyNumber for display.
                    kListButton.kLbOutgoingsContent.text = Tools.getMoneyNumber((akBoxes[i].CostTOTAL).ToString("0.00"), 2, false);
                    kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                    kListButton.kLbIncomeContent.text = Tools.getMoneyNumber((akBoxes[i].IncomeTOTAL).ToString("0.00"), 2, false);

                    // The row is placed under the scroll content, and its scale is reset to 1 so
                    // that reparenting does not leave it scaled.
                    kListButton.transform.SetParent(m_kParent);
                    RectTransform kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                    kListEntry.localScale = new Vector3(1, 1, 1);

                    kListButton.kImgBackground.gameObject.SetActive(true);
                    kListButton.kImgBackground.sprite = null;

                    // Even rows get the dark stripe and odd rows the light stripe. The
                    // empty-sprite assignment above is overwritten in both cases.
                    if (nID % 2 == 0)
                    {
                        kListButton.kImgBackground.sprite = kDarkBackground;
                    }
                    else
                    {
                        kListButton.kImgBackground.sprite = kLightBackground;
                    }

                    // The order of these tests matters: loss first, then income above 100 times
                    // cost, then above 10 times cost. Checking 10 times before 100 times would
                    // make the 100 times label unreachable. For example, cost 10 and income 500
                    // fail the loss and 100 times tests (1000 is not less than 500) but pass the
                    // 10 times test (100 < 500). Cost 0 with income 0 falls through to the yellow
                    // label, while cost 0 with any positive income reaches the 100 times label.
                    if (akBoxes[i].CostTOTAL > akBoxes[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("197");
                        kListButton.kLbTrend.color = Color.red;
                    }
                    else if (akBoxes[i].CostTOTAL * 100 < akBoxes[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("200");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else if (akBoxes[i].CostTOTAL * 10 < akBoxes[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("199");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else
                    {
                        kListButton.kLbTrend.text = Texts.Misc("198");
                        kListButton.kLbTrend.color = Color.yellow;
                    }

                    kListButton.kBtnLbRemove.text = Texts.Production("Delete product");

                    // The lambdas capture the row component, not the number, so a click reads nID
                    // as it is at click time, including any decrement made by onRemoveProduct.
                    kListButton.kBtnOnEntry.onClick.AddListener(delegate { onShowDetails(kListButton); });
                    kListButton.kBtnRemove.onClick.AddListener(delegate { onRemoveProduct(kListButton.nID); });

                    // Appending in loop order keeps the m_akListObjects index equal to nID, which
                    // updateDetails relies on when it reopens a panel.
                    m_akListObjects.Add(kListButton.gameObject);

                    nID++;
                }
                break;

            case (2):
                // Same row layout as the box branch, but the name, genre and age value come
                // straight from each game, and the platform and system come from its Publisher.
                for (int i = 0; i < akGames.Count; i++)
                {
                    GameObject kInstantiatedListView = (GameObject) Object.Instantiate(m_kListObject);
                    kInstantiatedListView.name = akGames[i].Name;
                    GameStatsEntryOverview kListButton = kInstantiatedListView.GetComponent<GameStatsEntryOverview>();

                    // As in the box branch, nID is the game's index in akGames.
                    kListButton.nID = nID;

                    // Generic
                    kListButton.kLbProductName.text = akGames[i].Name;
                    kListButton.kLbProductGenre.text = kParser.text(((int) akGames[i].Genre).ToString(), GameData.Instance.Language + 1);

                    // System
                    switch (akGames[i].Publisher.ePlatform)
                    {
                        // The game's Publisher decides the platform and system number. A Publisher
                        // of null fails at the switch above.
                        case (ProductPlatform.PC):
                            kListButton.kLbProductSystem.text = kManager.Pc.getName(akGames[i].Publisher.nSystem);
                            break;

                        case (ProductPlatform.Console):
                            kListButton.kLbProductSystem.text = kManager.Console.getName(akGames[i].Publisher.nSystem);
                            break;

                        case (ProductPlatform.Handheld):
                            kListButton.kLbProductSystem.text = kManager.HandHeld.getName(akGames[i].Publisher.nSystem);
                            break;

                        case (ProductPlatform.Smartphone):
                            kListButton.kLbProductSystem.text = kManager.Smartphone.getName(akGames[i].Publisher.nSystem);
                            break;

                        case (ProductPlatform.Browser):
                            kListButton.kLbProductSystem.text = kManager.BrowserPlatform.getName(akGames[i].Publisher.nSystem);
                            break;

                        case (ProductPlatform.Arcade):
                            kListButton.kLbProductSystem.text = kManager.Arcade.getName(akGames[i].Publisher.nSystem);
                            break;

                        default:
                            kListButton.kLbProductSystem.text = "-";
                            break;
                    }

                    // USK
                    nMaxProductUSK = 0;
                    // A single game has one age value, so this comparison only copies it, giving 0
                    // when it is negative or 0.
                    if (nMaxProductUSK < akGames[i].USK)
                    {
                        nMaxProductUSK = akGames[i].USK;
                    }

                    // Cover choice depends on the contract type. Online smartphone games show the
                    // picture of their system, found by the system's display name. Other online
                    // games show a fixed advert image. All other contracts show a preview cover
                    // picked by budget.
                    if (ContractType.Online == akGames[i].Publisher.eType)
                    {
                        if (ProductPlatform.Smartphone == akGames[i].Publisher.ePlatform)
                        {
                            // The texture path is the smartphone system's display name, so a name
                            // with no matching texture leaves the cover sprite null.
                            kListButton.kImgProductCover.sprite = (Sprite)Resources.Load("Textures/Systems/" + Tools.findGameObject<GameManager>("GameManager").Smartphone.getName(akGames[i].Publisher.nSystem),typeof(Sprite));
                        }
                        else
                        {
                            kListButton.kImgProductCover.sprite = (Sprite)Resources.Load("Textures/AdvertisingAgency/Adverts/7", typeof(Sprite));
                        }
                    }
                    else
                    {
                        // The preview cover index is the budget enum value plus two; for example,
                        // a budget value of 1 loads PreviewCover/3.
                        kListButton.kImgProductCover.sprite = (Sprite)Resources.Load("Textures/Production/PreviewCover/" + ((int)akGames[i].Budget + 2), typeof(Sprite));
                    }

                    setUSKImage(nMaxProductUSK, kListButton.kImgProductUSK);

                    kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                    kListButton.kLbOutgoingsContent.text = Tools.getMoneyNumber((akGames[i].CostTOTAL).ToString("0.00"), 2, false);
                    kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                    kListButton.kLbIncomeContent.text = Tools.getMoneyNumber((akGames[i].IncomeTOTAL).ToString("0.00"), 2, false);

                    kListButton.transform.SetParent(m_kParent);
                    RectTransform kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                    kListEntry.localScale = new Vector3(1, 1, 1);

                    kListButton.kImgBackground.gameObject.SetActive(true);
                    kListButton.kImgBackground.sprite = null;

                    if (nID % 2 == 0)
                    {
                        kListButton.kImgBackground.sprite = kDarkBackground;
                    }
                    else
                    {
                        kListButton.kImgBackground.sprite = kLightBackground;
                    }

                    // Same trend tests and ordering as the box branch, applied to the game's
                    // totals.
                    if (akGames[i].CostTOTAL > akGames[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("197");
                        kListButton.kLbTrend.color = Color.red;
                    }
                    else if (akGames[i].CostTOTAL * 100 < akGames[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("200");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else if (akGames[i].CostTOTAL * 10 < akGames[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("199");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else
                    {
                        kListButton.kLbTrend.text = Texts.Misc("198");
                        kListButton.kLbTrend.color = Color.yellow;
                    }

                    kListButton.kBtnLbRemove.text = Texts.Production("Delete product");

                    // Same late-bound capture as the box rows: the remove handler reads the row's
                    // current nID when clicked.
                    kListButton.kBtnOnEntry.onClick.AddListener(delegate { onShowDetails(kListButton); });
                    kListButton.kBtnRemove.onClick.AddListener(delegate { onRemoveProduct(kListButton.nID); });

                    m_akListObjects.Add(kListButton.gameObject);

                    nID++;
                }
                break;

            case (3):
                // Engine rows reuse the overview prefab but put a technology percentage in the
                // system label.
                for (int i = 0; i < akEngines.Count; i++)
                {
                    GameObject kInstantiatedListView = (GameObject)Object.Instantiate(m_kListObject);
                    kInstantiatedListView.name = akEngines[i].Name;
                    GameStatsEntryOverview kListButton = kInstantiatedListView.GetComponent<GameStatsEntryOverview>();

                    kListButton.nID = nID;

                    // Generic
                    kListButton.kLbProductName.text = akEngines[i].Name;
                    // Engines have no genre, so the genre label is blanked.
                    kListButton.kLbProductGenre.text = string.Empty;

                    // Share of all available technologies that the engine contains, as a
                    // percentage. For example, 3 of 12 gives 25.
                    float fTech = (float)akEngines[i].Technologies.Count / (float)kManager.Technology.getAllAvailableTechnology().Count * 100f;
                    // Capped at 100, which also turns an infinite result from an empty
                    // availability list into 100. When both counts are zero the result is NaN,
                    // which passes through the cap unchanged.
                    fTech = fTech > 100 ? 100 : fTech;
                    // The percent sign is put before the number, following the format used
                    // elsewhere in this list.
                    kListButton.kLbProductSystem.text = Texts.Law("Up-to-dateness") + ": % " + Tools.getMoneyNumber(fTech.ToString("0.00"), 2, true);

                    nMaxProductUSK = 0;
                    kListButton.kImgProductCover.sprite = (Sprite)Resources.Load("Textures/Buttons/engine_icon", typeof(Sprite));
                    // Engines have no age rating, so the badge is hidden rather than filled.
                    kListButton.kImgProductUSK.gameObject.SetActive(false);

                    kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                    kListButton.kLbOutgoingsContent.text = Tools.getMoneyNumber((akEngines[i].CostTOTAL).ToString("0.00"), 2, false);
                    kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                    kListButton.kLbIncomeContent.text = Tools.getMoneyNumber((akEngines[i].IncomeTOTAL).ToString("0.00"), 2, false);

                    kListButton.transform.SetParent(m_kParent);
                    RectTransform kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                    kListEntry.localScale = new Vector3(1, 1, 1);

                    kListButton.kImgBackground.gameObject.SetActive(true);
                    kListButton.kImgBackground.sprite = null;

                    if (nID % 2 == 0)
                    {
                        kListButton.kImgBackground.sprite = kDarkBackground;
                    }
                    else
                    {
                        kListButton.kImgBackground.sprite = kLightBackground;
                    }

                    // Same trend thresholds as the other modes, applied to the engine's totals.
                    if (akEngines[i].CostTOTAL > akEngines[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("197");
                        kListButton.kLbTrend.color = Color.red;
                    }
                    else if (akEngines[i].CostTOTAL * 100 < akEngines[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("200");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else if (akEngines[i].CostTOTAL * 10 < akEngines[i].IncomeTOTAL)
                    {
                        kListButton.kLbTrend.text = Texts.Misc("199");
                        kListButton.kLbTrend.color = Color.green;
                    }
                    else
                    {
                        kListButton.kLbTrend.text = Texts.Misc("198");
                        kListButton.kLbTrend.color = Color.yellow;
                    }

                    kListButton.kBtnLbRemove.text = Texts.Production("Delete product");

                    // Wired like the other modes, so details and removal work the same way for
                    // engine rows.
                    kListButton.kBtnOnEntry.onClick.AddListener(delegate { onShowDetails(kListButton); });
                    kListButton.kBtnRemove.onClick.AddListener(delegate { onRemoveProduct(kListButton.nID); });

                    m_akListObjects.Add(kListButton.gameObject);

                    nID++;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Maps an age index of 0 to 4 onto a badge color and the label text "0", "6", "12", "16" or
    /// "18". The image is expected to have a Text child.
    /// </summary>
    public void setUSKImage(int nUSK, Image kImg)
    {
        // For example, 3 gives a cyan badge reading "16".
        switch (nUSK)
        {
            case (0):
                kImg.color = Color.white;
                kImg.GetComponentInChildren<Text>().text = "0";
                break;

            case (1):
                kImg.color = Color.yellow;
                kImg.GetComponentInChildren<Text>().text = "6";
                break;
       
            case (2):
                kImg.color = Color.green;
                kImg.GetComponentInChildren<Text>().text = "12";
                break;
       
            case (3):
                kImg.color = Color.cyan;
                kImg.GetComponentInChildren<Text>().text = "16";
                break;
       
            case (4):
                kImg.color = Color.red;
                kImg.GetComponentInChildren<Text>().text = "18";
                break;

            // Values outside 0 to 4 leave both the color and the text unchanged, so the badge
            // keeps whatever it showed before.
            default:
                break;
        }
    }

    /// <summary>
    /// Draws one 6 by 6 marker for month nMonth on a chart. Months are spaced by a thirteenth of
    /// the chart width, and the marker is shifted left by a third of its size.
    /// </summary>
    public void setStatisticPoint(GameObject kStatistic, GameObject kTable, Sprite kBack, float fWidth, int nMonth, float fStatHeight, Color kColor, int nXCorretion = 0)
    {
        // A NaN height is never equal to itself, so this test skips NaN points instead of placing
        // a marker at an invalid position.
        if (fStatHeight != fStatHeight)
        {
            return;
        }

        // Each call creates a new child under the chart. Redrawing the same chart therefore needs
        // deinitializeStats first, or markers pile up.
        GameObject kStatisticPoint = (GameObject)Object.Instantiate(kStatistic);
        kStatisticPoint.transform.SetParent(kTable.transform);
        kStatisticPoint.GetComponent<Image>().sprite = kBack;
        kStatisticPoint.GetComponent<Image>().color = kColor;
        kStatisticPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, 0.5f);
        // The size is set before the position is computed below, so the left offset there uses
        // this height of 6.
        kStatisticPoint.GetComponent<RectTransform>().sizeDelta = new Vector2(6.0f, 6.0f);
        kStatisticPoint.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        kStatisticPoint.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        // For example, a width of 260 and month 3 give x = 20 × 3 − 6 × 0.33 + 0 = 58.02. The y
        // value is the already scaled height.
        kStatisticPoint.transform.localPosition = new Vector3(fWidth / 13 * (nMonth) - kStatisticPoint.GetComponent<RectTransform>().sizeDelta.y * 0.33f + nXCorretion, fStatHeight, 0);
    }

    /// <summary>
    /// Draws the segment linking month nMonth back to month nMonth − 1 by stretching a thin image
    /// between the two points and rotating it about its left end.
    /// </summary>
    public void setStatisticLine(GameObject kStatistic, GameObject kTable, Sprite kBack, float fWidth, int nMonth, float fStatHeightFirst, float fStatHeightSecond, Color kColor, int nYCorretion = 0)
    {
        // Month 1 has no earlier point, so no segment is drawn for it.
        if (nMonth == 1)
        {
            return;
        }

        GameObject kStatisticLine = (GameObject)Object.Instantiate(kStatistic);
        kStatisticLine.transform.SetParent(kTable.transform);
        kStatisticLine.GetComponent<Image>().sprite = kBack;
        kStatisticLine.GetComponent<Image>().color = kColor;
        kStatisticLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        // The pivot on the left edge, at half height, makes the rotation below swing the line
        // around its starting point.
        kStatisticLine.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
        kStatisticLine.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        // Both endpoints use a twelfth of the width for spacing, and the left offset uses the
        // prefab's own height, because the size is only replaced below.
        Vector3 v2FromPos = new Vector3((float)fWidth / 12 * (nMonth) - kStatisticLine.GetComponent<RectTransform>().sizeDelta.y * 0.33f, fStatHeightFirst, 0);
        Vector3 v2ToPos = new Vector3((float)fWidth / 12 * (nMonth - 1) - kStatisticLine.GetComponent<RectTransform>().sizeDelta.y * 0.33f, fStatHeightSecond, 0);
        // The target is the previous month, so the direction points left and the angle is near 180
        // degrees when heights are close. For example, width 240, month 2 and heights 100 then 50
        // give a direction of (−20, −50).
        Vector3 v2Direction = v2ToPos - v2FromPos;
        // The line's length is the distance between the endpoints and its thickness is 2. In the
        // example above the length is about 53.85.
        kStatisticLine.GetComponent<RectTransform>().sizeDelta = new Vector2(v2Direction.magnitude, 2);
        // The horizontal position uses the thirteenth spacing, matching the markers, and is read
        // after the thickness becomes 2. The vertical position subtracts the chart's world y and
        // then adds the caller's correction.
        kStatisticLine.transform.localPosition = new Vector3((float)fWidth / 13 * (nMonth) + 0.5f - kStatisticLine.GetComponent<RectTransform>().sizeDelta.y * 0.33f, v2FromPos.y - kTable.transform.position.y + nYCorretion, 0);
        // Angle of the direction in degrees. For (−20, −50) this is about −111.8, so the segment
        // points down and to the left toward the previous month.
        float fAngle = Mathf.Atan2(v2Direction.y, v2Direction.x) * Mathf.Rad2Deg;
        RectTransform kStatsisticLineDirection = kStatisticLine.GetComponent<RectTransform>();
        kStatsisticLineDirection.rotation = Quaternion.Euler(0, 0, fAngle);
    }

    /// <summary>
    /// Clears both charts by destroying every child object under them, which removes markers and
    /// segments from earlier draws.
    /// </summary>
    public void deinitializeStats(GameObject goStats1, GameObject goStats2)
    {
        foreach (Transform kTransform in goStats1.transform)
        {
            // Object.Destroy takes effect at the end of the frame, so the transform's children can
            // be enumerated safely while they are queued for removal.
            Object.Destroy(kTransform.gameObject);
        }

        foreach (Transform kTransform in goStats2.transform)
        {
            Object.Destroy(kTransform.gameObject);
        }
    }

    /// <summary>
    /// Rebuilds every row from the current item list and reopens the detail panel that was open
    /// before, if any.
    /// </summary>
    public void updateDetails()
    {
        int ID = -1;

        // Records the nID of the expanded row. If more than one is flagged, the last one in list
        // order wins, and with none open ID stays −1.
        foreach (GameObject kInner in m_akListObjects)
        {
            if (kInner.GetComponent<GameStatsEntryOverview>().bDetailed)
            {
                ID = kInner.GetComponent<GameStatsEntryOverview>().nID;
            }
        }

        // The rebuild assigns nID from 0 again, so a remembered nID stays valid only because
        // onRemoveProduct has already renumbered the rows in the same way.
        clear();
        populateList();


        // −1 means no panel was open, so nothing is reopened.
        if (ID != -1)
        {
            // Looks the row up by index, relying on m_akListObjects being rebuilt in nID order.
            onShowDetails(m_akListObjects[ID].GetComponent<GameStatsEntryOverview>());
        }

    }

    #endregion

    /* ==========================================[[ Functions: Events ]]=========================================== */

    #region Events

    private void onShowDetails(GameStatsEntryOverview _kListEntry)
    {

        // Collapses every row to 75 and closes any open panel first, so at most one panel is open
        // at a time.
        foreach (GameObject kInner in m_akListObjects)
        {
            kInner.GetComponent<LayoutElement>().minHeight = 75f;
            // The open panel is found as a GameStatsEntry child of the row and destroyed, and the
            // row's flag is cleared.
            if (kInner.GetComponent<GameStatsEntryOverview>().bDetailed)
            {
                Object.Destroy(kInner.GetComponentInChildren<GameStatsEntry>().gameObject);
                kInner.GetComponent<GameStatsEntryOverview>().bDetailed = false;
                // If the clicked row was the one just closed, the click only collapses it and no
                // new panel is built, so the click toggles the panel.
                if (kInner.GetComponentInChildren<GameStatsEntryOverview>() == _kListEntry)
                {
                    return;
                }
            }
        }

        // Enlarges the clicked row so the layout makes room for the detail panel placed inside it.
        _kListEntry.GetComponentInChildren<LayoutElement>().minHeight = 350f;
        if (_kListEntry.bDetailed)
        {
            return;
        }
        // The flag is set before the panel is built, so updateDetails and later clicks can see
        // that this row is open.
        _kListEntry.bDetailed = true;

        GameManager kManager = Tools.findGameObject<GameManager>("GameManager");
        Parser kParser = new Parser((TextAsset)Resources.Load("Localization/Genres/Genres", typeof(TextAsset)), 6);

        int nUSK = 0;
        string stLicense = string.Empty;

        // A fresh detail prefab is created on every open; the closing branch above destroys it
        // again.
        GameObject kGameStatsEntryPrefab = (GameObject)Resources.Load("Prefabs/GameStatsEntry", typeof(GameObject));
        GameObject kInstantiatedListView = (GameObject)Object.Instantiate(kGameStatsEntryPrefab);

        GameStatsEntry kListButton = kInstantiatedListView.GetComponent<GameStatsEntry>();
        RectTransform kListEntry = new RectTransform();

        Sprite kStat1 = (Sprite)Resources.Load("Textures/_HelperGraphics/pixel_white", typeof(Sprite));
        Sprite kStat2 = (Sprite)Resources.Load("Textures/_HelperGraphics/dot_white", typeof(Sprite));
        float fWidth1 = 0;
        float fHeigth1 = 0;
        float fWidth2 = 0;
        float fHeigth2 = 0;
        List<int> lSales = new List<int>();
        List<int> lPrice = new List<int>();
        int nMax = 0;
        int nMin = 0;
        
        switch (nActiveID)
        {
            case (1):
                // The row's nID is the box's index in akBoxes, which holds as long as rows are
                // renumbered together with the list.
                Box kBox = akBoxes[_kListEntry.nID];
                kInstantiatedListView.name = kBox.sBoxName;
                nUSK = 0;
                stLicense = string.Empty;
                // Collects the license names of all non-null included products that have a
                // non-empty name. Each name is followed by ", ", so licenses A and B give "A, B,
                // ".
                foreach (Game kInner in kBox.akIncludedProducts)
                {
                    if (null != kInner)
                    {
                        if (null != kInner.License && kInner.License.sName != string.Empty)
                        {
                            stLicense += kInner.License.sName + ", ";
                        }
                    }
                }

                kListButton.kLbProductLicenseTitle.text = Texts.Office("License");
                kListButton.kLbProductContractTitle.text = Texts.Misc("11");
                kListButton.kLbProductShareTitle.text = Texts.Law("Share/game");
                kListButton.kLbProductProducedCopiesTitle.text = Texts.Misc("188");
                kListButton.kLbProductSoldCopiesTitle.text = Texts.Production("Sales");

                if (stLicense != string.Empty)
                {
                    kListButton.kLbProductLicenseContent.text = stLicense;
                }
                else
                {
                    kListButton.kLbProductLicenseContent.text = string.Empty;
                }

                kListButton.kLbProductContractContent.text = kBox.sDistributor;
                kListButton.kLbProductShareContent.text = "% " + Tools.getMoneyNumber((kBox.fYourShare * 100).ToString("0.00"), 2, true);
                // Produced copies are the sum of stock, copies in production, reproduced copies
                // and sold copies. For example, 100 + 50 + 0 + 850 gives 1000.
                kListButton.kLbProductProducedCopiesContent.text = Tools.getMoneyNumber((kBox.nInStorage + kBox.nInProduction + kBox.nReProduction + kBox.nSold).ToString(), 0, true);
                kListButton.kLbProductSoldCopiesContent.text = Tools.getMoneyNumber(kBox.nSold.ToString(), 0, true);

                kListButton.kLbProductBugTitle.text = Texts.Misc("145");
                kListButton.kLbProductQualityTitle.text = Texts.Misc("144");
                kListButton.kLbProductRatingTitle.text = Texts.Office("Rating");
                kListButton.kLbProductBugContent.text = "% " + Tools.getMoneyNumber((kBox.getBugs()).ToString("0"), 0, true);
                kListButton.kLbProductQualityContent.text = Tools.getMoneyNumber((kBox.calculateGameQuality()).ToString("0"), 0, true);
                // The rating is multiplied by 100 before rounding to a whole number, while quality
                // is shown as returned.
                kListButton.kLbProductRatingContent.text = Tools.getMoneyNumber((kBox.calculateGameRating() * 100).ToString("0"), 0, true);

                kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                kListButton.akLbOutgoingsSubHeader[0].text = Texts.Misc("117");
                kListButton.akLbOutgoingsSubHeader[1].text = Texts.Misc("122");
                kListButton.akLbOutgoingsSubHeader[2].text = Texts.Misc("123");
                kListButton.akLbOutgoingsSubHeader[3].text = Texts.Misc("124");
                // The fifth column has no header, and its value below is the cost total.
                kListButton.akLbOutgoingsSubHeader[4].text = string.Empty;
                kListButton.akLbOutgoingsContent[0].text = Tools.getMoneyNumber((kBox.CostsPersonnel).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[1].text = Tools.getMoneyNumber((kBox.CostsDevelopment).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[2].text = Tools.getMoneyNumber((kBox.CostsProduction).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[3].text = Tools.getMoneyNumber((kBox.CostsMarketing).ToString("0.00"), 2, false);
                // Content slots 0 to 3 hold the four cost parts and slot 4 holds their total, so
                // the prefab needs at least five content and header labels.
                kListButton.akLbOutgoingsContent[4].text = Tools.getMoneyNumber((kBox.CostTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                kListButton.akLbIncomeSubHeader[0].text = Texts.Misc("189");
                kListButton.akLbIncomeSubHeader[1].text = Texts.Production("Sales");
                kListButton.akLbIncomeSubHeader[2].text = Texts.Production("Sell off cheap");
                kListButton.akLbIncomeSubHeader[3].text = string.Empty;
                kListButton.akLbIncomeContent[0].text = Tools.getMoneyNumber((kBox.IncomeContract).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[1].text = Tools.getMoneyNumber((kBox.IncomeSoldCopies).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[2].text = Tools.getMoneyNumber((kBox.IncomeSellOffCheap).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[3].text = Tools.getMoneyNumber((kBox.IncomeTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbSalesTrend.text = Texts.Misc("190");
                kListButton.kLbPriceTrend.text = Texts.Misc("191");

                // Twelve month labels are set on each chart axis, so both label arrays need at
                // least twelve entries.
                kListButton.akLbDates1[0].text = Texts.Misc("167");
                kListButton.akLbDates1[1].text = Texts.Misc("168");
                kListButton.akLbDates1[2].text = Texts.Misc("169");
                kListButton.akLbDates1[3].text = Texts.Misc("170");
                kListButton.akLbDates1[4].text = Texts.Misc("171");
                kListButton.akLbDates1[5].text = Texts.Misc("172");
                kListButton.akLbDates1[6].text = Texts.Misc("173");
                kListButton.akLbDates1[7].text = Texts.Misc("174");
                kListButton.akLbDates1[8].text = Texts.Misc("175");
                kListButton.akLbDates1[9].text = Texts.Misc("176");
                kListButton.akLbDates1[10].text = Texts.Misc("177");
                kListButton.akLbDates1[11].text = Texts.Misc("178");

                kListButton.akLbDates2[0].text = Texts.Misc("167");
                kListButton.akLbDates2[1].text = Texts.Misc("168");
                kListButton.akLbDates2[2].text = Texts.Misc("169");
                kListButton.akLbDates2[3].text = Texts.Misc("170");
                kListButton.akLbDates2[4].text = Texts.Misc("171");
                kListButton.akLbDates2[5].text = Texts.Misc("172");
                kListButton.akLbDates2[6].text = Texts.Misc("173");
                kListButton.akLbDates2[7].text = Texts.Misc("174");
                kListButton.akLbDates2[8].text = Texts.Misc("175");
                kListButton.akLbDates2[9].text = Texts.Misc("176");
                kListButton.akLbDates2[10].text = Texts.Misc("177");
                kListButton.akLbDates2[11].text = Texts.Misc("178");

                // The panel becomes a child of the clicked row and is anchored at its origin with
                // scale 1.
                kListButton.transform.SetParent(_kListEntry.transform);
                kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                kListEntry.localScale = new Vector3(1, 1, 1);
                kListEntry.anchoredPosition = new Vector2(0.0f, 0.0f);

                kListButton.kImgBackground.gameObject.SetActive(false);
                kListButton.kImgBackground.sprite = null;

                // Both charts are emptied before drawing so markers from the prefab or an earlier
                // draw do not remain.
                deinitializeStats(kListButton.kSalesTrend, kListButton.kPriceTrend);

                // Chart sizes are read from the chart rectangles after reparenting, and they set
                // the spacing and vertical range of every point.
                fWidth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.width;
                fHeigth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.height;
                fWidth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.width;
                fHeigth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.height;

                // The trends are copied into new lists before being read here.
                lSales = new List<int>(kBox.getSalesTrend);
                lPrice = new List<int>(kBox.getPriceTrend);
                nMax = 0;
                nMin = 0;

                // An empty trend draws nothing. Heights run from 20 for a value of 0 up to the
                // chart height minus 20 for the highest value; when the highest value is not
                // positive, every point sits at 20.
                if (lSales.Count > 0)
                {
                    nMax = lSales.Max();
                    nMin = lSales.Min();
                    for (int i = 0; i < lSales.Count; ++i)
                    {
                        // Worked height: with a chart 200 high, a maximum of 80 and a value of 40,
                        // the height is 20 + 160 / 80 × 40 = 100. The previous height uses index i
                        // − 1, falling back to index 0 for the first two months; month 1 draws no
                        // segment anyway.
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat1, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * (lSales[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        // Markers are drawn after their segment for the same month, using the same
                        // height formula with no horizontal correction.
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat2, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, Color.white);
                    }
                }

                // The price chart is scaled by its own maximum, independently of the sales chart.
                if (lPrice.Count > 0)
                {
                    nMax = lPrice.Max();
                    nMin = lPrice.Min();
                    for (int i = 0; i < lPrice.Count; ++i)
                    {
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat1, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * (lPrice[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat2, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, Color.white);
                    }
                }
                break;

            case (2):
                // The row's nID is the game's index in akGames.
                Game kGame = akGames[_kListEntry.nID];

                kInstantiatedListView.name = kGame.Name + "-Details";

                nUSK = 0;
                stLicense = string.Empty;

                // The same one-value age copy as in the row builder; the value is not shown in
                // this panel.
                if (nUSK < kGame.USK)
                {
                    nUSK = kGame.USK;
                }

                if (null != kGame.License && kGame.License.sName != string.Empty)
                {
                    stLicense += kGame.License.sName + ", ";
                }

                kListButton.kLbProductLicenseTitle.text = Texts.Office("License");
                kListButton.kLbProductContractTitle.text = Texts.Misc("11");
                kListButton.kLbProductShareTitle.text = Texts.Law("Share/game");
                kListButton.kLbProductProducedCopiesTitle.text = string.Empty;
                kListButton.kLbProductSoldCopiesTitle.text = Texts.Production("Sales");

                if (stLicense != string.Empty)
                {
                    kListButton.kLbProductLicenseContent.text = stLicense;
                }
                else
                {
                    kListButton.kLbProductLicenseContent.text = string.Empty;
                }

                kListButton.kLbProductContractContent.text = kGame.Publisher.sContractName;
                kListButton.kLbProductShareContent.text = "% " + Tools.getMoneyNumber((kGame.Publisher.fShare * 100).ToString("0.00"), 2, true);
                kListButton.kLbProductProducedCopiesContent.text = string.Empty;
                // Only a negative fPurchase is shown, as its absolute value; for example, −5000
                // displays 5000, and any value of 0 or more displays 0.
                if (kGame.Publisher.fPurchase < 0)
                {
                    // Formatted with no decimals before being passed to the number formatter.
                    kListButton.kLbProductSoldCopiesContent.text = Tools.getMoneyNumber((kGame.Publisher.fPurchase * -1).ToString("0"), 0, true);
                }
                else
                {
                    kListButton.kLbProductSoldCopiesContent.text = Tools.getMoneyNumber("0", 0, true);
                }
                

                kListButton.kLbProductBugTitle.text = Texts.Misc("145");
                kListButton.kLbProductQualityTitle.text = Texts.Misc("144");
                kListButton.kLbProductRatingTitle.text = Texts.Office("Rating");
                kListButton.kLbProductBugContent.text = "% " + Tools.getMoneyNumber((kGame.Bugs).ToString("0"), 0, true);
                kListButton.kLbProductQualityContent.text = Tools.getMoneyNumber((kGame.calculateGameQuality()).ToString("0"), 0, true);
                kListButton.kLbProductRatingContent.text = Tools.getMoneyNumber((kGame.calculateGameRating() * 100).ToString("0"), 0, true);

                kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                kListButton.akLbOutgoingsSubHeader[0].text = Texts.Misc("117");
                kListButton.akLbOutgoingsSubHeader[1].text = Texts.Misc("122");
                kListButton.akLbOutgoingsSubHeader[2].text = Texts.Misc("123");
                kListButton.akLbOutgoingsSubHeader[3].text = Texts.Misc("124");
                kListButton.akLbOutgoingsSubHeader[4].text = string.Empty;
                kListButton.akLbOutgoingsContent[0].text = Tools.getMoneyNumber((kGame.fCostsPersonnel).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[1].text = Tools.getMoneyNumber((kGame.fCostsDevelopment).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[2].text = Tools.getMoneyNumber((kGame.fCostsProduction).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[3].text = Tools.getMoneyNumber((kGame.fCostsMarketing).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[4].text = Tools.getMoneyNumber((kGame.CostTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                kListButton.akLbIncomeSubHeader[0].text = Texts.Misc("189");
                kListButton.akLbIncomeSubHeader[1].text = Texts.Production("Sales");
                kListButton.akLbIncomeSubHeader[2].text = Texts.Production("Sell off cheap");
                kListButton.akLbIncomeSubHeader[3].text = string.Empty;
                kListButton.akLbIncomeContent[0].text = Tools.getMoneyNumber((kGame.fIncomeContract).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[1].text = Tools.getMoneyNumber((kGame.fIncomeSoldCopies).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[2].text = Tools.getMoneyNumber((kGame.fIncomeSellOffCheap).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[3].text = Tools.getMoneyNumber((kGame.IncomeTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbSalesTrend.text = Texts.Misc("190");
                kListButton.kLbPriceTrend.text = Texts.Misc("191");

                kListButton.akLbDates1[0].text = Texts.Misc("167");
                kListButton.akLbDates1[1].text = Texts.Misc("168");
                kListButton.akLbDates1[2].text = Texts.Misc("169");
                kListButton.akLbDates1[3].text = Texts.Misc("170");
                kListButton.akLbDates1[4].text = Texts.Misc("171");
                kListButton.akLbDates1[5].text = Texts.Misc("172");
                kListButton.akLbDates1[6].text = Texts.Misc("173");
                kListButton.akLbDates1[7].text = Texts.Misc("174");
                kListButton.akLbDates1[8].text = Texts.Misc("175");
                kListButton.akLbDates1[9].text = Texts.Misc("176");
                kListButton.akLbDates1[10].text = Texts.Misc("177");
                kListButton.akLbDates1[11].text = Texts.Misc("178");

                kListButton.akLbDates2[0].text = Texts.Misc("167");
                kListButton.akLbDates2[1].text = Texts.Misc("168");
                kListButton.akLbDates2[2].text = Texts.Misc("169");
                kListButton.akLbDates2[3].text = Texts.Misc("170");
                kListButton.akLbDates2[4].text = Texts.Misc("171");
                kListButton.akLbDates2[5].text = Texts.Misc("172");
                kListButton.akLbDates2[6].text = Texts.Misc("173");
                kListButton.akLbDates2[7].text = Texts.Misc("174");
                kListButton.akLbDates2[8].text = Texts.Misc("175");
                kListButton.akLbDates2[9].text = Texts.Misc("176");
                kListButton.akLbDates2[10].text = Texts.Misc("177");
                kListButton.akLbDates2[11].text = Texts.Misc("178");

                kListButton.transform.SetParent(_kListEntry.transform);
                kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                kListEntry.localScale = new Vector3(1, 1, 1);
                kListEntry.anchoredPosition = new Vector2(0.0f, 0.0f);

                kListButton.kImgBackground.gameObject.SetActive(false);
                kListButton.kImgBackground.sprite = null;

                deinitializeStats(kListButton.kSalesTrend, kListButton.kPriceTrend);

                fWidth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.width;
                fHeigth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.height;
                fWidth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.width;
                fHeigth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.height;

                lSales = new List<int>(kGame.SalesTrend);
                lPrice = new List<int>(kGame.PriceTrend);
                nMax = 0;
                nMin = 0;

                if (lSales.Count > 0)
                {
                    nMax = lSales.Max();
                    nMin = lSales.Min();
                    for (int i = 0; i < lSales.Count; ++i)
                    {
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat1, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * (lSales[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat2, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, Color.white);
                    }
                }
                if (lPrice.Count > 0)
                {
                    nMax = lPrice.Max();
                    nMin = lPrice.Min();
                    for (int i = 0; i < lPrice.Count; ++i)
                    {
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat1, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * (lPrice[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat2, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, Color.white);
                    }
                }
                break;

            case (3):
                // The row's nID is the engine's index in akEngines.
                Engine akEngine = akEngines[_kListEntry.nID];
                kInstantiatedListView.name = akEngine.Name;
                nUSK = 0;
                stLicense = string.Empty;

                kListButton.kLbProductLicenseTitle.text = Texts.Office("License");
                kListButton.kLbProductContractTitle.text = Texts.Misc("11");
                kListButton.kLbProductShareTitle.text = Texts.Law("Share/game");
                kListButton.kLbProductProducedCopiesTitle.text = string.Empty;
                kListButton.kLbProductSoldCopiesTitle.text = Texts.Production("Sales");

                if (stLicense != string.Empty)
                {
                    kListButton.kLbProductLicenseContent.text = stLicense;
                }
                else
                {
                    kListButton.kLbProductLicenseContent.text = string.Empty;
                }

                kListButton.kLbProductContractContent.text = "-";
                // Engines show a fixed share of 100.00 and no contract name.
                kListButton.kLbProductShareContent.text = "% " + Tools.getMoneyNumber("100.00", 2, true);
                kListButton.kLbProductProducedCopiesContent.text = "-";
                // An engine may have no Publisher; that case shows 0, as does a purchase value of
                // 0 or more.
                if (akEngine.Publisher != null && akEngine.Publisher.fPurchase < 0)
                {
                    // This value is converted with the default ToString() rather than the "0"
                    // format used for games, so a fractional purchase keeps its decimals in the
                    // input.
                    kListButton.kLbProductSoldCopiesContent.text = Tools.getMoneyNumber((akEngine.Publisher.fPurchase * -1).ToString(), 0, true);
                }
                else 
                {
                    kListButton.kLbProductSoldCopiesContent.text = Tools.getMoneyNumber("0", 0, true);
                }

                // Engines have no bug, quality or rating figures, so all six of these labels are
                // blanked.
                kListButton.kLbProductBugTitle.text = string.Empty;
                kListButton.kLbProductQualityTitle.text = string.Empty;
                kListButton.kLbProductRatingTitle.text = string.Empty;
                kListButton.kLbProductBugContent.text = string.Empty;
                kListButton.kLbProductQualityContent.text = string.Empty;
                kListButton.kLbProductRatingContent.text = string.Empty;

                kListButton.kLbOutgoingsHeader.text = Texts.Misc("108");
                kListButton.akLbOutgoingsSubHeader[0].text = Texts.Misc("117");
                kListButton.akLbOutgoingsSubHeader[1].text = Texts.Misc("122");
                kListButton.akLbOutgoingsSubHeader[2].text = Texts.Misc("123");
                kListButton.akLbOutgoingsSubHeader[3].text = Texts.Misc("124");
                kListButton.akLbOutgoingsSubHeader[4].text = string.Empty;
                kListButton.akLbOutgoingsContent[0].text = Tools.getMoneyNumber((akEngine.fCostsPersonnel).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[1].text = Tools.getMoneyNumber((akEngine.fCostsDevelopment).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[2].text = Tools.getMoneyNumber((akEngine.fCostsProduction).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[3].text = Tools.getMoneyNumber((akEngine.fCostsMarketing).ToString("0.00"), 2, false);
                kListButton.akLbOutgoingsContent[4].text = Tools.getMoneyNumber((akEngine.CostTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbIncomeHeader.text = Texts.Misc("107");
                kListButton.akLbIncomeSubHeader[0].text = Texts.Misc("189");
                kListButton.akLbIncomeSubHeader[1].text = Texts.Production("Sales");
                kListButton.akLbIncomeSubHeader[2].text = Texts.Production("Sell off cheap");
                kListButton.akLbIncomeSubHeader[3].text = string.Empty;
                kListButton.akLbIncomeContent[0].text = Tools.getMoneyNumber((akEngine.fIncomeContract).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[1].text = Tools.getMoneyNumber((akEngine.fIncomeSoldCopies).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[2].text = Tools.getMoneyNumber((akEngine.fIncomeSellOffCheap).ToString("0.00"), 2, false);
                kListButton.akLbIncomeContent[3].text = Tools.getMoneyNumber((akEngine.IncomeTOTAL).ToString("0.00"), 2, false);

                kListButton.kLbSalesTrend.text = Texts.Misc("190");
                kListButton.kLbPriceTrend.text = Texts.Misc("191");

                kListButton.akLbDates1[0].text = Texts.Misc("167");
                kListButton.akLbDates1[1].text = Texts.Misc("168");
                kListButton.akLbDates1[2].text = Texts.Misc("169");
                kListButton.akLbDates1[3].text = Texts.Misc("170");
                kListButton.akLbDates1[4].text = Texts.Misc("171");
                kListButton.akLbDates1[5].text = Texts.Misc("172");
                kListButton.akLbDates1[6].text = Texts.Misc("173");
                kListButton.akLbDates1[7].text = Texts.Misc("174");
                kListButton.akLbDates1[8].text = Texts.Misc("175");
                kListButton.akLbDates1[9].text = Texts.Misc("176");
                kListButton.akLbDates1[10].text = Texts.Misc("177");
                kListButton.akLbDates1[11].text = Texts.Misc("178");

                kListButton.akLbDates2[0].text = Texts.Misc("167");
                kListButton.akLbDates2[1].text = Texts.Misc("168");
                kListButton.akLbDates2[2].text = Texts.Misc("169");
                kListButton.akLbDates2[3].text = Texts.Misc("170");
                kListButton.akLbDates2[4].text = Texts.Misc("171");
                kListButton.akLbDates2[5].text = Texts.Misc("172");
                kListButton.akLbDates2[6].text = Texts.Misc("173");
                kListButton.akLbDates2[7].text = Texts.Misc("174");
                kListButton.akLbDates2[8].text = Texts.Misc("175");
                kListButton.akLbDates2[9].text = Texts.Misc("176");
                kListButton.akLbDates2[10].text = Texts.Misc("177");
                kListButton.akLbDates2[11].text = Texts.Misc("178");

                kListButton.transform.SetParent(_kListEntry.transform);
                kListEntry = kInstantiatedListView.GetComponent<RectTransform>();
                kListEntry.localScale = new Vector3(1, 1, 1);
                kListEntry.anchoredPosition = new Vector2(0.0f, 0.0f);

                kListButton.kImgBackground.gameObject.SetActive(false);
                kListButton.kImgBackground.sprite = null;

                // Charts are cleared as in the other modes before engine trends are drawn.
                deinitializeStats(kListButton.kSalesTrend, kListButton.kPriceTrend);

                // These sprites were already loaded at the top of the method; loading them again
                // gives the same assets.
                kStat1 = (Sprite)Resources.Load("Textures/_HelperGraphics/pixel_white", typeof(Sprite));
                kStat2 = (Sprite)Resources.Load("Textures/_HelperGraphics/dot_white", typeof(Sprite));
                fWidth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.width;
                fHeigth1 = kListButton.kSalesTrend.GetComponent<RectTransform>().rect.height;
                fWidth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.width;
                fHeigth2 = kListButton.kPriceTrend.GetComponent<RectTransform>().rect.height;

                lSales = new List<int>(akEngine.SalesTrend);
                lPrice = new List<int>(akEngine.PriceTrend);
                nMax = 0;
                nMin = 0;

                // The engine trends use the same 20-pixel margins and scaling to the maximum as
                // boxes and games.
                if (lSales.Count > 0)
                {
                    nMax = lSales.Max();
                    nMin = lSales.Min();
                    for (int i = 0; i < lSales.Count; ++i)
                    {
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat1, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * (lSales[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kSalesTrend, kStat2, fWidth1, i+1, nMax > 0 ? (20.0f + (fHeigth1 - 40.0f) / nMax * lSales[i]) : 20.0f, Color.white);
                    }
                }
                if (lPrice.Count > 0)
                {
                    nMax = lPrice.Max();
                    nMin = lPrice.Min();
                    for (int i = 0; i < lPrice.Count; ++i)
                    {
                        setStatisticLine(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat1, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * (lPrice[i - 1 <= 0 ? 0 : i - 1])) : 20.0f, Color.white, 1);
                        setStatisticPoint(kListButton.kStatisticLine, kListButton.kPriceTrend, kStat2, fWidth2, i+1, nMax > 0 ? (20.0f + (fHeigth2 - 40.0f) / nMax * lPrice[i]) : 20.0f, Color.white);
                    }
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Removes one item at list position nID, then shifts the remaining rows' indices down to match
    /// and rebuilds the list.
    /// </summary>
    private void onRemoveProduct(int nID)
    {
        switch (nActiveID)
        {
            case (1):
                // Box, Game and Engine must be reference types for this assignment through the
                // list indexer to compile, so clearing the flag changes the caller's object too.
                // RemoveAt then affects only this class's copy of the list.
                akBoxes[nID].Statistics = false;
                akBoxes.RemoveAt(nID);
                break;

            case (2):
                akGames[nID].Statistics = false;
                akGames.RemoveAt(nID);
                break;

            case (3):
                akEngines[nID].Statistics = false;
                akEngines.RemoveAt(nID);
                break;

            default:
                break;
        }

        // Keeps each row's nID equal to its item's new index. For example, removing nID 2 of five
        // rows turns rows 3 and 4 into 2 and 3.
        foreach (GameObject kInner in m_akListObjects)
        {
            GameStatsEntryOverview kEntry = kInner.GetComponent<GameStatsEntryOverview>();
            // The removed row's panel flag is cleared so that updateDetails does not try to reopen
            // a panel for an item that no longer exists.
            if (kEntry.nID == nID)
            {
                kEntry.bDetailed = false;
            }
            else if (kEntry.nID > nID)
            {
                // Rows after the removed one move up by one, so a panel open on a later row is
                // reopened on the same item after the rebuild.
                kEntry.nID--;
            }
        }

        // The rebuild recreates the rows from the shortened list, and their numbering matches the
        // adjusted nIDs.
        updateDetails();
    }

    #endregion
}
