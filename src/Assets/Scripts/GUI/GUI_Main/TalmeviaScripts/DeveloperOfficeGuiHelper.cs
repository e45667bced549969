/*
 * Drives the developer office screen in Unity. Start lays out the room once from GameData and
 * Timeline (office size, staff count, era), and the label and employee methods fill the info panel
 * on demand. The server section shares one set of fields across its methods: initializeServer(nID)
 * picks the shop (0), server (1) or publisher (2) sub-panel, clears the selected game, contract
 * and price, relabels controls, refreshes the progress bars and rebuilds the scroll list. Clicking
 * a list entry goes through a callback to the matching showDetails method, which sets
 * m_kActiveGame or m_kActiveContract. changePrice, release, remove, changeScrollList and
 * updateSoftware then act on that state; release, remove and changeScrollList rebuild the panel
 * through initializeServer, and updateSoftware redraws the bars. initializeServer must run before
 * any detail or action method, since they use the scroll list it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System;
using Talmevia.uGUI;

/// <summary>
/// Developer Office Gui Helper
/// 
/// This class is used to call these function from the animator or the button menus.
/// </summary>
public class DeveloperOfficeGuiHelper : MonoBehaviour {

    /// <summary>
    /// Start keeps only one of the small and large canvas and workstation pairs active, chosen by
    /// GameData.Instance.LargeOffice.
    /// </summary>
    public GameObject kGoSmallOfficeCanvas;             // Controls the small office canvases
    public GameObject kGoLargeOfficeCanvas;             // Controls the large office canvases
    public GameObject kGoSmallOfficeWorkstations;       // Controls the small office workstations
    public GameObject kGoLargeOfficeWorkstations;       // Controls the large office workstations
    public Image m_kImgRestroomDoor1;                   // Controls the restroom door 1 image activity (false when 2000 or higher)
    public Image m_kImgRestroomDoor2;                   // Controls the restroom door 2 image activity (false when 2000 or higher)
    public Image m_kImgWorkstation1;                    // Controls the workstation 1 image
    public Image m_kImgWorkstation2;                    // Controls the workstation 2 image activity (false when less then 15 staff)
    public Image m_kImgWorkstation3;                    // Controls the workstation 3 image activity (false when less then 30 staff)
    public GameObject m_kGoWorkstation1;                // Controls the workstation1Content
    public GameObject m_kGoWorkstation2;                // Controls the worksation2Content
    public GameObject m_kGoWorkstation3;                // Controls the workstation3Content
    /// <summary>
    /// Start hides all four era arrays and then shows just one, chosen by Timeline.Instance.Year:
    /// 2005 and later, 2000 to 2004, 1995 to 1999, or anything earlier for the 1980 set.
    /// </summary>
    public GameObject[] kObjects1980;                   // (Array of) Objects to display in 1980 offices
    public GameObject[] kObjects1995;                   // (Array of) Objects to display in 1995 offices
    public GameObject[] kObjects2000;                   // (Array of) Objects to display in 2000 offices
    public GameObject[] kObjects2005;                   // (Array of) Objects to display in 2005 offices

    [Header("Server")]                        
    public Text       m_kYearText;                      // The year text ("2000")
    /// <summary>
    /// Needs at least four elements, because initTextLabels writes indices 0 to 3.
    /// </summary>
    public Text[]     m_akEmployeeInfoTexts;            // (Array of) 0 -> "Quality",  1 -> "Speed", 2 -> "Satisfaction", 3 -> Status
    public Text       m_kEmployeeStateText;             // The employee state text
    /// <summary>
    /// addEmployeeProperties and resetEmployeeData write indices 0 to 4 of both star arrays, so
    /// each array needs at least five images.
    /// </summary>
    public Image[]    m_akQualityImages;                // (Array of) Images of yellow or gray stars to display the employee quality (max of 5 possible)
    public Image[]    m_akSpeedImages;                  // (Array of) Images of yellow or gray stars to display the employee speed (max of 5 possible)
    public Image      m_kHappiness;                     // The fill image to display the employee happiness amount (goes from 0 to 100%)
    public Text       m_kEmployeesInProjectButtonText;  // The "in the project" text for the employees of a project
    public Text       m_kAssignToProjectButtonText;     // The "assign to the project" text for the free employees
    public Text       m_kFreeEmployeesButtonText;       // The text for all free employees
    public Text       m_kProgrammerButtonText;          // The text for all programmers
    public Text       m_kGraphicArtistsButtonText;      // The text for all graphic artists
    public Text       m_kSoundDesignerButtonText;       // The text for all sound designers
    public Text       m_kStartProjectText;              // The text for "start project"
    public Text       m_kDeleteProjectText;             // The text for "delete project"
    public Text       m_kCrunchtimeText;                // The text for "crunchtime"
    public Text       m_kProgrammerText;                // The text for "programmer"
    public Text       m_kGraphicArtistText;             // The text for "graphic artist"
    public Text       m_kSoundDesignerText;             // The text for "sound designer"
    public Text       m_kProgrammerInt;                 // The text for programmer int
    public Text       m_kGraphicArtistInt;              // The text for graphic artist int
    public Text       m_kSoundDesignerInt;              // The text for sound designer int
    public Text       m_kTotalCost;                     // The text for total cost of a project
    public Toggle[]   m_kTglsServerMain;                // (Array of) 0 -> Shop, 1 -> Server, 2 -> Online Publisher
    public Text       m_kTglLbServerOnlineshop;         // Online shop text
    public Text       m_kTglLbServerServer;             // Server text
    public Text       m_kTglLbServerOnlinePublisher;    // Online publisher text
    public Text       m_kLbServerScrollListHeader;      // Server scroll list header text ("Games", "Browsergames / smartphone apps" or "Contracts")
    public Transform  m_kServerScrollListParent;        // The server scroll list parent
    /// <summary>
    /// Recreated on each initializeScrollList call; the detail methods highlight the clicked entry
    /// through its setActive.
    /// </summary>
    public TechScrollList m_kServerScrollList;          // The server scroll list  
    public Text       m_kLbServerDetailHeader;          // Server detail header text 
    public Text       m_kLbServerDetailDesc;            // Server detail description text
    public Text       m_kLbServerDetailPriceContent;    // Price content text
    public Button     m_kBtnServerScrollList1;          // Button of the server scroll list
    public Button     m_kBtnServerScrollList2;          // Button of the server scroll list
    public Button     m_kBtnServerUpdateAntiVirus;      // Button to update the antivirus program
    public Button     m_kBtnServerUpdateActuality;      // Button to update the online shop/server
    public Button     m_kBtnServerDetailPricePlus1;     // Button for price + 1 (Online shop/server)
    public Button     m_kBtnServerDetailPriceMinus1;    // Button for price - 1 (Online shop/server)
    public Button     m_kBtnServerDetailPricePlus2;     // Button for price + 1 (Online publisher)
    public Button     m_kBtnServerDetailPriceMinus2;    // Button for price - 1 (Online publisher)
    public Toggle     m_kTglServerDetailShippingOption1;// Shipping option
    public Toggle     m_kTglServerDetailShippingOption2;// Shipping option
    public Text       m_kLbServerActualityHeader;       // Actuality header text for the progress bars
    public Image      m_kImgServerActualityProgress;    // Actuality progress bar
    public Text       m_kLbServerAntiVirusHeader;       // Antivirus header text for the progress bars
    public Image      m_kImgServerAntiVirusProgress;    // Antivirus progress bar
    public GameObject m_kGoServerActuality;             // Gameobject of the server actuality (ParentActuality)
    /// <summary>
    /// Filled by initializeComboBox. For an unused contract its items are added in the same order
    /// as m_akServerGames, so SelectedIndex can index that list in changePrice and release.
    /// </summary>
    public ComboBox   m_kCbxServerGames;                // Combo box of the online publisher spec panel

    /// <summary>
    /// Looked up by name in Start. It is used for HUD notes and, in release(), for smartphone
    /// platform names.
    /// </summary>
    private GameManager m_kGameManager;                 // Game manager instance
    /// <summary>
    /// Holds the games behind the current scroll list or, once a publisher contract is chosen, the
    /// combo box candidates. initializeComboBox clears and refills it, so its entries then follow
    /// the combo box order.
    /// </summary>
    private List<Game> m_akServerGames;                 // A list to save the online shop and the server games
    private List<Contract> m_akServerContracts;         // A list to save the online publisher contracts
    /// <summary>
    /// Flipped by changeScrollList and forced to false when panel 2 opens or a contract is shown.
    /// When true, the list filters pick already published copies and release() removes instead of
    /// publishing.
    /// </summary>
    private bool m_bShowReleased;                       // Defines, if the released or the unreleased games should be shown in the list
    /// <summary>
    /// Is -1 until initializeServer runs; 0 is the shop, 1 the server and 2 the publisher. Most
    /// server methods branch on it.
    /// </summary>
    private int m_nActiveSubPanel;                      // ID for the shop/server/publisher panel
    private Game m_kActiveGame;                         // The current selected game
    private Contract m_kActiveContract;                 // The current selected contract
    /// <summary>
    /// Reset to 0 by initializeServer. Apart from that reset, only changePrice changes it, and
    /// release() copies it into the new game's Price.
    /// </summary>
    private int m_nPrice;                               // The price for the server/publisher panel

	/// <summary>
    /// Start this instance.
    /// </summary>
    public void Start() {
        // Resets the selection state and lays out the office once. Workstations 2 and 3 are hidden
        // before the staff check may show them again, and the era objects follow the same
        // hide-then-show pattern.
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");

        m_bShowReleased = false;
        m_nActiveSubPanel = -1;
        m_akServerGames = new List<Game>();
        m_akServerContracts = new List<Contract>();
        m_nPrice = 0;

        m_kImgWorkstation2.gameObject.SetActive(false);
        m_kImgWorkstation3.gameObject.SetActive(false);
        m_kGoWorkstation2.SetActive(false);
        m_kGoWorkstation3.SetActive(false);

        if (GameData.Instance.LargeOffice) {
            kGoLargeOfficeCanvas.SetActive(true);
            kGoLargeOfficeWorkstations.SetActive(true);

            kGoSmallOfficeCanvas.SetActive(false);
            kGoSmallOfficeWorkstations.SetActive(false);
        }
        else {
            kGoLargeOfficeCanvas.SetActive(false);
            kGoLargeOfficeWorkstations.SetActive(false);

            kGoSmallOfficeCanvas.SetActive(true);
            kGoSmallOfficeWorkstations.SetActive(true);
        }

        // Staff is the sum of programmers, graphic artists and sound designers. A staff of 30 or
        // more shows workstations 2 and 3, 15 to 29 shows only workstation 2, and below 15 both
        // stay hidden. Example: 10 + 4 + 2 = 16 shows workstation 2 only.
        if (GameData.Instance.Programmers.Count + GameData.Instance.GraphicArtists.Count + GameData.Instance.SoundDesigner.Count >= 30) {
            m_kImgWorkstation2.gameObject.SetActive(true);
            m_kImgWorkstation3.gameObject.SetActive(true);
            m_kGoWorkstation2.SetActive(true);
            m_kGoWorkstation3.SetActive(true);
        }
        else if (GameData.Instance.Programmers.Count + GameData.Instance.GraphicArtists.Count + GameData.Instance.SoundDesigner.Count >= 15) {
            m_kImgWorkstation2.gameObject.SetActive(true);
            m_kGoWorkstation2.SetActive(true);
        }

        // Clearing every era first means only the year branch below decides which set is visible.
        foreach (GameObject kGo in kObjects1980)
            kGo.SetActive(false);
        foreach (GameObject kGo in kObjects1995)
            kGo.SetActive(false);
        foreach (GameObject kGo in kObjects2000)
            kGo.SetActive(false);
        foreach (GameObject kGo in kObjects2005)
            kGo.SetActive(false);

        // The doors are shown by default and hidden again in the 2000 and 2005 branches.
        m_kImgRestroomDoor1.gameObject.SetActive(true);
        m_kImgRestroomDoor2.gameObject.SetActive(true);

        // Eras are checked from newest down, so the first threshold met wins. Year 1997 fails 2005
        // and 2000, passes 1995, and shows kObjects1995 with the doors still visible.
        if (Timeline.Instance.Year >= 2005) {
            foreach (GameObject kGo in kObjects2005)
                kGo.SetActive(true);

            m_kImgRestroomDoor1.gameObject.SetActive(false);
            m_kImgRestroomDoor2.gameObject.SetActive(false);
        }
        else if (Timeline.Instance.Year >= 2000) {
            foreach (GameObject kGo in kObjects2000)
                kGo.SetActive(true);
            m_kImgRestroomDoor1.gameObject.SetActive(false);
            m_kImgRestroomDoor2.gameObject.SetActive(false);
        }
        else if (Timeline.Instance.Year >= 1995) {
            foreach (GameObject kGo in kObjects1995)
                kGo.SetActive(true);
        }
        else {
            foreach (GameObject kGo in kObjects1980)
                kGo.SetActive(true);
        }
    }

    /// <summary>
    /// Function to initialize text labels (localized) in the office.
    /// </summary>
    public void initTextLabels() {
        // Fills the static labels through the DeveloperOffice text lookup. The state text is
        // blanked and the year is read from Timeline at call time.
        m_akEmployeeInfoTexts[0].text = Texts.DeveloperOffice("Quality");
        m_akEmployeeInfoTexts[1].text = Texts.DeveloperOffice("Speed");
        m_akEmployeeInfoTexts[2].text = Texts.DeveloperOffice("Satisfaction");
        m_akEmployeeInfoTexts[3].text = Texts.DeveloperOffice("Status");
        m_kEmployeeStateText.text = string.Empty;
        m_kYearText.text = Timeline.Instance.Year.ToString();

        m_kEmployeesInProjectButtonText.text = Texts.DeveloperOffice("In the project");
        m_kAssignToProjectButtonText.text = Texts.DeveloperOffice("Assign to the project");
        m_kFreeEmployeesButtonText.text = Texts.DeveloperOffice("Without a project");
        m_kProgrammerButtonText.text = Texts.DeveloperOffice("Programmer");
        m_kGraphicArtistsButtonText.text = Texts.DeveloperOffice("Graphic artist");
        m_kSoundDesignerButtonText.text = Texts.DeveloperOffice("Sound designer");

        m_kStartProjectText.text = Texts.DeveloperOffice("Start project");
        m_kDeleteProjectText.text = Texts.DeveloperOffice("Delete project");
        m_kCrunchtimeText.text = Texts.DeveloperOffice("Crunchtime");

        m_kProgrammerText.text = Texts.DeveloperOffice("Programmer");
        m_kGraphicArtistText.text = Texts.DeveloperOffice("Graphic artist");
        m_kSoundDesignerText.text = Texts.DeveloperOffice("Sound designer");

        // The three counts show a placeholder until other code writes real values.
        m_kProgrammerInt.text = "-  /  -";
        m_kGraphicArtistInt.text = "-  /  -";
        m_kSoundDesignerInt.text = "-  /  -";
    }

    /// <summary>
    /// Function to add the employee properties (quality, speed, happiness, status)
    /// </summary>
    /// <param name="kEmployee"></param> The hired employee
    public void addEmployeeProperties(Employee kEmployee) {
        // Star i turns gold when the value is greater than i. A Quality of 3 lights stars 0, 1 and
        // 2 and leaves 3 and 4 grey; values of 5 or more light all five.
        for (int i = 0; i < 5; ++i) {
            Sprite kSprQuality = kEmployee.Quality > i ? Tools.loadRessource<Sprite>("Textures/Employees/star_gold") : Tools.loadRessource<Sprite>("Textures/Employees/star_grey");
            m_akQualityImages[i].sprite = kSprQuality;

            Sprite kSprSpeed = kEmployee.Speed > i ? Tools.loadRessource<Sprite>("Textures/Employees/star_gold") : Tools.loadRessource<Sprite>("Textures/Employees/star_grey");
            m_akSpeedImages[i].sprite = kSprSpeed;
        }
        // Happiness is used as the fill fraction exactly as stored, with no scaling.
        m_kHappiness.fillAmount = kEmployee.Happiness;
        m_kEmployeeStateText.text = kEmployee.AssignedProject;
    }

    /// <summary>
    /// Function to reset the employee data
    /// </summary>
    public void resetEmployeeData() {
        // Returns the panel to its empty look: all ten stars grey, no happiness fill and no status
        // text.
        for (int i = 0; i < 5; ++i) {
            Sprite kSprGrey = Tools.loadRessource<Sprite>("Textures/Employees/star_grey");
            m_akQualityImages[i].sprite = kSprGrey;
            m_akSpeedImages[i].sprite = kSprGrey;
        } 
        m_kHappiness.fillAmount = 0f;
        m_kEmployeeStateText.text = string.Empty;
    }

    /// <summary>
    /// Function to set the year in the office
    /// </summary>
    /// <param name="nYear"></param> The specified year
    public void year(int nYear) {
        // Only the label changes; Timeline itself is not touched.
        m_kYearText.text = nYear.ToString();
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public void Update () {
	
	}

    /// <summary>
    /// Function for initializing the developer server
    /// </summary>
    /// <param name="nID"></param>
    public void initializeServer(int nID) {
        // Rebuilds one server sub-panel from scratch. Selection and price are cleared first, so no
        // game or contract from the previous panel carries into the new one.
        m_nActiveSubPanel = nID;
        m_kActiveContract = null;
        m_kActiveGame = null;
        m_nPrice = 0;

        // The publisher panel has no released/unreleased switch, so it always opens in unreleased
        // mode.
        if (nID == 2) {
            m_bShowReleased = false;
        }

        // The combo box is emptied and locked in released mode. Any exception from these calls is
        // caught and ignored, so the rest of the setup still runs.
        try {
            if (m_kCbxServerGames != null) {
                m_kCbxServerGames.ClearItems();
            }
            m_kCbxServerGames.Interactable = !m_bShowReleased;
        }
        catch {

        }

        m_kTglLbServerOnlineshop.text = Texts.DeveloperOffice("Online shop");
        m_kTglLbServerServer.text = Texts.DeveloperOffice("Server");
        m_kTglLbServerOnlinePublisher.text = Texts.DeveloperOffice("Online publisher");

        m_kLbServerDetailHeader.text = string.Empty;
        m_kLbServerDetailDesc.text = string.Empty;
        // The price display starts at zero, matching m_nPrice.
        m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber("0.00", 2, false);

        // Every optional control is shown here, and the switch below hides whatever a panel does
        // not use.
        m_kBtnServerUpdateAntiVirus.gameObject.SetActive(true);
        m_kBtnServerUpdateActuality.gameObject.SetActive(true);
        m_kGoServerActuality.SetActive(true);
        m_kBtnServerScrollList2.gameObject.SetActive(true);

        string sReleased = string.Empty;

        // Released mode prefixes the list header for panels 0 and 1 and relabels the two list
        // buttons. Panel 2 never reaches this branch, since the flag was cleared above.
        if (m_bShowReleased == true) {
            sReleased = Texts.Misc("194") + " ";
            m_kBtnServerScrollList2.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Unreleased games");
            m_kBtnServerScrollList1.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Cancel");
        }
        else {
            m_kBtnServerScrollList2.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Released games");
            m_kBtnServerScrollList1.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Release");
        }
        m_kBtnServerUpdateAntiVirus.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Update antivirus program");

        m_kBtnServerDetailPricePlus1.interactable = true;
        m_kBtnServerDetailPriceMinus1.interactable = true;
        m_kBtnServerDetailPricePlus2.interactable = true;
        m_kBtnServerDetailPriceMinus2.interactable = true;

        m_kLbServerAntiVirusHeader.text = Texts.DeveloperOffice("Antivirus program");

        // The shop hides the antivirus button and the server keeps everything. The publisher hides
        // both update buttons, the up-to-dateness group and the list-switch button.
        switch (m_nActiveSubPanel) {
            case 0: // Online shop
                m_kLbServerScrollListHeader.text = sReleased + Texts.DeveloperOffice("Games");
                m_kBtnServerUpdateActuality.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Update online shop");
                m_kLbServerActualityHeader.text = Texts.DeveloperOffice("Online shop up-to-dateness");
                m_kBtnServerUpdateAntiVirus.gameObject.SetActive(false);
                break;
            case 1: // Server
                m_kLbServerScrollListHeader.text = sReleased + Texts.DeveloperOffice("Browsergames / smartphone apps");
                m_kBtnServerUpdateActuality.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Update server");
                m_kLbServerActualityHeader.text = Texts.DeveloperOffice("Server up-to-dateness");
                break;
            case 2: // Online publisher
                m_kLbServerDetailHeader.text = string.Empty;
                m_kLbServerDetailDesc.text = string.Empty;
                m_kLbServerScrollListHeader.text = Texts.DeveloperOffice("Contracts");
                m_kBtnServerUpdateAntiVirus.gameObject.SetActive(false);
                m_kBtnServerUpdateActuality.gameObject.SetActive(false);
                m_kGoServerActuality.SetActive(false);
                m_kBtnServerScrollList2.gameObject.SetActive(false);
                break;
            default:
                break;
        }

        // The scroll list is rebuilt last; when it has entries, it schedules selection of the
        // first one.
        initializeProgressBars();
        initializeScrollList();
    }

    /// <summary>
    /// Function for de-initializing the server
    /// </summary>
    public void deinitializeServer() {
        // Only turns element 0 of the main toggles on, which is the online shop per the field
        // mapping.
        m_kTglsServerMain[0].isOn = true;
    }

    /// <summary>
    /// Function to initialize the scroll list with entries.
    /// </summary>
    private void initializeScrollList() {
        // Clears the old list and both backing lists before refilling them for the active panel,
        // so the list entries and m_akServerGames or m_akServerContracts stay in step.
        if (m_kServerScrollList != null) {
            m_kServerScrollList.clear();
        }
        if (m_akServerGames != null) {
            m_akServerGames.Clear();
        }
        if (m_akServerContracts != null) {
            m_akServerContracts.Clear();
        }	

        List<string> akScrollListEntries = new List<string>();
        Action<string> kAction = null;

        // Each case also sets kAction, the click callback that passes a clicked entry name to that
        // panel's detail method. With any other panel ID, the list is built empty with a null
        // callback.
        switch (m_nActiveSubPanel) {
            case 0: // Online shop
                kAction = new Action<string>(arg => { showDetailsOnlineshop(arg); });
                foreach (Game kGame in GameData.Instance.Games) {
                    bool bContained = false;
                    if (!m_bShowReleased) {
                        // The unreleased shop list takes released games whose PC platform list
                        // contains 1. It drops any whose name already appears on a game in
                        // State.Online, because release() adds such an Online copy and leaves the
                        // original Released. The inner loop scans every game for each candidate.
                        if (kGame.State == State.Released && kGame.Platforms.ContainsKey((int)Platforms.PC) && kGame.Platforms[(int)Platforms.PC].Contains(1)) {
                            foreach (Game kGame2 in GameData.Instance.Games) {
                                if (kGame2.State == State.Online && kGame2.Name == kGame.Name) {
                                    bContained = true;
                                }
                            }
                            if (!bContained) {
                                m_akServerGames.Add(kGame);
                                akScrollListEntries.Add(kGame.Name);
                            }
                        }
                    }
                    else {
                        // The released shop list takes Online copies with that PC entry whose
                        // publisher contract name ends in 'o'. release() names shop contracts
                        // "<company> <name> o", while publisher releases keep the chosen
                        // contract's name.
                        if (kGame.State == State.Online && kGame.Platforms.ContainsKey((int)Platforms.PC) && kGame.Publisher.sContractName.Last() == 'o' && kGame.Platforms[(int)Platforms.PC].Contains(1)) {
                            m_akServerGames.Add(kGame);
                            akScrollListEntries.Add(kGame.Name);
                        }
                    }
                }
                break;
            case 1: // Server
                kAction = new Action<string>(arg => { showDetailsServer(arg); });
                foreach (Game kGame in GameData.Instance.Games) {
                    bool bContained = false;
                    if (!m_bShowReleased) {
                        if (kGame.State == State.Released) {
                            // Server candidates need a non-empty Mobile or Browser platform list.
                            // A released game drops out once a MobileBrowser copy with the same
                            // name exists.
                            if ((kGame.Platforms.ContainsKey((int)Platforms.Mobile) && kGame.Platforms[(int)Platforms.Mobile].Count > 0) || (kGame.Platforms.ContainsKey((int)Platforms.Browser) && kGame.Platforms[(int)Platforms.Browser].Count > 0)) {
                                foreach (Game kGame2 in GameData.Instance.Games) {
                                    if (kGame2.State == State.MobileBrowser && kGame2.Name == kGame.Name) {
                                        bContained = true;
                                    }
                                }
                                if (!bContained) {
                                    m_akServerGames.Add(kGame);
                                    akScrollListEntries.Add(kGame.Name);
                                }
                            }
                        }
                    }
                    else {
                        if (kGame.State == State.MobileBrowser) {
                            if ((kGame.Platforms.ContainsKey((int)Platforms.Mobile) && kGame.Platforms[(int)Platforms.Mobile].Count > 0) || (kGame.Platforms.ContainsKey((int)Platforms.Browser) && kGame.Platforms[(int)Platforms.Browser].Count > 0)) {
                                m_akServerGames.Add(kGame);
                                akScrollListEntries.Add(kGame.Name);
                            }
                        }
                    }
                }
                break;
            case 2: // Online publisher
                kAction = new Action<string>(arg => { showDetailsOnlinePublisher(arg); });
                foreach (Contract kContract in GameData.Instance.Contracts) {
                    // Only signed, unused contracts of type Online are listed; release() marks a
                    // used contract and also removes it from GameData.
                    if (kContract.eType == ContractType.Online && kContract.bSigned && !kContract.bUsed) {
                        m_akServerContracts.Add(kContract);
                        akScrollListEntries.Add(kContract.sContractName);
                    }
                }
                break;
            default:
                break;
        }
        // Entries are plain names, so the detail lookups match by name; with duplicate names, the
        // last match in the backing list wins.
        m_kServerScrollList = new TechScrollList(akScrollListEntries, m_kServerScrollListParent, kAction, false, string.Empty);

        // With at least one entry, setFirstActive selects the first one after a delay.
        if (akScrollListEntries.Count > 0) {
            StartCoroutine(setFirstActive(akScrollListEntries[0]));
        }
    }

    /// <summary>
    /// Function to set the first entry of the scroll list active by simulating a button click after a short wait.
    /// </summary>
    /// <param name="sName"></param> The name of the game/contract to show the details
    /// <returns></returns>
    public IEnumerator setFirstActive(string sName) {
        // WaitForSeconds counts scaled game time. m_nActiveSubPanel is read after the wait, so the
        // panel active at that moment decides which detail method runs.
        yield return new WaitForSeconds(0.25f);
        switch (m_nActiveSubPanel) {
            case 0:
                showDetailsOnlineshop(sName);
                break;
            case 1:
                showDetailsServer(sName);
                break;
            case 2:
                showDetailsOnlinePublisher(sName);
                break;
        }
    }

    /// <summary>
    /// Function to initialize the combo box.
    /// </summary>
    private void initializeComboBox() {
        // Rebuilds the game picker for m_kActiveContract, which must be non-null;
        // showDetailsOnlinePublisher returns before calling this when no contract is selected.
        if (m_kCbxServerGames != null) {
            m_kCbxServerGames.ClearItems();
        }

        if (m_akServerGames != null) {
            m_akServerGames.Clear();
        }

        // A used contract shows only the game release() linked to it, matched by reference, and
        // the picker is locked. m_akServerGames stays empty in this branch.
        if (m_kActiveContract.bUsed) {
            foreach (Game kGame in GameData.Instance.Games) {
                if (m_kActiveContract.kGames == kGame) {
                    ComboBoxItem item = new ComboBoxItem(kGame.Name);
                    m_kCbxServerGames.AddItems(item);
                    m_kCbxServerGames.Interactable = false;
                    m_kLbServerDetailDesc.text = Texts.DeveloperOffice("The game has already been published on the internet!");
                    m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(kGame.Price.ToString() + ".00", 2, false);
                    m_kActiveGame = kGame;
                }
            }
        }
        else {
            m_kCbxServerGames.Interactable = true;
            foreach (Game kGame in GameData.Instance.Games) {
                // An unused contract offers released PC games (PC list containing 1) whose genre
                // equals the contract's genre. Each game goes into m_akServerGames and the combo
                // box together, so the indexes line up.
                if (kGame.State == State.Released && kGame.Platforms.ContainsKey((int)Platforms.PC) && kGame.Platforms[(int)Platforms.PC].Contains(1) && kGame.Genre == m_kActiveContract.eGenre) {
                    m_akServerGames.Add(kGame);
                    ComboBoxItem item = new ComboBoxItem(kGame.Name);
                    m_kCbxServerGames.AddItems(item);
                }
            }

            // With no candidate, a placeholder item is added. changePrice and release detect it by
            // comparing the caption of item 0 with the same text.
            if (m_kCbxServerGames.Items.Length == 0) {
                ComboBoxItem item = new ComboBoxItem(Texts.DeveloperOffice("No game available!"));
                m_kCbxServerGames.AddItems(item);
                m_kActiveGame = null;
            }
            else {
                m_kActiveGame = m_akServerGames[0];
            }
        }
        // Item 0 is selected, so the picker starts on the first candidate that m_kActiveGame
        // already points to.
        m_kCbxServerGames.SelectItem(0);

        // A selected game has its Price reset to 0 before display; without one, m_nPrice is shown.
        if (m_kActiveGame != null) {
            m_kActiveGame.Price = 0;
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_kActiveGame.Price.ToString() + ".00", 2, false);
        }
        else {
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);
        }
    }

    /// <summary>
    /// Function to initialize the progress bar images.
    /// </summary>
    public void initializeProgressBars() {
        // Only panels 0 and 1 load fill values, and the antivirus fill is loaded only on panel 1.
        // On other panels the bars keep their previous fill.
        switch (m_nActiveSubPanel) {
            case 0: // Online shop
                m_kImgServerActualityProgress.fillAmount = GameData.Instance.PercentageOnlineShop;
                break;
            case 1: // Server
                m_kImgServerActualityProgress.fillAmount = GameData.Instance.PercentageServer;
                m_kImgServerAntiVirusProgress.fillAmount = GameData.Instance.PercentageAntiVirus;
                break;
            default:
                break;
        }

        // This green is replaced in both branches below, which colour each bar from its fill.
        m_kImgServerActualityProgress.color = new Color32(41, 191, 28, 255);
        m_kImgServerAntiVirusProgress.color = new Color32(41, 191, 28, 255);

        // Above half, green stays 255 and red comes from Calculator.Map over 0.5 to 1 into 255 to
        // 0. At half or below, red stays 255 and green comes from Calculator.Map over 0 to 0.5
        // into 0 to 255. Blue is 0 in both cases.
        if (m_kImgServerActualityProgress.fillAmount > 0.5f) {
            m_kImgServerActualityProgress.color = new Color32((byte)Calculator.Map(m_kImgServerActualityProgress.fillAmount, 0.5f, 1f, 255f, 0f), 255, 0, 255);
        }
        else {
            m_kImgServerActualityProgress.color = new Color32(255, (byte)Calculator.Map(m_kImgServerActualityProgress.fillAmount, 0f, 0.5f, 0f, 255f), 0, 255);
        }

        if (m_kImgServerAntiVirusProgress.fillAmount > 0.5f) {
            m_kImgServerAntiVirusProgress.color = new Color32((byte)Calculator.Map(m_kImgServerAntiVirusProgress.fillAmount, 0.5f, 1f, 255f, 0f), 255, 0, 255);
        }
        else {
            m_kImgServerAntiVirusProgress.color = new Color32(255, (byte)Calculator.Map(m_kImgServerAntiVirusProgress.fillAmount, 0f, 0.5f, 0f, 255f), 0, 255);
        }
    }

    #region DETAILS

    /// <summary>
    /// Function to show the details of the selected entry in the online shop
    /// </summary>
    /// <param name="sArgs"></param> Buttoncontent of the selected entry
    public void showDetailsOnlineshop(string sArgs) {
        // Highlights the clicked entry; the last game in m_akServerGames with that name becomes
        // m_kActiveGame.
        m_kBtnServerScrollList2.gameObject.SetActive(true);
        m_kServerScrollList.setActive(sArgs);
        foreach (Game kGame in m_akServerGames) {
            if (kGame.Name == sArgs) {
                m_kActiveGame = kGame;
            }
        }
        m_kLbServerDetailHeader.text = sArgs;
        m_kLbServerDetailDesc.text = Texts.DeveloperOffice("Please fix a price for this game!");

        // In unreleased mode the game's Price is zeroed so pricing starts fresh; released copies
        // keep the price set at release.
        if (!m_bShowReleased) {
            m_kActiveGame.Price = 0;
        }
        m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_kActiveGame.Price.ToString() + ".00", 2, false);

        // An Online game is already published, so the pricing prompt is replaced with a notice.
        if (m_kActiveGame.State == State.Online) {
            m_kLbServerDetailDesc.text = Texts.DeveloperOffice("The game has already been published on the internet!");
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_kActiveGame.Price.ToString() + ".00", 2, false);
        }
    }

    /// <summary>
    /// Function to show the details of the selected entry on the server
    /// </summary>
    /// <param name="sArgs"></param> Buttoncontent of the selected entry
    public void showDetailsServer(string sArgs) {
        // Highlights the clicked entry; the last game in m_akServerGames with that name becomes
        // m_kActiveGame.
        m_kBtnServerScrollList2.gameObject.SetActive(true);
        m_kServerScrollList.setActive(sArgs);

        foreach (Game kGame in m_akServerGames) {
            if (kGame.Name == sArgs) {
                m_kActiveGame = kGame;
            }
        }

        m_kLbServerDetailHeader.text = sArgs;
        // A published MobileBrowser copy shows its stored Free2Play choice in the two toggles and
        // locks them. An unreleased game unlocks them, defaults to option 1 and zeroes its Price.
        if (m_kActiveGame.State == State.MobileBrowser) {
            m_kLbServerDetailDesc.text = Texts.DeveloperOffice("The game has already been published on the internet!");

            m_kTglServerDetailShippingOption1.isOn = m_kActiveGame.Free2Play;
            m_kTglServerDetailShippingOption2.isOn = !m_kActiveGame.Free2Play;
            m_kTglServerDetailShippingOption1.interactable = false;
            m_kTglServerDetailShippingOption2.interactable = false;

            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_kActiveGame.Price.ToString() + ".00", 2, false);
        }
        else {
            m_kLbServerDetailDesc.text = Texts.DeveloperOffice("Please fix a price and a distribution channel for this game!");

            m_kTglServerDetailShippingOption1.interactable = true;
            m_kTglServerDetailShippingOption1.isOn = true;
            m_kTglServerDetailShippingOption2.interactable = true;
            m_kActiveGame.Price = 0;
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_kActiveGame.Price.ToString() + ".00", 2, false);
        }

        // Option 1 is always labelled Free2Play. Option 2 reads Purchase for a game with a
        // non-empty Mobile list and Subscription otherwise. release() stores the state of option 1
        // as Free2Play.
        if (m_kActiveGame.Platforms.ContainsKey((int)Platforms.Mobile) && m_kActiveGame.Platforms[(int)Platforms.Mobile].Count > 0) {
            m_kTglServerDetailShippingOption1.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Free2Play");
            m_kTglServerDetailShippingOption2.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Purchase");
        }
        else {
            m_kTglServerDetailShippingOption1.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Free2Play");
            m_kTglServerDetailShippingOption2.GetComponentInChildren<Text>().text = Texts.DeveloperOffice("Subscription");
        }
    }

    /// <summary>
    /// Function to show the details of the selected contract of the online publisher
    /// </summary>
    /// <param name="sArgs"></param> Buttoncontent of the selected entry
    public void showDetailsOnlinePublisher(string sArgs) {
        // Selecting a contract forces unreleased mode and hides the list-switch button, since the
        // publisher panel has no released view.
        m_bShowReleased = false;
        m_kBtnServerScrollList2.gameObject.SetActive(false);
        m_kServerScrollList.setActive(sArgs);
        m_kLbServerDetailHeader.text = sArgs;
        m_kLbServerDetailDesc.text = Texts.DeveloperOffice("Please select a game and fix a price!");
        m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);

        // The last contract with the clicked name becomes active. If none matches, the previous
        // selection stays, and the method stops before the combo box only when that selection is
        // null.
        foreach (Contract kContract in m_akServerContracts) {
            if (kContract.sContractName == sArgs) {
                m_kActiveContract = kContract;
            }
        }
        if (m_kActiveContract == null) 
            return;
        initializeComboBox();
    }

    #endregion

    #region OTHER

    /// <summary>
    /// Function for changing the price by a given value
    /// </summary>
    /// <param name="nValue"></param>
    public void changePrice(int nValue) {
        // Steps m_nPrice by nValue within bounds and mirrors it into the active game's Price and
        // the label. A step that goes out of range clamps to the bound and shows a note instead.
        if (m_nActiveSubPanel == 1) {
            if (m_kActiveGame == null) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a game!"));
                return;
            }
            // The server panel has a floor of 1 and a ceiling set by budget: 5 when Budget equals
            // 0, 10 for Budget.Middle, 15 otherwise. Example: at 9 on a Middle game, +5 gives 14,
            // which exceeds 10, so the price becomes 10 and the note shows.
            if (m_nPrice + nValue < 1) {
                m_nPrice = 1;
                m_kActiveGame.Price = m_nPrice;
                m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You cannot select a lower price!"));
                return;
            }
            if (m_nPrice + nValue > (m_kActiveGame.Budget == 0 ? 5 : (m_kActiveGame.Budget == Budget.Middle ? 10 : 15))) {
                m_nPrice = (m_kActiveGame.Budget == 0 ? 5 : (m_kActiveGame.Budget == Budget.Middle ? 10 : 15));
                m_kActiveGame.Price = m_nPrice;
                m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have selected the highest price for your budget!"));
                return;
            }
        }

        // On the publisher panel the active game comes from the combo box, using the index shared
        // with m_akServerGames, unless item 0 is the placeholder.
        if (m_nActiveSubPanel == 2) {
            if (m_kActiveContract == null) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a contract!"));
                return;
            }
            if (m_kCbxServerGames.Items[0].Caption != Texts.DeveloperOffice("No game available!")) {
                m_kActiveGame = m_akServerGames[m_kCbxServerGames.SelectedIndex];
            }
        }
        if (m_kActiveGame == null) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a game!"));
            return;
        }
        // These bounds apply on every panel: a floor of 1 and a ceiling of 20, 40 or 60 by the
        // same budget test. Server prices pass through here too, but their lower ceilings were
        // already enforced. Starting from 0, a first -1 clamps to 1 and a first +1 gives 1.
        if (m_nPrice + nValue < 1) {
            m_nPrice = 1;
            m_kActiveGame.Price = m_nPrice;
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You can't select a lower price!"));
            return;
        }
        if (m_nPrice + nValue > (m_kActiveGame.Budget == 0 ? 20 : (m_kActiveGame.Budget == Budget.Middle ? 40 : 60))) {
            m_nPrice = (m_kActiveGame.Budget == 0 ? 20 : (m_kActiveGame.Budget == Budget.Middle ? 40 : 60));
            m_kActiveGame.Price = m_nPrice;
            m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false);
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have selected the highest price for your budget!"));
            return;
        }
        m_nPrice += nValue;
        m_kActiveGame.Price = m_nPrice;
        m_kLbServerDetailPriceContent.text = Tools.getMoneyNumber(m_nPrice.ToString() + ".00", 2, false); 
    }

    /// <summary>
    /// Function to endorse a game/contract.
    /// </summary>
    public void release() {
        // In released mode this action removes the published copy instead of publishing.
        if (m_bShowReleased) {
            remove();
            return;
        }

        // The same combo-box pick as in changePrice, so releasing uses the game currently shown in
        // the picker.
        if (m_nActiveSubPanel == 2) {
            if (m_kActiveContract == null) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a contract!"));
                return;
            }
            if (m_kCbxServerGames.Items[0].Caption != Texts.DeveloperOffice("No game available!")) {
                m_kActiveGame = m_akServerGames[m_kCbxServerGames.SelectedIndex];
            }
        }

        if (m_kActiveGame == null) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a game!"));
            return;
        }

        // Each case adds a new Game entry copied from the active one instead of changing it. The
        // original keeps State.Released, and the list filters in initializeScrollList use the
        // copy's state to hide or show it.
        string sContractName = string.Empty, sPath = string.Empty;
        int nRating = 0;

        switch (m_nActiveSubPanel) {
            case 0: // Online shop
                Game kGameShop = new Game("ONLINE");
                kGameShop.CopyGame(m_kActiveGame);
                kGameShop.Price = m_nPrice;
                // The shop copy gets its own Online contract named "<company> <name> o" on PC; the
                // trailing 'o' is what the released shop list filters on.
                kGameShop.Publisher = new Contract(GameData.Instance.CompanyName + " " + kGameShop.Name + " o", null, ContractType.Online, new DateTime(), kGameShop.Genre, ProductPlatform.PC, 1);
                kGameShop.State = State.Online;
                kGameShop.PublishingDate = Timeline.Instance.Time;
                kGameShop.clearTrends();
                sContractName = kGameShop.Name;
                sPath = "Textures/OnlineRelease/Browser";
                // The rating in the release note is the game rating times 100, truncated to int:
                // 0.734 gives 73.
                nRating = (int)(kGameShop.calculateGameRating() * 100);
                GameData.Instance.Games.Add(kGameShop);
                break;
            case 1: // Server
                Game kGameServer = new Game("MOBILE");
                kGameServer.CopyGame(m_kActiveGame);
                kGameServer.Price = m_nPrice;

                // Server copies get a " b" contract. A game with a non-empty Mobile list is tied
                // to Smartphone and its first mobile platform entry, which also picks the note
                // image; any other game is released as Browser.
                if (kGameServer.Platforms.ContainsKey((int)Platforms.Mobile)) {
                    if (kGameServer.Platforms[(int)Platforms.Mobile].Count > 0) {
                        kGameServer.Publisher = new Contract(GameData.Instance.CompanyName + " " + kGameServer.Name + " b", null, ContractType.Online, new DateTime(), kGameServer.Genre, ProductPlatform.Smartphone, kGameServer.Platforms[(int)Platforms.Mobile][0]);
                        kGameServer.clearTrends();
                        sContractName = kGameServer.Name;
                        sPath = "Textures/OnlineRelease/" + m_kGameManager.Smartphone.getName(kGameServer.Platforms[(int)Platforms.Mobile][0]);
                        nRating = (int)(kGameServer.calculateGameRating() * 100);
                    }
                    else {
                        kGameServer.Publisher = new Contract(GameData.Instance.CompanyName + " " + kGameServer.Name + " b", null, ContractType.Online, new DateTime(), kGameServer.Genre, ProductPlatform.Browser, 1);
                        kGameServer.clearTrends();
                        sContractName = kGameServer.Name;
                        sPath = "Textures/OnlineRelease/Browser";
                        nRating = (int)(kGameServer.calculateGameRating() * 100);
                    }
                }
                else {
                    kGameServer.Publisher = new Contract(GameData.Instance.CompanyName + " " + kGameServer.Name + " b", null, ContractType.Online, new DateTime(), kGameServer.Genre, ProductPlatform.Browser, 1);
                    kGameServer.clearTrends();
                    sContractName = kGameServer.Name;
                    sPath = "Textures/OnlineRelease/Browser";
                    nRating = (int)(kGameServer.calculateGameRating() * 100);
                }
                kGameServer.State = State.MobileBrowser;
                // The distribution channel is read from toggle 1 at the moment of release.
                kGameServer.Free2Play = m_kTglServerDetailShippingOption1.isOn;
                kGameServer.PublishingDate = Timeline.Instance.Time;
                GameData.Instance.Games.Add(kGameServer);
                break;
            case 2: // Online publisher
                Game kGamePublisher = new Game("ONLINEPUBLISHED");
                kGamePublisher.CopyGame(m_kActiveGame);
                kGamePublisher.Price = m_nPrice;
                kGamePublisher.State = State.Online;
                kGamePublisher.clearTrends();
                kGamePublisher.Publisher = m_kActiveContract;
                kGamePublisher.PublishingDate = Timeline.Instance.Time;
                sContractName = kGamePublisher.Name;
                sPath = "Textures/OnlineRelease/Browser";
                nRating = (int)(kGamePublisher.calculateGameRating() * 100);
                GameData.Instance.Games.Add(kGamePublisher);

                // Publishing consumes the contract. It is linked to the new copy, marked used and
                // taken out of GameData.Instance.Contracts, so it no longer shows in the publisher
                // list.
                m_kActiveContract.kGames = kGamePublisher;
                m_kActiveContract.bUsed = true;
                GameData.Instance.Contracts.Remove(m_kActiveContract);
                break;
            default:
                break;
        }

        // The panel is rebuilt before the note, so the lists already reflect the new copy.
        initializeServer(m_nActiveSubPanel);
        m_kGameManager.Hud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductReleased, sContractName, string.Empty, sPath, string.Empty, nRating, 0f, true);
    }

    /// <summary>
    /// Function to remove a game/contract.
    /// </summary>
    public void remove() {
        // Deletes the active published copy from GameData.Instance.Games after clearing its
        // Publisher. On the publisher panel the contract held in that Publisher is removed from
        // the contract list first, which needs the reference before it is cleared.
        if (m_nActiveSubPanel == 2 && m_kActiveContract == null) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a contract!"));
            return;
        }

        if (m_kActiveGame == null) {
            m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You have to select a game!"));
            return;
        }

        switch (m_nActiveSubPanel) {
            case 0: // Online shop
                m_kActiveGame.Publisher = null;
                GameData.Instance.Games.Remove(m_kActiveGame);
                break;
            case 1: // Server
                m_kActiveGame.Publisher = null;
                GameData.Instance.Games.Remove(m_kActiveGame);
                break;
            case 2: // Online publisher
                GameData.Instance.Contracts.Remove(m_kActiveGame.Publisher);
                m_kActiveGame.Publisher = null;
                GameData.Instance.Games.Remove(m_kActiveGame);
                break;
            default:
                break;
        }

        // Rebuilding resets the selection and the price for the same panel.
        initializeServer(m_nActiveSubPanel);
    }

    /// <summary>
    /// Function for changing the scroll list from released to unreleased and back.
    /// </summary>
    public void changeScrollList() {
        // Switches between the two list modes and rebuilds the current panel; on panel 2,
        // initializeServer sets the flag back to false.
        m_bShowReleased = !m_bShowReleased;
        initializeServer(m_nActiveSubPanel);
    }

    /// <summary>
    /// Function for updating a software (online shop/server or antivirus)
    /// </summary>
    /// <param name="nID"></param> 0 -> Online shop or server, 1 -> Antivirus program
    public void updateSoftware(int nID) {
        // The cost is the missing percentage points times a rate: 35 per point for the shop, 40
        // for the server and 25 for antivirus. Example: antivirus at 0.6 costs (100 - 60) * 25 =
        // 1000.
        float fMissingValue = 0f;
        if (nID == 0) {

            // With nID 0, any panel other than 0 updates the server.
            if (m_nActiveSubPanel == 0) {
                fMissingValue = 100f - (GameData.Instance.PercentageOnlineShop * 100f);
                fMissingValue *= 35f;
                // The float cost is converted to decimal to compare with the account; if the cost
                // is larger, nothing changes.
                if ((decimal)fMissingValue > GameData.Instance.CorporateAccount) {
                    m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You do not have enough money to update your online shop!"));
                    return;
                }
                GameData.Instance.PercentageOnlineShop = 1f;
                GameData.Instance.UpdateOnlineShop = Timeline.Instance.Time;
            }
            else {
                fMissingValue = 100f - (GameData.Instance.PercentageServer * 100f);
                fMissingValue *= 40f;
                if ((decimal)fMissingValue > GameData.Instance.CorporateAccount) {
                    m_kGameManager.Hud.showNote(Texts.DeveloperOffice("Please fix a price and a distribution channel for this game!"));
                    return;
                }
                GameData.Instance.PercentageServer = 1f;
                GameData.Instance.UpdateServer = Timeline.Instance.Time;
            }
        }
        else {
            fMissingValue = 100f - (GameData.Instance.PercentageAntiVirus * 100f);
            fMissingValue *= 25f;
            if ((decimal)fMissingValue > GameData.Instance.CorporateAccount) {
                m_kGameManager.Hud.showNote(Texts.DeveloperOffice("You do not have enough money to update your antivirus program!"));
                return;
            }
            GameData.Instance.PercentageAntiVirus = 1f;
            GameData.Instance.UpdateAntiVirus = Timeline.Instance.Time;
        }

        // The note shows the cost cut to whole units, while the full float cost is charged.
        // BalanceSheets must hold at least one sheet for Last() to succeed.
        m_kGameManager.Hud.showNote(Regex.Replace(Texts.DeveloperOffice("The update costed you %X!"), "%X", Tools.getMoneyNumber(((int)fMissingValue).ToString(), 0, false)));
        GameData.Instance.CorporateAccount -= (decimal)fMissingValue;
        GameData.Instance.BalanceSheets.Last().OutgoingsMaintenance += fMissingValue;
        // Redraws the bars so the new full fill and its colour show at once.
        initializeProgressBars();
    }
    #endregion
}
