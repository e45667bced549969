using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Office Gui Helper
/// 
/// Fills the office's panels (the PC: new product wizard, job portal and statistics; research, employees,
/// statistics, balance sheet, message log and the office settings) for the buttons of the Office scene.
/// </summary>
public class OfficeGUIHelper : MonoBehaviour {

    public GameObject kGoMonitor1;                      // The 1980 monitor (active before 2000)
    public GameObject kGoMonitor2;                      // The 2000 monitor (active from 2000)

    [Header("Job portal")]
    public EmployeeNode[] kEmployeePCNodes;             // (Array of) the applicants of the job portal
    public Text kLbJobportalHeader;                     // The kind of the applicants shown ("Programmer", ...)

    [Header("Employee")]
    public Text[] akTglLbEmployees;                     // (Array of) 0 -> programmers, 1 -> graphic artists, 2 -> sound designers
    public EmployeeNode kEmployeeNode;                  // The data of the chosen employee
    public Text kLbEmployeeProject;                     // The project (or seminar) of the chosen employee
    public Image kImgEmployeeHappiness;                 // The happiness of the chosen employee (fill amount 0..1)
    public Text kBtnLbEducate;                          // The seminar button text
    public Text kBtnLbPromote;                          // The promotion button text
    public Text kBtnLbDismiss;                          // The dismissal button text

    [Header("Employee PopUp")]
    public bool bPatchPopUp;                            // The popup asks for a patch of a game
    public Text kLbPopUpHeader;                         // The popup header (the employee's name or "Patch")
    public Text kLbPopUpText;                           // The question or the message of the popup
    public GameObject kGoPopUpEducation;                // The buttons to choose a quality or a speed seminar
    public Text kBtnLbPopUpQuality;                     // The quality seminar button text
    public Text kBtnLbPopUpSpeed;                       // The speed seminar button text
    public Text kBtnLbPopUpOK;                          // The OK button text
    public Text kBtnLbPopUpBack;                        // The back button text

    [Header("Research")]
    public Text kLbResearchHeader;                      // The category of the technologies shown
    public Transform kResearchListParent;               // The technologies of the category
    public Transform kResearchFeatureListParent;        // The features of the chosen technology
    public Text kLbResearchName;                        // The chosen technology or feature
    public Text kLbResearchDesc;                        // Its description
    public Text kLbResearchDays;                        // Its research time
    public Text kLbResearchPrice;                       // Its price
    public Text kLbResearchState;                       // Researched, in research until ... or what it requires
    public Text kBtnLbResearchStart;                    // The start research button text
    public Text kBtnLbResearchBuy;                      // The buy button text
    public Text kBtnLbResearchCancel;                   // The cancel research button text

    [Header("Statistics")]
    public Text kLbStatisticsHeader;                    // The statistics header
    public Text[] akLbStatistics;                       // (Array of) 0 -> products on the market, 1 -> copies sold, 2 -> average price
    public Transform kStatisticsListParent;             // The boxes, games and engines with their figures

    [Header("Balance sheet")]
    public int nBalanceActiveYear;                      // The year the balance sheet shows
    public Text kLbBalanceYear;                         // The year text
    public Text kLbIncomeTitle;                         // "Income"
    public Text[] akLbsIncome;                          // (Array of) the income rows, as the Hud's balance sheet orders them
    public Text[] akLbsIncomeContent;                   // (Array of) their sums
    public Text kLbTOTALIncome;                         // The total income
    public Text kLbOutgoingsTitle;                      // "Outgoings"
    public Text[] akLbsOutgoings;                       // (Array of) the outgoings rows, as the Hud's balance sheet orders them
    public Text[] akLbsOutgoingsContent;                // (Array of) their sums
    public Text kLbTOTALOutgoings;                      // The total outgoings

    [Header("Message log")]
    public Text kLbMessageLogHeader;                    // The message log header
    public Transform kMessageLogListParent;             // The messages, newest first

    [Header("Office settings")]
    public Text kLbFileHeader;                          // The working conditions header
    public Text kLbWorkingHours;                        // "Working hours per day"
    public Text kLbWorkingHoursContent;                 // The working hours
    public Text kLbHolidays;                            // "Holidays per year"
    public Text kLbHolidaysContent;                     // The holidays

    private Office m_kOffice;                           // The office script beside this helper
    private GameManager m_kGameManager;                 // Game manager instance
    private TechScrollList m_kTechList;                 // The technologies of the research panel
    private TechScrollList m_kFeatureList;              // The features of the chosen technology
    private FeatureTechnology m_eResearchCategory;      // The category of the research panel
    private NewTechnology m_kActiveTech;                // The chosen technology
    private NewTechnology m_kActiveFeature;             // The chosen feature of it (null: the technology itself)
    private GameStatsScrollList m_kStatsBoxes;          // The boxes of the statistics
    private GameStatsScrollList m_kStatsGames;          // The games of the statistics
    private GameStatsScrollList m_kStatsEngines;        // The engines of the statistics
    private IncludeFeaturesScrollList m_kMessageLogList;// The lines of the message log

    #region Office

    private void Awake()
    {
        m_kOffice = GetComponent<Office>();
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");

        kGoMonitor1.SetActive(Timeline.Instance.Year < 2000);
        kGoMonitor2.SetActive(Timeline.Instance.Year >= 2000);

        changeLanguage();
    }

    public void changeLanguage()
    {
        kBtnLbEducate.text = Texts.Office("Seminar");
        kBtnLbPromote.text = Texts.Office("Promote");
        kBtnLbDismiss.text = Texts.Office("Dismiss");
        akTglLbEmployees[0].text = Texts.DeveloperOffice("Programmer");
        akTglLbEmployees[1].text = Texts.DeveloperOffice("Graphic artist");
        akTglLbEmployees[2].text = Texts.DeveloperOffice("Sound designer");

        kBtnLbPopUpQuality.text = Texts.Misc("9");
        kBtnLbPopUpSpeed.text = Texts.Misc("10");
        kBtnLbPopUpOK.text = Texts.Misc("26");
        kBtnLbPopUpBack.text = Texts.Office("Cancel");

        kBtnLbResearchStart.text = Texts.Office("Start research");
        kBtnLbResearchBuy.text = Texts.Misc("134");
        kBtnLbResearchCancel.text = Texts.Office("Cancel research");

        kLbStatisticsHeader.text = Texts.Office("Statistics");
        kLbMessageLogHeader.text = Texts.Office("Message log");

        kLbIncomeTitle.text = Texts.Misc("107");
        kLbOutgoingsTitle.text = Texts.Misc("108");
        string[] asIncome = { "109", "110", "111", "112", "113", "114", "115", "116", "164", "165", "166" };
        string[] asOutgoings = { "117", "118", "119", "120", "121", "122", "123", "124", "125", "126", "127", "128", "113", "114", "115" };
        for (int i = 0; i < akLbsIncome.Length; i++) akLbsIncome[i].text = Texts.Misc(asIncome[i]);
        for (int i = 0; i < akLbsOutgoings.Length; i++) akLbsOutgoings[i].text = Texts.Misc(asOutgoings[i]);

        kLbFileHeader.text = Texts.Office("Working conditions");
        kLbWorkingHours.text = Texts.Office("Working hours per day");
        kLbHolidays.text = Texts.Office("Holidays per year");
    }

    public void initializePC_Jobportal(int nID)
    {
        m_kOffice.m_nActivePCEmployeeID = nID;
        m_kOffice.m_akProgrammer = new List<Employee>(GameData.Instance.AdditionalAvailableProgrammer);
        m_kOffice.m_akGraphicArtists = new List<Employee>(GameData.Instance.AdditionalAvailableGraphicArtists);
        m_kOffice.m_akSoundDesigner = new List<Employee>(GameData.Instance.AdditionalAvailableSoundDesigner);

        List<Employee> akApplicants;
        switch (nID)
        {
            case 2: kLbJobportalHeader.text = Texts.DeveloperOffice("Graphic artist"); akApplicants = m_kOffice.m_akGraphicArtists; break;
            case 3: kLbJobportalHeader.text = Texts.DeveloperOffice("Sound designer"); akApplicants = m_kOffice.m_akSoundDesigner; break;
            default: kLbJobportalHeader.text = Texts.DeveloperOffice("Programmer"); akApplicants = m_kOffice.m_akProgrammer; break;
        }

        for (int i = 0; i < kEmployeePCNodes.Length; i++)
        {
            kEmployeePCNodes[i].gameObject.SetActive(false);
            if (i < akApplicants.Count) setEmployeeNode(kEmployeePCNodes[i], akApplicants[i]);
        }
    }

    public void deinitializePC_Jobportal()
    {
        foreach (EmployeeNode kNode in kEmployeePCNodes)
        {
            kNode.gameObject.SetActive(false);
        }
    }

    public void initializeEmployeePanel()
    {
        resetEmployeeData();
        m_kOffice.kPanelPopUp.SetActive(false);
    }

    public void deinitializeEmployeePanel()
    {
        showPopUp(EmployeePopUpState.Return, null);
        resetEmployeeData();
    }

    public void resetEmployeeData()
    {
        kEmployeeNode.gameObject.SetActive(false);
        kLbEmployeeProject.text = string.Empty;
        kImgEmployeeHappiness.fillAmount = 0f;
    }

    public void addEmployeeProperties(Employee kEmployee)
    {
        setEmployeeNode(kEmployeeNode, kEmployee);
        kLbEmployeeProject.text = Texts.DeveloperOffice("Status") + ": " + kEmployee.AssignedProject;
        kImgEmployeeHappiness.fillAmount = kEmployee.Happiness;
    }

    // an employee's name, age, position, wage, stars and contract on a node of the job portal or the employee panel
    private void setEmployeeNode(EmployeeNode kNode, Employee kEmployee)
    {
        Sprite kFilledStar = Tools.loadRessource<Sprite>("Textures/Employees/star_gold");
        Sprite kEmptyStar = Tools.loadRessource<Sprite>("Textures/Employees/star_grey");

        kNode.Name.text = kEmployee.Name;
        kNode.Birthday.text = kEmployee.Age + " " + Texts.University("Years");
        kNode.Position.text = Texts.Misc(((int)kEmployee.Position).ToString()) + " " + jobName(kEmployee);

        kNode.Money.text = Texts.Misc("8") + ":";
        kNode.MoneyContent.text = Tools.getMoneyNumber(kEmployee.Wage.ToString(), 0, false) + " / " + Texts.Misc(kEmployee.Contract == EmployeeContract.Projectbased ? "16" : "15");
        if (kEmployee.Contract == EmployeeContract.Employee) kNode.MoneyContent.text += " + " + Texts.Misc("17");

        kNode.Quality.text = Texts.Misc("9") + ":";
        kNode.Speed.text = Texts.Misc("10") + ":";
        for (int i = 0; i < kNode.QualityStars.Length; i++) kNode.QualityStars[i].sprite = i < kEmployee.Quality ? kFilledStar : kEmptyStar;
        for (int i = 0; i < kNode.SpeedStars.Length; i++) kNode.SpeedStars[i].sprite = i < kEmployee.Speed ? kFilledStar : kEmptyStar;

        kNode.Contract.text = Texts.Misc("11") + ":";
        kNode.ContractContent.text = Texts.Misc((11 + (int)kEmployee.Contract).ToString());
        kNode.gameObject.SetActive(true);
    }

    private string jobName(Employee kEmployee)
    {
        if (kEmployee is GraphicArtist) return Texts.DeveloperOffice("Graphic artist");
        if (kEmployee is SoundDesigner) return Texts.DeveloperOffice("Sound designer");
        return Texts.DeveloperOffice("Programmer");
    }

    public void showPopUp(EmployeePopUpState eState, Employee kEmployee)
    {
        // a new question starts without the answers of the last one
        m_kOffice.bHireHim = false;
        m_kOffice.bPromoteHim = false;
        m_kOffice.bPopUpBack = false;
        m_kOffice.m_bCanLearn = false;
        bPatchPopUp = false;

        m_kOffice.kPanelPopUp.SetActive(eState != EmployeePopUpState.Return && eState != EmployeePopUpState.None);
        kGoPopUpEducation.SetActive(eState == EmployeePopUpState.Education);
        kLbPopUpHeader.text = kEmployee != null ? kEmployee.Name : Texts.Office("Patch");

        string sName = kEmployee != null ? kEmployee.Name : string.Empty;
        string sNextPosition = kEmployee != null ? Texts.Misc(Math.Min((int)kEmployee.Position + 1, (int)Position.WorldClassTalent).ToString()) : string.Empty;

        switch (eState)
        {
            case EmployeePopUpState.AlertForHire:
            case EmployeePopUpState.Hire:
                kLbPopUpText.text = (eState == EmployeePopUpState.AlertForHire ? Regex.Replace(Texts.Office("%X has reached the maximum of his position."), "%X", sName) + " " : string.Empty) +
                    Regex.Replace(Regex.Replace(Texts.Office("Do you want to hire %X as a permanent employee? His wage rises to %Y."), "%X", sName), "%Y", Tools.getMoneyNumber(Convert.ToInt32(kEmployee.Wage * 1.1f).ToString(), 0, false));
                m_kOffice.bHireHim = true;
                break;
            case EmployeePopUpState.AlertForPromotion:
            case EmployeePopUpState.Promotion:
                kLbPopUpText.text = (eState == EmployeePopUpState.AlertForPromotion ? Regex.Replace(Texts.Office("%X has reached the maximum of his position."), "%X", sName) + " " : string.Empty) +
                    Regex.Replace(Regex.Replace(Regex.Replace(Texts.Office("Do you want to promote %X to %Y? His wage rises to %Z."), "%X", sName), "%Y", sNextPosition), "%Z", Tools.getMoneyNumber(Convert.ToInt32(kEmployee.Wage * 1.15f).ToString(), 0, false));
                m_kOffice.bPromoteHim = true;
                break;
            case EmployeePopUpState.Education:
                kLbPopUpText.text = Regex.Replace(Texts.Office("Which seminar shall %X attend?"), "%X", sName);
                kBtnLbPopUpQuality.text = Texts.Misc("9") + ": " + seminarDays(kEmployee, true) + " " + Texts.Office("days") + ", " + Tools.getMoneyNumber(seminarCosts(kEmployee, true).ToString(), 0, false);
                kBtnLbPopUpSpeed.text = Texts.Misc("10") + ": " + seminarDays(kEmployee, false) + " " + Texts.Office("days") + ", " + Tools.getMoneyNumber(seminarCosts(kEmployee, false).ToString(), 0, false);
                break;
            case EmployeePopUpState.AddQuality:
            case EmployeePopUpState.AddSpeed:
                bool bQuality = eState == EmployeePopUpState.AddQuality;
                if ((bQuality ? kEmployee.Quality : kEmployee.Speed) >= 5)
                {
                    kLbPopUpText.text = Regex.Replace(Texts.Office("%X cannot improve this skill any further."), "%X", sName);
                    m_kOffice.bPopUpBack = true;
                }
                else
                {
                    kLbPopUpText.text = Regex.Replace(Regex.Replace(Regex.Replace(Texts.Office("%X attends a seminar for %Y days. It costs %Z."), "%X", sName), "%Y", seminarDays(kEmployee, bQuality).ToString()), "%Z", Tools.getMoneyNumber(seminarCosts(kEmployee, bQuality).ToString(), 0, false));
                }
                break;
            case EmployeePopUpState.FullyEducated:
                kLbPopUpText.text = Regex.Replace(Texts.Office("%X is fully educated."), "%X", sName);
                m_kOffice.bPopUpBack = true;
                break;
            case EmployeePopUpState.FullyPromoted:
                kLbPopUpText.text = Regex.Replace(Texts.Office("%X already holds the highest position."), "%X", sName);
                m_kOffice.bPopUpBack = true;
                break;
            case EmployeePopUpState.Patch:
                kLbPopUpText.text = Texts.Office("Do you want to release a patch for this game?");
                bPatchPopUp = true;
                break;
            default:
                kLbPopUpText.text = string.Empty;
                break;
        }
    }

    // the seminar's days and costs, as Office.onPopUpOK books them
    private int seminarDays(Employee kEmployee, bool bQuality)
    {
        return Convert.ToInt32(kEmployee.Age * (((bQuality ? kEmployee.Quality : kEmployee.Speed) + 1) * 0.1f + 1.0f));
    }

    private int seminarCosts(Employee kEmployee, bool bQuality)
    {
        return bQuality ? 560 * (kEmployee.Quality + 1) : 480 * (kEmployee.Speed + 1);
    }

    public void onChangeTech(int nID)
    {
        m_eResearchCategory = (FeatureTechnology)(nID - 1);
        string[] asCategories = { "Graphics", "Controls", "Sound", "Multiplayer", "Browser", "Miscellaneous" };
        kLbResearchHeader.text = Texts.Office(asCategories[(int)m_eResearchCategory]);

        m_kActiveTech = null;
        m_kActiveFeature = null;
        createTechLists();
        showResearchDetails();
    }

    private void createTechLists()
    {
        if (m_kTechList != null) m_kTechList.clear();
        if (m_kFeatureList != null) m_kFeatureList.clear();
        m_kFeatureList = null;

        m_kTechList = new TechScrollList(m_kGameManager.Technology.getAvailableTechnologyNames(m_eResearchCategory), kResearchListParent, delegate(string s) { onSelectTech(s); });
        if (m_kActiveTech == null) return;

        string sTech = m_kGameManager.Technology.getTechnologyNameByID(m_kActiveTech.ID);
        m_kTechList.setActive(sTech);
        m_kFeatureList = new TechScrollList(m_kGameManager.Technology.getAllAvailableFeatureNames(m_kActiveTech), kResearchFeatureListParent, delegate(string s) { onSelectFeature(s); }, false, sTech);
        if (m_kActiveFeature != null) m_kFeatureList.setActive(m_kGameManager.Technology.getTechnologyNameByID(m_kActiveFeature.ID));
    }

    private void onSelectTech(string sName)
    {
        m_kActiveTech = m_kGameManager.Technology.getTechnologyDataByName(sName);
        m_kActiveFeature = null;
        createTechLists();
        showResearchDetails();
    }

    private void onSelectFeature(string sName)
    {
        m_kActiveFeature = m_kGameManager.Technology.getTechnologyDataByName(sName);
        m_kFeatureList.setActive(sName);
        showResearchDetails();
    }

    // the chosen feature ("technology+feature", as the wizard looks it up) or else the chosen technology
    private string researchID()
    {
        return m_kActiveFeature != null ? m_kActiveTech.ID + "+" + m_kActiveFeature.ID : m_kActiveTech.ID;
    }

    private NewTechnology researchData()
    {
        return m_kActiveFeature != null ? m_kActiveFeature : m_kActiveTech;
    }

    // the price falls each month after the release (a feature's year counts from its technology's) down to the minimum, in whole money
    private float researchPrice()
    {
        NewTechnology kData = researchData();
        int nYear = m_kActiveFeature != null ? m_kActiveTech.Year + m_kActiveFeature.Year : m_kActiveTech.Year;
        int nMonths = (Timeline.Instance.Year - nYear) * 12 + Timeline.Instance.Month - 1;
        return Mathf.Round(Mathf.Max(kData.Costs - kData.CostsReducePerMonth * nMonths, kData.CostsMinimum));
    }

    // the technologies that must be owned first: a technology's requirements, a feature's technology
    private List<string> missingRequirements()
    {
        List<string> asRequired = m_kActiveFeature != null ? new List<string> { m_kActiveTech.ID } : m_kActiveTech.Requirements;
        return asRequired.Where(s => !GameData.Instance.Researched.Exists(o => o.ID == s && o.Own)).Select(s => m_kGameManager.Technology.getTechnologyNameByID(s)).ToList();
    }

    private void showResearchDetails()
    {
        if (m_kActiveTech == null)
        {
            kLbResearchName.text = Texts.Office("Select a technology!");
            kLbResearchDesc.text = string.Empty;
            kLbResearchDays.text = string.Empty;
            kLbResearchPrice.text = string.Empty;
            kLbResearchState.text = string.Empty;
            return;
        }

        NewTechnology kData = researchData();
        NewTechnology kResearched = GameData.Instance.Researched.Find(o => o.ID == researchID());
        List<string> asMissing = missingRequirements();

        kLbResearchName.text = m_kGameManager.Technology.getTechnologyNameByID(kData.ID);
        kLbResearchDesc.text = m_kGameManager.Technology.getTechnologyDescriptionByID(kData.ID);
        kLbResearchDays.text = Texts.Office("Research time") + ": " + kData.ProductionDays + " " + Texts.Office("days");
        kLbResearchPrice.text = Texts.Office("Price") + ": " + Tools.getMoneyNumber(researchPrice().ToString("0"), 0, false);

        if (kResearched != null && kResearched.Own)
            kLbResearchState.text = Texts.Office("Researched");
        else if (kResearched != null)
            kLbResearchState.text = Regex.Replace(Texts.Office("In research until %X"), "%X", kResearched.ResearchStartDate.AddDays(kResearched.ProductionDays).ToString("dd.MM.yyyy"));
        else if (asMissing.Count > 0)
            kLbResearchState.text = Regex.Replace(Texts.Office("Requires %X"), "%X", string.Join(", ", asMissing.ToArray()));
        else
            kLbResearchState.text = string.Empty;
    }

    // false (with a note) when the chosen technology is owned or its requirements are not
    private bool canResearch()
    {
        if (GameData.Instance.Researched.Exists(o => o.ID == researchID() && o.Own))
        {
            m_kGameManager.Hud.showNote(Texts.Office("This technology has already been researched!"));
            return false;
        }

        List<string> asMissing = missingRequirements();
        if (asMissing.Count > 0)
        {
            m_kGameManager.Hud.showNote(Regex.Replace(Texts.Office("Requires %X"), "%X", string.Join(", ", asMissing.ToArray())));
            return false;
        }

        return true;
    }

    public void onStartResearching()
    {
        if (m_kActiveTech == null || !canResearch()) return;

        if (GameData.Instance.Researched.Exists(o => o.InResearch && !o.Own))
        {
            m_kGameManager.Hud.showNote(Texts.Office("A research is already running!"));
            return;
        }

        NewTechnology kTech = new NewTechnology(researchID(), researchData());
        kTech.InResearch = true;
        kTech.Own = false;
        kTech.ResearchStartDate = Timeline.Instance.Time;
        GameData.Instance.Researched.Add(kTech);

        showResearchDetails();
    }

    public void onCancelResearch()
    {
        GameData.Instance.Researched.RemoveAll(o => o.InResearch && !o.Own);

        showResearchDetails();
    }

    public void onBuyResearch()
    {
        if (m_kActiveTech == null || !canResearch()) return;

        float fPrice = researchPrice();
        if (GameData.Instance.CorporateAccount < (decimal)fPrice)
        {
            m_kGameManager.Hud.showNote(Texts.Office("You do not have enough money to buy this technology!"));
            return;
        }

        GameData.Instance.CorporateAccount -= (decimal)fPrice;
        GameData.Instance.BalanceSheets.Last().OutgoingsResearch += fPrice;

        // a technology in research is bought as it is; otherwise a new one is owned
        NewTechnology kTech = GameData.Instance.Researched.Find(o => o.ID == researchID());
        if (kTech == null)
        {
            kTech = new NewTechnology(researchID(), researchData());
            GameData.Instance.Researched.Add(kTech);
        }
        kTech.InResearch = false;
        kTech.Own = true;

        createTechLists();
        showResearchDetails();
    }

    public void deinitializeResearchPanel()
    {
        if (m_kTechList != null) m_kTechList.clear();
        if (m_kFeatureList != null) m_kFeatureList.clear();
        m_kTechList = null;
        m_kFeatureList = null;
        m_kActiveTech = null;
        m_kActiveFeature = null;
    }

    public void initializeStatistics()
    {
        akLbStatistics[0].text = Texts.Office("Products on the market") + ": " + GameData.Instance.getProductStatistics(Statistics.AmountOfSoldProducts);
        akLbStatistics[1].text = Texts.Misc("147") + ": " + Tools.getMoneyNumber(GameData.Instance.getProductStatistics(Statistics.AmountOfAllSoldCopies).ToString(), 0, true);
        akLbStatistics[2].text = Texts.Office("Average price") + ": " + Tools.getMoneyNumber(GameData.Instance.getProductStatistics(Statistics.AveragePriceLevel).ToString(), 0, false);

        deinitializieStatistics();
        m_kStatsBoxes = new GameStatsScrollList(GameData.Instance.Boxes.FindAll(o => o.Statistics), kStatisticsListParent);
        m_kStatsGames = new GameStatsScrollList(GameData.Instance.Games.FindAll(o => o.Statistics && o.Publisher != null && (int)o.State >= (int)State.Released), kStatisticsListParent);
        m_kStatsEngines = new GameStatsScrollList(GameData.Instance.Engines.FindAll(o => o.Statistics && (int)o.State >= (int)State.Released), kStatisticsListParent);
    }

    public void deinitializieStatistics()
    {
        if (m_kStatsBoxes != null) m_kStatsBoxes.clear();
        if (m_kStatsGames != null) m_kStatsGames.clear();
        if (m_kStatsEngines != null) m_kStatsEngines.clear();
    }

    public void initializeBalanceSheet(int nYear)
    {
        nBalanceActiveYear = nYear;
        kLbBalanceYear.text = nYear.ToString();

        float[] afIncome = new float[akLbsIncomeContent.Length];
        float[] afOutgoings = new float[akLbsOutgoingsContent.Length];

        foreach (BalanceSheet kSheet in GameData.Instance.BalanceSheets.Where(o => o.Year == nYear))
        {
            float[] afSheetIncome = { kSheet.IncomePublisherJob, kSheet.IncomePublisher, kSheet.IncomeDistributor, kSheet.IncomeServer, kSheet.IncomeShares, kSheet.IncomeRent,
                kSheet.IncomeMisc, kSheet.IncomeCheat, kSheet.IncomeMobileFree, kSheet.IncomeMobilePurchase, kSheet.IncomeEngine };
            float[] afSheetOutgoings = { kSheet.OutgoingsPersonal, kSheet.OutgoingsPersonalAdditional, kSheet.OutgoingsOffice, kSheet.OutgoingsMaintenance, kSheet.OutgoingsResearch,
                kSheet.OutgoingsDevelopment, kSheet.OutgoingsProduction, kSheet.OutgoingsMarketing, kSheet.OutgoingsPR, kSheet.OutgoingsEngines, kSheet.OutgoingsLicenses,
                kSheet.OutgoingsPenalties, kSheet.OutgoingsShares, kSheet.OutgoingsRent, kSheet.OutgoingsMisc };
            for (int i = 0; i < afIncome.Length; i++) afIncome[i] += afSheetIncome[i];
            for (int i = 0; i < afOutgoings.Length; i++) afOutgoings[i] += afSheetOutgoings[i];
        }

        for (int i = 0; i < afIncome.Length; i++) akLbsIncomeContent[i].text = Tools.getMoneyNumber(afIncome[i].ToString("0.00"), 2, false);
        for (int i = 0; i < afOutgoings.Length; i++) akLbsOutgoingsContent[i].text = Tools.getMoneyNumber(afOutgoings[i].ToString("0.00"), 2, false);
        kLbTOTALIncome.text = Tools.getMoneyNumber(afIncome.Sum().ToString("0.00"), 2, false);
        kLbTOTALOutgoings.text = Tools.getMoneyNumber(afOutgoings.Sum().ToString("0.00"), 2, false);

        // server and mobile income from 2000 on, cheats only for a cheater (as in the Hud's balance sheet)
        foreach (int i in new[] { 3, 8, 9 })
        {
            akLbsIncome[i].gameObject.SetActive(nYear >= 2000);
            akLbsIncomeContent[i].gameObject.SetActive(nYear >= 2000);
        }
        akLbsIncome[7].gameObject.SetActive(GameData.Instance.Cheater);
        akLbsIncomeContent[7].gameObject.SetActive(GameData.Instance.Cheater);
    }

    public void initializeMessageLog()
    {
        if (m_kMessageLogList != null) m_kMessageLogList.clear();
        m_kMessageLogList = null;

        // "dd.MM.yyyy;text", newest first
        List<string> asLines = GameData.Instance.MessageLog.Select(s => new Regex(";").Replace(s, "  ", 1)).Reverse().ToList();
        if (asLines.Count == 0) return;

        m_kMessageLogList = new IncludeFeaturesScrollList(asLines[0], kMessageLogListParent);
        m_kMessageLogList.add(asLines.GetRange(1, asLines.Count - 1));
    }

    public void initializeFile()
    {
        refreshFile();
    }

    public void refreshFile()
    {
        kLbWorkingHoursContent.text = GameData.Instance.WorkingHours.ToString();
        kLbHolidaysContent.text = GameData.Instance.Holidays.ToString();
    }

    #endregion

    #region PC

    public void initializePC_Start()
    {
    }

    public void deinitializePC_Start()
    {
    }

    public bool checkPC_Start()
    {
        return true;
    }

    public bool checkPC_Start_GameSuccessor()
    {
        return false;
    }

    public void initializePC_Genre(bool bSuccessor)
    {
    }

    public void deinitializePC_Genre()
    {
    }

    public void initializePC_Genre_GenreDetails(int nGenreID, bool bLicense)
    {
    }

    public bool checkPC_Genre()
    {
        return false;
    }

    public void checkPC_Genre_LicenseDetails()
    {
    }

    public void initializePC_Skills(bool bAddOn)
    {
    }

    public void deinitializePC_Skills()
    {
    }

    public void checkPC_Skills(Skills eSkill, int nValue)
    {
    }

    public void initializePC_Technology(bool bEngine)
    {
    }

    public void deinitializePC_Technology()
    {
    }

    public void initializePC_Technologies(FeatureTechnology eTechnology)
    {
    }

    public bool checkPC_Technology()
    {
        return false;
    }

    public void initializePC_Settings()
    {
    }

    public void deinitializePC_Settings()
    {
    }

    public void initializePC_Settings_Platforms(ProductPlatform ePlatform)
    {
    }

    public void selectPC_System(int nID)
    {
    }

    public void selectPC_Languages(int nID)
    {
    }

    public void selectPC_Resolution(int nID)
    {
    }

    public void selectPC_Budget(int nID)
    {
    }

    public void selectPC_USK(int nID)
    {
    }

    public void selectPC_Betaphase(int nID)
    {
    }

    public void initializePC_ProjectOverview()
    {
    }

    public void checkPC_ProjectOverview(int nEmployeeType, int nValue)
    {
    }

    public bool finishPC_Game()
    {
        return false;
    }

    public bool finishPC_Engine()
    {
        return false;
    }

    public bool finishPC_AddOn()
    {
        return false;
    }

    public void initializePC_Stats(int nID)
    {
    }

    public void deinitializePC_Stats()
    {
    }

    public void patchGame()
    {
    }

    #endregion
}
