/*
 * Fills the university screen: a board of up to six available hires, genre and platform popularity
 * bars for the current in-game year, and a list of released products with a detail view.
 * Popularity values are read from year:value tables. The setFillAmount coroutine animates both the
 * genre bars and the platform bars upward. initializeGames rebuilds three private product lists
 * and a parallel list of "type-index" keys. The TechScrollList built over those lists passes the
 * player's choice to onGame, which decodes the key and fills the detail labels, so initializeGames
 * must run before onGame gets a real key.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The main entry points reset the widgets they own before filling them, so each can be called
/// again on the same screen.
/// </summary>
public class UniversityGuiHelper : MonoBehaviour {

    /// <summary>
    /// Holds the board title; initializeEmployeeNodes reads it back and appends it to each card's
    /// position line.
    /// </summary>
    public Text m_kHeadline;

    /// <summary>
    /// Slots 0 to 5 are addressed by index, so the array needs at least six nodes; each node's star
    /// arrays bound the Quality and Speed values it can show.
    /// </summary>
    public EmployeeNode[] akEmployeeNodes;
    public Text m_kGenreHeadline;
    /// <summary>
    /// Entry i stands for genre number i + 1, both for its title and for its popularity lookup.
    /// </summary>
    public MagazineEntry[] kGenreEntries;

    public Text m_kLbDetailGenreHeader;
    public Text m_kLbDetailGenreDesc;
    public Image m_kImgDetailGenreLogo;

    public Text kPlatformHeadline;
    /// <summary>
    /// Container for platform rows created at run time; its MagazineEntry children are destroyed
    /// before each rebuild.
    /// </summary>
    public GameObject kPlatforms;

    /// <summary>
    /// Null until initializeGames first runs; onGame calls setActive2 on it, so it must exist
    /// before a product is shown.
    /// </summary>
    public TechScrollList m_kReleasedGames;
    public Transform m_kReleasedGamesParent;

    public Image m_kImgGameIngame;
    public Text m_kLbGameCompanyName;
    public Text m_kLbGameTitle;
    /// <summary>
    /// Each label is shown and hidden through its parent object, not itself.
    /// </summary>
    public Text[] m_akLbGameFeatures;

    public Text m_kLbGameGenreContent;
    public Text m_kLbGameSystemContent;
    public Text m_kLbGameQuality;
    public Text m_kLbGameQualityContent;
    public Text m_kLbGameBugs;
    public Text m_kLbGameBugsContent;
    public Text m_kLbGameTotalScore;

    /// <summary>
    /// Own released boxes; the number after "0-" in a key indexes this list.
    /// </summary>
    private List<Box> m_akReleasedBoxes = new List<Box>();
    /// <summary>
    /// Own released games; the number after "1-" in a key indexes this list.
    /// </summary>
    private List<Game> m_akReleasedGames = new List<Game>();
    /// <summary>
    /// Rival products; the number after "2-" in a key indexes this list.
    /// </summary>
    private List<EnemyProduct> m_akEnemyProducts = new List<EnemyProduct>();
    /// <summary>
    /// Selection keys in the order they were gathered: all boxes, then games, then rival products.
    /// </summary>
    private List<string> asReleasedProducts = new List<string>();

    public void initializeEmployeeBoard(int nID)
    {
        // Board 0 lists programmers, 1 graphics artists and 2 sound designers; any other ID leaves
        // the headline and nodes as they were.
        switch (nID)
        {
            case (0): m_kHeadline.text = Texts.University("Programmer"); initializeEmployeeNodes(GameData.Instance.AvailableProgrammer); break;
            case (1): m_kHeadline.text = Texts.University("Graphics Artist"); initializeEmployeeNodes(GameData.Instance.AvailableGraphicArtists); break;
            case (2): m_kHeadline.text = Texts.University("Sound Designer"); initializeEmployeeNodes(GameData.Instance.AvailableSoundDesigner); break;
            default: break;
        }
    }

    /// <summary>
    /// Fills up to six employee cards from the given list. The headline must already be set,
    /// because each card's position line appends it.
    /// </summary>
    private void initializeEmployeeNodes(List<Employee> akEmployees)
    {
        // Both star sprites are loaded once per call and shared by every card.
        Sprite kFilledStar = (Sprite)Resources.Load("Textures/Employees/star_gold", typeof(Sprite));
        Sprite kEmptyStar = (Sprite)Resources.Load("Textures/Employees/star_grey", typeof(Sprite));

        // All six slots are hidden first, so slots past the list's length stay hidden; with an
        // empty list the board shows nothing.
        for (int i = 0; i < 6; i++) akEmployeeNodes[i].gameObject.SetActive(false);
        // The loop bound is the smaller of six and the list count: a list of nine shows its first
        // six, and a list of four fills slots 0 to 3.
        for (int i = 0; i < (6 > akEmployees.Count ? akEmployees.Count : 6); i++)
        {
            akEmployeeNodes[i].Name.text = akEmployees[i].Name;
            akEmployeeNodes[i].Birthday.text = akEmployees[i].Age + " " + Texts.University("Years");
            akEmployeeNodes[i].Position.text = Texts.Misc(((int)akEmployees[i].Position).ToString()) + " " + m_kHeadline.text;

            akEmployeeNodes[i].Money.text = Texts.Misc("8") + ":";
            // Freelancer and Employee wages both use the text keyed 15, Employee adding the text
            // keyed 17; Projectbased uses the text keyed 16. Any other contract leaves
            // MoneyContent as it was.
            if (akEmployees[i].Contract == EmployeeContract.Freelancer)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0, false) + " / " + Texts.Misc("15");
            else if (akEmployees[i].Contract == EmployeeContract.Employee)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0, false) + " / " + Texts.Misc("15") + " + " + Texts.Misc("17");
            else if (akEmployees[i].Contract == EmployeeContract.Projectbased)
                akEmployeeNodes[i].MoneyContent.text = Tools.getMoneyNumber(akEmployees[i].Wage.ToString(), 0, false) + " / " + Texts.Misc("16");

            akEmployeeNodes[i].Quality.text = Texts.Misc("9") + ":";
            akEmployeeNodes[i].Speed.text = Texts.Misc("10") + ":";

            // Stars are reset to grey before the first Quality of them turn gold, so a reused card
            // loses stars from an earlier hire. Quality 3 on five stars gives three gold and two
            // grey; Quality must not exceed the star count.
            for (int j = 0; j < akEmployeeNodes[i].QualityStars.Length; j++) akEmployeeNodes[i].QualityStars[j].sprite = kEmptyStar;
            for (int j = 0; j < akEmployees[i].Quality; j++) akEmployeeNodes[i].QualityStars[j].sprite = kFilledStar;

            // Speed stars use the same reset-then-fill pattern.
            for (int j = 0; j < akEmployeeNodes[i].SpeedStars.Length; j++) akEmployeeNodes[i].SpeedStars[j].sprite = kEmptyStar;
            for (int j = 0; j < akEmployees[i].Speed; j++) akEmployeeNodes[i].SpeedStars[j].sprite = kFilledStar;

            akEmployeeNodes[i].Contract.text = Texts.Misc("11") + ":";
            // The contract text key is 11 plus the contract's enum value, so the enum order must
            // match the text table.
            akEmployeeNodes[i].ContractContent.text = Texts.Misc((11 + (int)akEmployees[i].Contract).ToString());

            // The card is shown only after every field is filled.
            akEmployeeNodes[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the platform rebuild as a coroutine and resets every genre bar to empty. It then
    /// computes each genre's current popularity and animates that bar up to it.
    /// </summary>
    public void initializeGenres()
    {
        StartCoroutine(initializePlatforms());
        m_kGenreHeadline.text = Texts.University("Popularity of the genres in this year");
        for (int i = 0; i < kGenreEntries.Length; i++)
        {
            kGenreEntries[i].kTitle.text = Texts.Genre((i + 1).ToString());
            // Zeroing first lets setFillAmount grow each bar from empty, because that coroutine
            // only raises a fill and would leave a bar already above its new target where it is.
            kGenreEntries[i].kProgress.fillAmount = 0;
        }

        // The genre table is parsed once and shared by every entry.
        Parser kParser = new Parser(Tools.loadRessource<TextAsset>("Data/Genres/Genres"), 3);
        for (int i = 0; i < kGenreEntries.Length; i++)
        {
            // The text for genre i + 1 is a comma-separated list of year:value pairs.
            string[] asData = System.Text.RegularExpressions.Regex.Split(kParser.text((i + 1).ToString(), 1), ",");

            int nCurrentValue = 0;
            // Each pair whose year is not after the current year overwrites the value, so with
            // pairs in ascending year order the latest value that has started wins. For example,
            // "1985:30,1990:50,2000:70" in 1995 yields 50. Before the first listed year the value
            // stays 0.
            for (int j = 0; j < asData.Length; j++)
            {
                string[] yearValue = System.Text.RegularExpressions.Regex.Split(asData[j], ":");
                if (System.Convert.ToInt32(yearValue[0]) <= Timeline.Instance.Year) nCurrentValue = System.Convert.ToInt32(yearValue[1]);
            }

            // Values are percentages, so 50 becomes a fill target of 0.5.
            StartCoroutine(setFillAmount(kGenreEntries[i].kProgress, (float)nCurrentValue * 0.01f));
        }
    }

    /// <summary>
    /// Clears the old platform rows, then stacks each platform's block below the previous one by
    /// passing the returned Y into the next call.
    /// </summary>
    public IEnumerator initializePlatforms()
    {
        kPlatformHeadline.text = Texts.University("Popularity of the platforms in this year");
        // Unity's Destroy takes effect at the end of the frame, so the old rows still exist while
        // the new ones are parented next to them.
        if (kPlatforms.transform.GetComponentsInChildren<MagazineEntry>().Length != 0)
        {
            foreach (MagazineEntry go in (kPlatforms.transform.GetComponentsInChildren<MagazineEntry>()))
                Destroy(go.gameObject);
        }

        float fLastPosition = 0;
        // The call order fixes the vertical order on screen, with PC on top and Arcade last. A
        // platform with no data returns the Y it was given, so it takes no space.
        fLastPosition = initializePlatformDetails(ProductPlatform.PC, 0);
        fLastPosition = initializePlatformDetails(ProductPlatform.Console, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Handheld, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Smartphone, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Browser, fLastPosition);
        fLastPosition = initializePlatformDetails(ProductPlatform.Arcade, fLastPosition);
        // StartCoroutine runs the body up to its first yield at once, so every row is built before
        // this point.
        yield return null;
    }

    /// <summary>
    /// Raises the fill by 0.01 every 0.01 seconds until it reaches fMax, so a target of 0.45 takes
    /// about 45 steps. It never lowers the fill, and a target at or below the current fill ends at
    /// once. Each wait lasts at least one frame, so the real speed also depends on frame rate.
    /// </summary>
    public IEnumerator setFillAmount(Image kImage, float fMax)
    {
        while (kImage.fillAmount < fMax)
        {
            kImage.fillAmount += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Fills the genre detail card; the same ID selects the localized name, the description entry
    /// and the logo sprite named after the number.
    /// </summary>
    public void initializeGenreDetails(int nGenreID)
    {
        m_kLbDetailGenreHeader.text = Texts.Genre(nGenreID.ToString());
        m_kLbDetailGenreDesc.text = getGenreDesc(nGenreID.ToString());
        m_kImgDetailGenreLogo.sprite = Resources.Load<Sprite>("Textures/Buttons/Genre/" + nGenreID);
    }

    /// <summary>
    /// Builds one platform's block under kPlatforms, starting at fY, and returns the Y of its last
    /// row for the caller to pass to the next platform.
    /// </summary>
    public float initializePlatformDetails(ProductPlatform ePlatformType, float fY)
    {
        // Each case takes the platform's localized title and its name and data lists from the
        // GameManager. Names and data are read by the same index below, so they must line up.
        string sTitle = string.Empty;
        List<string> aNames = new List<string>();
        List<string[]> aValues = new List<string[]>();

        switch (ePlatformType)
        {
            case ProductPlatform.PC:
                sTitle = Texts.Office("PC");
                aNames = Tools.findGameObject<GameManager>("GameManager").Pc.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").Pc.availableData();
                break;
            case ProductPlatform.Console:
                sTitle = Texts.Office("Console");
                aNames = Tools.findGameObject<GameManager>("GameManager").Console.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").Console.availableData();
                break;
            case ProductPlatform.Handheld:
                sTitle = Texts.Office("Handheld");
                aNames = Tools.findGameObject<GameManager>("GameManager").HandHeld.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").HandHeld.availableData();
                break;
            case ProductPlatform.Smartphone:
                sTitle = Texts.Office("Smartphone");
                aNames = Tools.findGameObject<GameManager>("GameManager").Smartphone.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").Smartphone.availableData();
                break;
            case ProductPlatform.Browser:
                sTitle = Texts.Office("Browser");
                aNames = Tools.findGameObject<GameManager>("GameManager").BrowserPlatform.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").BrowserPlatform.availableData();
                // The Browser data is emptied right after loading, so the check below returns
                // early for Browser and it gets no block.
                aValues.Clear();
                break;
            case ProductPlatform.Arcade:
                sTitle = Texts.Office("Arcade");
                aNames = Tools.findGameObject<GameManager>("GameManager").Arcade.availableNames();
                aValues = Tools.findGameObject<GameManager>("GameManager").Arcade.availableData();
                break;
        }

        // With no data rows the block is skipped and fY comes back unchanged.
        if (aValues.Count <= 0) return fY;

        // The header row is a magazine entry with its progress bar hidden, showing only the title
        // in bold italic.
        GameObject kEntry = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/GoMagazine", typeof(GameObject)));
        MagazineEntry kMagazineEntry = kEntry.GetComponent<MagazineEntry>();
        kMagazineEntry.kTitle.text = sTitle;
        kMagazineEntry.kTitle.fontStyle = FontStyle.BoldAndItalic;
        kMagazineEntry.transform.parent = kPlatforms.transform;
        // The header sits 42 units below the previous row while rows are 28 high, which leaves a
        // gap above each block. Starting at 0 with two names, the header is at -42, the rows at
        // -70 and -98, and -98 is returned.
        fY -= 42;
        kMagazineEntry.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, fY);
        kMagazineEntry.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 28);
        // Scale is reset because assigning transform.parent keeps the world scale, which need not
        // be unit size under the container.
        kMagazineEntry.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        kMagazineEntry.kProgressbar.SetActive(false);

        for (int i = 0; i < aNames.Count; i++)
        {
            GameObject kEntry2 = (GameObject)Instantiate((GameObject)Resources.Load("Prefabs/GoMagazine", typeof(GameObject)));
            MagazineEntry kMagazineEntry2 = kEntry2.GetComponent<MagazineEntry>();
            // Leading spaces indent each name under its platform header.
            kMagazineEntry2.kTitle.text = "     " + aNames[i];
            kMagazineEntry2.kProgressbar.SetActive(true);

            float fFillAmount = 0;
            // Field 3 of each data row is a comma-separated list of year:value pairs, and the
            // first pair whose year is at or after the current year sets the fill as a percentage.
            // With "1990:20,1995:60" in 1993, the 1990 pair is skipped and 60 gives 0.6. When
            // every listed year is earlier, the bar stays 0.
            for (int j = 0; j < aValues[i][3].Split(new char[] { ',' }).Length; j++)
            {
                if (Int32.Parse(aValues[i][3].Split(new char[] { ',' })[j].Split(new char[] { ':' })[0]) >= Timeline.Instance.Time.Year)
                {
                    fFillAmount = float.Parse(aValues[i][3].Split(new char[] { ',' })[j].Split(new char[] { ':' })[1]);
                    fFillAmount *= 0.01f;
                    break;
                }
            }

            StartCoroutine(setFillAmount(kMagazineEntry2.kProgress, fFillAmount));

            kMagazineEntry2.transform.parent = kPlatforms.transform;
            // Each row moves 28 down, matching its height of 28, so the rows touch without gaps.
            fY -= 28;
            kMagazineEntry2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, fY);
            kMagazineEntry2.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 28);
            kMagazineEntry2.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }

        return fY;
    }

    /// <summary>
    /// Rebuilds the released-product list and selects its first entry, or leaves the detail panel
    /// blank when nothing has been released.
    /// </summary>
    public void initializeGames()
    {
        // On the first call the scroll list is still null and the lists are empty from their
        // initializers, so clearing matters only on later calls.
        if (m_kReleasedGames != null)
        {
            m_kReleasedGames.clear();
            asReleasedProducts.Clear();
            m_akReleasedBoxes.Clear();
            m_akReleasedGames.Clear();
            m_akEnemyProducts.Clear();
        }

        // Gather all released boxes
        for (int i = 0; i < GameData.Instance.Boxes.Count; i++)
        {
            // A box counts as released when its state is Creation or later and its release flag is
            // set. Its key number is its position in the local list, not in GameData.
            if (GameData.Instance.Boxes[i].eState >= ProductState.Creation && GameData.Instance.Boxes[i].bRelease)
            {
                m_akReleasedBoxes.Add(GameData.Instance.Boxes[i]);
                asReleasedProducts.Add("0-" + (m_akReleasedBoxes.Count - 1));
            }
        }

        // Gather released games
        for (int i = 0; i < GameData.Instance.Games.Count; i++)
        {
            // Only Published, Online and MobileBrowser games are listed; these are also the three
            // states onGame uses to name the system.
            if (GameData.Instance.Games[i].State == State.Published || GameData.Instance.Games[i].State == State.Online || GameData.Instance.Games[i].State == State.MobileBrowser)
            {
                m_akReleasedGames.Add(GameData.Instance.Games[i]);
                asReleasedProducts.Add("1-" + (m_akReleasedGames.Count - 1));
            }
        }

        // Gather all released enemy games
        for (int i = 0; i < GameData.Instance.EnemyGames.Count; i++)
        {
            // Every rival product is listed without a filter, so here the key number equals its
            // GameData index.
            m_akEnemyProducts.Add(GameData.Instance.EnemyGames[i]);
            asReleasedProducts.Add("2-" + i);
        }

        // The scroll list gets the three lists and forwards its string argument to onGame, which
        // expects one of the keys built above.
        m_kReleasedGames = new TechScrollList(m_akReleasedBoxes, m_akReleasedGames, m_akEnemyProducts, m_kReleasedGamesParent, sArgs =>
        {
            onGame(sArgs);
        });
        // The detail panel is cleared first, so with no products it stays empty instead of showing
        // the last selection.
        onGame(string.Empty, true);
        // Boxes were gathered first, so the default selection is the first released box if any,
        // then the first game, then the first rival product.
        if (asReleasedProducts.Count != 0) onGame(asReleasedProducts[0]);
    }

    /// <summary>
    /// Loads and parses the description table on every call; the column used is the game language
    /// index plus one.
    /// </summary>
    public string getGenreDesc(string sID)
    {
        TextAsset kText = (TextAsset)Resources.Load("Localization/Genres/GenresDescriptions", typeof(TextAsset));
        Parser kParser = new Parser(kText, 6);
        return kParser.text(sID, GameData.Instance.Language + 1);
    }

    /// <summary>
    /// Shows the details of one key "type-index": type 2 is a rival product, type 1 an own game,
    /// and anything else a box. All fields are blanked first, so labels a branch does not set stay
    /// empty.
    /// </summary>
    public void onGame(string sArgs, bool bSetToDefault = false)
    {
        m_kImgGameIngame.gameObject.SetActive(false);
        m_kLbGameTitle.text = string.Empty;
        foreach (Text kText in m_akLbGameFeatures)
        {
            kText.text = string.Empty;
            // Hiding each label's parent means only the labels filled at the end become visible.
            kText.transform.parent.gameObject.SetActive(false);
        }
        m_kLbGameCompanyName.text = string.Empty;
        m_kLbGameGenreContent.text = string.Empty;
        m_kLbGameSystemContent.text = string.Empty;
        m_kLbGameQuality.text = string.Empty;
        m_kLbGameQualityContent.text = string.Empty;
        m_kLbGameBugs.text = string.Empty;
        m_kLbGameBugsContent.text = string.Empty;
        m_kLbGameTotalScore.text = string.Empty;

        // Default mode stops after blanking and before the key is parsed, so this is the only
        // place an empty key is allowed.
        if (bSetToDefault) return;
        // Highlights the chosen entry in the list; this needs the scroll list created by
        // initializeGames.
        m_kReleasedGames.setActive2(sArgs);

        m_kLbGameQuality.text = Texts.University("Quality") + ":";
        m_kLbGameBugs.text = Texts.University("Bugs") + ":";

        List<string> asFeatures = new List<string>();

        // Rival product. The screenshot folder depends on the year and the resolution. Before 1990
        // it is always Retro. From 1990 to 2009, High gives Modern and anything else Retro. From
        // 2010, High gives HD, Medium gives Modern and the rest Retro. Files are named by the
        // genre's enum number.
        if (sArgs.Split(new char[] { '-' })[0] == "2")
        {
            m_kImgGameIngame.gameObject.SetActive(true);
            if (Timeline.Instance.Year < 1990) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            else if (Timeline.Instance.Year < 2010)
            {
                if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.High) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            }
            else
            {
                if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.High) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.Medium) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            }

            m_kLbGameCompanyName.text = m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].CompanyName;
            m_kLbGameTitle.text = m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Name;
            m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName(m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Platform, m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].System);
            m_kLbGameGenreContent.text = Texts.Genre(((int)m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre).ToString());
            // Quality and bugs are rounded to whole numbers by the "0" format before further
            // formatting. The total score is the rating times 100, truncated, so 0.837 shows 83.
            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Bugs.ToString("0"), 0, true);
            m_kLbGameTotalScore.text = ((int)(m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameRating() * 100)).ToString();

            // Features build up in this order: high resolution, technology above 90, copy
            // protection, a license other than "NONE", multiplayer, and more than two languages.
            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getHighResolution()) asFeatures.Add(Texts.University("High resolution"));
            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getTechnology() > 90) asFeatures.Add(Texts.University("Innovative technology"));
            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getCopyProtection()) asFeatures.Add(Texts.University("Good copy protection"));
            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense() != "NONE") asFeatures.Add(Texts.University("License") + ": " + m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense());
            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getMultiplayer()) asFeatures.Add(Texts.University("Multiplayer mode"));

            if (m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Languages > 2)
                asFeatures.Add(Texts.University("Multilingual") + ": " + m_akEnemyProducts[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Languages + " " + Texts.University("languages"));
        }
        else if (sArgs.Split(new char[] { '-' })[0] == "1")
        {
            // Own game; the screenshot rules are the same as for rival products.
            m_kImgGameIngame.gameObject.SetActive(true);
            if (Timeline.Instance.Year < 1990) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            else if (Timeline.Instance.Year < 2010)
            {
                if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.High) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            }
            else
            {
                if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.High) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Resolution == Resolutions.Medium) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre, typeof(Sprite));
            }

            // The system text depends on the state: MobileBrowser shows App, Online shows Online,
            // and Published looks up a real system. The title is set inside each branch, so a
            // state outside these three leaves it blank.
            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].State == State.MobileBrowser)
            {
                m_kLbGameTitle.text = m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Name;
                m_kLbGameSystemContent.text = Texts.University("App");
            }
            else if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].State == State.Online)
            {
                m_kLbGameTitle.text = m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Name;
                m_kLbGameSystemContent.text = Texts.University("Online");
            }
            else if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].State == State.Published)
            {
                // When the publisher's system is -1, the game's Platforms map is walked in
                // enumeration order. The first platform holding at least one system supplies the
                // name, using that first system; if none holds any, title and system stay blank.
                if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Publisher.nSystem == -1)
                {
                    foreach (KeyValuePair<int, List<int>> kSystemBoard in m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Platforms)
                    {
                        if (kSystemBoard.Value.Count > 0)
                        {
                            m_kLbGameTitle.text = m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Name;
                            m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName((ProductPlatform)kSystemBoard.Key, kSystemBoard.Value[0]);
                            break;
                        }
                    }
                }
                else
                {
                    m_kLbGameTitle.text = m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Name;
                    m_kLbGameSystemContent.text = Tools.findGameObject<GameManager>("GameManager").getSystemName(m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Publisher.ePlatform, m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Publisher.nSystem);
                }
            }

            // Own games always show the player's company name.
            m_kLbGameCompanyName.text = GameData.Instance.CompanyName;
            m_kLbGameGenreContent.text = Texts.Genre(((int)m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Genre).ToString());
            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Bugs.ToString("0"), 0, true);
            m_kLbGameTotalScore.text = ((int)(m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameRating() * 100)).ToString();

            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getHighResolution()) asFeatures.Add(Texts.University("High resolution"));
            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getTechnology() > 90) asFeatures.Add(Texts.University("Innovative technology"));
            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getCopyProtection()) asFeatures.Add(Texts.University("Good copy protection"));
            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense() != "NONE") asFeatures.Add(Texts.University("License") + ": " + m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense());
            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getMultiplayer()) asFeatures.Add(Texts.University("Multiplayer mode"));

            if (m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Languages > 2)
                asFeatures.Add(Texts.University("Multilingual") + ": " + m_akReleasedGames[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].Languages + " " + Texts.University("languages"));
        }
        else
        {
            // Box. The screenshot uses the first included product's genre, so a box needs at least
            // one product. A resolution value of 2 or more picks Modern before 2010 and HD from
            // 2010, a value of 1 picks Modern from 2010, and anything lower picks Retro.
            m_kImgGameIngame.gameObject.SetActive(true);
            if (Timeline.Instance.Year < 1990) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
            else if (Timeline.Instance.Year < 2010)
            {
                if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getResolutionValue() >= 2) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
            }
            else
            {
                if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getResolutionValue() >= 2) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/HD/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
                else if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getResolutionValue() >= 1) m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Modern/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
                else m_kImgGameIngame.sprite = (Sprite)Resources.Load("Textures/Office/Genre/Screenshots/Retro/" + (int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre, typeof(Sprite));
            }

            m_kLbGameCompanyName.text = GameData.Instance.CompanyName;
            // The box name is split at brackets: the text before the first '(' is the title and
            // the text up to the next ')' is the system. So "Mega Pack (PC)" gives "Mega Pack "
            // and "PC", and the name must contain '('.
            m_kLbGameTitle.text = m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].sBoxName.Split(new char[] { '(' })[0];
            m_kLbGameSystemContent.text = m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].sBoxName.Split(new char[] { '(' })[1].Split(new char[] { ')' })[0];

            Genres eGenre = m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre;

            // The genre reads Various when any included product's genre differs from the first
            // one; otherwise the shared genre is shown.
            bool bIsVarious = false;
            foreach (Game kGame in m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts)
            {
                if (eGenre != kGame.Genre)
                {
                    bIsVarious = true;
                    break;
                }
            }

            if (bIsVarious)
            {
                m_kLbGameGenreContent.text = Texts.University("Various");
            }
            else
            {
                m_kLbGameGenreContent.text = Texts.Genre(((int)m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].akIncludedProducts[0].Genre).ToString());
            }

            m_kLbGameQualityContent.text = "% " + Tools.getMoneyNumber(m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameQuality().ToString("0"), 0, true);
            m_kLbGameBugsContent.text = "% " + Tools.getMoneyNumber(m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getBugs().ToString("0"), 0, true);
            m_kLbGameTotalScore.text = ((int)(m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].calculateGameRating() * 100)).ToString();

            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getHighResolution()) asFeatures.Add(Texts.University("High resolution"));
            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getTechnology() > 90) asFeatures.Add(Texts.University("Innovative technology"));
            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getCopyProtection()) asFeatures.Add(Texts.University("Good copy protection"));
            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense() != "NONE") asFeatures.Add(Texts.University("License") + ": " + m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLicense());
            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getMultiplayer()) asFeatures.Add(Texts.University("Multiplayer mode"));

            if (m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLanguage() > 2)
                asFeatures.Add(Texts.University("Multilingual") + ": " + m_akReleasedBoxes[Int32.Parse(sArgs.Split(new char[] { '-' })[1])].getLanguage() + " " + Texts.University("languages"));
        }

        // Features fill the labels from index 0 in order, one per label, so the label array needs
        // as many entries as there are features, up to six. With none, the first label shows the
        // no-selling-points text.
        int nCounter = 0;
        if (asFeatures.Count == 0)
        {
            m_akLbGameFeatures[0].text = Texts.University("No unique selling points!");
            m_akLbGameFeatures[0].transform.parent.gameObject.SetActive(true);
        }
        else
        {
            foreach (string kText in asFeatures)
            {
                m_akLbGameFeatures[nCounter].text = kText;
                m_akLbGameFeatures[nCounter].transform.parent.gameObject.SetActive(true);
                nCounter++;
            }
        }
        nCounter = 0;
        asFeatures.Clear();
    }

}
