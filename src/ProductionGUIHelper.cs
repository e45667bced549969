/*
 * Drives three panels of a box workflow: packing a new box concept from finished games, case,
 * manual and goodies; producing units of a concept for one chosen platform system; and managing
 * produced boxes in storage through pricing, release via a distributor contract, cheap sell-off or
 * deletion. Each panel's initialize method rebuilds its lists and controls from
 * GameData.Instance.Boxes, and the UI callbacks change the shared Box fields, then redraw labels
 * through updateCalculator, updateProduction or selectBox. Production cost state is set by
 * selectBoxPattern and the increase handlers and read by updateProduction and startProduction.
 * Storage actions run in two steps: initializePopUp validates and prepares the text, and
 * deinitializePopUp performs the action.
 */
using Talmevia.uGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ProductionGUIHelper : MonoBehaviour
{
	/// <summary>
	/// Owner of the panel GameObjects; Update and the pop-up handlers read its panel flags and call
	/// its onBack.
	/// </summary>
	public Production m_kMainScript;
	public Text m_kBtnLbProductionStart;
	public Text m_kBtnLbProductionExpress;
	public Text m_kBtnLbProductionDelete;
	public Text m_kBtnLbMarket;
	public Text m_kBtnLbSellOffCheap;
	public Text m_kBtnLbProductDelete;
	public Text m_kBtnLbFinishPacking;
	public Text m_kTglLbCPNo;
	public Text m_kTglLbCPSimple;
	public Text m_kTglLbCPComplex;
	public Text m_kTglLbCover1;
	public Text m_kTglLbCover2;
	public Text m_kTglLbCover3;
	public Text m_kTglLbManual1;
	public Text m_kTglLbManual2;
	public Text m_kTglLbManual3;
	public Text m_kLbTitleBoxProduction;
	public Text m_kLbTitleUnits;
	public Text m_kLbTitleCP;
	public Text m_kLbTitleCover;
	public Text m_kLbTitleManual;
	public Text m_kLbTitlePlatform;
	public Text m_kLbTitleProduction;
	public Text m_kLbTitlePriceProduction;
	public Text m_kLbTitleTotal;
	public Text m_kLbTitleLength;
	public Text m_kLbTitleBoxStorage;
	public Text m_kLbTitleBoxStoragePreview;
	public Text m_kLbTitleStock;
	public Text m_kLbTitleSells;
	public Text m_kLbTitleProductScore;
	public Text m_kLbTitleStatus;
	public Text m_kLbTitlePriceStorage;
	public Text m_kLbTitlePublisher;
	public Text m_kLbTitleBoxContent;
	public Text m_kLbTitleBoxContentGames;
	public Text m_kLbTitleBoxContentGoodies;
	public Text m_kLbTitleCalc;
	public Text m_kLbContentUnits;
	public Text m_kLbContent1PriceProduction;
	public Text m_kLbContent2PriceProduction;
	public Text m_kLbContent1Total;
	public Text m_kLbContent2Total;
	public Text m_kLbContent1Length;
	public Text m_kLbContent2Length;
	public Text m_kLbContentStock;
	public Text m_kLbContentSells;
	public Text m_kLbContentProductScore;
	public Text m_kLbContentStatus;
	public Text m_kLbContentPriceStorage;
	public Text m_kLbContentCalc;
	public Text m_kLbTitlePopUp;
	public Text m_kLbContentPopUp;
	/// <summary>
	/// Name field for the box being packed; addBoxName copies its text into the box.
	/// </summary>
	public InputField m_kTbBoxName;
	/// <summary>
	/// Case, manual and goodie toggle arrays are indexed by the enum value they select, so index n
	/// maps to (BoxType)n, (ManualType)n or (Goodies)n in addCover, addManual and addGoodies.
	/// </summary>
	public Toggle[] m_kTglCases;
	public Toggle[] m_kTglManuals;
	public Toggle[] m_kTglGoodies;
	public Image m_kImgCase;
	public Image m_kImgManual;
	/// <summary>
	/// Goodie preview images share indices with m_kTglGoodies: an included goodie has its image
	/// shown and its toggle hidden.
	/// </summary>
	public Image[] m_kImgGoodies;
	public Image m_kImgStorageCover;
	public Image m_kImgStoragePreviewLogo;
	public Button m_kBtnProductionIncrease;
	public Button m_kBtnProductionDecrease;
	public Button m_kBtnStorageIncrease;
	public Button m_kBtnStorageDecrease;
	public Button m_kBtnStorageBigIncrease;
	public Button m_kBtnStorageBigDecrease;
	public ToggleGroup m_kTglGrpCopy;
	public ToggleGroup m_kTglGrpCover;
	public ToggleGroup m_kTglGrpManual;
	public TechScrollList m_kFinishedProductList;
	public Transform m_kFinishedProductListParent;
	public TechScrollList m_kBoxPatternList;
	public Transform m_kBoxPatternListParent;
	public TechScrollList m_kFinishedBoxesList;
	public Transform m_kFinishedBoxesListParent;
	public TechScrollList m_kContentList1;
	public Transform m_kContentList1Parent;
	public TechScrollList m_kContentList2;
	public Transform m_kContentList2Parent;
	/// <summary>
	/// Platform combo; item 0 is always the placeholder, and every later item lines up with the
	/// same index in m_akPlatforms and m_akSystems.
	/// </summary>
	public ComboBox m_kCbxPlatforms;
	public ComboBox m_kCbxDistributor;
	/// <summary>
	/// Distributor contracts offered in the distributor combo; entry i belongs to combo item i + 1,
	/// because item 0 is the placeholder text.
	/// </summary>
	public List<Contract> m_akDistributor;
	/// <summary>
	/// Platform category per platform combo item; index 0 holds ProductPlatform.None for the
	/// placeholder.
	/// </summary>
	private List<ProductPlatform> m_akPlatforms;
	/// <summary>
	/// System id per platform combo item, parallel to m_akPlatforms; index 0 holds 0 for the
	/// placeholder.
	/// </summary>
	private List<int> m_akSystems;
	/// <summary>
	/// Box being assembled in the packing panel; replaced by a new Box each time initializePacking
	/// runs.
	/// </summary>
	private Box m_kBox;
	/// <summary>
	/// Concept chosen in the production panel, or null when none is chosen. Most production
	/// handlers return early or are not reached while it is null.
	/// </summary>
	private Box m_kSelectedPattern;
	/// <summary>
	/// Set by Update when the toggles are locked to an existing product of the selected concept and
	/// platform.
	/// </summary>
	private Box m_kSetPattern;
	/// <summary>
	/// Box chosen in the storage panel; selectBox sets it and the release, sell-off and delete
	/// actions act on it.
	/// </summary>
	private Box m_kSelectedBox;
	private GameManager m_kGameManager;
	/// <summary>
	/// Platform combo index recorded alongside m_kSetPattern when Update locks the toggles.
	/// </summary>
	private int m_nSetPatternID;
	/// <summary>
	/// Units to produce. selectBoxPattern starts it at 1000, and increaseUnits keeps it between
	/// 1000 and 500000.
	/// </summary>
	private int m_nProductionAmount;
	/// <summary>
	/// Production time in days for a normal order; an express order always takes 5 days.
	/// </summary>
	private int m_nProductionDays;
	/// <summary>
	/// Multiplier on the concept's unit price that falls as the order grows, e.g. 0.67 from 10000
	/// units upward.
	/// </summary>
	private float m_fProductionCost;
	/// <summary>
	/// Fixed costs added once per order, on top of the per-unit cost, for copy protection, cover
	/// quality and manual quality.
	/// </summary>
	private float m_fCostCopy;
	private float m_fCostCover;
	private float m_fCostManual;
	/// <summary>
	/// Set by initializePopUp when a buyer accepts the sell-off; startBoxSellOffCheap only pays out
	/// while it is true.
	/// </summary>
	private bool m_bCanSellOffCheap;
	/// <summary>
	/// Random fraction of the unit price offered per box in a sell-off, drawn between 0.02 and
	/// 0.07.
	/// </summary>
	private float m_fSellOffCheap;
	/// <summary>
	/// In-game month in which m_kSelectedBox was last drawn; Update compares it with the current
	/// month to redraw once per month.
	/// </summary>
	private int m_nSelectedBoxMonth;

	public ProductionGUIHelper()
		: base()
	{
	}

	/// <summary>
	/// Fills the static button and label texts, looks up the GameManager by name and creates empty
	/// lists. The lists must exist before any combo box is filled, because the initialize methods
	/// clear them.
	/// </summary>
	public void Awake()
	{
		this.initializeButtons();
		this.initializeLabels();
		this.m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
		this.m_bCanSellOffCheap = false;
		this.m_akDistributor = new List<Contract>();
		this.m_akPlatforms = new List<ProductPlatform>();
		this.m_akSystems = new List<int>();
		this.m_nSelectedBoxMonth = 0;
	}

	/// <summary>
	/// Runs every frame. In the production panel, if a box made from the selected concept for the
	/// selected platform already exists, its copy protection, cover and manual choices are forced
	/// onto the toggles, which are then locked, so a follow-up order keeps the settings of the
	/// existing product. In the storage panel, the selected box is redrawn once after the in-game
	/// month changes.
	/// </summary>
	public void Update()
	{
		if (this.m_kMainScript.m_kProductionPanel.activeSelf && this.m_kSelectedPattern != null)
		{
			foreach (var box in GameData.Instance.Boxes)
			{
				// Produced boxes are named "<concept name> (<system name>)", so this match finds
				// the product for the current combo selection. When the selection is the
				// placeholder, the index is 0 and the system name for ProductPlatform.None is
				// used.
				if (box.sBoxName == this.m_kSelectedPattern.sBoxName + " (" + this.m_kGameManager.getSystemName(this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex], this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex]) + ")")
				{
					// allowSwitchOff must be true before every toggle is switched off; otherwise
					// the ToggleGroup keeps one toggle on.
					this.m_kTglGrpCopy.allowSwitchOff = true;
					foreach (var toggle in this.m_kTglGrpCopy.GetComponentsInChildren<Toggle>())
					{
						toggle.interactable = false;
						toggle.isOn = false;
					}
					// Calling increaseCP first sets the copy protection cost and writes the value
					// back to the concept, so the cost shown matches the existing box. The toggle
					// at the same index is then switched on to display it.
					this.increaseCP((int)box.eCP);
					this.m_kTglGrpCopy.GetComponentsInChildren<Toggle>()[(int)box.eCP].isOn = true;
					this.m_kTglGrpCover.allowSwitchOff = true;
					foreach (var toggle in this.m_kTglGrpCover.GetComponentsInChildren<Toggle>())
					{
						toggle.interactable = false;
						toggle.isOn = false;
					}
					this.increaseCover((int)box.eCover);
					this.m_kTglGrpCover.GetComponentsInChildren<Toggle>()[(int)box.eCover].isOn = true;
					this.m_kTglGrpManual.allowSwitchOff = true;
					foreach (var toggle in this.m_kTglGrpManual.GetComponentsInChildren<Toggle>())
					{
						toggle.interactable = false;
						toggle.isOn = false;
					}
					// The manual toggles are only set when the existing box has a manual;
					// otherwise the manual cost drops to zero, as in initializeProductionToggles.
					if (box.eManual != ManualType.None)
					{
						this.increaseManual((int)box.eQualityManual);
						this.m_kTglGrpManual.GetComponentsInChildren<Toggle>()[(int)box.eQualityManual].isOn = true;
					}
					else
					{
						this.m_fCostManual = 0f;
					}
					this.m_kSetPattern = this.m_kSelectedPattern;
					this.m_nSetPatternID = this.m_kCbxPlatforms.SelectedIndex;
				}
			}
		}
		else if (this.m_kMainScript.m_kStoragePanel.activeSelf && this.m_kSelectedBox != null && this.m_nSelectedBoxMonth != Timeline.Instance.Month)
		{
			// Reloads stock, sales, status and distributor choices for the selected box, which may
			// have changed with the month's sales.
			this.selectBox(this.m_kSelectedBox.sBoxName);
		}
	}

	/// <summary>
	/// Writes the localized captions of the action buttons and of the quality toggle labels. Each
	/// initialize method calls it again, so the texts stay current.
	/// </summary>
	public void initializeButtons()
	{
		this.m_kBtnLbProductionStart.text = Texts.Production("Initiate production");
		this.m_kBtnLbProductionExpress.text = Texts.Production("Express production");
		this.m_kBtnLbProductionDelete.text = Texts.Production("Delete product");
		this.m_kBtnLbMarket.text = Texts.Production("Release");
		this.m_kBtnLbSellOffCheap.text = Texts.Production("Sell off cheap");
		this.m_kBtnLbProductDelete.text = Texts.Production("Delete product");
		this.m_kBtnLbFinishPacking.text = Texts.Production("Finish");
		this.m_kTglLbCPNo.text = Texts.Production("No");
		this.m_kTglLbCPSimple.text = Texts.Production("Simple");
		this.m_kTglLbCPComplex.text = Texts.Production("Complex");
		this.m_kTglLbCover1.text = Texts.Production("Normal");
		this.m_kTglLbCover2.text = Texts.Production("High value");
		this.m_kTglLbCover3.text = Texts.Production("Noble");
		this.m_kTglLbManual1.text = Texts.Production("Normal");
		this.m_kTglLbManual2.text = Texts.Production("High value");
		this.m_kTglLbManual3.text = Texts.Production("Noble");
	}

	/// <summary>
	/// Resets titles to localized texts and clears every value label and the pop-up texts. The box
	/// titles and contents stay empty until a box or concept is selected.
	/// </summary>
	public void initializeLabels()
	{
		this.m_kLbTitleBoxProduction.text = string.Empty;
		this.m_kLbTitleUnits.text = Texts.Production("Units");
		this.m_kLbTitleCP.text = Texts.Production("Copy protection");
		this.m_kLbTitleCover.text = Texts.Production("Quality of the cover");
		this.m_kLbTitleManual.text = Texts.Production("Quality of the manual");
		this.m_kLbTitlePlatform.text = Texts.Production("Platform");
		this.m_kLbTitleProduction.text = Texts.Production("Production / Express production");
		this.m_kLbTitlePriceProduction.text = Texts.Production("Price/game");
		this.m_kLbTitleTotal.text = Texts.Production("Total");
		this.m_kLbTitleLength.text = Texts.Production("Production time");
		this.m_kLbTitleBoxStorage.text = string.Empty;
		this.m_kLbTitleBoxStoragePreview.text = string.Empty;
		this.m_kLbTitleStock.text = Texts.Production("Stock");
		this.m_kLbTitleSells.text = Texts.Production("Sales");
		this.m_kLbTitleProductScore.text = Texts.Production("Review score");
		this.m_kLbTitlePriceStorage.text = Texts.Production("Price/unit");
		this.m_kLbTitlePublisher.text = Texts.Production("Distributor");
		this.m_kLbTitleBoxContent.text = Texts.Production("Box content");
		this.m_kLbTitleBoxContentGames.text = Texts.Production("Games");
		this.m_kLbTitleBoxContentGoodies.text = Texts.Production("Goodies");
		this.m_kLbTitleCalc.text = Texts.Production("Price/game");
		this.m_kTbBoxName.placeholder.GetComponent<Text>().text = Texts.Production("Enter box title here...");
		this.m_kLbContentUnits.text = string.Empty;
		this.m_kLbContent1PriceProduction.text = string.Empty;
		this.m_kLbContent2PriceProduction.text = string.Empty;
		this.m_kLbContent1Total.text = string.Empty;
		this.m_kLbContent2Total.text = string.Empty;
		this.m_kLbContent1Length.text = string.Empty;
		this.m_kLbContent2Length.text = string.Empty;
		this.m_kLbContentStock.text = string.Empty;
		this.m_kLbContentSells.text = string.Empty;
		this.m_kLbContentProductScore.text = string.Empty;
		this.m_kLbContentStatus.text = string.Empty;
		this.m_kLbContentPriceStorage.text = string.Empty;
		this.m_kLbContentCalc.text = string.Empty;
		this.m_kLbTitlePopUp.text = string.Empty;
		this.m_kLbContentPopUp.text = string.Empty;
	}

	/// <summary>
	/// Prepares the storage panel: clears the selection and preview images, lists every box whose
	/// state is not None (the produced ones) with selectBox as click handler, empties both content
	/// lists and leaves only the placeholder in the distributor combo.
	/// </summary>
	public void initializeStorage()
	{
		this.m_kSelectedBox = null;
		this.m_nSelectedBoxMonth = 0;
		this.m_kImgStorageCover.gameObject.SetActive(false);
		this.m_kImgStoragePreviewLogo.gameObject.SetActive(false);
		// Boxes with ProductionState.None are concepts that belong to the production panel, so
		// they are left out here.
		var boxNames = new List<string>();
		foreach (var box in GameData.Instance.Boxes)
		{
			if (box.eState != ProductionState.None)
			{
				boxNames.Add(box.sBoxName);
			}
		}
		// The lambda routes a click on a row's name to selectBox.
		this.initializeFinishedBoxesList(boxNames, (string arg) => this.selectBox(arg));
		if (this.m_kContentList1 != null)
		{
			this.m_kContentList1.clear();
		}
		if (this.m_kContentList2 != null)
		{
			this.m_kContentList2.clear();
		}
		this.initializeDistributorComboBox(true, false);
		this.initializeButtons();
		this.initializeLabels();
	}

	/// <summary>
	/// Prepares the packing panel: lists the finished games, each click adding or removing that
	/// game, then starts a fresh Box. initializeTable must run after the new Box exists, because
	/// addCover writes into m_kBox.
	/// </summary>
	public void initializePacking()
	{
		this.initializeFinishedProductList(GameData.Instance.FinishedGames, (string arg) => this.addProductToBox(arg));
		// The Box constructor receives a random float from 0 to 15.
		this.m_kBox = new Box(UnityEngine.Random.Range(0f, 15f));
		this.initializeButtons();
		this.initializeLabels();
		this.initializeTable();
	}

	/// <summary>
	/// Prepares the production panel: clears the selection, lists concepts (state None and not in
	/// production) with selectBoxPattern as click handler, disables the toggles and resets the
	/// platform combo to its placeholder.
	/// </summary>
	public void initializeProduction()
	{
		this.m_kSelectedPattern = null;
		var patternNames = new List<string>();
		foreach (var box in GameData.Instance.Boxes)
		{
			if (box.eState == ProductionState.None && !box.bInProduction)
			{
				patternNames.Add(box.sBoxName);
			}
		}
		this.initializeBoxPatternList(patternNames, (string arg) => this.selectBoxPattern(arg));
		this.initializeProductionToggles();
		this.initializeProductionComboBox(true);
		this.initializeButtons();
		this.initializeLabels();
	}

	/// <summary>
	/// Puts the three quality groups into their start state. With a concept selected, copy
	/// protection and cover are enabled with their first option on. The manual group is enabled
	/// only when the concept has a manual. Without a concept, every toggle is off and locked.
	/// </summary>
	public void initializeProductionToggles()
	{
		if (this.m_kSelectedPattern != null)
		{
			this.m_kBtnProductionIncrease.interactable = true;
			this.m_kBtnProductionDecrease.interactable = true;
			// allowSwitchOff false makes the ToggleGroup always keep one option selected while the
			// player edits.
			this.m_kTglGrpCopy.allowSwitchOff = false;
			foreach (var toggle in this.m_kTglGrpCopy.GetComponentsInChildren<Toggle>())
			{
				toggle.interactable = true;
				toggle.isOn = false;
			}
			// GetComponentInChildren returns the first toggle, i.e. the lowest option, matching
			// the zero copy cost and 200 cover cost set in selectBoxPattern.
			this.m_kTglGrpCopy.GetComponentInChildren<Toggle>().isOn = true;
			this.m_kTglGrpCover.allowSwitchOff = false;
			foreach (var toggle in this.m_kTglGrpCover.GetComponentsInChildren<Toggle>())
			{
				toggle.interactable = true;
				toggle.isOn = false;
			}
			this.m_kTglGrpCover.GetComponentInChildren<Toggle>().isOn = true;
			// A concept packed without a manual has nothing to print, so the manual group is
			// locked and costs nothing.
			if (this.m_kSelectedPattern.eManual == ManualType.None)
			{
				this.m_kTglGrpManual.allowSwitchOff = true;
				foreach (var toggle in this.m_kTglGrpManual.GetComponentsInChildren<Toggle>())
				{
					toggle.interactable = false;
					toggle.isOn = false;
				}
				this.m_fCostManual = 0f;
			}
			else
			{
				this.m_kTglGrpManual.allowSwitchOff = false;
				foreach (var toggle in this.m_kTglGrpManual.GetComponentsInChildren<Toggle>())
				{
					toggle.interactable = true;
					toggle.isOn = false;
				}
				this.m_kTglGrpManual.GetComponentInChildren<Toggle>().isOn = true;
				// 20 is the cost of the lowest manual quality, the same value increaseManual(0)
				// sets, because the first toggle is switched on just above.
				this.m_fCostManual = 20f;
			}
		}
		else
		{
			this.m_kBtnProductionIncrease.interactable = false;
			this.m_kBtnProductionDecrease.interactable = false;
			this.m_kTglGrpCopy.allowSwitchOff = true;
			foreach (var toggle in this.m_kTglGrpCopy.GetComponentsInChildren<Toggle>())
			{
				toggle.interactable = false;
				toggle.isOn = false;
			}
			this.m_kTglGrpCover.allowSwitchOff = true;
			foreach (var toggle in this.m_kTglGrpCover.GetComponentsInChildren<Toggle>())
			{
				toggle.interactable = false;
				toggle.isOn = false;
			}
			this.m_kTglGrpManual.allowSwitchOff = true;
			foreach (var toggle in this.m_kTglGrpManual.GetComponentsInChildren<Toggle>())
			{
				toggle.interactable = false;
				toggle.isOn = false;
			}
			this.m_fCostManual = 0f;
		}
	}

	/// <summary>
	/// Fills the platform combo with the systems on which every game in the selected concept is
	/// available. Item 0 is always the placeholder. With bSetToDeafult true, the method stops after
	/// the placeholder and leaves the combo locked. Otherwise m_kSelectedPattern must be set.
	/// </summary>
	public void initializeProductionComboBox(bool bSetToDeafult = false)
	{
		this.m_akPlatforms.Clear();
		this.m_akSystems.Clear();
		this.m_kCbxPlatforms.ClearItems();
		var defaultItem = new ComboBoxItem(Texts.Production("No platform selected"));
		this.m_kCbxPlatforms.AddItems(new object[]{defaultItem});
		this.m_akPlatforms.Add(ProductPlatform.None);
		this.m_akSystems.Add(0);
		this.m_kCbxPlatforms.Interactable = false;
		if (bSetToDeafult)
		{
			return;
		}
		this.m_kCbxPlatforms.Interactable = true;
		var pcSystems = new List<int>();
		var consoleSystems = new List<int>();
		var handheldSystems = new List<int>();
		var smartphoneSystems = new List<int>();
		var arcadeSystems = new List<int>();
		// The first game seeds one system list per platform key; each later game keeps only the
		// systems it shares with that list.
		var productIndex = 0;
		foreach (var game in this.m_kSelectedPattern.akIncludedProducts)
		{
			// For later games, a category that is already empty stays empty. If the game has no
			// entry for that key, the lookup throws, the exception is swallowed and the empty
			// common list clears the category. Example: PC {3,5} after game one and PC {5,7} for
			// game two leaves PC {5}.
			if (productIndex >= 1)
			{
				if (pcSystems.Count != 0)
				{
					var common = new List<int>();
					try
					{
						foreach (var system in game.Platforms[1])
						{
							if (pcSystems.Contains(system))
							{
								common.Add(system);
							}
						}
					}
					catch (Exception)
					{
					}
					pcSystems.Clear();
					pcSystems = new List<int>(common);
					common.Clear();
				}
				if (consoleSystems.Count != 0)
				{
					var common = new List<int>();
					try
					{
						foreach (var system in game.Platforms[2])
						{
							if (consoleSystems.Contains(system))
							{
								common.Add(system);
							}
						}
					}
					catch (Exception)
					{
					}
					consoleSystems.Clear();
					consoleSystems = new List<int>(common);
					common.Clear();
				}
				if (handheldSystems.Count != 0)
				{
					var common = new List<int>();
					try
					{
						foreach (var system in game.Platforms[3])
						{
							if (handheldSystems.Contains(system))
							{
								common.Add(system);
							}
						}
					}
					catch (Exception)
					{
					}
					handheldSystems.Clear();
					handheldSystems = new List<int>(common);
					common.Clear();
				}
				if (smartphoneSystems.Count != 0)
				{
					var common = new List<int>();
					try
					{
						foreach (var system in game.Platforms[4])
						{
							if (smartphoneSystems.Contains(system))
							{
								common.Add(system);
							}
						}
					}
					catch (Exception)
					{
					}
					smartphoneSystems.Clear();
					smartphoneSystems = new List<int>(common);
					common.Clear();
				}
				if (arcadeSystems.Count != 0)
				{
					var common = new List<int>();
					try
					{
						foreach (var system in game.Platforms[6])
						{
							if (arcadeSystems.Contains(system))
							{
								common.Add(system);
							}
						}
					}
					catch (Exception)
					{
					}
					arcadeSystems.Clear();
					arcadeSystems = new List<int>(common);
					common.Clear();
				}
			}
			else
			{
				// The first game seeds each category from its own platform lists. Key 5 is
				// skipped, so it never produces combo items. A list that is still empty is
				// replaced with a copy, and a non-empty one is intersected.
				foreach (var platform in game.Platforms)
				{
					switch (platform.Key)
					{
					case 1:
						if (pcSystems.Count == 0)
						{
							pcSystems = new List<int>(platform.Value);
						}
						else
						{
							var common = new List<int>();
							foreach (var system in platform.Value)
							{
								if (pcSystems.Contains(system))
								{
									common.Add(system);
								}
							}
							pcSystems.Clear();
							pcSystems = new List<int>(common);
							common.Clear();
						}
						break;
					case 2:
						if (consoleSystems.Count == 0)
						{
							consoleSystems = new List<int>(platform.Value);
						}
						else
						{
							var common = new List<int>();
							foreach (var system in platform.Value)
							{
								if (consoleSystems.Contains(system))
								{
									common.Add(system);
								}
							}
							consoleSystems.Clear();
							consoleSystems = new List<int>(common);
							common.Clear();
						}
						break;
					case 3:
						if (handheldSystems.Count == 0)
						{
							handheldSystems = new List<int>(platform.Value);
						}
						else
						{
							var common = new List<int>();
							foreach (var system in platform.Value)
							{
								if (handheldSystems.Contains(system))
								{
									common.Add(system);
								}
							}
							handheldSystems.Clear();
							handheldSystems = new List<int>(common);
							common.Clear();
						}
						break;
					case 4:
						if (smartphoneSystems.Count == 0)
						{
							smartphoneSystems = new List<int>(platform.Value);
						}
						else
						{
							var common = new List<int>();
							foreach (var system in platform.Value)
							{
								if (smartphoneSystems.Contains(system))
								{
									common.Add(system);
								}
							}
							smartphoneSystems.Clear();
							smartphoneSystems = new List<int>(common);
							common.Clear();
						}
						break;
					case 5:
						break;
					case 6:
						if (arcadeSystems.Count == 0)
						{
							arcadeSystems = new List<int>(platform.Value);
						}
						else
						{
							var common = new List<int>();
							foreach (var system in platform.Value)
							{
								if (arcadeSystems.Contains(system))
								{
									common.Add(system);
								}
							}
							arcadeSystems.Clear();
							arcadeSystems = new List<int>(common);
							common.Clear();
						}
						break;
					default:
						break;
					}
				}
			}
			productIndex += 1;
		}
		// Items are appended in the order PC, console, handheld, smartphone, arcade. Each item
		// adds its category and system id at the same index, so SelectedIndex can later read both
		// lists.
		foreach (var system in pcSystems)
		{
			var item = new ComboBoxItem(this.m_kGameManager.Pc.getName(system));
			this.m_kCbxPlatforms.AddItems(new object[]{item});
			this.m_akPlatforms.Add(ProductPlatform.PC);
			this.m_akSystems.Add(system);
		}
		foreach (var system in consoleSystems)
		{
			var item = new ComboBoxItem(this.m_kGameManager.Console.getName(system));
			this.m_kCbxPlatforms.AddItems(new object[]{item});
			this.m_akPlatforms.Add(ProductPlatform.Console);
			this.m_akSystems.Add(system);
		}
		foreach (var system in handheldSystems)
		{
			var item = new ComboBoxItem(this.m_kGameManager.HandHeld.getName(system));
			this.m_kCbxPlatforms.AddItems(new object[]{item});
			this.m_akPlatforms.Add(ProductPlatform.Handheld);
			this.m_akSystems.Add(system);
		}
		foreach (var system in smartphoneSystems)
		{
			var item = new ComboBoxItem(this.m_kGameManager.Smartphone.getName(system));
			this.m_kCbxPlatforms.AddItems(new object[]{item});
			this.m_akPlatforms.Add(ProductPlatform.Smartphone);
			this.m_akSystems.Add(system);
		}
		foreach (var system in arcadeSystems)
		{
			var item = new ComboBoxItem(this.m_kGameManager.Arcade.getName(system));
			this.m_kCbxPlatforms.AddItems(new object[]{item});
			this.m_akPlatforms.Add(ProductPlatform.Arcade);
			this.m_akSystems.Add(system);
		}
		// Leaves the placeholder selected, so the player must choose a platform before
		// startProduction accepts an order.
		this.m_kCbxPlatforms.SelectItem(0);
	}

	/// <summary>
	/// Rebuilds the distributor combo for the storage panel. bSetToSelected switches the
	/// placeholder to a locked "already released" entry. bSetToDeafult stops after the placeholder.
	/// Otherwise m_kSelectedBox must be set, and matching contracts are appended.
	/// </summary>
	public void initializeDistributorComboBox(bool bSetToDeafult = false, bool bSetToSelected = false)
	{
		this.m_akDistributor.Clear();
		this.m_kCbxDistributor.ClearItems();
		ComboBoxItem defaultItem;
		if (bSetToSelected)
		{
			defaultItem = new ComboBoxItem(Texts.Production("Game already released"));
			this.m_kCbxDistributor.Interactable = false;
			this.m_kBtnStorageIncrease.interactable = true;
			this.m_kBtnStorageDecrease.interactable = true;
			this.m_kBtnStorageBigIncrease.interactable = true;
			this.m_kBtnStorageBigDecrease.interactable = true;
		}
		else
		{
			defaultItem = new ComboBoxItem(Texts.Production("No distributor selected"));
			this.m_kCbxDistributor.Interactable = true;
			this.m_kBtnStorageIncrease.interactable = true;
			this.m_kBtnStorageDecrease.interactable = true;
			this.m_kBtnStorageBigIncrease.interactable = true;
			this.m_kBtnStorageBigDecrease.interactable = true;
		}
		this.m_kCbxDistributor.AddItems(new object[]{defaultItem});
		this.m_kCbxDistributor.SelectItem(0);
		if (bSetToDeafult)
		{
			return;
		}
		// Reset to true at the end of each contract pass, so one contract's genre mismatch does
		// not affect the next contract.
		var bGenreMatches = true;
		foreach (var contract in GameData.Instance.Contracts)
		{
			// Only signed contracts of the distributor type that have not been used are offered.
			if (contract.eType == ContractType.Distributor && contract.bSigned && !contract.bUsed)
			{
				// The contract must name the box's exact platform and system, or carry nSystem -1,
				// which matches any system.
				if ((contract.ePlatform == this.m_kSelectedBox.ePlatform && contract.nSystem == this.m_kSelectedBox.nSystem) || contract.nSystem == -1)
				{
					// A contract with genre Archaeological is offered whatever the games' genres.
					// Any other contract needs every game in the box to have exactly its genre.
					if (contract.eGenre == Genre.Archaeological)
					{
						var item = new ComboBoxItem(contract.sContractName);
						this.m_kCbxDistributor.AddItems(new object[]{item});
						this.m_akDistributor.Add(contract);
					}
					else
					{
						foreach (var game in this.m_kSelectedBox.akIncludedProducts)
						{
							if (contract.eGenre != game.Genre)
							{
								bGenreMatches = false;
							}
						}
						if (bGenreMatches)
						{
							var item = new ComboBoxItem(contract.sContractName);
							this.m_kCbxDistributor.AddItems(new object[]{item});
							this.m_akDistributor.Add(contract);
						}
					}
				}
			}
			bGenreMatches = true;
		}
		this.m_kCbxDistributor.SelectItem(0);
	}

	/// <summary>
	/// Redraws the production table for the selected concept. Per unit is unit price ×
	/// m_fProductionCost, and express is the same × 1.25. Each total adds the three fixed costs
	/// once. Example: unit price 2.00, 1000 units, factor 1, fixed 300+200+20 gives 2520.00 normal
	/// and 3020.00 express. Requires m_kSelectedPattern.
	/// </summary>
	public void updateProduction()
	{
		this.m_kLbTitleBoxProduction.text = this.m_kSelectedPattern.sBoxName;
		this.m_kLbContentUnits.text = Tools.getMoneyNumber(this.m_nProductionAmount.ToString(), 0, true);
		this.m_kLbContent1PriceProduction.text = Tools.getMoneyNumber((this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost).ToString("0.00"), 2, false);
		this.m_kLbContent2PriceProduction.text = Tools.getMoneyNumber((this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f).ToString("0.00"), 2, false);
		this.m_kLbContent1Total.text = Tools.getMoneyNumber((this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual).ToString("0.00"), 2, false);
		this.m_kLbContent2Total.text = Tools.getMoneyNumber((this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual).ToString("0.00"), 2, false);
		this.m_kLbContent1Length.text = this.m_nProductionDays.ToString() + " " + Texts.Production("days");
		// The express duration is fixed at 5 days, matching the finish date startProduction uses
		// for nID other than 0.
		this.m_kLbContent2Length.text = "5 " + Texts.Production("days");
	}

	/// <summary>
	/// This list and the two below are rebuilt the same way: the old TechScrollList is cleared
	/// first so its rows are not left under the parent, then a new one is built. The ScrollRect is
	/// scrolled to the top, since 1 is the top in Unity's normalized scroll position.
	/// </summary>
	public void initializeFinishedProductList(List<string> asProducts, Action<string> kLambdaFunction)
	{
		if (this.m_kFinishedProductList != null)
		{
			this.m_kFinishedProductList.clear();
		}
		this.m_kFinishedProductList = new TechScrollList(asProducts, this.m_kFinishedProductListParent, kLambdaFunction, false, string.Empty);
		this.m_kFinishedProductListParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	public void initializeBoxPatternList(List<string> asProducts, Action<string> kLambdaFunction)
	{
		if (this.m_kBoxPatternList != null)
		{
			this.m_kBoxPatternList.clear();
		}
		this.m_kBoxPatternList = new TechScrollList(asProducts, this.m_kBoxPatternListParent, kLambdaFunction, false, string.Empty);
		this.m_kBoxPatternListParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	public void initializeFinishedBoxesList(List<string> asProducts, Action<string> kLambdaFunction)
	{
		if (this.m_kFinishedBoxesList != null)
		{
			this.m_kFinishedBoxesList.clear();
		}
		this.m_kFinishedBoxesList = new TechScrollList(asProducts, this.m_kFinishedBoxesListParent, kLambdaFunction, false, string.Empty);
		this.m_kFinishedBoxesListParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	/// <summary>
	/// Shows the selected box's games and goodies in two read-only lists; a click only highlights
	/// the row.
	/// </summary>
	public void initializeContentLists(Box kBox)
	{
		if (this.m_kContentList1 != null)
		{
			this.m_kContentList1.clear();
		}
		var gameNames = new List<string>();
		foreach (var game in kBox.akIncludedProducts)
		{
			gameNames.Add(game.Name);
		}
		this.m_kContentList1 = new TechScrollList(gameNames, this.m_kContentList1Parent, (string arg) => this.highlight1(arg), false, string.Empty);
		this.m_kContentList1Parent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
		if (this.m_kContentList2 != null)
		{
			this.m_kContentList2.clear();
		}
		var goodieNames = new List<string>();
		foreach (var goodie in kBox.eIncludedGoodies)
		{
			// Goodie names come from Texts.Misc with the key 49 plus the goodie's enum value, e.g.
			// value 2 looks up "51".
			goodieNames.Add(Texts.Misc((49 + (int)goodie).ToString()));
		}
		this.m_kContentList2 = new TechScrollList(goodieNames, this.m_kContentList2Parent, (string arg) => this.highlight2(arg), false, string.Empty);
		this.m_kContentList2Parent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	/// <summary>
	/// Resets the packing form for a new box: case 0 with its toggles, no manual preview, all
	/// manual and goodie toggles offered, goodies hidden by the in-game year, no goodie images and
	/// an empty name.
	/// </summary>
	public void initializeTable()
	{
		this.addCover(0);
		this.m_kImgManual.gameObject.SetActive(false);
		foreach (var toggle in this.m_kTglManuals)
		{
			toggle.gameObject.SetActive(true);
		}
		foreach (var toggle in this.m_kTglGoodies)
		{
			toggle.gameObject.SetActive(true);
		}
		// Goodie 5 is only offered from 1995, and goodies 1, 2 and 4 only from 1986.
		if (Timeline.Instance.Year < 1995)
		{
			this.m_kTglGoodies[5].gameObject.SetActive(false);
		}
		if (Timeline.Instance.Year < 1986)
		{
			this.m_kTglGoodies[1].gameObject.SetActive(false);
			this.m_kTglGoodies[2].gameObject.SetActive(false);
			this.m_kTglGoodies[4].gameObject.SetActive(false);
		}
		foreach (var image in this.m_kImgGoodies)
		{
			image.gameObject.SetActive(false);
		}
		this.m_kTbBoxName.text = string.Empty;
	}

	/// <summary>
	/// Shows the packed box's unit price to two decimals; each packing handler calls it after
	/// changing m_kBox.
	/// </summary>
	public void updateCalculator()
	{
		this.m_kLbContentCalc.text = Tools.getMoneyNumber(this.m_kBox.calculateUnitPrice().ToString("0.00"), 2, false);
	}

	/// <summary>
	/// Box types with a value below 2 cannot hold the poster, shirt or action figure. Any of them
	/// already in the box is removed, its toggle is offered again and its image hidden. With
	/// bStopAdvice true, a note tells the player why.
	/// </summary>
	public void checkCoverSize(bool bStopAdvice = false)
	{
		var bRemoved = false;
		if ((int)this.m_kBox.eBox < 2)
		{
			if (this.m_kBox.eIncludedGoodies.Contains(Goodies.Poster))
			{
				this.m_kBox.eIncludedGoodies.Remove(Goodies.Poster);
				this.m_kTglGoodies[1].gameObject.SetActive(true);
				this.m_kImgGoodies[1].gameObject.SetActive(false);
				bRemoved = true;
			}
			if (this.m_kBox.eIncludedGoodies.Contains(Goodies.Shirt))
			{
				this.m_kBox.eIncludedGoodies.Remove(Goodies.Shirt);
				this.m_kTglGoodies[2].gameObject.SetActive(true);
				this.m_kImgGoodies[2].gameObject.SetActive(false);
				bRemoved = true;
			}
			if (this.m_kBox.eIncludedGoodies.Contains(Goodies.ActionFigure))
			{
				this.m_kBox.eIncludedGoodies.Remove(Goodies.ActionFigure);
				this.m_kTglGoodies[4].gameObject.SetActive(true);
				this.m_kImgGoodies[4].gameObject.SetActive(false);
				bRemoved = true;
			}
		}
		if (bStopAdvice && bRemoved)
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("The box is not big enough for this goodie!"));
		}
	}

	/// <summary>
	/// Copies the entered name into the box; finalizePacking later rejects an empty or duplicate
	/// name.
	/// </summary>
	public void addBoxName()
	{
		this.m_kBox.sBoxName = this.m_kTbBoxName.text;
		this.updateCalculator();
	}

	/// <summary>
	/// Click handler of the finished-games list. A game already in the box is removed. A new game
	/// is added only if it shares at least one system with every game already packed. The row
	/// background then shows whether the game was removed.
	/// </summary>
	public void addProductToBox(string sArgs)
	{
		var bRemoved = false;
		foreach (var game in GameData.Instance.Games)
		{
			if (game.Name == sArgs)
			{
				var bPlatformMatches = true;
				// An empty box accepts any game, so bPlatformMatches stays true.
				if (this.m_kBox.akIncludedProducts.Count != 0)
				{
					bPlatformMatches = false;
					// Starts from the first packed game's platform lists, then intersects, per key
					// 1 to 6, with every packed game and finally with the new game. A key the
					// other game lacks clears that category. Example: packed PC {3,5} and new PC
					// {5} leave {5}, so the game fits.
					var commonPlatforms = new Dictionary<int, List<int>>();
					foreach (var platform in this.m_kBox.akIncludedProducts[0].Platforms)
					{
						var key = platform.Key;
						var systems = new List<int>(platform.Value);
						commonPlatforms.Add(key, systems);
					}
					foreach (var includedGame in this.m_kBox.akIncludedProducts)
					{
						for (var platformID = 1; platformID <= 6; platformID += 1)
						{
							var common = new List<int>();
							if (commonPlatforms.ContainsKey(platformID))
							{
								if (includedGame.Platforms.ContainsKey(platformID))
								{
									common = commonPlatforms[platformID].Intersect(includedGame.Platforms[platformID]).ToList();
								}
								commonPlatforms[platformID].Clear();
								commonPlatforms[platformID] = common;
							}
						}
					}
					for (var platformID = 1; platformID <= 6; platformID += 1)
					{
						var common = new List<int>();
						if (commonPlatforms.ContainsKey(platformID))
						{
							if (game.Platforms.ContainsKey(platformID))
							{
								common = commonPlatforms[platformID].Intersect(game.Platforms[platformID]).ToList();
							}
							commonPlatforms[platformID].Clear();
							commonPlatforms[platformID] = common;
						}
					}
					foreach (var platform in commonPlatforms)
					{
						if (platform.Value.Count != 0)
						{
							bPlatformMatches = true;
						}
					}
				}
				// The containment check runs before the platform result is used, so a game can
				// always be taken out of the box.
				if (this.m_kBox.akIncludedProducts.Contains(game))
				{
					this.m_kBox.akIncludedProducts.Remove(game);
					bRemoved = true;
				}
				else
				{
					if (!bPlatformMatches)
					{
						this.m_kGameManager.Hud.showNote(Texts.Production("This game is for a different platform than the games the box already contains."));
						// Returning here skips the background change and the calculator update,
						// because nothing changed.
						return;
					}
					this.m_kBox.akIncludedProducts.Add(game);
				}
			}
		}
		this.m_kFinishedProductList.changeBackground(sArgs, Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite)) as Sprite, Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite)) as Sprite, bRemoved);
		this.updateCalculator();
	}

	/// <summary>
	/// Sets the case type and its preview. Case toggles are shown by in-game year: 0 always, 2 from
	/// 1986, 3 from 1992, 4 from 2002 and 1 from 2003. The toggle of the chosen case is then
	/// hidden. Goodies too large for the new case are removed without a note.
	/// </summary>
	public void addCover(int nID)
	{
		this.m_kBox.eBox = (BoxType)nID;
		this.m_kImgCase.sprite = Resources.Load("Textures/Production/PreviewCases/" + nID.ToString(), typeof(Sprite)) as Sprite;
		foreach (var toggle in this.m_kTglCases)
		{
			toggle.gameObject.SetActive(false);
		}
		this.m_kTglCases[0].gameObject.SetActive(true);
		if (Timeline.Instance.Year >= 1986)
		{
			this.m_kTglCases[2].gameObject.SetActive(true);
		}
		if (Timeline.Instance.Year >= 1992)
		{
			this.m_kTglCases[3].gameObject.SetActive(true);
		}
		if (Timeline.Instance.Year >= 2002)
		{
			this.m_kTglCases[4].gameObject.SetActive(true);
		}
		if (Timeline.Instance.Year >= 2003)
		{
			this.m_kTglCases[1].gameObject.SetActive(true);
		}
		// Hiding the chosen case's toggle after the year checks keeps the current choice from
		// being offered again, even when its year gate would show it.
		this.m_kTglCases[nID].gameObject.SetActive(false);
		this.checkCoverSize(false);
		this.updateCalculator();
	}

	/// <summary>
	/// Sets the manual type, shows its preview and offers every other manual toggle, hiding the one
	/// just chosen.
	/// </summary>
	public void addManual(int nID)
	{
		this.m_kBox.eManual = (ManualType)nID;
		this.m_kImgManual.sprite = Resources.Load("Textures/Production/PreviewManuals/" + nID.ToString(), typeof(Sprite)) as Sprite;
		this.m_kImgManual.gameObject.SetActive(true);
		foreach (var toggle in this.m_kTglManuals)
		{
			toggle.gameObject.SetActive(true);
		}
		this.m_kTglManuals[nID].gameObject.SetActive(false);
		this.updateCalculator();
	}

	/// <summary>
	/// Clears the manual and offers all manual toggles again.
	/// </summary>
	public void removeManual()
	{
		this.m_kBox.eManual = ManualType.None;
		this.m_kImgManual.gameObject.SetActive(false);
		foreach (var toggle in this.m_kTglManuals)
		{
			toggle.gameObject.SetActive(true);
		}
		this.updateCalculator();
	}

	/// <summary>
	/// Toggles a goodie in or out of the box. The toggle and image at the same index swap
	/// visibility. A goodie the case cannot hold is removed again at once by checkCoverSize with a
	/// note. Example: case type 0 plus a shirt gives added, removed, note.
	/// </summary>
	public void addGoodies(int nID)
	{
		if (this.m_kBox.eIncludedGoodies.Contains((Goodies)nID))
		{
			this.m_kBox.eIncludedGoodies.Remove((Goodies)nID);
			this.m_kTglGoodies[nID].gameObject.SetActive(true);
			this.m_kImgGoodies[nID].gameObject.SetActive(false);
		}
		else
		{
			this.m_kBox.eIncludedGoodies.Add((Goodies)nID);
			this.m_kTglGoodies[nID].gameObject.SetActive(false);
			this.m_kImgGoodies[nID].gameObject.SetActive(true);
		}
		this.checkCoverSize(true);
		this.updateCalculator();
	}

	/// <summary>
	/// Checks that the box has a name, at least one game, and a name no other box in GameData uses.
	/// It then stores the box, announces it, and closes the packing panel for the overview.
	/// </summary>
	public void finalizePacking()
	{
		if (this.m_kBox.sBoxName == string.Empty)
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("Please enter a box name!"));
			return;
		}
		if (this.m_kBox.akIncludedProducts.Count < 1)
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("Please add at least one game to the box!"));
			return;
		}
		foreach (var box in GameData.Instance.Boxes)
		{
			if (box.sBoxName == this.m_kBox.sBoxName)
			{
				this.m_kGameManager.Hud.showNote(Texts.Production("There already is a box with the same name in the production process. Please choose another name!"));
				return;
			}
		}
		GameData.Instance.Boxes.Add(this.m_kBox);
		// Regex.Replace puts the box name in place of the %X marker in the localized message.
		this.m_kGameManager.Hud.showNote(Regex.Replace(Texts.Production("The concept is complete, so the box %X is ready to be produced."), "%X", this.m_kBox.sBoxName));
		this.m_kMainScript.m_kPackagingPanel.SetActive(false);
		this.m_kGameManager.Hud.setOverviewVisibility(true);
	}

	/// <summary>
	/// Click handler of the concept list. Clicking the selected concept again does nothing.
	/// Otherwise the concept becomes the selection, and the order resets to 1000 units, 7 days,
	/// factor 1, no copy protection and a normal cover. Then the toggles, the platform list and the
	/// table are rebuilt in that order.
	/// </summary>
	public void selectBoxPattern(string sArgs)
	{
		if (this.m_kSelectedPattern != null && this.m_kSelectedPattern.sBoxName == sArgs)
		{
			return;
		}
		this.m_kBoxPatternList.setActive(sArgs);
		// If several boxes share the name, the last match wins.
		foreach (var box in GameData.Instance.Boxes)
		{
			if (box.sBoxName == sArgs)
			{
				this.m_kSelectedPattern = box;
			}
		}
		this.m_nProductionAmount = 1000;
		this.m_nProductionDays = 7;
		this.m_fProductionCost = 1f;
		this.m_fCostCopy = 0f;
		this.m_fCostCover = 200f;
		this.initializeProductionToggles();
		this.initializeProductionComboBox(false);
		this.updateProduction();
	}

	/// <summary>
	/// nID 1 adds units and any other value removes them. Steps are 1000 below 10000 and 10000 from
	/// there up, within 1000 to 500000. Examples: 9000 up gives 10000 and 10000 up gives 20000,
	/// while 20000 down gives 10000 and 10000 down gives 9000. The new amount then picks the cost
	/// factor and days.
	/// </summary>
	public void increaseUnits(int nID)
	{
		if (this.m_kSelectedPattern == null)
		{
			return;
		}
		if (nID == 1)
		{
			if (this.m_nProductionAmount == 500000)
			{
				return;
			}
			if (this.m_nProductionAmount >= 10000)
			{
				this.m_nProductionAmount += 10000;
			}
			else
			{
				this.m_nProductionAmount += 1000;
			}
		}
		else
		{
			if (this.m_nProductionAmount == 1000)
			{
				return;
			}
			if (this.m_nProductionAmount <= 10000)
			{
				this.m_nProductionAmount -= 1000;
			}
			else
			{
				this.m_nProductionAmount -= 10000;
			}
		}
		// Tiers from the top: 500000 units 0.54 and 21 days, from 250000 0.57 and 21, from 50000
		// 0.61 and 16, from 10000 0.67 and 13, from 5000 0.75 and 11, from 3000 0.85 and 9, from
		// 1000 factor 1 and 8 days. Example: 60000 units cost 0.61 × unit price each and take 16
		// days.
		if (this.m_nProductionAmount == 500000)
		{
			this.m_fProductionCost = 0.54f;
			this.m_nProductionDays = 21;
		}
		else if (this.m_nProductionAmount >= 250000)
		{
			this.m_fProductionCost = 0.57f;
			this.m_nProductionDays = 21;
		}
		else if (this.m_nProductionAmount >= 50000)
		{
			this.m_fProductionCost = 0.61f;
			this.m_nProductionDays = 16;
		}
		else if (this.m_nProductionAmount >= 10000)
		{
			this.m_fProductionCost = 0.67f;
			this.m_nProductionDays = 13;
		}
		else if (this.m_nProductionAmount >= 5000)
		{
			this.m_fProductionCost = 0.75f;
			this.m_nProductionDays = 11;
		}
		else if (this.m_nProductionAmount >= 3000)
		{
			this.m_fProductionCost = 0.85f;
			this.m_nProductionDays = 9;
		}
		else if (this.m_nProductionAmount >= 1000)
		{
			this.m_fProductionCost = 1f;
			this.m_nProductionDays = 8;
		}
		else
		{
			this.m_fProductionCost = 1f;
			this.m_nProductionDays = 7;
		}
		this.updateProduction();
	}

	/// <summary>
	/// Stores the copy protection level on the concept and sets its fixed cost: 0, 300 or 1500 for
	/// levels 0, 1 and 2. Any other value leaves the cost unchanged.
	/// </summary>
	public void increaseCP(int nID)
	{
		if (this.m_kSelectedPattern == null)
		{
			return;
		}
		this.m_kSelectedPattern.eCP = (Quality)nID;
		switch (nID)
		{
		case 0:
			this.m_fCostCopy = 0f;
			break;
		case 1:
			this.m_fCostCopy = 300f;
			break;
		case 2:
			this.m_fCostCopy = 1500f;
			break;
		default:
			break;
		}
		this.updateProduction();
	}

	/// <summary>
	/// Stores the cover quality on the concept and sets its fixed cost: 200, 900 or 1500 for levels
	/// 0, 1 and 2.
	/// </summary>
	public void increaseCover(int nID)
	{
		if (this.m_kSelectedPattern == null)
		{
			return;
		}
		this.m_kSelectedPattern.eCover = (Quality)nID;
		switch (nID)
		{
		case 0:
			this.m_fCostCover = 200f;
			break;
		case 1:
			this.m_fCostCover = 900f;
			break;
		case 2:
			this.m_fCostCover = 1500f;
			break;
		default:
			break;
		}
		this.updateProduction();
	}

	/// <summary>
	/// Stores the manual quality on the concept and sets its fixed cost: 20, 300 or 600 for levels
	/// 0, 1 and 2.
	/// </summary>
	public void increaseManual(int nID)
	{
		if (this.m_kSelectedPattern == null)
		{
			return;
		}
		this.m_kSelectedPattern.eQualityManual = (Quality)nID;
		switch (nID)
		{
		case 0:
			this.m_fCostManual = 20f;
			break;
		case 1:
			this.m_fCostManual = 300f;
			break;
		case 2:
			this.m_fCostManual = 600f;
			break;
		default:
			break;
		}
		this.updateProduction();
	}

	/// <summary>
	/// Places an order for the selected concept on the selected system. nID 0 is a normal order
	/// taking m_nProductionDays; any other value is express at 1.25 × the per-unit cost, finishing
	/// in 5 days. If a product with that name already exists, units are added to it as a follow-up
	/// order. Otherwise a new Box is created. Either way the cost is charged to the account and to
	/// the last balance sheet.
	/// </summary>
	public void startProduction(int nID)
	{
		// Index 0 is the placeholder, which has no real system behind it.
		if (this.m_kCbxPlatforms.SelectedIndex == 0)
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("No platform selected. Please choose one from the combobox!"));
			return;
		}
		if (nID == 0)
		{
			// The affordability check uses the concept's unit price. The follow-up branch below
			// charges using the existing box's own unit price.
			if (GameData.Instance.CorporateAccount < (decimal)(this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual))
			{
				this.m_kGameManager.Hud.showNote(Texts.Production("For this order you havn't enough money!"));
				return;
			}
			var finishDate = Timeline.Instance.Time.AddDays((double)this.m_nProductionDays);
			foreach (var box in GameData.Instance.Boxes)
			{
				if (box.sBoxName == this.m_kSelectedPattern.sBoxName + " (" + this.m_kGameManager.getSystemName(this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex], this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex]) + ")")
				{
					// Only one order per product may run at a time, so a box still in Production
					// or ReProduction is refused.
					if (box.eState == ProductionState.Production || box.eState == ProductionState.ReProduction)
					{
						this.m_kGameManager.Hud.showNote(Texts.Production("To place a follow-up order, you have to wait until the current production is finished!"));
						return;
					}
					// A follow-up order counts its units in nReProduction and marks the box
					// ReProduction, leaving nInStorage as it is.
					box.nReProduction += this.m_nProductionAmount;
					box.nFinishDay = finishDate.Day;
					box.nFinishMonth = finishDate.Month;
					box.nFinishYear = finishDate.Year;
					box.bInProduction = true;
					box.eState = ProductionState.ReProduction;
					box.CostsProduction += box.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
					GameData.Instance.CorporateAccount -= (decimal)(box.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual);
					GameData.Instance.BalanceSheets.Last().OutgoingsProduction += box.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
					this.m_kSelectedPattern = null;
					this.m_kGameManager.Hud.showNote(Texts.Production("The game is being produced now. In a few days time, it will be delivered to your warehouse."));
					this.initializeProduction();
					// Returns after resetting the panel, so the shared note and reset at the end
					// of the method are not run twice.
					return;
				}
			}
			// A new product copies the concept through Box's copy constructor, then takes the
			// platform-suffixed name, the units as stock, the finish date, the system and the
			// three qualities chosen in the toggles.
			var newBox = new Box(this.m_kSelectedPattern);
			newBox.sBoxName = this.m_kSelectedPattern.sBoxName + " (" + this.m_kGameManager.getSystemName(this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex], this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex]) + ")";
			newBox.nInStorage = this.m_nProductionAmount;
			newBox.nFinishDay = finishDate.Day;
			newBox.nFinishMonth = finishDate.Month;
			newBox.nFinishYear = finishDate.Year;
			newBox.bInProduction = true;
			newBox.nSystem = this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex];
			newBox.ePlatform = this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex];
			newBox.eState = ProductionState.Production;
			newBox.eCP = this.m_kSelectedPattern.eCP;
			newBox.eCover = this.m_kSelectedPattern.eCover;
			newBox.eQualityManual = this.m_kSelectedPattern.eQualityManual;
			newBox.CostsProduction += this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
			GameData.Instance.Boxes.Add(newBox);
			newBox = null;
			GameData.Instance.CorporateAccount -= (decimal)(this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual);
			GameData.Instance.BalanceSheets.Last().OutgoingsProduction += this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
		}
		else
		{
			if (GameData.Instance.CorporateAccount < (decimal)(this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual))
			{
				this.m_kGameManager.Hud.showNote(Texts.Production("For this order you havn't enough money!"));
				return;
			}
			var finishDate = Timeline.Instance.Time.AddDays(5d);
			foreach (var box in GameData.Instance.Boxes)
			{
				if (box.sBoxName == this.m_kSelectedPattern.sBoxName + " (" + this.m_kGameManager.getSystemName(this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex], this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex]) + ")")
				{
					if (box.eState == ProductionState.Production || box.eState == ProductionState.ReProduction)
					{
						this.m_kGameManager.Hud.showNote(Texts.Production("To place a follow-up order, you have to wait until the current production is finished!"));
						return;
					}
					box.nReProduction += this.m_nProductionAmount;
					box.nFinishDay = finishDate.Day;
					box.nFinishMonth = finishDate.Month;
					box.nFinishYear = finishDate.Year;
					box.bInProduction = true;
					box.eState = ProductionState.ReProduction;
					box.CostsProduction += box.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
					GameData.Instance.CorporateAccount -= (decimal)(box.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual);
					GameData.Instance.BalanceSheets.Last().OutgoingsProduction += box.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
					this.m_kSelectedPattern = null;
					this.m_kGameManager.Hud.showNote(Texts.Production("The game is being produced now. In a few days time, it will be delivered to your warehouse."));
					this.initializeProduction();
					return;
				}
			}
			var newBox = new Box(this.m_kSelectedPattern);
			newBox.sBoxName = this.m_kSelectedPattern.sBoxName + " (" + this.m_kGameManager.getSystemName(this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex], this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex]) + ")";
			newBox.nInStorage = this.m_nProductionAmount;
			newBox.nFinishDay = finishDate.Day;
			newBox.nFinishMonth = finishDate.Month;
			newBox.nFinishYear = finishDate.Year;
			newBox.bInProduction = true;
			newBox.nSystem = this.m_akSystems[this.m_kCbxPlatforms.SelectedIndex];
			newBox.ePlatform = this.m_akPlatforms[this.m_kCbxPlatforms.SelectedIndex];
			newBox.eState = ProductionState.Production;
			newBox.eCP = this.m_kSelectedPattern.eCP;
			newBox.eCover = this.m_kSelectedPattern.eCover;
			newBox.eQualityManual = this.m_kSelectedPattern.eQualityManual;
			newBox.CostsProduction += this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
			GameData.Instance.Boxes.Add(newBox);
			newBox = null;
			GameData.Instance.CorporateAccount -= (decimal)(this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual);
			GameData.Instance.BalanceSheets.Last().OutgoingsProduction += this.m_kSelectedPattern.calculateUnitPrice() * this.m_fProductionCost * 1.25f * (float)this.m_nProductionAmount + this.m_fCostCopy + this.m_fCostCover + this.m_fCostManual;
		}
		this.m_kGameManager.Hud.showNote(Texts.Production("The game is being produced now. In a few days time, it will be delivered to your warehouse."));
		// Clearing the selection before initializeProduction leaves the panel with locked toggles
		// and the placeholder combo, ready for a new choice.
		this.m_kSelectedPattern = null;
		this.initializeProduction();
	}

	/// <summary>
	/// Click handler of the storage list, also called from Update each new month. It selects the
	/// produced box with that name, shows its contents, cover, logo, stock, sales, price and
	/// status, and fills the distributor combo. A released box shows its rating and a locked combo.
	/// </summary>
	public void selectBox(string sArgs)
	{
		this.m_kFinishedBoxesList.setActive(sArgs);
		this.m_nSelectedBoxMonth = Timeline.Instance.Month;
		foreach (var box in GameData.Instance.Boxes)
		{
			if (sArgs == box.sBoxName && box.eState != ProductionState.None)
			{
				this.m_kSelectedBox = box;
			}
		}
		this.initializeContentLists(this.m_kSelectedBox);
		// HighCase and HighBox previews get white title text, every other case gets black.
		if (this.m_kSelectedBox.eBox == BoxType.HighCase || this.m_kSelectedBox.eBox == BoxType.HighBox)
		{
			this.m_kLbTitleBoxStoragePreview.color = Color.white;
		}
		else
		{
			this.m_kLbTitleBoxStoragePreview.color = Color.black;
		}
		// Splitting at '(' drops the platform suffix, e.g. "Alpha (X)" shows "Alpha " with its
		// trailing space.
		this.m_kLbTitleBoxStorage.text = this.m_kSelectedBox.sBoxName.Split(new char[]{'('})[0];
		this.m_kLbTitleBoxStoragePreview.text = this.m_kSelectedBox.sBoxName.Split(new char[]{'('})[0];
		this.m_kImgStorageCover.gameObject.SetActive(true);
		this.m_kImgStorageCover.sprite = Resources.Load("Textures/Production/PreviewCover/" + ((int)this.m_kSelectedBox.eBox).ToString(), typeof(Sprite)) as Sprite;
		this.m_kImgStoragePreviewLogo.gameObject.SetActive(true);
		this.m_kImgStoragePreviewLogo.sprite = Resources.Load("Textures/Menu/GameSettings/logo_" + GameData.Instance.Logo, typeof(Sprite)) as Sprite;
		this.m_kLbContentStock.text = Tools.getMoneyNumber(this.m_kSelectedBox.nInStorage.ToString(), 0, true);
		this.m_kLbContentSells.text = Tools.getMoneyNumber(this.m_kSelectedBox.nSold.ToString(), 0, true);
		this.m_kLbContentProductScore.text = "?";
		this.m_kLbContentPriceStorage.text = Tools.getMoneyNumber(this.m_kSelectedBox.fPriceToSell.ToString("0.00"), 2, false);
		// While the first production run is still running, stock and sales show 0 whatever the box
		// fields hold.
		if (this.m_kSelectedBox.eState == ProductionState.Production)
		{
			this.m_kLbContentStock.text = "0";
			this.m_kLbContentSells.text = "0";
			this.m_kLbContentProductScore.text = "?";
			this.m_kLbContentStatus.text = Texts.Production("In production");
		}
		else if (this.m_kSelectedBox.eState == ProductionState.ReProduction)
		{
			this.m_kLbContentStatus.text = Texts.Production("In reproduction");
		}
		else
		{
			this.m_kLbContentStatus.text = Texts.Production("In stock");
		}
		if (this.m_kSelectedBox.bRelease)
		{
			// The rating is scaled to a whole-number score, e.g. 0.734 becomes 73.
			this.m_kLbContentProductScore.text = ((int)(this.m_kSelectedBox.calculateGameRating() * 100f)).ToString();
			this.initializeDistributorComboBox(true, true);
		}
		else
		{
			this.initializeDistributorComboBox(false, false);
		}
	}

	private void highlight1(string sArgs)
	{
		this.m_kContentList1.setActive(sArgs);
	}

	private void highlight2(string sArgs)
	{
		this.m_kContentList2.setActive(sArgs);
	}

	/// <summary>
	/// Moves the selling price by nID (signed) and clamps it. The lower bound is 1. The upper bound
	/// is 20 × (lowest budget value among the games + 1), e.g. a lowest budget value of 2 caps the
	/// price at 60, with a note. lowestBudget starts at Budget.None, and any game with a smaller
	/// budget value replaces it.
	/// </summary>
	public void increasePrice(int nID)
	{
		if (this.m_kSelectedBox == null)
		{
			return;
		}
		this.m_kSelectedBox.fPriceToSell += (float)nID;
		var lowestBudget = Budget.None;
		var maxPrice = 0;
		foreach (var game in this.m_kSelectedBox.akIncludedProducts)
		{
			if ((int)lowestBudget > (int)game.Budget)
			{
				lowestBudget = game.Budget;
			}
		}
		maxPrice = 20 * ((int)lowestBudget + 1);
		if (this.m_kSelectedBox.fPriceToSell < 1f)
		{
			this.m_kSelectedBox.fPriceToSell = 1f;
		}
		else if (this.m_kSelectedBox.fPriceToSell > (float)maxPrice)
		{
			this.m_kSelectedBox.fPriceToSell = (float)maxPrice;
			this.m_kGameManager.Hud.showNote(Texts.Production("The maximum of the price range you have set for the game in the development phase is reached!"));
		}
		this.m_kLbContentPriceStorage.text = Tools.getMoneyNumber(this.m_kSelectedBox.fPriceToSell.ToString("0.00"), 2, false);
	}

	/// <summary>
	/// Releases the selected box through the distributor chosen in the combo. The box's quality
	/// must reach the contract's fQuality × 100. If it passes, the contract's company becomes the
	/// box's distributor, the contract leaves GameData, and the box records its share, release date
	/// and start price. Reputation then changes and a release note is shown. A failed quality check
	/// returns before anything changes.
	/// </summary>
	public void startBoxMarket()
	{
		foreach (var box in GameData.Instance.Boxes)
		{
			if (box == this.m_kSelectedBox)
			{
				foreach (var contract in GameData.Instance.Contracts)
				{
					// Combo item n corresponds to m_akDistributor[n - 1]; initializePopUp has
					// already rejected the placeholder at index 0.
					if (contract == this.m_akDistributor[this.m_kCbxDistributor.SelectedIndex - 1])
					{
						if (box.calculateGameQuality() < contract.fQuality * 100f)
						{
							this.m_kGameManager.Hud.showNote(Texts.Law("The quality of the game does not meet the quality requirements of the contract!"));
							return;
						}
						box.sDistributor = contract.kCompany.LongName;
						GameData.Instance.Contracts.Remove(contract);
						break;
					}
				}
				// The share is read from m_akDistributor, which still holds the contract after it
				// was removed from GameData.Instance.Contracts.
				box.fYourShare = this.m_akDistributor[this.m_kCbxDistributor.SelectedIndex - 1].fShare;
				box.bRelease = true;
				box.nReleaseDay = Timeline.Instance.Day;
				box.nReleaseMonth = Timeline.Instance.Month;
				box.nReleaseYear = Timeline.Instance.Year;
				box.fStartPrice = box.fPriceToSell;
				// Both branches of the expression equal (rating − 0.5) × 100, e.g. 0.8 gives +30
				// and 0.3 gives −20. In mission mode the change is applied only after mission
				// number 6.
				if (GameData.Instance.MISSION)
				{
					if (GameData.Instance.MISSION_NUMBER > 6)
					{
						this.m_kGameManager.Hud.changeReputationRelative(box.calculateGameRating() > 0.5f ? (box.calculateGameRating() - 0.5f) * 100f : -(0.5f - box.calculateGameRating()) * 100f);
					}
				}
				else
				{
					this.m_kGameManager.Hud.changeReputationRelative(box.calculateGameRating() > 0.5f ? (box.calculateGameRating() - 0.5f) * 100f : -(0.5f - box.calculateGameRating()) * 100f);
				}
				this.m_kGameManager.Hud.startCoRoutineShowMiddleNote(MiddleNodeType.ProductReleased, box.sBoxName, string.Empty, "Textures/Production/PreviewCover/" + ((int)box.eBox).ToString(), string.Empty, (int)(box.calculateGameRating() * 100f), 0f, false);
				break;
			}
		}
		// Rebuilds the storage view, which clears the selection and so refreshes the now released
		// box from scratch.
		this.initializeStorage();
	}

	/// <summary>
	/// Completes a sell-off accepted in initializePopUp. It pays unit price × offered rate × (stock
	/// + units in production) to the account, the box's record and the distributor income. The box
	/// is then removed. Example: unit price 10, rate 0.05 and 2000 units give 1000. Without an
	/// accepted offer it does nothing.
	/// </summary>
	public void startBoxSellOffCheap()
	{
		if (this.m_bCanSellOffCheap)
		{
			GameData.Instance.CorporateAccount += (decimal)(this.m_kSelectedBox.calculateUnitPrice() * this.m_fSellOffCheap * (float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction));
			this.m_kSelectedBox.IncomeSellOffCheap += this.m_kSelectedBox.calculateUnitPrice() * this.m_fSellOffCheap * (float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction);
			GameData.Instance.BalanceSheets.Last().IncomeDistributor += this.m_kSelectedBox.calculateUnitPrice() * this.m_fSellOffCheap * (float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction);
			GameData.Instance.Boxes.Remove(this.m_kSelectedBox);
			this.m_kSelectedBox = null;
			this.initializeStorage();
		}
	}

	/// <summary>
	/// Removes the selected box from the game for 0.1 per unit in stock or in production, e.g. 2000
	/// units cost 200, booked as miscellaneous outgoings. It refuses when the account cannot cover
	/// that fee.
	/// </summary>
	public void startBoxDelete()
	{
		if (GameData.Instance.CorporateAccount < (decimal)((float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction) * 0.1f))
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("For this order you havn't enough money!"));
			return;
		}
		GameData.Instance.CorporateAccount -= (decimal)((float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction) * 0.1f);
		GameData.Instance.BalanceSheets.Last().OutgoingsMisc += (float)(this.m_kSelectedBox.nInStorage + this.m_kSelectedBox.nInProduction) * 0.1f;
		GameData.Instance.Boxes.Remove(this.m_kSelectedBox);
		this.m_kSelectedBox = null;
		this.initializeStorage();
	}

	/// <summary>
	/// Removes the selected concept from GameData and resets the production panel.
	/// </summary>
	public void startConceptDelete()
	{
		GameData.Instance.Boxes.Remove(this.m_kSelectedPattern);
		this.m_kSelectedPattern = null;
		this.initializeProduction();
	}

	/// <summary>
	/// Validates a storage action and fills the pop-up before it is shown. A false result means a
	/// note was shown and the pop-up should stay closed. Every state needs a selected box, and
	/// Market also needs a distributor other than the placeholder.
	/// </summary>
	public bool initializePopUp(PopUpState eState)
	{
		if (this.m_kSelectedBox == null)
		{
			this.m_kGameManager.Hud.showNote(Texts.Production("Please select a box from the drop-down menu!"));
			return false;
		}
		switch (eState)
		{
		case PopUpState.None:
			break;
		case PopUpState.Market:
			if (this.m_kCbxDistributor.SelectedIndex < 1)
			{
				this.m_kGameManager.Hud.showNote(Texts.Production("Please select a distributor from the drop-down menu!"));
				return false;
			}
			this.m_kLbTitlePopUp.text = Texts.Production("Release");
			// %X becomes the box name, %Y the formatted price and %Z a line break.
			this.m_kLbContentPopUp.text = Regex.Replace(Regex.Replace(Regex.Replace(Texts.Production("The game %X is sold now at a retail price of %Y.%ZYou will be able to advertise your game in the advertising agency.%ZAt the end of the month, you will receive the first proceeds."), "%X", this.m_kSelectedBox.sBoxName), "%Y", Tools.getMoneyNumber(this.m_kSelectedBox.fPriceToSell.ToString("0.00"), 2, false)), "%Z", "\n");
			break;
		case PopUpState.SellOffCheap:
			if (this.m_kSelectedBox.bRelease)
			{
				// A released box can be sold off only once at least six months have passed since
				// its release date. An unreleased box skips this check.
				if (new DateTime(this.m_kSelectedBox.nReleaseYear, this.m_kSelectedBox.nReleaseMonth, this.m_kSelectedBox.nReleaseDay).AddMonths(6) > Timeline.Instance.Time)
				{
					this.m_kGameManager.Hud.showNote(Texts.Production("The game must have been on the market for at least half a year if you want to sell it off cheap!"));
					return false;
				}
			}
			this.m_kLbTitlePopUp.text = Texts.Production("Sell off cheap");
			// The offer succeeds with a 75% chance, and only while the box still allows sell-offs.
			// A refusal clears the box's bCanSellOffCheap, so later tries on that box always fail.
			if (UnityEngine.Random.Range(0f, 1f) < 0.75f && this.m_kSelectedBox.bCanSellOffCheap)
			{
				this.m_bCanSellOffCheap = true;
				this.m_fSellOffCheap = UnityEngine.Random.Range(0.02f, 0.07f);
				this.m_kLbContentPopUp.text = Regex.Replace(Regex.Replace(Texts.Production("Fortunately, a distributor agreed to buy your remainders of %X at a price of %Y per box!"), "%X", this.m_kSelectedBox.sBoxName), "%Y", Tools.getMoneyNumber((this.m_kSelectedBox.calculateUnitPrice() * this.m_fSellOffCheap).ToString("0.00"), 2, false));
			}
			else
			{
				this.m_bCanSellOffCheap = false;
				// This message marks the box name with X% rather than %X, and the replacement
				// pattern matches it.
				this.m_kLbContentPopUp.text = Regex.Replace(Texts.Production("Unfortunately, no distributor wanted to buy your remainders of X%!"), "X%", this.m_kSelectedBox.sBoxName);
				this.m_kSelectedBox.bCanSellOffCheap = false;
			}
			break;
		case PopUpState.Delete:
			this.m_kLbTitlePopUp.text = Texts.Production("Delete box");
			this.m_kLbContentPopUp.text = Regex.Replace(Texts.Production("Are you sure you want to have the boxes removed from the warehouse at a price of X% per box?"), "X%", Tools.getMoneyNumber("0.10", 2, false));
			break;
		default:
			break;
		}
		return true;
	}

	/// <summary>
	/// Performs the action the pop-up confirmed, then returns to the previous view through the main
	/// script. The sell-off only pays out if initializePopUp recorded an accepted offer.
	/// </summary>
	public void deinitializePopUp(PopUpState eState)
	{
		switch (eState)
		{
		case PopUpState.None:
			break;
		case PopUpState.Market:
			this.startBoxMarket();
			this.m_kMainScript.onBack();
			break;
		case PopUpState.SellOffCheap:
			this.startBoxSellOffCheap();
			this.m_kMainScript.onBack();
			break;
		case PopUpState.Delete:
			this.startBoxDelete();
			this.m_kMainScript.onBack();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Closes the platform combo's open item list.
	/// </summary>
	public void cbxPlatformBack()
	{
		this.m_kCbxPlatforms.HideItems();
	}

	/// <summary>
	/// Closes the distributor combo's open item list.
	/// </summary>
	public void cbxDistributorBack()
	{
		this.m_kCbxDistributor.HideItems();
	}
}
