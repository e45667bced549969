/*
 * Runs the notary and lawyer screens. It fills localized labels, builds scroll lists and combo
 * boxes from GameData, and applies the player's actions to the shared game state: signing,
 * renegotiating and fulfilling contracts, buying and selling engines, and buying licenses. Awake
 * finds the GameManager and Law scripts, writes the static texts and creates the lists that back
 * the combo boxes. Scroll-list clicks go to Law's onScroll* methods. The current choices live in
 * the m_kSelected* fields, so each action method depends on an earlier details or select call
 * having set them. Each combo box is paired with a list whose index 0 holds a placeholder, so
 * SelectedIndex can index that list directly.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Talmevia.uGUI;

/// <summary>
/// Its public Text, ComboBox and list fields are assigned from outside the class. Its public
/// methods serve as entry points for panel changes and button actions.
/// </summary>
public class LawGUIHelper : MonoBehaviour {
    // Variables

    // Lawyer
    public GameObject m_kGOLawyerRenegotiate;

    // Login
    public GameObject m_kBtnLawyerOnline;

    // Labels Notary
    public Text m_kBtnLbNotaryLicenseSales;
    public Text m_kBtnLbNotaryEngineBuy;
    public Text m_kBtnLbNotaryEngineSell;
    public Text m_kBtnLbNotaryOffer;
    public Text m_kBtnLbNotaryBuy;
    public Text m_kBtnLbNotarySellStop;
    public Text m_kBtnLbNotarySell;
    public Text m_kLbNotaryHeaderLicense1;
    public Text m_kLbNotaryHeaderPrice1;
    public Text m_kLbNotaryHeaderDesc;
    public Text m_kLbNotaryHeaderEngine1;
    public Text m_kLbNotaryHeaderPrice2;
    public Text m_kLbNotaryHeaderLicense2;
    public Text m_kLbNotaryHeaderActuality1;
    public Text m_kLbNotaryHeaderEngine2;
    public Text m_kLbNotaryHeaderFeatures1;
    public Text m_kLbNotaryHeaderEngine4;
    public Text m_kLbNotaryTitleEngine;
    public Text m_kLbNotaryTitlePrice;
    public Text m_kLbNotaryTitleLicense;
    public Text m_kLbNotaryContentDesc1;
    public Text m_kLbNotaryContentDesc2;
    public Text m_kLbNotaryTitleGenre;
    public Text m_kLbNotaryTitleLicensingPeriod;
    public Text m_kLbNotaryTitlePopularity;
    public Text m_kLbNotaryTitlePrice2;
    public Text m_kLbNotaryContentGenre;
    public Text m_kLbNotaryContentGenreDesc;
    public Text m_kLbNotaryContentLicensingPeriod;
    public Text m_kLbNotaryContentPopularity;
    public Text m_kLbNotaryContentPrice2;
    public Text m_kLbNotaryHeaderNextSell;

    // Labels Lawyer
    public Text m_kBtnLbLawyerPublisher;
    public Text m_kBtnLbLawyerDistributor;
    public Text m_kBtnLbLawyerOnline;
    public Text m_kBtnLbLawyerSigned;
    public Text m_kBtnLbLawyerSignContract;
    public Text m_kBtnLbLawyerRenegotiate;
    public Text m_kBtnLbLawyerSignGame;
    public Text m_kBtnLbLawyerSignJobMilestone;
    public Text m_kBtnLbLawyerSignJobGame;
    public Text m_kLbLawyerHeaderContract;
    public Text m_kLbLawyerHeaderCompanyName;
    public Text m_kLbLawyerTitleDeadline;
    public Text m_kLbLawyerTitleGenre;
    public Text m_kLbLawyerTitleSystem;
    public Text m_kLbLawyerTitleQuality;
    public Text m_kLbLawyerTitleShare;
    public Text m_kLbLawyerTitlePurchase;
    public Text m_kLbLawyerTitlePenalty;
    public Text m_kLbLawyerTitleMood;
    public Text m_kLbLawyerTitleGame;
    public Text m_kLbLawyerTitleJobConcept;
    public Text m_kLbLawyerTitleJobGame;
    public Text m_kLbLawyerTitleMilestone1;
    public Text m_kLbLawyerTitleMilestone2;
    public Text m_kLbLawyerTitleMilestone3;
    public Text m_kLbLawyerContentDeadline;
    public Text m_kLbLawyerContentGenre;
    public Text m_kLbLawyerContentSystem;
    public Text m_kLbLawyerContentQuality;
    public Text m_kLbLawyerContentShare;
    public Text m_kLbLawyerContentPurchase;
    public Text m_kLbLawyerContentPenalty;
    public Text m_kLbLawyerContentMilestone1;
    public Text m_kLbLawyerContentMilestone2;
    public Text m_kLbLawyerContentMilestone3;
    public Text m_kLbLawyerContractSortBy;

    // Contract-Scroll-list
    public ComboBox m_kLawyerContractSortBy;
    public Transform m_kLawyerContractListParent;
    /// <summary>
    /// Replaced with a new instance on every rebuild, after the old instance has been cleared.
    /// </summary>
    public LawScrollList m_kLawyerContractList;

    // Engine-Scroll-list
    public Transform m_kNotaryEngineListParent;
    public LawEngineScrollList m_kNotaryEngineList;

    // Tech-Scroll-list
    public Transform m_kNotaryTechListParent;
    public TechScrollList m_kNotaryTechList;

    // License-Scroll-list
    public Transform m_kNotaryLicenseListParent;
    public LawLicenseScrollList m_kNotaryLicenseList;

    // Engine-comboboxes
    public ComboBox m_kCbxNotaryEngine;
    public InputField kIFNotaryPrice;
    public ComboBox m_kCbxNotaryLicense;
    /// <summary>
    /// Parallel to the entries of m_kCbxNotaryEngine. Index 0 is a placeholder Engine, so
    /// SelectedIndex 0 means nothing is chosen.
    /// </summary>
    List<Engine> m_akNotaryEngines;
    List<int> m_akNotaryPrices;
    /// <summary>
    /// Parallel to m_kCbxNotaryLicense: EngineLicense.None at 0, then Complete and Projectbased.
    /// </summary>
    List<EngineLicense> m_akNotaryLicenses;

    // Lawyer-combobox-games
    public ComboBox m_kCbxPublishingGames;
    /// <summary>
    /// Each of these lists mirrors its combo box entry for entry. Index 0 holds a placeholder Game
    /// built from the "none selected" text.
    /// </summary>
    List<Game> m_akPublishingGames;
    public ComboBox m_kCbxPublishingJobMilestone;
    List<Game> m_akPublishingJobMilestone;
    public ComboBox m_kCbxPublishingJobGames;
    List<Game> m_akPublishingJobGames;

    // Lawyer-progress-bars
    public Image m_kImgPbMood;

    // Local Variables
    GameManager m_kGameManager = null;
    Law m_kMainScript = null;
    /// <summary>
    /// The selected contract, engines and license are set by the details and select methods and
    /// read by the action methods. Most actions reset them to null afterwards.
    /// </summary>
    Contract m_kSelectedContract = null;
    Engine m_kSelectedEngine = null;
    Engine m_kSelectedSoldEngine = null;
    License m_kSelectedLicense = null;
    /// <summary>
    /// The last lawyer list filter, kept so that sorting, signing and renegotiating can rebuild the
    /// same list.
    /// </summary>
    int m_nActiveLawyerSubpanel = 0;
    bool m_bActiveContracts = false;
    /// <summary>
    /// The month Update last saw. A change of month triggers a rebuild of the license list.
    /// </summary>
    int m_nActiveMonth = 0;
    /// <summary>
    /// Set while the license list is being rebuilt. A call arriving during a rebuild does nothing.
    /// </summary>
    bool m_bLicenseInitialization = false;
    /// <summary>
    /// When true, the lawyer list shows signed contracts and the header reads "My contracts".
    /// </summary>
    bool m_bSigned = false;


    // Methods
    public void Awake() {
        // Get needed scripts and objects
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
        m_kMainScript = Tools.findGameObject<Law>("Scripts");

        // Initialize graphical objects
        initializeButtons();
        initializeLabels();

        // These lists are created after the labels are set. They must exist before any combo
        // initialization calls Clear on them.
        m_akNotaryEngines = new List<Engine>();
        m_akNotaryPrices  = new List<int>();
        m_akNotaryLicenses = new List<EngineLicense>();

        m_akPublishingGames       = new List<Game>();
        m_akPublishingJobMilestone = new List<Game>();
        m_akPublishingJobGames    = new List<Game>();

        m_bSigned = false;
        // Starts from the current month so that Update does not rebuild the license list on its
        // first frame.
        m_nActiveMonth = Timeline.Instance.Month;
        m_bLicenseInitialization = false;
    }

    public void Update() {
        // Licenses come up for sale month by month, so the offer list is refreshed only while the
        // license subpanel is visible and the month has changed.
        if (m_kMainScript.m_kNotarySubpanel1.activeSelf && m_nActiveMonth != Timeline.Instance.Month) {
            initializeNotaryLicenseScrollList();
            m_nActiveMonth = Timeline.Instance.Month;
        }
    }

	public void initializeLabels() {
        // Notary-texts
        m_kLbNotaryHeaderLicense1.text      = Texts.Law("License");
        m_kLbNotaryHeaderPrice1.text        = Texts.Law("Price");
        m_kLbNotaryHeaderDesc.text          = string.Empty;
        m_kLbNotaryHeaderEngine1.text       = Texts.Law("Engine");
        m_kLbNotaryHeaderPrice2.text        = Texts.Law("Price");
        m_kLbNotaryHeaderLicense2.text      = Texts.Law("License");
        m_kLbNotaryHeaderActuality1.text    = Texts.Law("Up-to-dateness");
        m_kLbNotaryHeaderEngine2.text       = string.Empty;
        m_kLbNotaryHeaderFeatures1.text     = Texts.Law("Technologies");
        m_kLbNotaryHeaderEngine4.text       = string.Empty;
        m_kLbNotaryTitleEngine.text         = Texts.Law("Engine");
        m_kLbNotaryTitlePrice.text          = Texts.Law("Price");
        m_kLbNotaryTitleLicense.text        = Texts.Law("License");
        m_kLbNotaryContentDesc1.text        = string.Empty;
        m_kLbNotaryContentDesc2.text        = string.Empty;
        m_kLbNotaryTitleGenre.text          = Texts.Law("Genre");
        m_kLbNotaryTitleLicensingPeriod.text= Texts.Law("Licensing period");
        m_kLbNotaryTitlePopularity.text     = Texts.Law("Current popularity");
        m_kLbNotaryTitlePrice2.text         = Texts.Law("Price");
        m_kLbNotaryContentGenre.text        = string.Empty;
        m_kLbNotaryContentGenreDesc.text    = string.Empty;
        m_kLbNotaryContentLicensingPeriod.text = string.Empty;
        m_kLbNotaryContentPopularity.text   = string.Empty;
        m_kLbNotaryContentPrice2.text       = string.Empty;
        m_kLbNotaryHeaderNextSell.text      = string.Empty;

        // Lawyer-texts
        m_kLbLawyerContractSortBy.text         = Texts.Misc("201");

        // The header follows the signed/available toggle kept in m_bSigned.
        if (m_bSigned) {
            m_kLbLawyerHeaderContract.text     = Texts.Law("My contracts");
        }
        else {
            m_kLbLawyerHeaderContract.text     = Texts.Law("Available contracts");
        }

        m_kLbLawyerHeaderCompanyName.text      = string.Empty;
        m_kLbLawyerTitleDeadline.text          = Texts.Law("Deadline");
        m_kLbLawyerTitleGenre.text             = Texts.Law("Genre");
        m_kLbLawyerTitleSystem.text            = Texts.Law("System");
        m_kLbLawyerTitleQuality.text           = Texts.Law("Minimum quality");
        m_kLbLawyerTitleShare.text             = Texts.Law("Share/game");
        m_kLbLawyerTitlePurchase.text          = Texts.Law("Minimum level of sales");
        m_kLbLawyerTitlePenalty.text           = Texts.Law("Contractual penalty");
        m_kLbLawyerTitleMood.text              = Texts.Law("Mood");
        m_kLbLawyerTitleGame.text              = Texts.Law("Game");
        m_kLbLawyerTitleJobConcept.text        = Texts.Law("Milestone 2 (submission of a concept)");
        m_kLbLawyerTitleJobGame.text           = Texts.Law("Milestone 3 (submission of a game)");
        m_kLbLawyerContentDeadline.text        = string.Empty;
        m_kLbLawyerContentGenre.text           = string.Empty;
        m_kLbLawyerContentSystem.text          = string.Empty;
        m_kLbLawyerContentQuality.text         = string.Empty;
        m_kLbLawyerContentShare.text           = string.Empty;
        m_kLbLawyerContentPurchase.text        = string.Empty;
        m_kLbLawyerContentPenalty.text         = string.Empty;
        m_kLbLawyerTitleMilestone1.text        = string.Empty;
        m_kLbLawyerTitleMilestone2.text        = string.Empty;
        m_kLbLawyerTitleMilestone3.text        = string.Empty;
        m_kLbLawyerContentMilestone1.text      = string.Empty;
        m_kLbLawyerContentMilestone2.text      = string.Empty;
        m_kLbLawyerContentMilestone3.text      = string.Empty;

        // Lawyer-progress-bars
        m_kImgPbMood.fillAmount = 0;
	}

    public void initializeButtons() {
        // Notary-texts
        m_kBtnLbNotaryLicenseSales.text    = Texts.Law("License sales");
        m_kBtnLbNotaryEngineBuy.text       = Texts.Law("Buy engine");
        m_kBtnLbNotaryEngineSell.text      = Texts.Law("Sell engine");
        m_kBtnLbNotaryOffer.text           = Texts.Law("Buy");
        m_kBtnLbNotaryBuy.text             = Texts.Law("Buy");
        m_kBtnLbNotarySellStop.text        = Texts.Law("Conclude sale");
        m_kBtnLbNotarySell.text            = Texts.Law("Sell");

        // Lawyer-texts
        m_kBtnLbLawyerPublisher.text       = Texts.Law("Publishing contracts");
        m_kBtnLbLawyerDistributor.text     = Texts.Law("Distribution contracts");
        m_kBtnLbLawyerOnline.text          = Texts.Law("Online contracts");
        m_kBtnLbLawyerSigned.text          = Texts.Law("My contracts");
        m_kBtnLbLawyerSignContract.text    = Texts.Law("Sign contract");
        m_kBtnLbLawyerSignGame.text        = Texts.Law("Submit game");
        m_kBtnLbLawyerSignJobMilestone.text= Texts.Law("Submit milestone");
        m_kBtnLbLawyerSignJobGame.text     = Texts.Law("Submit game");
        m_kBtnLbLawyerRenegotiate.text     = Texts.Law("Renegotiate contract");
    }

    /// <summary>
    /// The header shows the current view. The toggle button shows the other one, so the two texts
    /// are always swapped.
    /// </summary>
    public void changeSignedButton(bool bSigned) {
        m_bSigned = bSigned;

        if (bSigned) {
            m_kLbLawyerHeaderContract.text = Texts.Law("My contracts");
            m_kBtnLbLawyerSigned.text      = Texts.Law("Available contracts");
            // Resets the publishing combo to its placeholder only. That method changes nothing
            // unless lawyer subpanel 2 is active.
            initializePublishingGamesComboBox(true);
        }
        else {
            m_kLbLawyerHeaderContract.text = Texts.Law("Available contracts");
            m_kBtnLbLawyerSigned.text      = Texts.Law("My contracts");
        }
    }

    public void initializeNotaryPanel() {
        // Tells Law to switch to notary tab 0, then builds that tab's content.
        m_kMainScript.onBtnNotaryClick(0);
        initializeNotarySubpanel(0);
    }

    public void initializeLawyerPanel() {
        // Online contracts are offered only from the year 2000 on.
        if (Timeline.Instance.Year < 2000) {
            m_kBtnLawyerOnline.SetActive(false);
        }
        else {
            m_kBtnLawyerOnline.SetActive(true);
        }    

        m_kMainScript.onBtnLawyerClick(0);
        initializeLawyerSubpanel(0);

        // In the signed view, the game combo is reset so that no choice from a previous contract
        // remains.
        if (m_bSigned) {
            initializePublishingGamesComboBox(true);
        }
    }

    public void initializeNotarySubpanel(int nID) {
        // First all three notary lists are emptied. Passing true makes each method clear its list
        // and return. Then only the list for nID is built: 0 shows licenses on offer, 1 shows
        // engines others sell (bSelfDeveloped false), and 2 shows the sell form plus the player's
        // own engines on sale. Any other nID leaves everything empty.
        initializeLabels();
        initializeNotaryLicenseScrollList(true);
        initializeNotaryEngineScrollList(false, true);
        initializeNotaryTechScrollList(null, true);

        switch (nID) {
            case 0:
                initializeNotaryLicenseScrollList();
                break;

            case 1:
                initializeNotaryEngineScrollList(false);
                break;

            case 2:
                initializeNotaryComboBoxes();
                initializeNotaryEngineScrollList(true);
                break;

            default:
                break;
        }
    }

    public void initializeLawyerSubpanel(int nID) {
        // Refills the sort box with eight entries so that indexes 0 to 7 line up with the cases in
        // initializeLawyerScrollList.
        if (m_kLawyerContractSortBy != null) {
            m_kLawyerContractSortBy.ClearItems();
        }

        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("202")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("203")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("204")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("205")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("206")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("207")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("208")));
        m_kLawyerContractSortBy.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Misc("209")));

        // Selecting index 0 sorts by name, ascending, by default.
        m_kLawyerContractSortBy.SelectItem(0);
        // The handler ignores the index it is given, because the rebuild reads SelectedIndex
        // directly.
        m_kLawyerContractSortBy.OnSelectionChanged = (int n) => sortLawyerScrollList(n);
    }

    public void initializeLawyerScrollList(int nID, bool bSigned = false, bool bSelect = true) {
        // The filter is stored so that sortLawyerScrollList and the contract actions can rebuild
        // the same view later.
        m_nActiveLawyerSubpanel = nID;
        m_bActiveContracts = bSigned;

        m_kGOLawyerRenegotiate.gameObject.SetActive(true);

        // Contracts in subpanel 2 cannot be renegotiated, so the button is hidden there.
        if (m_nActiveLawyerSubpanel == 2) {
            m_kGOLawyerRenegotiate.gameObject.SetActive(false);
        }

        // Erase scrollpanel-content
        if (m_kLawyerContractList != null) {
            m_kLawyerContractList.clear();
        }

        // Get contracts
        List<Contract> akContracts = new List<Contract>();
        foreach (var rContract in GameData.Instance.Contracts) {
            // Subpanel nID shows contracts whose type casts to nID + 1: subpanel 0 shows type
            // value 1, subpanel 2 shows type value 3. Only contracts whose signed state matches
            // bSigned are kept.
            if ((int)rContract.eType == nID+1 && rContract.bSigned == bSigned) {
                akContracts.Add(rContract);
            }

            // Subpanel 0 also shows commissioned PublisherJob contracts next to ordinary
            // publishing contracts.
            if (nID == 0 && rContract.eType == ContractType.PublisherJob && rContract.bSigned == bSigned) {
                akContracts.Add(rContract);
            }
        }

        // Sort contracts
        int nTypeForBorder = 0;
        // Even indexes sort ascending and odd indexes descending. The pairs are 0/1 name, 2/3
        // system name, 4/5 localized genre name, and 6/7 deadline date.
        switch (m_kLawyerContractSortBy.SelectedIndex) {
            case 0:
                akContracts = akContracts.OrderBy(o => o.sContractName).ToList();
                break;

            case 1:
                akContracts = akContracts.OrderByDescending(o => o.sContractName).ToList();
                break;

            case 2:
                nTypeForBorder = 1;
                akContracts = akContracts.OrderBy(o => m_kGameManager.getSystemName(o.ePlatform, o.nSystem)).ToList();
                break;

            case 3:
                nTypeForBorder = 1;
                akContracts = akContracts.OrderByDescending(o => m_kGameManager.getSystemName(o.ePlatform, o.nSystem)).ToList();
                break;

            case 4:
                nTypeForBorder = 2;
                akContracts = akContracts.OrderBy(o => Texts.Genre(((int) o.eGenre).ToString())).ToList();
                break;

            case 5:
                nTypeForBorder = 2;
                akContracts = akContracts.OrderByDescending(o => Texts.Genre(((int) o.eGenre).ToString())).ToList();
                break;

            case 6:
                nTypeForBorder = 3;
                // The deadline fields must form a valid calendar date, or the DateTime constructor
                // throws while sorting.
                akContracts = akContracts.OrderBy(o => new DateTime(o.nDeadlineYear, o.nDeadlineMonth, o.nDeadlineDay)).ToList();
                break;

            case 7:
                nTypeForBorder = 3;
                akContracts = akContracts.OrderByDescending(o => new DateTime(o.nDeadlineYear, o.nDeadlineMonth, o.nDeadlineDay)).ToList();
                break;

            default: break;
        
        }


        // Each item's click string is forwarded to Law.onScrollLawyerClick.
        m_kLawyerContractList = new LawScrollList(akContracts, m_kLawyerContractListParent, (string arg) => { m_kMainScript.onScrollLawyerClick(arg); }, nTypeForBorder);

        // Set to default butko and labels
        if (bSelect && akContracts.Count > 0) {
            StartCoroutine(callContractDetails(akContracts[0]));
        }
    }

    /// <summary>
    /// Rebuilds with the stored filter so that the new sort order takes effect.
    /// </summary>
    public void sortLawyerScrollList(int n) {
        initializeLawyerScrollList(m_nActiveLawyerSubpanel, m_bActiveContracts, true);
    }

    public void initializeNotaryLicenseScrollList(bool bSetToDefault = false) {

        // Guards against overlapping rebuilds. The flag is cleared on both exits below.
        if (!m_bLicenseInitialization) {
            m_bLicenseInitialization = true;

            // Erase scrollpanel-content
            if (m_kNotaryLicenseList != null) {
                m_kNotaryLicenseList.clear();
            }

            // Reset mode only empties the list and leaves the next-sales label as it is.
            if (bSetToDefault) {
                m_bLicenseInitialization = false;
                return;
            }

            // Get licenses
            List<License> akLicenses = new List<License>();
            foreach (var rLicense in GameData.Instance.Licenses) {
                // A license is on offer in its start month and year, as long as the player does
                // not already own it.
                if (rLicense.nYear == Timeline.Instance.Year && rLicense.nMonth == Timeline.Instance.Month && !rLicense.bOwnThis) {
                    akLicenses.Add(rLicense);
                }
                else if (rLicense.nYear < Timeline.Instance.Year) {
                    int nOwnYear = rLicense.nYear;
                    while (nOwnYear < Timeline.Instance.Year) {
                        nOwnYear = nOwnYear + rLicense.nLicensingTimeInYears;
                    }
                    if (nOwnYear == Timeline.Instance.Year && rLicense.nMonth == Timeline.Instance.Month && !rLicense.bOwnThis) {
                        akLicenses.Add(rLicense);
                    }
                }
            }

            // Generate scrollpanel-content
            m_kNotaryLicenseList = new LawLicenseScrollList(akLicenses, m_kNotaryLicenseListParent, (string arg) => { m_kMainScript.onScrollNotaryLicense(arg); });


            // Find nearest NextSell-Date
            List<License> aLicenses1 = new List<License>();
            List<License> aLicenses2 = new List<License>();
            List<DateTime> aDatetimes1 = new List<DateTime>();

            // For each license, the first day of its start month is pushed forward by whole
            // licensing periods until it is no longer before the current time. The result is its
            // next sale date. With the timeline at 15.03.1996, a license starting 03.1996 with a
            // period of 3 moves to 01.03.1999, because the first of the month already lies in the
            // past.
            foreach (var rLicense in GameData.Instance.Licenses) {
                // Find the date in the future
                DateTime dtFuture = new DateTime(rLicense.nYear, rLicense.nMonth, 1);

                while (dtFuture < Timeline.Instance.Time) {
                    dtFuture = dtFuture.AddYears(rLicense.nLicensingTimeInYears);
                }
                aDatetimes1.Add(dtFuture);
            }

            // All the dates are at or after now, so the smallest distance picks the earliest
            // upcoming sale month. On an empty list, FirstOrDefault returns DateTime.MinValue.
            DateTime dtNearest = aDatetimes1.OrderBy(o => Math.Abs((o - Timeline.Instance.Time).Ticks)).FirstOrDefault();
            // Removing every date in that month leaves the second-nearest call to find the next
            // distinct sale month. If no other month exists, it gets DateTime.MinValue, matches no
            // license, and sNear2 stays empty.
            aDatetimes1.RemoveAll(o => o.Year == dtNearest.Year && o.Month == dtNearest.Month);
            DateTime dtNearest2 = aDatetimes1.OrderBy(o => Math.Abs((o - dtNearest).Ticks)).FirstOrDefault();

            string sNear1 = string.Empty;
            string sNear2 = string.Empty;
            // Repeats the same date stepping, this time to group license names under the two
            // months found above.
            foreach (var rLicense in GameData.Instance.Licenses) {
                // Find the date in the future
                DateTime dtFuture = new DateTime(rLicense.nYear, rLicense.nMonth, 1);

                while (dtFuture < Timeline.Instance.Time) {
                    dtFuture = dtFuture.AddYears(rLicense.nLicensingTimeInYears);
                }

                if(dtFuture.Month == dtNearest.Month && dtFuture.Year == dtNearest.Year) {
                    sNear1 = "01." + dtFuture.Month.ToString("00") + "." + dtFuture.Year.ToString();
                    aLicenses1.Add(rLicense);
                }
                else if(dtFuture.Month == dtNearest2.Month && dtFuture.Year == dtNearest2.Year) {
                    sNear2 = "01." + dtFuture.Month.ToString("00") + "." + dtFuture.Year.ToString();
                    aLicenses2.Add(rLicense);
                }
            }

            // Each line takes the form "01.MM.YYYY - name - name", with one entry for each license
            // due that month.
            foreach (var rLicense in aLicenses1) {
                sNear1 = sNear1 + " - " + rLicense.sName;
            }

            foreach (var rLicense in aLicenses2) {
                sNear2 = sNear2 + " - " + rLicense.sName;
            }

            // In the localized template, each %Y becomes a line break and %X becomes the two sale
            // lines. Neither pattern contains regex metacharacters, so both are replaced
            // literally.
            string sText = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(Texts.Law("Next sales:%Y%Y%X"), "%Y", "\n"), "%X", sNear1 + "\n" + sNear2);

            m_kLbNotaryHeaderNextSell.text = sText;

            m_bLicenseInitialization = false;
        }
    }


    /// <summary>
    /// When bSelfDeveloped is true, the list shows the player's own engines on offer. When false,
    /// it shows engines from others. Only released engines appear in either case.
    /// </summary>
    public void initializeNotaryEngineScrollList(bool bSelfDeveloped, bool bSetToDefault = false) {

        // Erase scrollpanel-content
        if (m_kNotaryEngineList != null) {
            m_kNotaryEngineList.clear();
        }

        if (bSetToDefault) {
            return;
        }

        // Get engines
        List<Engine> akEngines = new List<Engine>();
        foreach (var rEngine in GameData.Instance.PublicEngines) {
            if (bSelfDeveloped == rEngine.SelfDevelopment && rEngine.State == State.Released) {
                akEngines.Add(rEngine);
            }
        }

        // Generate scrollpanel-content
        m_kNotaryEngineList = new LawEngineScrollList(akEngines, m_kNotaryEngineListParent, (string arg) => { m_kMainScript.onScrollNotaryEngine(arg); });
    }

    /// <summary>
    /// The tech list stays empty until an engine has been selected. Clicking an item only
    /// highlights it.
    /// </summary>
    public void initializeNotaryTechScrollList(List<string> asFeatures, bool bSetToDefault = false) {
        // Erase scrollpanel-content
        if (m_kNotaryTechList != null) {
            m_kNotaryTechList.clear();
        }

        if (m_kSelectedEngine == null || bSetToDefault) {
            return;
        }

        // Generate scrollpanel-content
        m_kNotaryTechList = new TechScrollList(asFeatures, m_kNotaryTechListParent, (string arg) => { m_kNotaryTechList.setActive(arg); }, true, string.Empty);
    }

    /// <summary>
    /// Shows the contract details after a quarter-second delay. Every deferred refresh of contract
    /// details uses this path.
    /// </summary>
    public IEnumerator callContractDetails(Contract kContract) {
        yield return new WaitForSeconds(0.25f);
        initializeContractDetails(kContract);
    }

    public void initializeContractDetails(Contract kContract) {
        // Renegotiation is turned on again by default; the PublisherJob branch below turns it off.
        // Any exception is ignored, including the one raised when no Button lies above the label.
        try {
            this.m_kBtnLbLawyerRenegotiate.GetComponentInParent<Button>().interactable = true;
        }
        catch { }

        // The list item is highlighted by contract name, so the name also serves as the item key.
        m_kLawyerContractList.setActive(kContract.sContractName);
        m_kSelectedContract = kContract;

        string sSystem = string.Empty;

        // A system of -1 means the contract accepts any system.
        if (m_kSelectedContract.nSystem == -1) {
            sSystem = Texts.Misc("82");
        }
        else {
            switch (m_kSelectedContract.ePlatform) {
                case ProductPlatform.PC:
                    sSystem = m_kGameManager.Pc.getName(m_kSelectedContract.nSystem);
                    break;

                case ProductPlatform.Console:
                    sSystem = m_kGameManager.Console.getName(m_kSelectedContract.nSystem);
                    break;

                case ProductPlatform.Handheld:
                    sSystem = m_kGameManager.HandHeld.getName(m_kSelectedContract.nSystem);
                    break;

                case ProductPlatform.Smartphone:
                    sSystem = m_kGameManager.Smartphone.getName(m_kSelectedContract.nSystem);
                    break;

                case ProductPlatform.Browser:
                    sSystem = "Browser";
                    break;

                case ProductPlatform.Arcade:
                    sSystem = m_kGameManager.Arcade.getName(m_kSelectedContract.nSystem);
                    break;

                default: break;
            }
        }

        // Sets texts
        m_kLbLawyerHeaderCompanyName.text      = m_kSelectedContract.sContractName;
        // The deadline is shown as dd.MM.yyyy. For example, day 5, month 7, year 1998 becomes
        // 05.07.1998.
        m_kLbLawyerContentDeadline.text        = m_kSelectedContract.nDeadlineDay.ToString("00") + "."
                                                 + m_kSelectedContract.nDeadlineMonth.ToString("00") + "."
                                                 + m_kSelectedContract.nDeadlineYear.ToString("0000");

        // Genre value 0 means any genre and is shown with the same text as "any system".
        if ((int)m_kSelectedContract.eGenre > 0) {
            m_kLbLawyerContentGenre.text = Texts.Genre(((int)m_kSelectedContract.eGenre).ToString());
        }
        else {
            m_kLbLawyerContentGenre.text = Texts.Misc("82");
        }

        m_kLbLawyerContentSystem.text          = sSystem;
        m_kLbLawyerTitleQuality.text           = Texts.Law("Minimum quality");
        m_kLbLawyerTitleShare.text             = Texts.Law("Share/game");
        m_kLbLawyerTitlePurchase.text          = string.Empty;
        // Fractions are shown as percentages. For example, fQuality 0.35 is shown as "% 35.00".
        m_kLbLawyerContentQuality.text         = "% " + (m_kSelectedContract.fQuality * 100).ToString("0.00");
        m_kLbLawyerContentShare.text           = "% " + (m_kSelectedContract.fShare * 100).ToString("0.00");
        m_kLbLawyerContentPurchase.text        = string.Empty;
        m_kLbLawyerContentPenalty.text         = Tools.getMoneyNumber(m_kSelectedContract.fPenalty.ToString("0.00"), 2);
        m_kLbLawyerTitleMilestone1.text        = string.Empty;
        m_kLbLawyerTitleMilestone2.text        = string.Empty;
        m_kLbLawyerTitleMilestone3.text        = string.Empty;
        m_kLbLawyerContentMilestone1.text      = string.Empty;
        m_kLbLawyerContentMilestone2.text      = string.Empty;
        m_kLbLawyerContentMilestone3.text      = string.Empty;

        // Lawyer-progress-bars
        m_kImgPbMood.fillAmount = m_kSelectedContract.fMood;

        // Only ordinary publishing contracts show a minimum sales figure. It is formatted without
        // decimals.
        if (m_kSelectedContract.eType == ContractType.Publisher) {
            m_kLbLawyerTitlePurchase.text      = Texts.Law("Minimum level of sales");
            m_kLbLawyerContentPurchase.text    = Tools.getMoneyNumber(m_kSelectedContract.fPurchase.ToString("0"), 0, true);
        }
        else if (m_kSelectedContract.eType == ContractType.PublisherJob) {
            m_kLbLawyerHeaderCompanyName.text  = m_kSelectedContract.sContractName + "  >>> "+Texts.Law("commissioned work")+" <<<";
            m_kLbLawyerTitleMilestone1.text    = Texts.Law("Milestone 1 (Contract signing)");
            m_kLbLawyerTitleMilestone2.text    = Texts.Law("Milestone 2 (submission of a concept)");
            m_kLbLawyerTitleMilestone3.text    = Texts.Law("Milestone 3 (submission of a game)");
            m_kLbLawyerContentMilestone1.text  = Tools.getMoneyNumber(m_kSelectedContract.fPenalty.ToString("0.00"), 2);
            m_kLbLawyerContentMilestone2.text  = Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 1.5f).ToString("0.00"), 2);
            m_kLbLawyerContentMilestone3.text  = Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f).ToString("0.00"), 2);
            m_kLbLawyerTitleShare.text         = string.Empty;
            m_kLbLawyerTitlePurchase.text      = string.Empty;
            m_kLbLawyerContentShare.text       = string.Empty;
            m_kLbLawyerContentPurchase.text    = string.Empty;
            m_kLbLawyerContentPenalty.text     = "max. " + Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f*1.5f).ToString("0.00"), 2);

            // Commissioned contracts cannot be renegotiated.
            try {
                this.m_kBtnLbLawyerRenegotiate.GetComponentInParent<Button>().interactable = false;
            }
            catch { }
        }

        // For signed contracts, Law switches to the matching submission subpanel. The combo boxes
        // are filled a quarter second later.
        if (m_kSelectedContract.bSigned && m_kSelectedContract.eType == ContractType.Publisher) {
            m_kMainScript.setLawyerSubpanel(true);
            StartCoroutine(callFunction(false));
        }
        else if (m_kSelectedContract.bSigned && m_kSelectedContract.eType == ContractType.PublisherJob) {
            m_kMainScript.setLawyerSubpanel(false);
            StartCoroutine(callFunction(true));
        }
    }

    /// <summary>
    /// When bJob is true, the concept and game combos for a commissioned contract are filled.
    /// Otherwise, the game combo for an ordinary publishing contract is filled.
    /// </summary>
    public IEnumerator callFunction(bool bJob) {
        yield return new WaitForSeconds(0.25f);
        if (bJob) {
            initializePublishingJobGamesBomboBoxes();
        }
        else {
            initializePublishingGamesComboBox();
        }
    }

    public void initializePublishingGamesComboBox(bool bSetToDefault = false) {
        // Nothing changes unless lawyer subpanel 2 is visible.
        if (m_kMainScript.m_kLawyerSubpanel2.activeSelf) {
            // Erase comboboxes and initialize them with default values
            m_kCbxPublishingGames.ClearItems();

            m_akPublishingGames.Clear();

            // The placeholder goes to index 0 of both the combo box and m_akPublishingGames,
            // keeping the two in step.
            m_kCbxPublishingGames.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Law("No game selected")));
            m_akPublishingGames.Add(new Game(Texts.Law("No game selected")));

            m_kCbxPublishingGames.SelectItem(0);


            if (bSetToDefault) {
                return;
            }


            // Get games
            bool bPlatform = false;
            bool bSubPlatform = false;

            // Requires m_kSelectedContract. A game qualifies when it is released and its genre
            // matches, with contract genre 0 accepting any genre. The contract's system must also
            // be -1, or else the game's Platforms entry for the contract platform must contain the
            // contract's system ID.
            foreach (var rGame in GameData.Instance.Games) {
                if (rGame.State == State.Released) {

                    if ((int)m_kSelectedContract.eGenre == 0 || m_kSelectedContract.eGenre == rGame.Genre) {

                        if (m_kSelectedContract.nSystem == -1) {
                            m_kCbxPublishingGames.AddItems(new Talmevia.uGUI.ComboBoxItem(rGame.Name));
                            m_akPublishingGames.Add(rGame);
                        }
                        else {
                            // Both flags are reset for every game so that a match on one game does
                            // not carry over to the next.
                            bPlatform = false;
                            bSubPlatform = false;

                            foreach (KeyValuePair<int, List<int>> entry in rGame.Platforms) {
                                if (entry.Key == (int)m_kSelectedContract.ePlatform) {
                                    bPlatform = true;
                                    foreach (int rnSystem in entry.Value) {
                                        if (rnSystem == m_kSelectedContract.nSystem) {
                                            bSubPlatform = true;
                                        }
                                    }
                                }
                            }

                            if (bPlatform && bSubPlatform) {
                                m_kCbxPublishingGames.AddItems(new Talmevia.uGUI.ComboBoxItem(rGame.Name));
                                m_akPublishingGames.Add(rGame);
                            }

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Milestone 2 takes a game that is still in development as its concept. Milestone 3 takes the
    /// released game of the same name.
    /// </summary>
    public void initializePublishingJobGamesBomboBoxes(bool bSetToDefault = false) {
        // Erase comboboxes and initialize them with default values
        m_kCbxPublishingJobMilestone.ClearItems();
        m_akPublishingJobMilestone.Clear();
        m_kCbxPublishingJobGames.ClearItems();
        m_akPublishingJobGames.Clear();

        m_kCbxPublishingJobMilestone.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Law("No concept selected")));
        m_akPublishingJobMilestone.Add(new Game(Texts.Law("No concept selected")));
        m_kCbxPublishingJobGames.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Law("No game selected")));
        m_akPublishingJobGames.Add(new Game(Texts.Law("No game selected")));

        m_kCbxPublishingJobMilestone.SelectItem(0);
        m_kCbxPublishingJobGames.SelectItem(0);

        m_kCbxPublishingJobMilestone.Interactable = true;
        m_kCbxPublishingJobGames.Interactable     = true;
        this.m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable = true;
        this.m_kBtnLbLawyerSignJobGame.GetComponentInParent<Button>().interactable = true;

        // If no concept has been submitted, only the concept step is open. Once a concept is
        // recorded, its name is shown selected at index 1 and the concept step is locked, so only
        // the game step remains.
        if (m_kSelectedContract.sMilestone == string.Empty) {
            m_kCbxPublishingJobGames.Interactable      = false;
            this.m_kBtnLbLawyerSignJobGame.GetComponentInParent<Button>().interactable = false;
        }
        else {
            m_kCbxPublishingJobMilestone.AddItems(m_kSelectedContract.sMilestone);
            m_kCbxPublishingJobMilestone.SelectItem(1);
            m_kCbxPublishingJobMilestone.Interactable  = false;
            this.m_kBtnLbLawyerSignJobMilestone.GetComponentInParent<Button>().interactable = false;
        }

        if (bSetToDefault) {
            return;
        }

        // Get games
        bool bPlatform = false;
        bool bSubPlatform = false;

        foreach (var rGame in GameData.Instance.Games) {
            // Concept candidates are games in production or with state value 0, and with exactly
            // the contract's genre. Unlike ordinary publishing, genre 0 here is not a wildcard.
            if ((int)rGame.State == 0 || rGame.State == State.Production) {

                // Requires the contract's platform and system ID both to appear in the game's
                // Platforms.
                if (m_kSelectedContract.eGenre == rGame.Genre) {
                    bPlatform = false;
                    bSubPlatform = false;

                    foreach (KeyValuePair<int, List<int>> entry in rGame.Platforms) {
                        if (entry.Key == (int)m_kSelectedContract.ePlatform) {
                            bPlatform = true;
                            foreach (int rnSystem in entry.Value) {
                                if (rnSystem == m_kSelectedContract.nSystem) {
                                    bSubPlatform = true;
                                }
                            }
                        }
                    }

                    if (bPlatform && bSubPlatform) {
                        m_kCbxPublishingJobMilestone.AddItems(new Talmevia.uGUI.ComboBoxItem(rGame.Name));
                        m_akPublishingJobMilestone.Add(rGame);
                    }
                }
            }
        }

        bPlatform = false;
        bSubPlatform = false;

        // The final game must be released, match the contract's genre, carry exactly the name
        // recorded as the milestone, and be on the contract's platform and system.
        foreach (var rGame in GameData.Instance.Games) {
            if (rGame.State == State.Released && m_kSelectedContract.eGenre == rGame.Genre && m_kSelectedContract.sMilestone == rGame.Name) {
                bPlatform = false;
                bSubPlatform = false;

                foreach (KeyValuePair<int, List<int>> entry in rGame.Platforms) {
                    if (entry.Key == (int)m_kSelectedContract.ePlatform) {
                        bPlatform = true;
                        foreach (int rnSystem in entry.Value) {
                            if (rnSystem == m_kSelectedContract.nSystem) {
                                bSubPlatform = true;
                            }
                        }
                    }
                }

                if (bPlatform && bSubPlatform) {
                    m_kCbxPublishingJobGames.AddItems(new Talmevia.uGUI.ComboBoxItem(rGame.Name));
                    m_akPublishingJobGames.Add(rGame);
                }
            }
        }
    }

    public void initializeLicenseDetails(License kLicense) {
        // The license list item is highlighted by the license ID.
        m_kNotaryLicenseList.setActive(kLicense.nID.ToString());
        m_kSelectedLicense = kLicense;

        m_kLbNotaryHeaderDesc.text = m_kSelectedLicense.sName;
        m_kLbNotaryContentDesc1.text = m_kSelectedLicense.sDesc;
        m_kLbNotaryContentGenre.text = Texts.Genre(((int) m_kSelectedLicense.eGenre).ToString());
        // The genre description is read from a localization text asset on every call to
        // getGenreDesc.
        m_kLbNotaryContentGenreDesc.text = getGenreDesc(((int) m_kSelectedLicense.eGenre).ToString());
        m_kLbNotaryContentLicensingPeriod.text = m_kSelectedLicense.nLicensingTimeInYears.ToString() + " " + Texts.Law("years");
        // Popularity is a fraction shown as a percentage. For example, 0.42 is shown as "% 42.00".
        m_kLbNotaryContentPopularity.text = "% " + (m_kSelectedLicense.fPopularity * 100).ToString("0.00");
        m_kLbNotaryContentPrice2.text = Tools.getMoneyNumber(m_kSelectedLicense.fActualPrice.ToString("0.00"), 2);
    }

    public void signContract() {
        // Requires a contract selected through initializeContractDetails.
        if (m_kSelectedContract == null) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a contract from the scroll-list!"));
            return;
        }

        m_kSelectedContract.bSigned = true;

        // Signing a commissioned contract pays the first milestone, which is 1× fPenalty, at once.
        // The amount goes to the account and to the latest balance sheet.
        if (m_kSelectedContract.eType == ContractType.PublisherJob) {
            GameData.Instance.CorporateAccount += (decimal)m_kSelectedContract.fPenalty;
            GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty;
        }

        // Rebuilding with the same filter drops the newly signed contract from the available list
        // and auto-selects the first remaining one.
        initializeLabels();
        initializeLawyerScrollList(m_nActiveLawyerSubpanel, m_bActiveContracts, true);

        m_kSelectedContract = null;
    }

    public void renegotiateContract() {
        if (m_kSelectedContract == null) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a contract from the scroll-list!"));
            return;
        }

        // Once the required quality is at 0.25 or below, no further concession can be gained.
        if (m_kSelectedContract.fQuality <= 0.25f) {
            m_kGameManager.Hud.showNote(Texts.Law("You cannot negotiate any longer. The minimum quality requirements are met. You have nothing left to offer!"));
            return;
        }

        // Changing values
        // Plus share
        // Minus quality,purchase und mood
        float fMood = UnityEngine.Random.Range(0.1f * m_kSelectedContract.fMood, 0.75f * m_kSelectedContract.fMood);
        if (fMood > 1) {
            fMood = 1;
        }
        float fChange = UnityEngine.Random.Range(0.01f, fMood);

        // The share gain is fChange times a random factor between 0.01 and 1. For example, 0.2 ×
        // 0.5 gives 0.1.
        float fChangeShare = UnityEngine.Random.Range(0.01f, 1f);
        fChangeShare = fChange * fChangeShare;

        // If the gain is at least the current share, a quarter step is applied. Otherwise a half
        // step is applied. For example, share 0.2 with gain 0.1 takes the half step: share rises
        // by 0.05 to 0.25, quality falls by 0.05 × 1.25 = 0.0625, and fPurchase falls by 5 %.
        if (fChangeShare >= m_kSelectedContract.fShare) {
            m_kSelectedContract.fShare += fChangeShare * 0.25f;
            m_kSelectedContract.fQuality -= (fChangeShare * 0.25f) * 1.25f;
            m_kSelectedContract.fPurchase -= m_kSelectedContract.fPurchase * fChangeShare * 0.25f;
        }
        else {
            m_kSelectedContract.fShare += fChangeShare * 0.50f;
            m_kSelectedContract.fQuality -= (fChangeShare * 0.50f) * 1.25f;
            m_kSelectedContract.fPurchase -= m_kSelectedContract.fPurchase * fChangeShare * 0.50f;
        }

        // Round values
        m_kSelectedContract.fShare   -= m_kSelectedContract.fShare % 0.0025f;
        m_kSelectedContract.fQuality -= m_kSelectedContract.fQuality % 0.0025f;
        m_kSelectedContract.fPurchase-= m_kSelectedContract.fPurchase % 250;

        // Set values
        if (m_kSelectedContract.fShare < 0.05f) {
            m_kSelectedContract.fShare = 0.05f;
        }

        if (m_kSelectedContract.fQuality < 0.25f) {
            m_kSelectedContract.fQuality = 0.25f;
        }

        if (m_kSelectedContract.fPurchase < 1000f) {
            m_kSelectedContract.fPurchase = 1000;
        }

        // Mood
        m_kSelectedContract.fMood -= fChange * UnityEngine.Random.Range(1.8f, 2.6f);

        // When the mood is used up, the contract is withdrawn from GameData entirely and the list
        // is rebuilt without it.
        if (m_kSelectedContract.fMood <= 0.01f) {
            GameData.Instance.Contracts.Remove(m_kSelectedContract);
            initializeLabels();
            initializeLawyerScrollList(m_nActiveLawyerSubpanel, m_bActiveContracts);
            m_kSelectedContract = null;
            return;
        }

        // Otherwise the changed terms are shown through the delayed details refresh.
        StartCoroutine(callContractDetails(m_kSelectedContract));
    }

    public void initializeEngineDetails(Engine kEngine) {
        // This is also the engine buyEngine will purchase.
        m_kSelectedEngine = kEngine;
        m_kLbNotaryHeaderEngine2.text = m_kSelectedEngine.Name;
        m_kLbNotaryContentDesc2.text = m_kSelectedEngine.Desc;

        List<string> asFeatures = new List<string>();
        // Technology IDs are turned into display names for the tech list.
        foreach (var rTechnology in m_kSelectedEngine.Technologies) {
            asFeatures.Add(m_kGameManager.Technology.getTechnologyNameByID(rTechnology.ID));
        }
        initializeNotaryTechScrollList(asFeatures);
    }

    public void initializeNotaryComboBoxes(bool bSetToDeafult = false) {
        // Erase comboboxes and initialize them with default values
        m_kCbxNotaryEngine.ClearItems();
        // The price field itself is not cleared; only its placeholder text changes.
        kIFNotaryPrice.placeholder.GetComponent<Text>().text = Texts.Law("No price selected");
        m_kCbxNotaryLicense.ClearItems();

        m_akNotaryEngines.Clear();
        m_akNotaryPrices.Clear();
        m_akNotaryLicenses.Clear();

        // Index 0 of each combo and its list is a placeholder. sellEngine rejects SelectedIndex 0.
        m_kCbxNotaryEngine.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Law("No engine selected")));
        m_akNotaryEngines.Add(new Engine(Texts.Law("No engine selected")));
        m_akNotaryPrices.Add(0);

        m_kCbxNotaryLicense.AddItems(new Talmevia.uGUI.ComboBoxItem(Texts.Law("No license model selected")));
        m_akNotaryLicenses.Add(EngineLicense.None);

        m_kCbxNotaryEngine.SelectItem(0);
        m_kCbxNotaryLicense.SelectItem(0);

        if (bSetToDeafult) {
            return;
        }

        // Get possible engines
        foreach (var rEngine in GameData.Instance.Engines) {
            if (rEngine.SelfDevelopment && rEngine.State == State.Released) {
                m_kCbxNotaryEngine.AddItems(new Talmevia.uGUI.ComboBoxItem(rEngine.Name));
                m_akNotaryEngines.Add(rEngine);
            }
        }

        // Get possible licences
        m_kCbxNotaryLicense.AddItems(Texts.Misc(56.ToString()));
        m_akNotaryLicenses.Add(EngineLicense.Complete);
        m_kCbxNotaryLicense.AddItems(Texts.Misc(57.ToString()));
        m_akNotaryLicenses.Add(EngineLicense.Projectbased);

        // Select first entry
        m_kCbxNotaryEngine.SelectItem(0);
        m_kCbxNotaryLicense.SelectItem(0);
    }

    public void buyEngine() {
        // Requires an engine chosen through initializeEngineDetails. The price must not exceed the
        // corporate account.
        if (m_kSelectedEngine == null) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the list!"));
            return;
        }

        if ((decimal)m_kSelectedEngine.Price > GameData.Instance.CorporateAccount) {
            m_kGameManager.Hud.showNote(Texts.Law("To acquire this engine you havn't enough money!"));
            return;
        }

        // Buy engine
        GameData.Instance.Engines.Add(m_kSelectedEngine);
        GameData.Instance.PublicEngines.Remove(m_kSelectedEngine);

        // Give cash
        GameData.Instance.CorporateAccount -= (decimal)m_kSelectedEngine.Price;
        GameData.Instance.BalanceSheets.Last().OutgoingsEngines += m_kSelectedEngine.Price;

        m_kSelectedEngine = null;

        // Update
        initializeNotarySubpanel(1);
    }

    public void sellEngine(bool bStop) {

        // When bStop is false, an engine is put on sale from the form. When true, the engine
        // selected in the sold list is withdrawn.
        if (!bStop) {

            if (m_kCbxNotaryEngine.SelectedIndex == 0) {
                m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the drown-down menu!"));
                return;
            }

            if (kIFNotaryPrice.text == string.Empty) {
                m_kGameManager.Hud.showNote(Texts.Law("No price selected"));
                return;
            }

            if (m_kCbxNotaryLicense.SelectedIndex == 0) {
                m_kGameManager.Hud.showNote(Texts.Law("Please select a license model from the drown-down menu!"));
                return;
            }

            // Sell engine
            foreach (var engine in GameData.Instance.Engines) {
                if (engine == m_akNotaryEngines[m_kCbxNotaryEngine.SelectedIndex]) {
                    // The price and license are written to the engine before the duplicate check
                    // below, so a refused sale still changes them.
                    engine.Price = Int32.Parse(kIFNotaryPrice.text);
                    engine.License = m_akNotaryLicenses[m_kCbxNotaryLicense.SelectedIndex];
                    // A public engine with the same name counts as already on sale. The method
                    // then returns without refreshing the panel.
                    foreach (var rEngine in GameData.Instance.PublicEngines) {
                        if (rEngine.Name == engine.Name) {
                            m_kGameManager.Hud.showNote(Texts.Law("You are already selling this engine!"));
                            return;
                        }
                    }
                    GameData.Instance.PublicEngines.Add(engine);
                }
            }
        }
        else {

            if (m_kSelectedSoldEngine == null) {
                m_kGameManager.Hud.showNote(Texts.Law("Please select an engine from the list!"));
                return;
            }

            // Stop selling engine
            GameData.Instance.PublicEngines.Remove(m_kSelectedSoldEngine);
        }

        // Update
        initializeNotarySubpanel(2);

        // Erase Selection
        m_kSelectedEngine = null;
        m_kSelectedSoldEngine = null;
    }

    public void buyLicense() {
        // Requires a license chosen through initializeLicenseDetails and enough money for its
        // fActualPrice.
        if (m_kSelectedLicense == null) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a license from the list!"));
            return;
        }

        if ((decimal)m_kSelectedLicense.fActualPrice > GameData.Instance.CorporateAccount) {
            m_kGameManager.Hud.showNote(Texts.Law("To acquire this license you havn't enough money!"));
            return;
        }

        // Buy license
        foreach (var rLicense in GameData.Instance.Licenses) {
            if (rLicense == m_kSelectedLicense) {
                rLicense.bOwnThis = true;
                rLicense.nBuyDay = Timeline.Instance.Day;
                rLicense.nBuyMonth = Timeline.Instance.Month;
                rLicense.nBuyYear = Timeline.Instance.Year;

                // Give cash
                GameData.Instance.CorporateAccount -= (decimal)rLicense.fActualPrice;
                GameData.Instance.BalanceSheets.Last().OutgoingsLicenses += rLicense.fActualPrice;
                // Advancing nYear by one licensing period moves the license's next offer one full
                // period ahead.
                rLicense.nYear = rLicense.nYear + rLicense.nLicensingTimeInYears;
                m_kSelectedLicense = null;

                // Update
                initializeNotarySubpanel(0);
                return;
            }
        }

        // Update
        initializeNotaryLicenseScrollList();
    }

    public void checkEngineChanges() {
        // Index 0 yields the placeholder Engine, so its details show the placeholder name.
        initializeEngineDetails(m_akNotaryEngines[m_kCbxNotaryEngine.SelectedIndex]);
    }

    public void selectPublicEngine(Engine kEngine) {
        m_kNotaryEngineList.setActive(kEngine.Name);
        initializeEngineDetails(kEngine);
    }

    public void selectSoldEngine(Engine kEngine) {
        m_kNotaryEngineList.setActive(kEngine.Name);
        // Only the stop-selling action uses this selection; m_kSelectedEngine is left unchanged.
        m_kSelectedSoldEngine = kEngine;
    }

    public string getGenreDesc(string sID) {
        TextAsset rTextFile = (TextAsset)Resources.Load("Localization/Genres/GenresDescriptions", typeof(TextAsset));
        Parser rReadFile = new Parser(rTextFile, 6);

        // Rows are keyed by genre ID. The column is the current language index plus 1.
        return rReadFile.text(sID, GameData.Instance.Language + 1);
    }

    public void cbxLawyerBack() {
        // Closes any open publishing drop-downs. Exceptions from combos that are not set up are
        // ignored.
        try {
            m_kCbxPublishingGames.HideItems();
            m_kCbxPublishingJobGames.HideItems();
            m_kCbxPublishingJobMilestone.HideItems();
        }
        catch { }
    }

    public void cbxNotaryBack() {
        m_kCbxNotaryEngine.HideItems();
        m_kCbxNotaryLicense.HideItems();
    }

    public void publishGame() {

        // Index 0 is the placeholder, so a real game must be chosen.
        if (m_kCbxPublishingGames.SelectedIndex == 0) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a game from the drop-down menu!"));
            return;
        }

        // Game quality is on a 0 to 100 scale, so the contract's fraction is multiplied by 100.
        // For example, fQuality 0.35 needs a quality of at least 35.
        if (m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].calculateGameQuality() < (m_kSelectedContract.fQuality * 100)) {
            m_kGameManager.Hud.showNote(Texts.Law("The quality of the game does not meet the quality requirements of the contract!"));
            return;
        }

        // The sales factor depends on budget: budget value 0 draws 5 to 20, Middle draws 25 to 40,
        // and any other value draws 45 to 60.
        float fRandom = (int)m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].Budget == 0 ? UnityEngine.Random.Range(5f, 20f) :
                        m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].Budget == Budget.Middle ? UnityEngine.Random.Range(25f, 40f) :
                        UnityEngine.Random.Range(45f, 60f);

        // Add cash
        GameData.Instance.CorporateAccount += (decimal)(fRandom * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare);
        m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex].fIncomeContract += fRandom * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare;

        GameData.Instance.BalanceSheets.Last().IncomePublisher += fRandom * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare;
        m_kGameManager.Hud.showNote(System.Text.RegularExpressions.Regex.Replace(Texts.Law("You've passed the game and get %X for the guaranteed purchase amount!"), "%X", Tools.getMoneyNumber((fRandom * m_kSelectedContract.fPurchase * m_kSelectedContract.fShare).ToString("0.00"), 2)));

        // Game-status
        foreach (var rGame in GameData.Instance.Games) {
            if (rGame == m_akPublishingGames[m_kCbxPublishingGames.SelectedIndex]) {
                rGame.State = State.Published;
                rGame.Publisher = m_kSelectedContract;
                rGame.PublishingDate = Timeline.Instance.Time;
                // The game's price is set to the whole-number part of the sales factor.
                rGame.Price = (int)fRandom;
                // The reputation change is (rating − 0.5) × 100, with its sign. For example, a
                // rating of 0.7 gives +20 and 0.3 gives −20. In mission mode the change applies
                // only when the mission number is above 6.
                if (GameData.Instance.MISSION) {
                    if (GameData.Instance.MISSION_NUMBER > 6) {
                        m_kGameManager.Hud.changeReputationRelative(rGame.calculateGameRating() > 0.5f ? (rGame.calculateGameRating() - 0.5f) * 100 : -(0.5f - rGame.calculateGameRating()) * 100);
                    }
                }
                else {
                    m_kGameManager.Hud.changeReputationRelative(rGame.calculateGameRating() > 0.5f ? (rGame.calculateGameRating() - 0.5f) * 100 : -(0.5f - rGame.calculateGameRating()) * 100);
                }
                m_kGameManager.Hud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductReleased, rGame.Name, string.Empty, "Textures/Production/PreviewCover/" + ((int)rGame.Budget + 2).ToString(), string.Empty, (int)(rGame.calculateGameRating() * 100), 0f, false);

                break;
            }
        }

        // Delete contract
        foreach (var rContract in GameData.Instance.Contracts) {
            if (rContract == m_kSelectedContract) {
                GameData.Instance.Contracts.Remove(rContract);
                break;
            }
        }

        // Update
        initializeLawyerPanel();
    }

    public void publishJobMilestone() {
        if (m_kCbxPublishingJobMilestone.SelectedIndex == 0) {
            m_kGameManager.Hud.showNote(Texts.Law("Please select a concept from the drop-down menu!"));
            return;
        }

        // The concept's game name is recorded on the contract. That name later unlocks the final
        // game step and restricts it to this game.
        m_kSelectedContract.sMilestone = m_akPublishingJobMilestone[m_kCbxPublishingJobMilestone.SelectedIndex].Name;

        m_kGameManager.Hud.showNote(System.Text.RegularExpressions.Regex.Replace(Texts.Law("You have reached the milestone and earn %X!"), "%X", Tools.getMoneyNumber((m_kSelectedContract.fPenalty*1.5f).ToString("0.00"), 2)));

        // Add cash
        GameData.Instance.CorporateAccount += (decimal)(m_kSelectedContract.fPenalty*1.5f);
        GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty * 1.5f;

        // Update
        StartCoroutine(callContractDetails(m_kSelectedContract));
    }

    public void publishJobGame() {
        if (m_kCbxPublishingJobGames.SelectedIndex == 0) {
            m_kGameManager.Hud.showNote(Texts.Law("lease select a game from the drop-down menu!"));
            return;
        }

        // Uses the same 0 to 100 quality check as publishGame.
        if (m_akPublishingJobGames[m_kCbxPublishingJobGames.SelectedIndex].calculateGameQuality() < (m_kSelectedContract.fQuality * 100)) {
            m_kGameManager.Hud.showNote(Texts.Law("The quality of the game does not meet the quality requirements of the contract!"));
            return;
        }

        m_kGameManager.Hud.showNote(System.Text.RegularExpressions.Regex.Replace(Texts.Law("You have submitted the game, and your contract is therefore fulfilled. The remaining amount of %X will be credited to you!"), "%X", Tools.getMoneyNumber((m_kSelectedContract.fPenalty * 2.5f).ToString("0.00"), 2)));

        // Add cash
        GameData.Instance.CorporateAccount += (decimal)(m_kSelectedContract.fPenalty*2.5f);
        GameData.Instance.BalanceSheets.Last().IncomePublisherJob += m_kSelectedContract.fPenalty * 2.5f;

        // Game status
        foreach (var rGame in GameData.Instance.Games) {
            if (rGame == m_akPublishingJobGames[m_kCbxPublishingJobGames.SelectedIndex]) {
                // The game is marked Sold, linked to this contract and dated with the current
                // time.
                rGame.State = State.Sold;
                rGame.Publisher = m_kSelectedContract;
                rGame.PublishingDate = Timeline.Instance.Time;

                break;
            }
        }


        // Delete contract
        foreach (var rContract in GameData.Instance.Contracts) {
            if (rContract == m_kSelectedContract) {
                GameData.Instance.Contracts.Remove(rContract);
                break;
            }
        }

        // Update
        initializeLawyerPanel();
    }
}
