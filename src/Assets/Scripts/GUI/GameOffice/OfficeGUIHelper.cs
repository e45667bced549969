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
public class OfficeGUIHelper : MonoBehaviour
{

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
		clearTechLists();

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
		clearTechLists();
		m_kActiveTech = null;
		m_kActiveFeature = null;
	}

	private void clearTechLists()
	{
		if (m_kTechList != null) m_kTechList.clear();
		if (m_kFeatureList != null) m_kFeatureList.clear();
		m_kTechList = null;
		m_kFeatureList = null;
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

	[Header("PC")]
	public Button kBtnPCStartGame;                      // Start: new game (or add-on)
	public Button kBtnPCStartEngine;                    // Start: new engine
	public Talmevia.uGUI.ComboBox kCbxPCStartGames;     // Start: a released game, the predecessor or the base of an add-on (item 0: none)
	public Toggle kTglPCStartAddOn;                     // Start: an add-on of that game instead of a new game
	public InputField kInputPCTitle;                    // Genre: the title of the game
	public Text kLbPCGenre;                             // Genre: the chosen genre
	public Text kLbPCGenreDesc;                         // Genre: its description
	public Text kLbPCGenrePopularity;                   // Genre: its popularity this year
	public Toggle kTglPCLicense;                        // Genre: the game uses the owned licence of the genre
	public Text kLbPCLicense;                           // Genre: the licence offer
	public Text[] akLbPCSkills;                         // Skills: stars of difficulty, speed, story and gameplay
	public Text kLbPCSkillPoints;                       // Skills: the skill points left
	public Button kBtnPCSkillsNext;                     // Skills: next
	public InputField kInputPCEngineName;               // Technology: the name of a new engine
	public Talmevia.uGUI.ComboBox kCbxPCEngine;         // Technology: the engine of the game (item 0: none)
	public Transform kPCTechnologyListParent;           // Technology: the technologies of the shown type
	public Transform kPCFeatureListParent;              // Technology/Features: the features of the chosen technologies
	public Transform kPCIncludedListParent;             // Technology: all the product includes
	public Text kLbPCPlatform;                          // Settings: the shown platform
	public Toggle[] akTglPCSystems;                     // Settings: its systems (on: chosen)
	public Text[] akLbPCSystems;                        // Settings: their names
	public Text[] akLbPCSettings;                       // Settings: systems, languages, resolution, budget, age rating, beta phase
	public Text[] akLbPCStaff;                          // ProjectOverview: planned programmers, graphic artists, sound designers
	public Text kLbPCDays;                              // ProjectOverview: the estimated days of development
	public Transform kPCStatsListParent;                // Stats: the products

	private List<Game> m_akPCReleasedGames;             // the games of the start page
	private Game m_kPCBaseGame;                         // the chosen released game
	private Game m_kPCGame;                             // the game or add-on in planning
	private Engine m_kPCEngine;                         // the engine in planning
	private bool m_bPCEngine;                           // an engine is planned
	private List<Engine> m_akPCEngines;                 // the engines a game can use
	private License m_kPCLicense;                       // the owned licence of the chosen genre
	private FeatureTechnology m_ePCTechnology;          // the shown technology type
	private TechScrollList m_kPCTechnologyList;
	private FeaturesScrollList m_kPCFeatureList;
	private IncludeFeaturesScrollList m_kPCIncludedList;
	private bool m_bPCSettingFeatures;                  // the feature toggles are set by the list, not by the player
	private ProductPlatform m_ePCPlatform;
	private List<string[]> m_aasPCSystems;              // the data of the shown systems
	private int[] m_anPCStaff;                          // the planned staff
	private bool m_bPCWatchingBlocks;
	private GameScrollList m_kPCStatsList;
	private int m_nPCStatsPage;
	private Game m_kPCPatchGame;                        // the game or box to patch
	private Box m_kPCPatchBox;

	public void initializePC_Start()
	{
		m_akPCReleasedGames = new List<Game>();
		kCbxPCStartGames.ClearItems();
		kCbxPCStartGames.AddItems("-");

		foreach (Game kGame in GameData.Instance.Games)
		{
			if ((int)kGame.State >= (int)State.Released && !m_akPCReleasedGames.Exists(o => o.Name == kGame.Name))
			{
				m_akPCReleasedGames.Add(kGame);
				kCbxPCStartGames.AddItems(kGame.Name);
			}
		}

		kTglPCStartAddOn.isOn = false;

		if (!m_bPCWatchingBlocks)
			StartCoroutine(watchPC_Blocks());
	}

	// the missions lift the blocks of the PC's buttons one by one while the PC is open
	private IEnumerator watchPC_Blocks()
	{
		Office kOffice = GetComponent<Office>();
		m_bPCWatchingBlocks = true;

		while (kOffice.kPanelPC.activeSelf)
		{
			kBtnPCStartGame.interactable = !kOffice.bBlockPCNewGame;
			kBtnPCStartEngine.interactable = !kOffice.bBlockPCNewEngine;
			kInputPCTitle.interactable = !kOffice.bBlockPCGameTitle;
			kBtnPCSkillsNext.interactable = !kOffice.bBlockPCGameNext;
			yield return null;
		}

		m_bPCWatchingBlocks = false;
	}

	public void deinitializePC_Start()
	{
		kCbxPCStartGames.HideItems();
	}

	// true: a new game, false: an add-on of the chosen game
	public bool checkPC_Start()
	{
		int nGame = kCbxPCStartGames.SelectedIndex;
		m_kPCBaseGame = nGame > 0 && nGame <= m_akPCReleasedGames.Count ? m_akPCReleasedGames[nGame - 1] : null;

		return !kTglPCStartAddOn.isOn || m_kPCBaseGame == null;
	}

	public bool checkPC_Start_GameSuccessor()
	{
		return m_kPCBaseGame != null;
	}

	public void initializePC_Genre(bool bSuccessor)
	{
		m_bPCEngine = false;
		m_kPCGame = new Game(string.Empty);
		m_kPCGame.Stars = new int[4];
		m_kPCGame.Languages = 1;
		m_kPCGame.Resolution = 1;
		m_kPCGame.Budget = Budget.Low;
		m_kPCLicense = null;
		kTglPCLicense.isOn = false;
		kLbPCGenre.text = string.Empty;
		kLbPCGenreDesc.text = string.Empty;
		kLbPCGenrePopularity.text = string.Empty;

		if (bSuccessor)
		{
			m_kPCGame.Predecessor = m_kPCBaseGame;
			kInputPCTitle.text = m_kPCBaseGame.Name + " 2";
			initializePC_Genre_GenreDetails((int)m_kPCBaseGame.Genre, m_kPCBaseGame.License != null);
		}
		else
		{
			kInputPCTitle.text = Texts.Misc("143") + " " + (GameData.Instance.Games.Count + 1);
		}
	}

	public void deinitializePC_Genre()
	{
		m_kPCLicense = null;
		kTglPCLicense.isOn = false;
	}

	// shows the genre and the offer of an owned licence of it (bLicense: the licence is taken)
	public void initializePC_Genre_GenreDetails(int nGenreID, bool bLicense)
	{
		if (GetComponent<Office>().bBlockPCGameGenres || nGenreID < 1 || nGenreID > (int)Genre.Simulation)
			return;

		string sGenre = nGenreID.ToString();
		Parser kDescriptions = new Parser(Tools.loadRessource<TextAsset>("Localization/Genres/GenresDescriptions"), 6);
		Parser kData = new Parser(Tools.loadRessource<TextAsset>("Data/Genres/Genres"), 3);

		m_kPCGame.Genre = (Genre)nGenreID;
		kLbPCGenre.text = Texts.Genre(sGenre);
		kLbPCGenreDesc.text = kDescriptions.text(sGenre, GameData.Instance.Language + 1);
		kLbPCGenrePopularity.text = Texts.Office("Popularity") + ": " + pcPopularity(kData.text(sGenre, 1)) + " %";

		m_kPCLicense = GameData.Instance.Licenses.Find(o => o.bOwnThis && o.eGenre == m_kPCGame.Genre);
		kTglPCLicense.isOn = bLicense && m_kPCLicense != null;
		checkPC_Genre_LicenseDetails();
	}

	public bool checkPC_Genre()
	{
		if (GetComponent<Office>().bBlockPCSkillsNext)
			return false;

		string sTitle = kInputPCTitle.text.Trim();

		if (sTitle == string.Empty || m_kPCGame.Genre == Genre.None)
		{
			pcNote("Please choose a title and a genre for your game!");
			return false;
		}

		if (pcNameTaken(sTitle))
			return false;

		m_kPCGame.Name = sTitle;
		m_kPCGame.License = kTglPCLicense.isOn ? m_kPCLicense : null;
		return true;
	}

	// every frame of the genre page: the licence can be taken unless it is blocked
	public void checkPC_Genre_LicenseDetails()
	{
		kTglPCLicense.interactable = m_kPCLicense != null && !GetComponent<Office>().bBlockPCGameLicence;

		if (!kTglPCLicense.interactable)
			kTglPCLicense.isOn = false;

		if (m_kPCLicense == null)
			kLbPCLicense.text = Texts.Misc("55");
		else
			kLbPCLicense.text = Texts.Office("License") + ": " + m_kPCLicense.sName + ", " + Texts.Office("Popularity") + ": " + (int)(m_kPCLicense.fPopularity * 100) + " %";
	}

	public void initializePC_Skills(bool bAddOn)
	{
		if (bAddOn)
		{
			m_bPCEngine = false;
			m_kPCGame = newPC_AddOn(m_kPCBaseGame);
		}

		m_kPCGame.Stars = new int[4];
		showPC_Skills();
	}

	public void deinitializePC_Skills()
	{
		kLbPCSkillPoints.text = string.Empty;
	}

	// nValue stars more (or less) for the skill, as long as skill points are left
	public void checkPC_Skills(Skills eSkill, int nValue)
	{
		int nSkill = (int)eSkill - 1;

		if (m_kPCGame.Stars[nSkill] + nValue < 0)
			return;

		if (nValue > pcSkillPointsLeft())
		{
			pcNote("You have no skill points left!");
			return;
		}

		m_kPCGame.Stars[nSkill] += nValue;
		showPC_Skills();
		showPC_ProjectOverview();
	}

	public void initializePC_Technology(bool bEngine)
	{
		m_bPCEngine = bEngine;

		if (bEngine)
		{
			m_kPCEngine = new Engine(string.Empty);
			kInputPCEngineName.text = Texts.Office("Engine") + " " + (GameData.Instance.Engines.Count + 1);
		}
		else
		{
			m_kPCGame.Technologies.Clear();
			m_kPCGame.Engine = new Engine(string.Empty);
			m_akPCEngines = GameData.Instance.Engines.FindAll(o => o.State == State.Released);

			kCbxPCEngine.ClearItems();
			kCbxPCEngine.AddItems("-");
			foreach (Engine kEngine in m_akPCEngines)
				kCbxPCEngine.AddItems(kEngine.Name);
			kCbxPCEngine.OnSelectionChanged = onPC_Engine;
		}

		kInputPCEngineName.gameObject.SetActive(bEngine);
		kCbxPCEngine.gameObject.SetActive(!bEngine);
		initializePC_Technologies(FeatureTechnology.Graphic);
	}

	public void deinitializePC_Technology()
	{
		if (m_kPCTechnologyList != null)
			m_kPCTechnologyList.clear();
		if (m_kPCFeatureList != null)
			m_kPCFeatureList.clear();
		if (m_kPCIncludedList != null)
			m_kPCIncludedList.clear();

		m_kPCTechnologyList = null;
		m_kPCFeatureList = null;
		m_kPCIncludedList = null;
	}

	public void initializePC_Technologies(FeatureTechnology eTechnology)
	{
		m_ePCTechnology = eTechnology;

		List<string> asTechnologies = new List<string>();
		List<string> asChosen = new List<string>();
		List<string> asFeatures = new List<string>();
		List<string> asChosenFeatures = new List<string>();

		foreach (NewTechnology kTech in pcTechnologies())
		{
			bool bChosen = pcProduct().Technologies.Contains(kTech);

			if (!kTech.IsFeature)
			{
				asTechnologies.Add(pcName(kTech));
				if (bChosen)
					asChosen.Add(pcName(kTech));
			}
			else if (pcProduct().Technologies.Exists(o => o.ID == kTech.ID.Split('+')[0]))
			{
				asFeatures.Add(pcName(kTech));
				if (bChosen)
					asChosenFeatures.Add(pcName(kTech));
			}
		}

		deinitializePC_Technology();

		m_kPCTechnologyList = new TechScrollList(asTechnologies, kPCTechnologyListParent, (string arg) => { onPC_Technology(arg); }, true);
		m_kPCTechnologyList.changeBackground(asChosen, Tools.loadRessource<Sprite>(Defines.DeveloperOffice.SelectedScrollListBackgroundLight), Tools.loadRessource<Sprite>(Defines.DeveloperOffice.SelectedScrollListBackgroundDark));

		m_bPCSettingFeatures = true;
		m_kPCFeatureList = new FeaturesScrollList(asFeatures, kPCFeatureListParent, (string arg) => { onPC_Feature(arg); });
		m_kPCFeatureList.setActive(asChosenFeatures);
		m_bPCSettingFeatures = false;

		showPC_Included();
	}

	public bool checkPC_Technology()
	{
		if (!pcProduct().Technologies.Exists(o => !o.IsFeature))
		{
			pcNote("Please choose at least one technology!");
			return false;
		}

		return true;
	}

	public void initializePC_Settings()
	{
		initializePC_Settings_Platforms(ProductPlatform.PC);
	}

	public void deinitializePC_Settings()
	{
		m_aasPCSystems = null;
	}

	// shows the systems of the platform that are on the market
	public void initializePC_Settings_Platforms(ProductPlatform ePlatform)
	{
		PlatformData kPlatform = pcPlatformData(ePlatform);

		if (kPlatform == null)
			return;

		m_ePCPlatform = ePlatform;
		m_aasPCSystems = kPlatform.availableData();
		kLbPCPlatform.text = Texts.Office(ePlatform.ToString());

		for (int i = 0; i < akTglPCSystems.Length; i++)
		{
			akTglPCSystems[i].gameObject.SetActive(i < m_aasPCSystems.Count);

			if (i < m_aasPCSystems.Count)
			{
				int nSystem = Convert.ToInt32(m_aasPCSystems[i][0]);
				akLbPCSystems[i].text = kPlatform.getName(nSystem);
				akTglPCSystems[i].isOn = m_kPCGame.Platforms[(int)ePlatform].Contains(nSystem);
			}
		}

		showPC_Settings();
	}

	// the nID-th shown system is chosen or dropped
	public void selectPC_System(int nID)
	{
		int nSystem = Convert.ToInt32(m_aasPCSystems[nID - 1][0]);
		List<int> anSystems = m_kPCGame.Platforms[(int)m_ePCPlatform];

		if (anSystems.Contains(nSystem))
			anSystems.Remove(nSystem);
		else
			anSystems.Add(nSystem);

		akTglPCSystems[nID - 1].isOn = anSystems.Contains(nSystem);
		showPC_Settings();
	}

	public void selectPC_Languages(int nID)
	{
		if (nID >= 1 && nID <= 5)
			m_kPCGame.Languages = nID;
		showPC_Settings();
	}

	public void selectPC_Resolution(int nID)
	{
		if (nID >= 1 && nID <= Resolutions.High)
			m_kPCGame.Resolution = nID;
		showPC_Settings();
	}

	public void selectPC_Budget(int nID)
	{
		if (nID >= (int)Budget.Low && nID <= (int)Budget.High)
			m_kPCGame.Budget = (Budget)nID;
		showPC_Settings();
	}

	// the age rating: 0, 6, 12, 16 or 18
	public void selectPC_USK(int nID)
	{
		if (nID == 0 || nID == 6 || nID == 12 || nID == 16 || nID == 18)
			m_kPCGame.USK = nID;
		showPC_Settings();
	}

	// the days of the beta phase
	public void selectPC_Betaphase(int nID)
	{
		if (nID >= 0)
			m_kPCGame.BetaTest = nID;
		showPC_Settings();
	}

	public void initializePC_ProjectOverview()
	{
		m_anPCStaff = new int[3];
		showPC_ProjectOverview();
	}

	// nValue more (or less) planned employees of a kind: 0 programmers, 1 graphic artists, 2 sound designers
	public void checkPC_ProjectOverview(int nEmployeeType, int nValue)
	{
		m_anPCStaff[nEmployeeType] = Mathf.Max(m_anPCStaff[nEmployeeType] + nValue, pcMinimumStaff()[nEmployeeType]);
		showPC_ProjectOverview();
	}

	public bool finishPC_Game()
	{
		int nSystems = 0;
		foreach (List<int> anSystems in m_kPCGame.Platforms.Values)
			nSystems += anSystems.Count;

		if (nSystems == 0)
		{
			pcNote("Please choose at least one system!");
			return false;
		}

		planPC_Product(m_kPCGame);
		GameData.Instance.Games.Add(m_kPCGame);
		m_kPCGame = null;
		return true;
	}

	public bool finishPC_Engine()
	{
		string sName = kInputPCEngineName.text.Trim();

		if (sName == string.Empty || pcNameTaken(sName) || !checkPC_Technology())
			return false;

		m_kPCEngine.Name = sName;
		m_kPCEngine.Desc = GameData.Instance.CompanyName;
		m_kPCEngine.SelfDevelopment = true;
		planPC_Product(m_kPCEngine);
		GameData.Instance.Engines.Add(m_kPCEngine);
		m_kPCEngine = null;
		m_bPCEngine = false;
		return true;
	}

	public bool finishPC_AddOn()
	{
		AddOn kAddOn = new AddOn(m_kPCGame.Name);
		kAddOn.BaseGame = m_kPCBaseGame;
		kAddOn.Stars = m_kPCGame.Stars;
		GameData.Instance.AddOns.Add(kAddOn);
		m_kPCBaseGame.AddOnCount++;

		planPC_Product(m_kPCGame);
		GameData.Instance.Games.Add(m_kPCGame);
		m_kPCGame = null;
		return true;
	}

	// the products with their state, score and bugs: nID 1 boxes, 2 games, 3 engines
	public void initializePC_Stats(int nID)
	{
		deinitializePC_Stats();
		m_nPCStatsPage = nID;

		Action<string> kSelect = (string arg) => { m_kPCStatsList.setActive(arg); };
		Action<string> kPatch = (string arg) => { onPC_Patch(arg); };

		if (nID == 1)
			m_kPCStatsList = new GameScrollList(GameData.Instance.Boxes, kPCStatsListParent, kSelect, kPatch);
		else if (nID == 2)
			m_kPCStatsList = new GameScrollList(GameData.Instance.Games, kPCStatsListParent, kSelect, kPatch);
		else if (nID == 3)
			m_kPCStatsList = new GameScrollList(GameData.Instance.Engines, kPCStatsListParent, kSelect, kPatch);
	}

	public void deinitializePC_Stats()
	{
		if (m_kPCStatsList != null)
			m_kPCStatsList.clear();

		m_kPCStatsList = null;
	}

	// the player said yes to the patch of the picked game or box
	public void patchGame()
	{
		if (m_kPCPatchGame != null)
			m_kPCPatchGame.patch();
		else if (m_kPCPatchBox != null)
			m_kPCPatchBox.patch();

		m_kPCPatchGame = null;
		m_kPCPatchBox = null;

		if (GetComponent<Office>().kPanelPC_Stats.activeSelf)
			initializePC_Stats(m_nPCStatsPage);
	}

	// "row-type" of the stats list: 0 box, 1 game
	private void onPC_Patch(string sProduct)
	{
		int nRow = Convert.ToInt32(sProduct.Split('-')[0]);
		int nType = Convert.ToInt32(sProduct.Split('-')[1]);

		m_kPCPatchBox = nType == 0 ? GameData.Instance.Boxes[nRow] : null;
		m_kPCPatchGame = nType == 1 ? GameData.Instance.Games[nRow] : null;
		showPopUp(EmployeePopUpState.Patch, null);
	}

	// an add-on: the base game's settings and technologies, new skills
	private Game newPC_AddOn(Game kBase)
	{
		Game kAddOn = new Game(kBase.Name + " " + Texts.Office("Add-on") + " " + (kBase.AddOnCount + 1));
		kAddOn.Predecessor = kBase;
		kAddOn.Genre = kBase.Genre;
		kAddOn.License = kBase.License;
		kAddOn.Engine = kBase.Engine;
		kAddOn.Technologies = new List<NewTechnology>(kBase.Technologies);
		foreach (KeyValuePair<int, List<int>> kPlatform in kBase.Platforms)
			kAddOn.Platforms[kPlatform.Key] = new List<int>(kPlatform.Value);
		kAddOn.Languages = kBase.Languages;
		kAddOn.Resolution = kBase.Resolution;
		kAddOn.Budget = kBase.Budget;
		kAddOn.USK = kBase.USK;
		return kAddOn;
	}

	// the planned staff goes with the product into the developer office's project list
	private void planPC_Product(Product kProduct)
	{
		int[] anMinimum = pcMinimumStaff();

		kProduct.MinProgrammer = anMinimum[0];
		kProduct.MinGraphicArtists = anMinimum[1];
		kProduct.MinSoundDesigner = anMinimum[2];
		kProduct.MaxProgrammer = m_anPCStaff[0];
		kProduct.MaxGraphicArtists = m_anPCStaff[1];
		kProduct.MaxSoundDesigner = m_anPCStaff[2];
		kProduct.State = State.Planned;
	}

	private Product pcProduct()
	{
		return m_bPCEngine ? (Product)m_kPCEngine : m_kPCGame;
	}

	// the owned technologies and features of the shown type, and those of the game's engine
	private List<NewTechnology> pcTechnologies()
	{
		List<NewTechnology> akTechnologies = GameData.Instance.Researched.FindAll(o => o.Own);

		if (!m_bPCEngine)
			akTechnologies.AddRange(m_kPCGame.Engine.Technologies.FindAll(o => !akTechnologies.Exists(p => p.ID == o.ID)));

		return akTechnologies.FindAll(o => o.TechnologyType == m_ePCTechnology);
	}

	// a feature's id is "technology+feature"
	private string pcName(NewTechnology kTech)
	{
		return Tools.findGameObject<GameManager>("GameManager").Technology.getTechnologyNameByID(kTech.ID.Split('+')[kTech.ID.Split('+').Length - 1]);
	}

	private void onPC_Engine(int nEngine)
	{
		m_kPCGame.Engine = nEngine > 0 ? m_akPCEngines[nEngine - 1] : new Engine(string.Empty);
		m_kPCGame.Technologies.Clear();
		initializePC_Technologies(m_ePCTechnology);
		showPC_ProjectOverview();
	}

	// a technology is chosen or dropped (with its features)
	private void onPC_Technology(string sTechnology)
	{
		NewTechnology kTech = pcTechnologies().Find(o => !o.IsFeature && pcName(o) == sTechnology);

		if (kTech == null)
			return;

		if (pcProduct().Technologies.Contains(kTech))
			pcProduct().Technologies.RemoveAll(o => o == kTech || o.ID.Split('+')[0] == kTech.ID);
		else
			pcProduct().Technologies.Add(kTech);

		initializePC_Technologies(m_ePCTechnology);
		showPC_ProjectOverview();
	}

	private void onPC_Feature(string sFeature)
	{
		if (m_bPCSettingFeatures)
			return;

		NewTechnology kFeature = pcTechnologies().Find(o => o.IsFeature && pcName(o) == sFeature && pcProduct().Technologies.Exists(p => p.ID == o.ID.Split('+')[0]));

		if (kFeature == null)
			return;

		if (!pcProduct().Technologies.Remove(kFeature))
			pcProduct().Technologies.Add(kFeature);

		showPC_Included();
		showPC_ProjectOverview();
	}

	private void showPC_Included()
	{
		if (m_kPCIncludedList != null)
			m_kPCIncludedList.clear();

		m_kPCIncludedList = null;
		List<string> asIncluded = pcProduct().Technologies.ConvertAll(o => pcName(o));

		if (asIncluded.Count != 0)
		{
			m_kPCIncludedList = new IncludeFeaturesScrollList(asIncluded[0], kPCIncludedListParent);
			m_kPCIncludedList.add(asIncluded.GetRange(1, asIncluded.Count - 1));
		}
	}

	private void showPC_Skills()
	{
		for (int i = 0; i < akLbPCSkills.Length && i < m_kPCGame.Stars.Length; i++)
			akLbPCSkills[i].text = Texts.Office(((Skills)(i + 1)).ToString()) + ": " + m_kPCGame.Stars[i];

		kLbPCSkillPoints.text = Texts.Office("Skill points") + ": " + pcSkillPointsLeft();
	}

	private int pcSkillPointsLeft()
	{
		int nPoints = GameData.Instance.Difficulty == Difficulty.Hard ? Defines.GameSettings.HardAvailableGameSkillPoints : Defines.GameSettings.EasyAvailableGameSkillPoints;

		foreach (int nStars in m_kPCGame.Stars)
			nPoints -= nStars;

		return nPoints;
	}

	private void showPC_Settings()
	{
		string sSystems = string.Empty;

		foreach (KeyValuePair<int, List<int>> kPlatform in m_kPCGame.Platforms)
			foreach (int nSystem in kPlatform.Value)
				sSystems += (sSystems == string.Empty ? string.Empty : ", ") + pcPlatformData((ProductPlatform)kPlatform.Key).getName(nSystem);

		akLbPCSettings[0].text = Texts.Misc("141") + ": " + sSystems;
		akLbPCSettings[1].text = Texts.Office("Languages") + ": " + m_kPCGame.Languages;
		akLbPCSettings[2].text = Texts.Office("Resolution") + ": " + m_kPCGame.Resolution;
		akLbPCSettings[3].text = Texts.Office("Budget") + ": " + Texts.Office(m_kPCGame.Budget.ToString());
		akLbPCSettings[4].text = Texts.Office("Age rating") + ": " + m_kPCGame.USK;
		akLbPCSettings[5].text = Texts.Misc("69") + ": " + m_kPCGame.BetaTest + " " + Texts.Office("days");
		showPC_ProjectOverview();
	}

	// the staff a project needs at least: programmers always, graphic artists and sound designers for a share of its technologies
	private int[] pcMinimumStaff()
	{
		int[] anMinimum = new int[] { 1, 0, 0 };

		foreach (NewTechnology kTech in pcProduct().Technologies)
		{
			if (kTech.ShareGraphic > 0)
				anMinimum[1] = 1;
			if (kTech.ShareSound > 0)
				anMinimum[2] = 1;
		}

		return anMinimum;
	}

	// the planned staff and the days of development ProjectTime estimates with it
	private void showPC_ProjectOverview()
	{
		if (m_anPCStaff == null || pcProduct() == null)
			return;

		int[] anMinimum = pcMinimumStaff();
		float fDays;

		for (int i = 0; i < m_anPCStaff.Length; i++)
			m_anPCStaff[i] = Mathf.Max(m_anPCStaff[i], anMinimum[i]);

		if (m_bPCEngine)
		{
			fDays = ProjectTime.calculate_ProductionDaysPlanning(new int[0], m_kPCEngine.Technologies, Budget.None, 0, 0, anMinimum, m_anPCStaff);
		}
		else
		{
			int nSystems = 0;
			foreach (List<int> anSystems in m_kPCGame.Platforms.Values)
				nSystems += anSystems.Count;

			fDays = ProjectTime.calculate_ProductionDaysPlanning(m_kPCGame.Stars, m_kPCGame.Technologies, m_kPCGame.Budget, m_kPCGame.Resolution, m_kPCGame.Languages,
				anMinimum, m_anPCStaff, true, nSystems, m_kPCGame.Engine.Name != string.Empty) + m_kPCGame.BetaTest;
		}

		akLbPCStaff[0].text = Texts.DeveloperOffice("Programmer") + ": " + m_anPCStaff[0];
		akLbPCStaff[1].text = Texts.DeveloperOffice("Graphic artist") + ": " + m_anPCStaff[1];
		akLbPCStaff[2].text = Texts.DeveloperOffice("Sound designer") + ": " + m_anPCStaff[2];
		kLbPCDays.text = Texts.Misc("122") + ": " + (int)fDays + " " + Texts.Office("days");
	}

	private PlatformData pcPlatformData(ProductPlatform ePlatform)
	{
		GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

		switch (ePlatform)
		{
			case ProductPlatform.PC: return kGameManager.Pc;
			case ProductPlatform.Console: return kGameManager.Console;
			case ProductPlatform.Handheld: return kGameManager.HandHeld;
			case ProductPlatform.Smartphone: return kGameManager.Smartphone;
			case ProductPlatform.Browser: return kGameManager.BrowserPlatform;
			case ProductPlatform.Arcade: return kGameManager.Arcade;
			default: return null;
		}
	}

	// the value of "year:value,..." for this year
	private static int pcPopularity(string sPopularity)
	{
		int nValue = 0;

		foreach (string sEntry in sPopularity.Split(','))
		{
			if (sEntry.Contains(":") && Timeline.Instance.Year >= Convert.ToInt32(sEntry.Split(':')[0]))
				nValue = Convert.ToInt32(sEntry.Split(':')[1]);
		}

		return nValue;
	}

	// the developer office and the employees find a project by its name
	private bool pcNameTaken(string sName)
	{
		if (GameData.Instance.Games.Exists(o => o.Name == sName) || GameData.Instance.Engines.Exists(o => o.Name == sName))
		{
			pcNote("This name is already taken!");
			return true;
		}

		return false;
	}

	private void pcNote(string sText)
	{
		Tools.findGameObject<GameManager>("GameManager").Hud.showNote(Texts.Office(sText));
	}

	#endregion
}
