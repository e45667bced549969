/*
 * Builds and refreshes a scroll list with one row for each product that is not in a skipped state.
 * Each row shows a timeline bar, three staff bars, a beta-test marker and an end date. The
 * constructor fills the list once through populateList, which builds a row per remaining product
 * and then removes the skipped entries from the product list it was given. update, startProject
 * and updateProjectTime later pair m_akProducts[i] with m_akListObjects[i] and restyle or resize
 * those row objects in place. Positions and widths are day counts measured against
 * Timeline.Instance.Time and multiplied by m_fDayImageMove; the main bar's fill grows by
 * m_fDayFillAmountReduce per day.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class ProjectScrollList : CreateScrollList
{
    /// <summary>
    /// Fill added per remaining day in the main bar's fillAmount. For example, 100 days gives 100 *
    /// 0.002739726 = 0.274 of the bar filled.
    /// </summary>
    private const float m_fDayFillAmountReduce = 0.002739726f;
    /// <summary>
    /// Sprite given to the main timeline bar in every styled state. It is loaded once per list
    /// instance when the field is initialised, before the constructor body runs.
    /// </summary>
    private Sprite kBack = Tools.loadRessource<Sprite>("Textures/_HelperGraphics/bar_arrow_small_2");
    /// <summary>
    /// Sprite given to the three staff bars in every styled state, loaded at field initialisation
    /// like kBack.
    /// </summary>
    private Sprite kBackEmployee = Tools.loadRessource<Sprite>("Textures/_HelperGraphics/tile_small_border");
    /// <summary>
    /// Horizontal units per day, used for every bar offset and width. For example, a 15-day span
    /// becomes 15 * 2.0136986 = 30.21 units wide.
    /// </summary>
    private const float m_fDayImageMove = 2.0136986f;

    /// <summary>
    /// The very list passed to the constructor, not a copy, so the removals at the end of
    /// populateList also shrink the caller's list.
    /// </summary>
    private List<Product> m_akProducts;
    private List<Image> m_akImages;
    private Action<Product> m_kLambdaFunction;

    /// <summary>
    /// Passes the row prefab path to the base class and builds every row right away, so the list is
    /// populated as soon as it is constructed.
    /// </summary>
    public ProjectScrollList(List<Product> akProducts, Transform kParentPanel, Action<Product> kLambdaFunction)
        : base("Prefabs/Project List Button", kParentPanel)
    {
        m_akProducts = akProducts;
        m_kLambdaFunction = kLambdaFunction;
        populateList(kLambdaFunction);
    }

    /// <summary>
    /// Creates one row per product in m_akProducts, styles it by the product's state and registers
    /// its click handlers. Products in a skipped state get no row and are removed from m_akProducts
    /// afterwards.
    /// </summary>
    protected override void populateList(Action<Product> kLambdaFunction)
    {
        // Counts only the rows actually built. It is used as the row index for highlightRow and
        // advances in step with each Add to m_akListObjects.
        int nID = 0;
        List<int> akToRemove = new List<int>(); 
        foreach (Product kCurrentProduct in m_akProducts)
        {
            // These six states produce no row at all. Planned, Production, BetaPhase and Paused
            // get styled below; any other state still gets a row, but it stays unstyled.
            if (kCurrentProduct.State == State.Released || kCurrentProduct.State == State.None || kCurrentProduct.State == State.Published || kCurrentProduct.State == State.Sold || kCurrentProduct.State == State.Online || kCurrentProduct.State == State.MobileBrowser)
            {
                akToRemove.Add(nID); 
                continue; 
            }
            //Erstelle ein Element in der List mit allen wichtigen Informationen
            GameObject kList = GameObject.Instantiate(m_kListObject);
            // The GameObject name is built from the product name plus " Button", so two products
            // with the same name give rows with identical names.
            kList.name = kCurrentProduct.Name + " Button";
            ProjectListButton kListButton = kList.GetComponent<ProjectListButton>();
            kListButton.m_kNameLabel.text = kCurrentProduct.Name;
            // SetParent keeps the world transform by default, which can alter the local scale
            // under a scaled parent; the scale is reset to 1 further down for that reason.
            kListButton.transform.SetParent(m_kParent);
            RectTransform kMask = kList.GetComponent<RectTransform>();
            // Relies on the prefab having an "Image Mask" child that contains an "Image" child. If
            // either is missing, FindChild yields null and this line throws.
            RectTransform kImage = kList.transform.FindChild("Image Mask").transform.FindChild("Image").GetComponent<RectTransform>();
            //Setze LogoGenre
            kListButton.m_kProductLogo.gameObject.SetActive(false);
            kListButton.m_kProductLogo.gameObject.SetActive(true);
            // The engine icon is the default logo. It is replaced below only when a Game with the
            // same name exists.
            kListButton.m_kProductLogo.sprite = Resources.Load("Textures/Buttons/engine_icon", typeof(Sprite)) as Sprite;
            // Matches on name only. If several games share the name, the last one in
            // GameData.Instance.Games decides which genre sprite is shown.
            foreach(Game kGame in GameData.Instance.Games)
            {
                if(kGame.Name == kCurrentProduct.Name)
                    kListButton.m_kProductLogo.sprite = Resources.Load("Textures/Buttons/Genre/" + (int)kGame.Genre, typeof(Sprite)) as Sprite;
            } 
            // Each staff bar is hidden when no employee of that kind is assigned to the product,
            // and shown otherwise.
            RectTransform kProgrammerImage = kListButton.m_kProgrammerBar.gameObject.GetComponent<RectTransform>();
            RectTransform kGraphicArtistsImage = kListButton.m_kGraphicArtistsBar.gameObject.GetComponent<RectTransform>();
            RectTransform kSoundDesignerImage = kListButton.m_kSoundDesignerBar.gameObject.GetComponent<RectTransform>();
            
            int nBetaTestProgrammer;
            int nBetaTestGraphicArtists;
            int nBetaTestSoundDesigner;

            if (kCurrentProduct.Programmers.Count <= 0)
            {
                kProgrammerImage.gameObject.SetActive(false);
            }
            else
            {
                kProgrammerImage.gameObject.SetActive(true);
            }
            if (kCurrentProduct.GraphicArtist.Count <= 0)
            {
                kGraphicArtistsImage.gameObject.SetActive(false);
            }
            else
            {
                kGraphicArtistsImage.gameObject.SetActive(true);
            }
            if (kCurrentProduct.SoundDesigner.Count <= 0)
            {
                kSoundDesignerImage.gameObject.SetActive(false);
            }
            else
            {
                kSoundDesignerImage.gameObject.SetActive(true);
            }

            // Days from now until each staff type's own release date. The arguments 0, 1 and 2
            // match the nEmployeeType codes used in updateProjectTime for programmers, graphic
            // artists and sound designers.
            nBetaTestProgrammer = (kCurrentProduct.releaseDate(0) - Timeline.Instance.Time).Days;
            nBetaTestGraphicArtists = (kCurrentProduct.releaseDate(1) - Timeline.Instance.Time).Days;
            nBetaTestSoundDesigner = (kCurrentProduct.releaseDate(2) - Timeline.Instance.Time).Days;

            // nSum is the number of days left until the overall release, and nStartOfYear is the
            // number of days elapsed since the first of January of the timeline's current year.
            // For example, on the tenth of January nStartOfYear is 9.
            int nSum = (kCurrentProduct.releaseDate() - Timeline.Instance.Time).Days;
            int nStartOfYear = (Timeline.Instance.Time - new DateTime(Timeline.Instance.Year, 1, 1)).Days;
            // Days since production began. Production, BetaPhase and Paused rows add this value to
            // their spans so that the bars cover the time already worked.
            int nProductionStart = (Timeline.Instance.Time - kCurrentProduct.StartProductionDate).Days;
            // Undoes any scale change caused by SetParent above, so the row keeps the prefab's
            // size.
            kMask.localScale = new Vector3(1, 1, 1); 

            // Base left margin of 8 units. The day-of-year shift is added to it in each state
            // branch.
            int nOffset = 8;
            DateTime kEndOfProduction = kCurrentProduct.releaseDate();
            // Feeds fillAmount at the end of the loop. Production, BetaPhase and Paused rows
            // extend it by the days already elapsed.
            int nDaysUntilRelease = (kEndOfProduction - Timeline.Instance.Time).Days;
            // Planned rows are drawn in red. The beta marker is hidden because no beta start is
            // placed for them.
            if (kCurrentProduct.State == State.Planned)
            {
                kListButton.m_kImage.sprite = kBack;
                kListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kListButton.m_kImage.color = new Color(1,0.15f,0.15f, 1);  
                kListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kProgrammerBar.color = Color.red;
                kListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kGraphicArtistsBar.color = Color.red;
                kListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kSoundDesignerBar.color = Color.red;
                kListButton.m_kBetaStart.gameObject.SetActive(false);
   
                // The product is cast to int after multiplying, so fractional units are dropped.
                // For example, nStartOfYear 9 gives 9 * 2.0137 = 18.12, which becomes 18, so the
                // offset is 26.
                nOffset += (int)(m_fDayImageMove * nStartOfYear);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                if (m_fDayImageMove * nBetaTestProgrammer > 1)
                {
                    // Each staff bar's width is its days to release times m_fDayImageMove. For
                    // example, 15 days gives 30.21 units.
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y); 
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y); 
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y); 
                    
                }
                else
                {
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y); 
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y); 
                }
                
                // The main bar spans the days from now to the overall release date.
                kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);

                // End date in the format "  DD.MM.YYYY" with two leading spaces. update later
                // parses the day back out of this exact format.
                kListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
            }
            else if (kCurrentProduct.State == State.Production || kCurrentProduct.State == State.BetaPhase)
            {
                // Production rows fill over the whole span from production start to release. For
                // example, 20 days elapsed plus 30 days left gives 50 * 0.00274 = 0.137.
                nDaysUntilRelease += nProductionStart;
                kListButton.m_kImage.sprite = kBack;
                kListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kListButton.m_kImage.color = new Color(0.15f, 1, 0.15f, 1);
                kListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kProgrammerBar.color = Color.green;
                kListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kGraphicArtistsBar.color = Color.green;
                kListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kSoundDesignerBar.color = Color.green;

                // A beta marker is shown only when beta testing moves the release date. When the
                // release date with and without the beta test are equal, the marker is hidden.
                if (kCurrentProduct.releaseDate() == kCurrentProduct.releaseDateWithoutBetaTest())
                {
                    kListButton.m_kBetaStart.gameObject.SetActive(false);
                }
                else
                {
                    kListButton.m_kBetaStart.gameObject.SetActive(true);
                    RectTransform kLineRectangle = kListButton.m_kBetaStart.gameObject.GetComponent<RectTransform>();
                    int dayX = (kCurrentProduct.releaseDateWithoutBetaTest() - kCurrentProduct.StartProductionDate).Days;
                    // The marker sits at the day the pre-beta release falls on, counted from
                    // production start. For example, 40 days gives an x of 80.55.
                    kLineRectangle.anchoredPosition = new Vector2(m_fDayImageMove * dayX, kLineRectangle.anchoredPosition.y);
                }
                nOffset += (int)(m_fDayImageMove * nStartOfYear);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                // Adding the elapsed days makes every bar span from production start to its
                // release date. For example, 20 days elapsed and 30 days left gives a width of 50
                // * 2.0137 = 100.68.
                nBetaTestProgrammer += nProductionStart;
                nBetaTestGraphicArtists += nProductionStart;
                nBetaTestSoundDesigner += nProductionStart;
                nSum += nProductionStart;
                kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y); 
                kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y); 
                kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y); 
                kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                kListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
            }
            else if (kCurrentProduct.State == State.Paused)
            {
                // Paused rows use the same layout as Production rows but are coloured cyan.
                nDaysUntilRelease += nProductionStart;
                kListButton.m_kImage.sprite = kBack;
                kListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kListButton.m_kImage.color = Color.cyan;
                kListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kProgrammerBar.color = Color.cyan;
                kListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kGraphicArtistsBar.color = Color.cyan;
                kListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kListButton.m_kSoundDesignerBar.color = Color.cyan;
                
                if (kCurrentProduct.releaseDate() == kCurrentProduct.releaseDateWithoutBetaTest())
                {
                    kListButton.m_kBetaStart.gameObject.SetActive(false);
                }
                else
                {
                    kListButton.m_kBetaStart.gameObject.SetActive(true);
                    RectTransform kLineRectangle = kListButton.m_kBetaStart.gameObject.GetComponent<RectTransform>();
                    int dayX = (kCurrentProduct.releaseDateWithoutBetaTest() - kCurrentProduct.StartProductionDate).Days;
                    kLineRectangle.anchoredPosition = new Vector2(m_fDayImageMove * dayX, kLineRectangle.anchoredPosition.y);
                }
                nOffset += (int)(m_fDayImageMove * nStartOfYear);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                nBetaTestProgrammer += nProductionStart;
                nBetaTestGraphicArtists += nProductionStart;
                nBetaTestSoundDesigner += nProductionStart;
                nSum += nProductionStart;
                kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y); 
                kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y); 
                kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y); 
                kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                kListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
            }


            // Unity clamps fillAmount to the range 0 to 1, so a span longer than 365 days shows a
            // full bar.
            kListButton.m_kImage.fillAmount = nDaysUntilRelease * m_fDayFillAmountReduce;
                        
            // The row's click handlers are wired before the row is recorded, using the same nID
            // that the row gets as its index.
            passLambdaFunction(kListButton, kCurrentProduct, nID, kLambdaFunction);
            m_akListObjects.Add(kList.gameObject);
            nID++;
        } 

        // Removal happens only after the foreach loop finishes, because changing a List while
        // enumerating it throws.
        for (int i = 0; i < akToRemove.Count; i++)
        {
            m_akProducts.RemoveAt(akToRemove[i]);
        }
    }

    /// <summary>
    /// Registers two click listeners in order: first the caller's callback with this row's product,
    /// then the row highlight. Both lambdas capture this call's parameters, so each button keeps
    /// its own product and index.
    /// </summary>
    private void passLambdaFunction(ProjectListButton kListButton, Product kProduct, int nID, Action<Product> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(kProduct); });
        kListButton.m_kButton.onClick.AddListener(() => { highlightRow(nID); });
    }

    /// <summary>
    /// Makes every row clickable again and then disables the chosen row, so only one row at a time
    /// appears selected. nId must be a valid index into m_akListObjects.
    /// </summary>
    public override void highlightRow(int nId)
    {
        for (int i = 0; i < m_akListObjects.Count; i++)
            m_akListObjects[i].GetComponent<Button>().interactable = true;
        m_akListObjects[nId].GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Re-lays out every row for the displayed year nYear. Product i is read together with row i,
    /// so m_akProducts and m_akListObjects must stay the same length and order.
    /// </summary>
    public void update(int nYear)
    {
        int nOffset = 0;

        for (int i = 0; i < m_akProducts.Count; i++)
        {
            // Reset for each row, because every row's offset is measured from the same margin of
            // 8.
            nOffset = 8;

            //Finde die In der Scrollbar gespeicherten Elemente
            ProjectListButton kProductListButton = m_akListObjects[i].GetComponent<ProjectListButton>();
            RectTransform kImage = m_akListObjects[i].transform.FindChild("Image Mask").transform.FindChild("Image").GetComponent<RectTransform>();
            RectTransform kProgrammerImage = kProductListButton.m_kProgrammerBar.gameObject.GetComponent<RectTransform>();
            RectTransform kGraphicArtistsImage = kProductListButton.m_kGraphicArtistsBar.gameObject.GetComponent<RectTransform>();
            RectTransform kSoundDesignerImage = kProductListButton.m_kSoundDesignerBar.gameObject.GetComponent<RectTransform>();
            DateTime kEndOfProduction = m_akProducts[i].releaseDate();
            if (m_akProducts[i].State == State.Planned)
            {
                int nSum = (m_akProducts[i].releaseDate() - Timeline.Instance.Time).Days;
                // Unlike populateList, this uses nYear and not the timeline's year. A planned row
                // can therefore shift by a whole year when another year is displayed.
                int nStartOfYear = (Timeline.Instance.Time - new DateTime(nYear, 1, 1)).Days;
                nOffset += (int)(m_fDayImageMove * nStartOfYear);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                kProductListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
            }
            else if (m_akProducts[i].State == State.Production || m_akProducts[i].State == State.BetaPhase)
            {
                kProductListButton.m_kImage.sprite = kBack;
                kProductListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kProductListButton.m_kImage.color = new Color(0.15f, 1, 0.15f, 1);
                kProductListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kProductListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kProgrammerBar.color = Color.green;
                kProductListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kProductListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kGraphicArtistsBar.color = Color.green;
                kProductListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kProductListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kSoundDesignerBar.color = Color.green;
                // Production rows are anchored at their start date rather than at today. Their
                // widths are left as populateList or updateProjectTime last set them.
                int nBeginOfProduction = (m_akProducts[i].StartProductionDate - new DateTime(nYear, 1, 1)).Days;
                nOffset += (int)(m_fDayImageMove * nBeginOfProduction);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                // The marker is placed only while it is inactive. Once shown, it keeps its
                // position until updateProjectTime or startProject moves it.
                if (!kProductListButton.m_kBetaStart.gameObject.activeSelf)
                {
                    if (m_akProducts[i].releaseDate() == m_akProducts[i].releaseDateWithoutBetaTest())
                    {
                        kProductListButton.m_kBetaStart.gameObject.SetActive(false);
                    }
                    else
                    {
                        kProductListButton.m_kBetaStart.gameObject.SetActive(true);
                        RectTransform kBetaTestRectangle = kProductListButton.m_kBetaStart.gameObject.GetComponent<RectTransform>();
                        int dayX = (m_akProducts[i].releaseDateWithoutBetaTest() - m_akProducts[i].StartProductionDate).Days;
                        kBetaTestRectangle.anchoredPosition = new Vector2(m_fDayImageMove * dayX, kBetaTestRectangle.anchoredPosition.y);
                    }
                }
                // The end date is rewritten when the label is empty or when the day it shows
                // differs by more than one from the current release day. int.Parse accepts the
                // leading spaces. For example, a stored day of 15 with a new day of 16 keeps the
                // text, while a new day of 17 rewrites it.
                if (kProductListButton.m_kEndDate.text == string.Empty)
                {
                    kProductListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
                }
                else if (int.Parse(kProductListButton.m_kEndDate.text.Split('.')[0]) > kEndOfProduction.Day + 1 || int.Parse(kProductListButton.m_kEndDate.text.Split('.')[0]) < kEndOfProduction.Day - 1)
                {
                    kProductListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
                }
            }
            else if (m_akProducts[i].State == State.Paused)
            {
                // Paused rows always hide the beta marker here, even though populateList may have
                // shown one.
                kProductListButton.m_kBetaStart.gameObject.SetActive(false);
                kProductListButton.m_kImage.sprite = kBack;
                kProductListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kProductListButton.m_kImage.color = Color.cyan;
                kProductListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kProductListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kProgrammerBar.color = Color.cyan;
                kProductListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kProductListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kGraphicArtistsBar.color = Color.cyan;
                kProductListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kProductListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kSoundDesignerBar.color = Color.cyan;
                // The main bar width covers only the days left, not the days already worked, while
                // its start is anchored at the production start date.
                int nSum = (m_akProducts[i].releaseDate() - Timeline.Instance.Time).Days;
                int nBeginOfProduction = (m_akProducts[i].StartProductionDate - new DateTime(nYear, 1, 1)).Days;
                nOffset += (int)(m_fDayImageMove * nBeginOfProduction);
                kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);

                int nBetaTestProgrammer = (m_akProducts[i].releaseDate(0) - Timeline.Instance.Time).Days;
                int nBetaTestGraphicArtists = (m_akProducts[i].releaseDate(1) - Timeline.Instance.Time).Days;
                int nBetaTestSoundDesigner = (m_akProducts[i].releaseDate(2) - Timeline.Instance.Time).Days;
                if (m_fDayImageMove * nBetaTestProgrammer > 1)
                {
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y);
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y);

                }
                else
                {
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y);
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y);
                }
                kProductListButton.m_kEndDate.text = "  " + kEndOfProduction.Day.ToString("00") + "." + kEndOfProduction.Month.ToString("00") + "." + kEndOfProduction.Year.ToString();
            }
            // Staff bar visibility is recomputed on every refresh, so adding or removing staff
            // shows or hides the matching bar.
            if (m_akProducts[i].Programmers.Count >= 1)
            {
                kProgrammerImage.gameObject.SetActive(true);
            }
            else
            {
                kProgrammerImage.gameObject.SetActive(false);
            }
            if (m_akProducts[i].GraphicArtist.Count >= 1)
            {
                kGraphicArtistsImage.gameObject.SetActive(true);
            }
            else
            {
                kGraphicArtistsImage.gameObject.SetActive(false);
            }
            if (m_akProducts[i].SoundDesigner.Count >= 1)
            {
                kSoundDesignerImage.gameObject.SetActive(true);
            }
            else
            {
                kSoundDesignerImage.gameObject.SetActive(false);
            }    
        }
    }
    
    /// <summary>
    /// Restyles the matching row in green production colours and places its beta marker. Bar sizes
    /// and fill are left unchanged.
    /// </summary>
    public void startProject(Product kProduct)
    { 
        for (int i = 0; i < m_akProducts.Count; i++)
        {
            // Compares with ==, so the product must be an element of m_akProducts itself, not an
            // equal copy.
            if (kProduct == m_akProducts[i])
            {
                ProjectListButton kProductListButton = m_akListObjects[i].GetComponent<ProjectListButton>();
                kProductListButton.m_kImage.sprite = kBack;
                kProductListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                kProductListButton.m_kImage.color = new Color(0.15f, 1, 0.15f, 1);
                kProductListButton.m_kProgrammerBar.sprite = kBackEmployee;
                kProductListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kProgrammerBar.color = Color.green;
                kProductListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                kProductListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kGraphicArtistsBar.color = Color.green;
                kProductListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                kProductListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                kProductListButton.m_kSoundDesignerBar.color = Color.green;
                if (m_akProducts[i].releaseDate() == m_akProducts[i].releaseDateWithoutBetaTest())
                {
                    kProductListButton.m_kBetaStart.gameObject.SetActive(false);
                }
                else
                {
                    kProductListButton.m_kBetaStart.gameObject.SetActive(true);
                    RectTransform kBetaTestRectangle = kProductListButton.m_kBetaStart.gameObject.GetComponent<RectTransform>();
                    int dayX = (kProduct.releaseDateWithoutBetaTest() - kProduct.StartProductionDate).Days;
                    kBetaTestRectangle.anchoredPosition = new Vector2(m_fDayImageMove * dayX, kBetaTestRectangle.anchoredPosition.y);
                }
                // Stops at the first match, so only one row is restyled.
                break;
            }
        }
    }

    /// <summary>
    /// Recomputes the bars of one product's row after its schedule changes. nEmployeeType selects
    /// the staff bar to resize first: 0 for programmers, 1 for graphic artists and 2 for sound
    /// designers. Any other value resizes none of them in that step.
    /// </summary>
    public void updateProjectTime(Product kProduct, int nEmployeeType)
    {
        for (int i = 0; i < m_akProducts.Count; i++)
        {
            if (kProduct == m_akProducts[i])
            {
                int nOffset = 8;

                //Finde die In der Scrollbar gespeicherten Elemente
                ProjectListButton kProductListButton = m_akListObjects[i].GetComponent<ProjectListButton>();
                RectTransform kImage = m_akListObjects[i].transform.FindChild("Image Mask").transform.FindChild("Image").GetComponent<RectTransform>();
                RectTransform kProgrammerImage = kProductListButton.m_kProgrammerBar.gameObject.GetComponent<RectTransform>();
                RectTransform kGraphicArtistsImage = kProductListButton.m_kGraphicArtistsBar.gameObject.GetComponent<RectTransform>();
                RectTransform kSoundDesignerImage = kProductListButton.m_kSoundDesignerBar.gameObject.GetComponent<RectTransform>();
                // Days from now until each staff type's release date, indexed in the same order as
                // nEmployeeType.
                int nBetaTestProgrammer = (kProduct.releaseDate(0) - Timeline.Instance.Time).Days;
                int nBetaTestGraphicArtists = (kProduct.releaseDate(1) - Timeline.Instance.Time).Days;
                int nBetaTestSoundDesigner = (kProduct.releaseDate(2) - Timeline.Instance.Time).Days;
                DateTime kEndOfProduction = kProduct.releaseDate();
                int nSum = (kEndOfProduction - Timeline.Instance.Time).Days;
                int nStartOfYear = (Timeline.Instance.Time - new DateTime(Timeline.Instance.Year, 1, 1)).Days;
                // Days since production began, added below for Production and BetaPhase rows so
                // their bars start at production start.
                int nProductionStart = (Timeline.Instance.Time - kProduct.StartProductionDate).Days;
                if (m_fDayImageMove * nBetaTestProgrammer > 1)
                {
                    if (nEmployeeType == 0)
                    {
                        kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                    }
                    else if (nEmployeeType == 1)
                    {
                        kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y);
                    }
                    else if (nEmployeeType == 2)
                    {
                        kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y);
                    }
                }
                else if(nEmployeeType == 0)
                {
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                }
                else if (nEmployeeType == 1)
                {
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y);
                }
                else if (nEmployeeType == 2)
                {
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y);
                }

                // For planned rows, only the bar selected by nEmployeeType was resized above. The
                // main bar is moved and resized from today.
                if (kProduct.State == State.Planned)
                {
                    int nDaysLeftInDevelopment = (kProduct.releaseDate() - Timeline.Instance.Time).Days;
                    nOffset += (int)(m_fDayImageMove * nStartOfYear);
                    kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                    kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nDaysLeftInDevelopment, kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                }
                else if (kProduct.State == State.Production || kProduct.State == State.BetaPhase)
                {
                    kProductListButton.m_kImage.sprite = kBack;
                    kProductListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                    kProductListButton.m_kImage.color = new Color(0.15f, 1, 0.15f, 1);
                    kProductListButton.m_kProgrammerBar.sprite = kBackEmployee;
                    kProductListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kProgrammerBar.color = Color.green;
                    kProductListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                    kProductListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kGraphicArtistsBar.color = Color.green;
                    kProductListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                    kProductListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kSoundDesignerBar.color = Color.green;
                    if (kProduct.releaseDate() == kProduct.releaseDateWithoutBetaTest())
                    {
                        kProductListButton.m_kBetaStart.gameObject.SetActive(false);
                    }
                    else
                    {
                        kProductListButton.m_kBetaStart.gameObject.SetActive(true);
                        RectTransform kLineRectangle = kProductListButton.m_kBetaStart.gameObject.GetComponent<RectTransform>();
                        int dayX = (kProduct.releaseDateWithoutBetaTest() - kProduct.StartProductionDate).Days;
                        kLineRectangle.anchoredPosition = new Vector2(m_fDayImageMove * dayX, kLineRectangle.anchoredPosition.y);
                    }
                    nOffset += (int)(m_fDayImageMove * nStartOfYear);
                    kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                    nBetaTestProgrammer += nProductionStart;
                    nBetaTestGraphicArtists += nProductionStart;
                    nBetaTestSoundDesigner += nProductionStart;
                    nSum += nProductionStart;
                                        
                    kProgrammerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestProgrammer, kProgrammerImage.sizeDelta.y);
                    kGraphicArtistsImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestGraphicArtists, kGraphicArtistsImage.sizeDelta.y);
                    kSoundDesignerImage.sizeDelta = new Vector2(m_fDayImageMove * nBetaTestSoundDesigner, kSoundDesignerImage.sizeDelta.y);
                   
                    kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum, kProductListButton.m_kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                }
                else if (kProduct.State == State.Paused)
                {
                    kProductListButton.m_kBetaStart.gameObject.SetActive(false);
                    kProductListButton.m_kImage.sprite = kBack;
                    kProductListButton.m_kImage.type = UnityEngine.UI.Image.Type.Filled;
                    kProductListButton.m_kImage.color = Color.cyan;
                    kProductListButton.m_kProgrammerBar.sprite = kBackEmployee;
                    kProductListButton.m_kProgrammerBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kProgrammerBar.color = Color.cyan;
                    kProductListButton.m_kGraphicArtistsBar.sprite = kBackEmployee;
                    kProductListButton.m_kGraphicArtistsBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kGraphicArtistsBar.color = Color.cyan;
                    kProductListButton.m_kSoundDesignerBar.sprite = kBackEmployee;
                    kProductListButton.m_kSoundDesignerBar.type = UnityEngine.UI.Image.Type.Simple;
                    kProductListButton.m_kSoundDesignerBar.color = Color.cyan;
                    // For example, 25 days left gives a main bar width of 25 * 2.0137 = 50.34.
                    int nSum2 = (kProduct.releaseDate() - Timeline.Instance.Time).Days;
                    nOffset += (int)(m_fDayImageMove * nStartOfYear);
                    kImage.anchoredPosition = new Vector2(nOffset, kImage.anchoredPosition.y);
                    kImage.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(m_fDayImageMove * nSum2, kImage.gameObject.GetComponent<RectTransform>().sizeDelta.y);
                }
                // Staff bar visibility follows the current staff counts, just as in update.
                if (kProduct.Programmers.Count >= 1)
                {
                    kProgrammerImage.gameObject.SetActive(true);
                }
                else
                {
                    kProgrammerImage.gameObject.SetActive(false);
                }
                if (kProduct.GraphicArtist.Count >= 1)
                {
                    kGraphicArtistsImage.gameObject.SetActive(true);
                }
                else
                {
                    kGraphicArtistsImage.gameObject.SetActive(false);
                }
                if (kProduct.SoundDesigner.Count >= 1)
                {
                    kSoundDesignerImage.gameObject.SetActive(true);
                }
                else
                {
                    kSoundDesignerImage.gameObject.SetActive(false);
                }  
            }
        }
    }
}
