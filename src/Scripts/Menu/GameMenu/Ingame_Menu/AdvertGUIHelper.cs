/*
 * Runs the in-game advertising menu, which has five areas: company-wide ad contracts, ad contracts
 * for finished products, trade fair booths, PR tours and a competitor analysis. Each area is
 * filled by an initialize method. The company and product areas read the marketing data table and
 * its localization table from Resources and show only rows whose year column has been reached on
 * the Timeline. Book and cancel buttons are enabled depending on whether GameData already holds a
 * matching booking. Each booking or cancel method moves money between GameData.CorporateAccount
 * and the last balance sheet, changes a GameData list, and then re-runs its initialize method so
 * the labels and buttons show the new state. The current selection is kept in private fields
 * (marketing option, product, trade fair, stand size, PR tier), so a select method must run before
 * the matching book or cancel method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class AdvertGUIHelper : MonoBehaviour
{
	#region UIComponents
	/// <summary>
	/// Top-level tab toggles. deinitializeAdvertPanel switches them all off and then turns index 0
	/// on, so the array needs at least one element.
	/// </summary>
	public Toggle[] kTglMain;

	public Text kLbBtnCompany;
	public Text kLbBtnProduct;
	public Text kLbBtnTradefair;
	public Text kLbBtnInterview;
	public Text kLbBtnMarketAnalysis;

	public Text kLbBtnCompanyContractNew;
	public Text kLbBtnCompanyContractCancel;

	/// <summary>
	/// Caption labels are set by changeLanguage. The matching Content labels are cleared there and
	/// filled by initializeCompanyMarketing.
	/// </summary>
	public Text kLbCompanyReach;
	public Text kLbCompanyTotalCosts;
	public Text kLbCompanyRuntime;
	public Text kLbCompanyStart;

	public Text kLbCompanyReachContent;
	public Text kLbCompanyTotalCostsContent;
	public Text kLbCompanyRuntimeContent;
	public Text kLbCompanyStartContent;

	//Produkt Marketing
	public Text kLbProductHeader;

	public Text kLbBtnProductContractNew;
	public Text kLbBtnProductContractCancel;

	public Text kLbProductReach;
	public Text kLbProductTotalCosts;
	public Text kLbProductRuntime;
	public Text kLbProductStart;

	public Text kLbProductReachContent;
	public Text kLbProductTotalCostsContent;
	public Text kLbProductRuntimeContent;
	public Text kLbProductStartContent;

	//Messe
	public Text kLbBtnTradefair1Country;
	/// <summary>
	/// Holds the year of the next fair. changeLanguage computes it from the current date.
	/// </summary>
	public Text kLbBtnTradefair1Year;
	public Text kLbBtnTradefair2Country;
	public Text kLbBtnTradefair2Year;

	public Text kLbBtnTradefairContractNew;
	public Text kLbBtnTradefairContractCancel;

	public Text kLbTradefairName;
	public Text kLbTradefairPrice;
	public Text kLbTradefairVisitors;
	public Text kLbTradefairPeriod;

	public Text kLbTradefairNameContent;
	public Text kLbTradefairPriceContent;
	public Text kLbTradefairVisitorsContent;
	public Text kLbTradefairPeriodContent;

	/// <summary>
	/// Fixed pool of UI slots. initializeCompanyPanel packs the available table rows into the first
	/// slots and hides the rest.
	/// </summary>
	public MarketingOption[] akCompanyMarketingOptions;
	/// <summary>
	/// Slot pool for product ads. Only rows whose column 8 parses as false are placed here.
	/// </summary>
	public MarketingOption[] akProductMarketingOptions;

	public Button kBtnCompanyMarketingNew;
	public Button kBtnCompanyMarketingCancel;
	public Button kBtnProductMarketingNew;
	public Button kBtnProductMarketingCancel;

	public Toggle[] akTglTradefair;
	public Button kBtnTradefairBook;
	public Button kBtnTradefairCancel;

	/// <summary>
	/// Stand-size carousel. It is moved horizontally by sliding and repositioned by
	/// initializeTradefairPanel and initializeTradefairDetails.
	/// </summary>
	public GameObject kSlider;
	public GameObject kBtnSliderNext;
	public GameObject kBtnSliderBack;

	/// <summary>
	/// Rebuilt on every call to initializeFinishedBoxesList. The previous instance is cleared
	/// first.
	/// </summary>
	public TechScrollList m_kFinishedBoxesList;
	public Transform m_kFinishedBoxesListParent;

	public Text kLbPRHeader;
	/// <summary>
	/// The toggle header, price and toggle arrays are indexed by PR tier 0 to 2, which
	/// changeLanguage labels local, national and international.
	/// </summary>
	public Text[] akLbTglHeader;
	public Text[] akLbTglPrice;
	public Toggle[] akTglPR;

	/// <summary>
	/// Four entries each: reach, total costs, runtime and start date, in that order.
	/// </summary>
	public Text[] akLbPRDescs;
	public Text[] akLbPRContent;
	public Text akBtnLbPRBook;
	public Button akBtnPRBook;

	public Text kLbMarketAnalysisHeader;
	public Text kLbMarketAnalysisDesc;
	public MarketAnalysisEntry kCompanyOverview;
	public Transform kEnemyCompaniesParent;
	public MarketingAnalysisList kEnemyCompanies;
	#endregion

	/// <summary>
	/// Shared by the company and product panels. It is set by initializeCompanyMarketing or
	/// initializeProductMarketing, read by the booking and cancel methods, and reset to null by the
	/// deinitialize methods.
	/// </summary>
	MarketingOption m_kSelectedMarketingOptions;
	/// <summary>
	/// Either a fresh unbooked Tradefair or the booked instance taken from
	/// GameData.Instance.Tradefair, as chosen by initializeTradefairDetails.
	/// </summary>
	Tradefair m_kSelectedTradefair;
	/// <summary>
	/// Stand size from 1 to 3. It is cast to TradefairStandSize and selects the booth price and
	/// refund.
	/// </summary>
	int m_nSlider;
	/// <summary>
	/// Set while the sliding coroutine runs. initializeSlider ignores input until it is cleared.
	/// </summary>
	bool m_bSliderIsRunning;
	GameManager m_kGameManager;

	/// <summary>
	/// The finished box chosen in the list. It stays null until onShowProductMarketing finds a box
	/// by name.
	/// </summary>
	Box m_kSelectedProduct;

	/// <summary>
	/// PR tier currently shown (0 to 2). onBookPR books this tier.
	/// </summary>
	int m_nActivePR;

	/// <summary>
	/// Writes every static caption in the current language and empties all detail labels. The
	/// deinitialize methods also call it, so it wipes any shown details.
	/// </summary>
	public void changeLanguage()
	{
		kLbBtnCompany.text = Texts.Advert("Company marketing");
		kLbBtnProduct.text = Texts.Advert("Product marketing");
		kLbBtnTradefair.text = Texts.Advert("Trade fair");
		kLbBtnInterview.text = Texts.Advert("PR tour");
		kLbBtnMarketAnalysis.text = Texts.Misc("192");
		kLbBtnCompanyContractNew.text = Texts.Advert("New advert contract");
		kLbBtnCompanyContractCancel.text = Texts.Advert("Cancel advert contract");

		kLbCompanyReach.text = Texts.Advert("Reach") + ":";
		kLbCompanyTotalCosts.text = Texts.Advert("Total costs") + ":";
		kLbCompanyRuntime.text = Texts.Advert("Runtime") + ":";
		kLbCompanyStart.text = Texts.Advert("Starts at") + ":";
		kLbCompanyReachContent.text = string.Empty;
		kLbCompanyTotalCostsContent.text = string.Empty;
		kLbCompanyRuntimeContent.text = string.Empty;
		kLbCompanyStartContent.text = string.Empty;

		kLbProductHeader.text = Texts.Advert("Finished games");
		kLbBtnProductContractNew.text = Texts.Advert("New advert contract");
		kLbBtnProductContractCancel.text = Texts.Advert("Cancel advert contract");

		kLbProductReach.text = Texts.Advert("Reach") + ":";
		kLbProductTotalCosts.text = Texts.Advert("Total costs") + ":";
		kLbProductRuntime.text = Texts.Advert("Runtime") + ":";
		kLbProductStart.text = Texts.Advert("Starts at") + ":";
		kLbProductReachContent.text = string.Empty;
		kLbProductTotalCostsContent.text = string.Empty;
		kLbProductRuntimeContent.text = string.Empty;
		kLbProductStartContent.text = string.Empty;

		kLbBtnTradefair1Country.text = Texts.Advert("USA");
		// Year of the next USA fair. Up to and including 24 May it is the current year, otherwise
		// the next year, and never before 1995. Example: 3 June 1998 gives month 6 > 5, so 1999.
		// 20 May 1993 gives 1993, which is raised to 1995.
		kLbBtnTradefair1Year.text = (Timeline.Instance.Month < 5 || (Timeline.Instance.Month == 5 && Timeline.Instance.Day <= 24)) ? (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year).ToString() : (Timeline.Instance.Year + 1 < 1995 ? 1995 : Timeline.Instance.Year + 1).ToString();
		kLbBtnTradefair2Country.text = Texts.Advert("Germany");
		// Same rule for the Germany fair with a cutoff of 24 August. Example: 25 August 2000 gives
		// 2001.
		kLbBtnTradefair2Year.text = (Timeline.Instance.Month < 8 || (Timeline.Instance.Month == 8 && Timeline.Instance.Day <= 24)) ? (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year).ToString() : (Timeline.Instance.Year + 1 < 1995 ? 1995 : Timeline.Instance.Year + 1).ToString();
		kLbBtnTradefairContractNew.text = Texts.Advert("Book fair booth");
		kLbBtnTradefairContractCancel.text = Texts.Advert("Cancel fair booth");

		kLbTradefairName.text = Texts.Advert("Trade fair") + ":";
		kLbTradefairPrice.text = Texts.Advert("Price") + ":";
		kLbTradefairVisitors.text = Texts.Advert("Potential visitors") + ":";
		kLbTradefairPeriod.text = Texts.Advert("Trade fair period") + ":";
		kLbTradefairNameContent.text = string.Empty;
		kLbTradefairPriceContent.text = string.Empty;
		kLbTradefairVisitorsContent.text = string.Empty;
		kLbTradefairPeriodContent.text = string.Empty;

		kLbPRHeader.text = Texts.Advert("PR tour");
		akLbTglHeader[0].text = Texts.Advert("Local");
		akLbTglHeader[1].text = Texts.Advert("National");
		akLbTglHeader[2].text = Texts.Advert("International");

		akLbPRDescs[0].text = Texts.Advert("Reach") + ":";
		akLbPRDescs[1].text = Texts.Advert("Total costs") + ":";
		akLbPRDescs[2].text = Texts.Advert("Runtime") + ":";
		akLbPRDescs[3].text = Texts.Advert("Starts at") + ":";

		akLbPRContent[0].text = string.Empty;
		akLbPRContent[1].text = string.Empty;
		akLbPRContent[2].text = string.Empty;
		akLbPRContent[3].text = string.Empty;

		akBtnLbPRBook.text = Texts.Advert("Book PR tour");
	}

	/// <summary>
	/// Fills the company slots. The marketing table is parsed with 9 columns and the localization
	/// table with 6. Rows are read by their 1-based index string, and any row whose column 1 is
	/// above the current year is skipped.
	/// </summary>
	public void initializeCompanyPanel()
	{
		// Cached here because marketingCompanyNew and marketingCompanyCancel use its Hud to show
		// notes. Those methods therefore expect this panel to have been initialized first.
		m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
		TextAsset kMarketingTextAsset = (TextAsset)Resources.Load("Data/Marketing/Marketing", typeof(TextAsset));
		Parser kMarketing = new Parser(kMarketingTextAsset, 9);

		TextAsset kMarketingLocTextAsset = (TextAsset)Resources.Load("Localization/Marketing/Marketing", typeof(TextAsset));
		Parser kMarketingLoc = new Parser(kMarketingLocTextAsset, 6);

		int nLoop = 0;
		// Counts skipped rows so that available rows pack into slots starting at 0. Example: if
		// row 2 is not yet available, row 3 lands in slot 3 - 1 - 1 = 1.
		int nTreatedRows = 0;
		for (int i = 1; i <= kMarketing.rows(); i++)
		{
			string[] zeile = kMarketing.row(i.ToString());

			if (int.Parse(zeile[1]) <= Timeline.Instance.Year)
			{
				// The bound compares the row index, not the slot index. Rows past the slot count
				// are therefore dropped even when earlier rows were skipped.
				if (i <= this.akCompanyMarketingOptions.Length)
				{
					// The display name is looked up by the row's id in localization column
					// Language + 1. Column 5 is parsed with the invariant culture; the other
					// numbers use the current culture.
					this.akCompanyMarketingOptions[i - nTreatedRows - 1].setMarketingOption(kMarketingLoc.text(zeile[0].ToString(), GameData.Instance.Language + 1), int.Parse(zeile[0]), int.Parse(zeile[1]), float.Parse(zeile[2]), float.Parse(zeile[3]),
									 int.Parse(zeile[4]), float.Parse(zeile[5], CultureInfo.InvariantCulture), int.Parse(zeile[6]), int.Parse(zeile[7]), bool.Parse(zeile[8]));
					// Every slot starts unbooked. It is marked booked, and given the saved
					// booking, only if GameData holds a company booking with the same id.
					this.akCompanyMarketingOptions[i - nTreatedRows - 1].setBooked(false);

					foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
					{
						if (this.akCompanyMarketingOptions[i - nTreatedRows - 1].getID() == kMarketingOption.getID())
						{
							if (kMarketingOption.getCompany())
							{
								this.akCompanyMarketingOptions[i - nTreatedRows - 1].setSavedMarketingOption(kMarketingOption);
								this.akCompanyMarketingOptions[i - nTreatedRows - 1].setBooked(true);
							}
						}
					}
					nLoop++;
				}
			}
			else
			{
				nTreatedRows++;
			}
		}

		// Shows only the nLoop slots that were filled in this pass.
		for (int i = 0; i < this.akCompanyMarketingOptions.Length; i++)
		{
			if (i < nLoop)
			{
				this.akCompanyMarketingOptions[i].gameObject.SetActive(true);
			}
			else
			{
				this.akCompanyMarketingOptions[i].gameObject.SetActive(false);
			}
		}
		// Preselects the first slot's details, so at least one slot must exist and hold a valid
		// id.
		this.initializeCompanyMarketing(this.akCompanyMarketingOptions[0].getID());
		this.kBtnCompanyMarketingNew.interactable = true;
		this.kBtnCompanyMarketingCancel.interactable = false;

		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == this.akCompanyMarketingOptions[0].getID() && kMarketingOption.getCompany())
			{
				this.kBtnCompanyMarketingNew.interactable = false;
				this.kBtnCompanyMarketingCancel.interactable = true;
			}
		}
	}

	/// <summary>
	/// Selects the slot whose id matches nID. If none matches, the previous selection stays. The
	/// details are then formatted: reach with grouping plus a unit, costs with two decimals,
	/// runtime singular only for 1, and the start as dd.MM.yyyy.
	/// </summary>
	public void initializeCompanyMarketing(int nID)
	{
		for (int i = 0; i < this.akCompanyMarketingOptions.Length; i++)
		{
			if (this.akCompanyMarketingOptions[i].getID() == nID)
			{
				this.m_kSelectedMarketingOptions = this.akCompanyMarketingOptions[i];
				break;
			}
		}

		this.kLbCompanyReachContent.text = Tools.getMoneyNumber(this.m_kSelectedMarketingOptions.getReach().ToString(), 0, true) + " " + Texts.Advert("persons");
		this.kLbCompanyTotalCostsContent.text = Tools.getMoneyNumber(this.m_kSelectedMarketingOptions.getTotalCosts().ToString("0.00"), 2, false);
		this.kLbCompanyRuntimeContent.text = (this.m_kSelectedMarketingOptions.getRuntime() == 1) ? this.m_kSelectedMarketingOptions.getRuntime() + " " + Texts.Advert("month") : this.m_kSelectedMarketingOptions.getRuntime() + " " + Texts.Advert("months");
		// Example: a start of day 1, month 3, year 1999 displays as "01.03.1999".
		this.kLbCompanyStartContent.text = this.m_kSelectedMarketingOptions.getStartDay().ToString("00") + "." + this.m_kSelectedMarketingOptions.getStartMonth().ToString("00") + "." + this.m_kSelectedMarketingOptions.getStartYear();

		// New stays enabled unless GameData holds a company-wide booking with this id. The loop
		// stops at the first match.
		this.kBtnCompanyMarketingNew.interactable = true;
		this.kBtnCompanyMarketingCancel.interactable = false;
		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == nID && kMarketingOption.getCompany())
			{
				this.kBtnCompanyMarketingNew.interactable = false;
				this.kBtnCompanyMarketingCancel.interactable = true;
				break;
			}
		}
	}

	/// <summary>
	/// Fills the product slots from the same tables. Only rows already reached by the year and not
	/// flagged true in column 8 are used. Every slot stays locked until a finished product is
	/// chosen from the list.
	/// </summary>
	public void initializeProductPanel()
	{
		// Clears the chosen product, because a fresh list is built below and nothing is selected
		// in it yet.
		m_kSelectedProduct = null;
		TextAsset kMarketingTextAsset = (TextAsset)Resources.Load("Data/Marketing/Marketing", typeof(TextAsset));
		Parser kMarketing = new Parser(kMarketingTextAsset, 9);

		TextAsset kMarketingLocTextAsset = (TextAsset)Resources.Load("Localization/Marketing/Marketing", typeof(TextAsset));
		Parser kMarketingLoc = new Parser(kMarketingLocTextAsset, 6);

		int nLoop = 0;
		int nTreatedRows = 0;
		for (int i = 1; i <= kMarketing.rows(); i++)
		{
			string[] zeile = kMarketing.row(i.ToString());

			if (int.Parse(zeile[1]) <= Timeline.Instance.Year && !bool.Parse(zeile[8]))
			{
				if (i <= this.akProductMarketingOptions.Length)
				{
					this.akProductMarketingOptions[i - nTreatedRows - 1].setMarketingOption(kMarketingLoc.text(zeile[0].ToString(), GameData.Instance.Language + 1), int.Parse(zeile[0]), int.Parse(zeile[1]), float.Parse(zeile[2]), float.Parse(zeile[3]),
									 int.Parse(zeile[4]), float.Parse(zeile[5], CultureInfo.InvariantCulture), int.Parse(zeile[6]), int.Parse(zeile[7]), bool.Parse(zeile[8]));
					nLoop++;
				}
			}
			else
			{
				nTreatedRows++;
			}
		}

		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			if (i < nLoop)
			{
				this.akProductMarketingOptions[i].gameObject.SetActive(true);
			}
			else
			{
				this.akProductMarketingOptions[i].gameObject.SetActive(false);
			}
		}
		// Details stay empty because no product is selected yet.
		kLbProductReachContent.text = string.Empty;
		kLbProductTotalCostsContent.text = string.Empty;
		kLbProductRuntimeContent.text = string.Empty;
		kLbProductStartContent.text = string.Empty;

		this.kBtnProductMarketingNew.interactable = false;
		this.kBtnProductMarketingCancel.interactable = false;

		// Clears booked marks and disables the arrows and toggles. onShowProductMarketing unlocks
		// them once a product is chosen.
		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			this.akProductMarketingOptions[i].setBooked(false);
			this.akProductMarketingOptions[i].kNext.interactable = false;
			this.akProductMarketingOptions[i].kBack.interactable = false;
			this.akProductMarketingOptions[i].kToggle.isOn = false;
			this.akProductMarketingOptions[i].kToggle.interactable = false;
		}

		List<string> asSelectableBoxes = new List<string>();

		// A box is listed when its state is neither None nor Production. Only names go into the
		// list, and a click passes the name to onShowProductMarketing.
		foreach (Box kBox in GameData.Instance.Boxes)
		{
			if (kBox.eState != ProductionState.None && kBox.eState != ProductionState.Production)
			{
				asSelectableBoxes.Add(kBox.sBoxName);
			}
		}

		this.initializeFinishedBoxesList(asSelectableBoxes, (string arg) =>
														{
															this.onShowProductMarketing(arg);
														});
	}

	/// <summary>
	/// Works like initializeCompanyMarketing. The difference is that a booking only counts when it
	/// is not company-wide and refers to the same Box instance as m_kSelectedProduct.
	/// </summary>
	public void initializeProductMarketing(int nID)
	{
		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			if (this.akProductMarketingOptions[i].getID() == nID)
			{
				this.m_kSelectedMarketingOptions = this.akProductMarketingOptions[i];
				break;
			}
		}

		this.kLbProductReachContent.text = Tools.getMoneyNumber(this.m_kSelectedMarketingOptions.getReach().ToString(), 0, true) + " " + Texts.Advert("persons");
		this.kLbProductTotalCostsContent.text = Tools.getMoneyNumber(this.m_kSelectedMarketingOptions.getTotalCosts().ToString("0.00"), 2, false);
		this.kLbProductRuntimeContent.text = (this.m_kSelectedMarketingOptions.getRuntime() == 1) ? this.m_kSelectedMarketingOptions.getRuntime() + " " + Texts.Advert("month") : this.m_kSelectedMarketingOptions.getRuntime() + " " + Texts.Advert("months");
		this.kLbProductStartContent.text = this.m_kSelectedMarketingOptions.getStartDay().ToString("00") + "." + this.m_kSelectedMarketingOptions.getStartMonth().ToString("00") + "." + this.m_kSelectedMarketingOptions.getStartYear();

		this.kBtnProductMarketingNew.interactable = true;
		this.kBtnProductMarketingCancel.interactable = false;
		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == nID && !kMarketingOption.getCompany() && kMarketingOption.getProduct() == m_kSelectedProduct)
			{
				this.kBtnProductMarketingNew.interactable = false;
				this.kBtnProductMarketingCancel.interactable = true;
				break;
			}
		}
	}

	/// <summary>
	/// Clears any previous list, builds a new TechScrollList under the parent with the given click
	/// handler, and scrolls to the top (a normalized vertical position of 1 is the top in a
	/// ScrollRect).
	/// </summary>
	public void initializeFinishedBoxesList(List<string> asProducts, Action<string> kLambdaFunction)
	{
		if (m_kFinishedBoxesList != null)
		{
			m_kFinishedBoxesList.clear();
		}

		m_kFinishedBoxesList = new TechScrollList(asProducts, m_kFinishedBoxesListParent, kLambdaFunction, false, string.Empty);

		m_kFinishedBoxesListParent.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	/// <summary>
	/// Resets to stand size 1 and shows details for country id 1. The slider is then placed for
	/// m_nSlider, which initializeTradefairDetails may have changed to a booked stand size.
	/// </summary>
	public void initializeTradefairPanel()
	{
		m_nSlider = 1;
		initializeTradefairDetails(1);
		this.kSlider.transform.localPosition = new Vector3(-436 * (m_nSlider - 1), this.kSlider.transform.localPosition.y);
		m_bSliderIsRunning = false;
	}

	/// <summary>
	/// Moves the stand size by nValue. A step outside 1..3 is undone and ignored: at size 3, +1
	/// gives 4, which is rolled back to 3 and returns. Otherwise the slide animation starts and the
	/// details are rebuilt so the price follows the new size.
	/// </summary>
	public void initializeSlider(int nValue)
	{
		if (!m_bSliderIsRunning)
		{
			m_nSlider += nValue;
			if (m_nSlider > 3)
			{
				m_nSlider -= nValue;
				return;
			}
			else if (m_nSlider < 1)
			{
				m_nSlider -= nValue;
				return;
			}
			StartCoroutine(sliding());
			initializeTradefairDetails((int)m_kSelectedTradefair.eTradefairCountry);
		}
	}

	/// <summary>
	/// Builds an unbooked Tradefair for country nID at the current stand size, with all extras set
	/// to None. If GameData already holds a fair for that country, that instance is used instead.
	/// The buttons then switch to cancel, the size arrows are hidden, and the slider snaps to the
	/// booked size.
	/// </summary>
	public void initializeTradefairDetails(int nID)
	{
		m_kSelectedTradefair = new Tradefair();
		m_kSelectedTradefair.eTradefairCountry = (TradefairCountry)nID;
		m_kSelectedTradefair.eStandSize = (TradefairStandSize)m_nSlider;
		m_kSelectedTradefair.eMerchandise = TradefairQuality.None;
		m_kSelectedTradefair.eContest = TradefairQuality.None;
		m_kSelectedTradefair.eHostess = TradefairQuality.None;

		kBtnTradefairBook.interactable = true;
		kBtnTradefairCancel.interactable = false;

		kBtnSliderNext.SetActive(true);
		kBtnSliderBack.SetActive(true);

		foreach (Tradefair kTradefair in GameData.Instance.Tradefair)
		{
			if ((int)kTradefair.eTradefairCountry == nID)
			{
				kBtnTradefairBook.interactable = false;
				kBtnTradefairCancel.interactable = true;
				kBtnSliderNext.SetActive(false);
				kBtnSliderBack.SetActive(false);

				m_kSelectedTradefair = kTradefair;

				if ((int)kTradefair.eStandSize != m_nSlider)
				{
					m_nSlider = (int)kTradefair.eStandSize;
					this.kSlider.transform.localPosition = new Vector3(-559 * (m_nSlider - 1), this.kSlider.transform.localPosition.y, 0f);
				}
			}
		}

		// Country name plus fair year. It uses the same 24 May or 24 August cutoff and the same
		// 1995 floor as changeLanguage.
		this.kLbTradefairNameContent.text = Texts.Advert("Trade fair ") + (m_kSelectedTradefair.eTradefairCountry == TradefairCountry.USA ? Texts.Advert("USA") : Texts.Advert("Germany")) + " " + ((Timeline.Instance.Month < (m_kSelectedTradefair.eTradefairCountry == TradefairCountry.USA ? 5 : 8) || (Timeline.Instance.Month == (m_kSelectedTradefair.eTradefairCountry == TradefairCountry.USA ? 5 : 8) && Timeline.Instance.Day <= 24)) ? (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year).ToString() : (Timeline.Instance.Year + 1 < 1995 ? 1995 : Timeline.Instance.Year + 1).ToString());
		// The visitor estimate is fConst times the year, and also times 1.8 for id 1. Example:
		// 2010 gives about 80601.5, shown as 80602, and with the factor about 145082.7, shown as
		// 145083.
		float fConst = (float)40.10025;

		// Id 1 uses the prices 70000, 150000 and 450000, the same amounts tradefairNew charges for
		// the USA fair. Size 1 and 2 pick the first two amounts; any other size picks the third.
		if (nID == 1)
		{
			this.kLbTradefairPriceContent.text = (m_nSlider == 1 ? Tools.getMoneyNumber("70000.00", 2, false) :
												(m_nSlider == 2 ? Tools.getMoneyNumber("150000.00", 2, false) :
												Tools.getMoneyNumber("450000.00", 2, false)));
			this.kLbTradefairVisitorsContent.text = Tools.getMoneyNumber((fConst * Timeline.Instance.Year * (float)1.8).ToString("0"), 0, true);

			// Once May has been reached, the period falls in this year only on or before 24 May,
			// otherwise next year. Both are floored at 1995. Example: 15 May 2001 shows 10.05.2001
			// - 24.05.2001, and 1 June 2001 shows 2002.
			if (Timeline.Instance.Month >= 5)
			{
				this.kLbTradefairPeriodContent.text = "10.05." + (((Timeline.Instance.Month <= 5 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1) < 1995 ? 1995 : ((Timeline.Instance.Month <= 5 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1)).ToString()
											 + " - 24.05." + (((Timeline.Instance.Month <= 5 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1) < 1995 ? 1995 : ((Timeline.Instance.Month <= 5 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1));
			}
			else
			{
				this.kLbTradefairPeriodContent.text = "10.05." + (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year).ToString()
											 + " - 24.05." + (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year);
			}
		}
		else
		{
			this.kLbTradefairPriceContent.text = (m_nSlider == 1 ? Tools.getMoneyNumber("60000.00", 2, false) :
												(m_nSlider == 2 ? Tools.getMoneyNumber("140000.00", 2, false) :
												Tools.getMoneyNumber("290000.00", 2, false)));
			// The other country has no 1.8 factor and uses the prices 60000, 140000 and 290000.
			this.kLbTradefairVisitorsContent.text = Tools.getMoneyNumber((fConst * Timeline.Instance.Year).ToString("0"), 0, true);

			// Same period rule with the fair held in August and a cutoff of 24 August.
			if (Timeline.Instance.Month >= 8)
			{
				this.kLbTradefairPeriodContent.text = "10.08." + (((Timeline.Instance.Month <= 8 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1) < 1995 ? 1995 : ((Timeline.Instance.Month <= 8 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1)).ToString()
											 + " - 24.08." + (((Timeline.Instance.Month <= 8 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1) < 1995 ? 1995 : ((Timeline.Instance.Month <= 8 && Timeline.Instance.Day <= 24) ? Timeline.Instance.Year : Timeline.Instance.Year + 1));
			}
			else
			{
				this.kLbTradefairPeriodContent.text = "10.08." + (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year).ToString()
											 + " - 24.08." + (Timeline.Instance.Year < 1995 ? 1995 : Timeline.Instance.Year);
			}
		}
	}

	/// <summary>
	/// Moves the slider one unit every 0.015 seconds toward x = -559 * (m_nSlider - 1), then snaps
	/// it exactly onto that position. A second start while one is running ends at once because of
	/// the guard.
	/// </summary>
	public IEnumerator sliding()
	{
		if (!m_bSliderIsRunning)
		{
			m_bSliderIsRunning = true;
			// The direction is chosen by which side of the target the slider is on. Moving right
			// when left of the target and left otherwise makes each loop end once the target is
			// passed.
			if (kSlider.transform.localPosition.x < -559 * (m_nSlider - 1))
			{
				while (kSlider.transform.localPosition.x <= -559 * (m_nSlider - 1))
				{
					kSlider.transform.Translate(Vector3.right, Space.Self);
					yield return new WaitForSeconds(0.015f);
				}
			}
			else
			{
				while (kSlider.transform.localPosition.x >= -559 * (m_nSlider - 1))
				{
					kSlider.transform.Translate(Vector3.left, Space.Self);
					yield return new WaitForSeconds(0.015f);
				}
			}
			this.kSlider.transform.localPosition = new Vector3(-559 * (m_nSlider - 1), this.kSlider.transform.localPosition.y, 0f);
			m_bSliderIsRunning = false;
		}
		yield break;
	}

	/// <summary>
	/// Writes the three tier prices. If GameData.PRID is not -1, that tier is preselected, labelled
	/// BOOKED and booking is disabled; otherwise tier 0 is preselected. PRID is used as an index,
	/// so it must be -1 or 0 to 2.
	/// </summary>
	public void initializePR()
	{
		akLbTglPrice[0].text = Tools.getMoneyNumber("35000.00", 2, false);
		akLbTglPrice[1].text = Tools.getMoneyNumber("75000.00", 2, false);
		akLbTglPrice[2].text = Tools.getMoneyNumber("220000.00", 2, false);
		int nLoop = 0;
		akBtnPRBook.interactable = true;
		if (GameData.Instance.PRID != -1)
		{
			nLoop = GameData.Instance.PRID;
			akLbTglPrice[nLoop].text = Texts.Advert("BOOKED");
			akBtnPRBook.interactable = false;
		}
		akTglPR[nLoop].isOn = true;
		this.showPRTour(nLoop);
	}

	/// <summary>
	/// Shows the player's own company: logo by GameData.Logo, name, and reputation as the fill
	/// amount. Below it, a list of all companies flagged as enemies is rebuilt.
	/// </summary>
	public void initializeAnalysis()
	{
		kLbMarketAnalysisHeader.text = Texts.Misc("192");
		kLbMarketAnalysisDesc.text = Texts.Misc("193");

		kCompanyOverview.kImgBackground.enabled = false;
		kCompanyOverview.kImgCompanyLogo.sprite = (Sprite)Resources.Load("Textures/Menu/GameSettings/logo_" + GameData.Instance.Logo, typeof(Sprite));
		kCompanyOverview.kLbCompanyName.text = GameData.Instance.CompanyName;
		kCompanyOverview.kImgCompanyPopularity.fillAmount = GameData.Instance.Reputation;
		kCompanyOverview.kImgCompanyPopularity.color = new Color32(41, 191, 28, 255);
		// Colours the bar from red through yellow to green. Above 0.5, red is mapped from 255 down
		// toward 0 over 0.5..1 with green at full. At or below 0.5, green is mapped from 0 up
		// toward 255 over 0..0.5 with red at full.
		if (kCompanyOverview.kImgCompanyPopularity.fillAmount > 0.5f)
		{
			kCompanyOverview.kImgCompanyPopularity.color = new Color32((byte)Calculator.Map(kCompanyOverview.kImgCompanyPopularity.fillAmount, 0.5f, 1f, 255, 0), 255, 0, 255);
		}
		else
		{
			kCompanyOverview.kImgCompanyPopularity.color = new Color32(255, (byte)Calculator.Map(kCompanyOverview.kImgCompanyPopularity.fillAmount, 0f, 0.5f, 0, 255), 0, 255);
		}

		List<Company> akCompany = new List<Company>();
		foreach (Company kComp in GameData.Instance.Companies)
		{
			if (kComp.IsEnemy)
			{
				akCompany.Add(kComp);
			}
		}

		// Clears the previous list before building a new one so entries are not duplicated.
		if (kEnemyCompanies != null)
			kEnemyCompanies.clear();

		kEnemyCompanies = new MarketingAnalysisList(akCompany, kEnemyCompaniesParent);
	}

	/// <summary>
	/// Fills the details for tier nID. The cost strings match the prices set in initializePR. The
	/// start is the first day of the next month, with the year floored at 1995. Example: 15 Dec
	/// 1998 moves to Jan 1999 and shows "01.01.1999".
	/// </summary>
	public void showPRTour(int nID)
	{
		m_nActivePR = nID;
		switch (nID)
		{
			case 0:
				akLbPRContent[0].text = Tools.getMoneyNumber("15000", 0, true) + " " + Texts.Advert("persons");
				akLbPRContent[1].text = Tools.getMoneyNumber("35000.00", 2, false);
				akLbPRContent[2].text = "14 " + Texts.Advert("days");
				akLbPRContent[3].text = "01." + Timeline.Instance.Time.AddMonths(1).Month.ToString("00") + "." + (Timeline.Instance.Time.AddMonths(1).Year < 1995 ? 1995 : Timeline.Instance.Time.AddMonths(1).Year);
				break;
			case 1:
				akLbPRContent[0].text = Tools.getMoneyNumber("40000", 0, true) + " " + Texts.Advert("persons");
				akLbPRContent[1].text = Tools.getMoneyNumber("75000.00", 2, false);
				akLbPRContent[2].text = "1,5 " + Texts.Advert("months");
				akLbPRContent[3].text = "01." + Timeline.Instance.Time.AddMonths(1).Month.ToString("00") + "." + (Timeline.Instance.Time.AddMonths(1).Year < 1995 ? 1995 : Timeline.Instance.Time.AddMonths(1).Year);
				break;
			case 2:
				akLbPRContent[0].text = Tools.getMoneyNumber("150000", 0, true) + " " + Texts.Advert("persons");
				akLbPRContent[1].text = Tools.getMoneyNumber("220000.00", 2, false);
				akLbPRContent[2].text = "2,5 " + Texts.Advert("months");
				akLbPRContent[3].text = "01." + Timeline.Instance.Time.AddMonths(1).Month.ToString("00") + "." + (Timeline.Instance.Time.AddMonths(1).Year < 1995 ? 1995 : Timeline.Instance.Time.AddMonths(1).Year);
				break;
			default:
				break;
		}
		// Re-marks the price label when the shown tier is the one already booked.
		if (m_nActivePR == GameData.Instance.PRID)
		{
			akLbTglPrice[m_nActivePR].text = Texts.Advert("BOOKED");
		}
	}

	/// <summary>
	/// Books the shown tier. It saves the date one month ahead on the same day, and AddMonths
	/// clamps the day, so 31 Jan becomes the last day of February.
	/// </summary>
	public void onBookPR()
	{
		akLbTglPrice[m_nActivePR].text = Texts.Advert("BOOKED");
		akBtnPRBook.interactable = false;
		GameData.Instance.PRID = m_nActivePR;
		GameData.Instance.PR = new SaveData_DateTime(new DateTime(Timeline.Instance.Time.AddMonths(1).Year, Timeline.Instance.Time.AddMonths(1).Month, Timeline.Instance.Time.AddMonths(1).Day));
	}

	/// <summary>
	/// Switches every tab off first, then turns the first one on, so the menu reopens on the first
	/// tab.
	/// </summary>
	public void deinitializeAdvertPanel()
	{
		for (int i = 0; i < kTglMain.Length; i++)
		{
			kTglMain[i].isOn = false;
		}

		kTglMain[0].isOn = true;
	}

	/// <summary>
	/// Clears the selection and resets the buttons. changeLanguage empties the detail labels, and
	/// then the first slot's toggle is selected.
	/// </summary>
	public void deinitializeCompanyPanel()
	{
		this.m_kSelectedMarketingOptions = null;
		this.kBtnCompanyMarketingNew.interactable = true;
		this.kBtnCompanyMarketingCancel.interactable = false;
		this.changeLanguage();
		this.akCompanyMarketingOptions[0].kToggle.isOn = true;
	}

	public void deinitializeProductPanel()
	{
		this.m_kSelectedProduct = null;
		this.m_kSelectedMarketingOptions = null;
		this.kBtnProductMarketingNew.interactable = false;
		this.kBtnProductMarketingCancel.interactable = false;
		this.changeLanguage();
		// Allowing switch-off lets the ToggleGroup have every toggle off while the loop clears
		// them. It is switched back afterwards. The slots must sit under a ToggleGroup parent.
		akProductMarketingOptions[0].GetComponentInParent<ToggleGroup>().allowSwitchOff = true;

		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			this.akProductMarketingOptions[i].kNext.interactable = false;
			this.akProductMarketingOptions[i].kBack.interactable = false;
			this.akProductMarketingOptions[i].kToggle.isOn = false;
			this.akProductMarketingOptions[i].kToggle.interactable = false;
		}
		akProductMarketingOptions[0].GetComponentInParent<ToggleGroup>().allowSwitchOff = false;
	}

	/// <summary>
	/// Re-enables both booth buttons and selects the first fair toggle.
	/// </summary>
	public void deinitializeTradefairPanel()
	{
		this.kBtnTradefairBook.interactable = true;
		this.kBtnTradefairCancel.interactable = true;
		this.akTglTradefair[0].isOn = true;
	}

	/// <summary>
	/// Books the selected company ad if the account covers its total costs. A new MarketingOption
	/// with the company flag true is added to GameData. The cost is deducted and recorded on the
	/// last balance sheet, so BalanceSheets must not be empty.
	/// </summary>
	public void marketingCompanyNew()
	{
		if (GameData.Instance.CorporateAccount < (decimal)this.m_kSelectedMarketingOptions.getTotalCosts())
		{
			m_kGameManager.Hud.showNote(Texts.Advert("For this advertising contract you don't have enough money!"));
		}
		else
		{
			GameData.Instance.MarketingOptions.Add(new MarketingOption(this.m_kSelectedMarketingOptions, true));
			GameData.Instance.CorporateAccount -= (decimal)this.m_kSelectedMarketingOptions.getTotalCosts();
			GameData.Instance.BalanceSheets.Last().OutgoingsMarketing += this.m_kSelectedMarketingOptions.getTotalCosts();
			this.m_kSelectedMarketingOptions.setBooked(true);

			// The id is saved first because initializeCompanyPanel reselects slot 0 and overwrites
			// m_kSelectedMarketingOptions. The second call restores the booked option.
			int nID = this.m_kSelectedMarketingOptions.getID();
			this.initializeCompanyPanel();
			this.initializeCompanyMarketing(nID);
		}
	}

	/// <summary>
	/// Cancels the company booking with the selected id. The end date is the start plus the runtime
	/// in months. If that end falls in next month of the current year, the last month has begun and
	/// cancelling is refused.
	/// </summary>
	public void marketingCompanyCancel()
	{
		int nLoop = 0;
		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == this.m_kSelectedMarketingOptions.getID())
			{
				if (kMarketingOption.getCompany())
				{
					DateTime endtermin = new DateTime(kMarketingOption.getStartYear(), kMarketingOption.getStartMonth(), kMarketingOption.getStartDay());
					endtermin = endtermin.AddMonths(kMarketingOption.getRuntime());

					if ((endtermin.Month == Timeline.Instance.Month + 1) && (endtermin.Year == Timeline.Instance.Year))
					{
						m_kGameManager.Hud.showNote(Texts.Advert("The last month of this advertising contract has dawned. You can't cancel the contract anymore!"));
						return;
					}
					else
					{
						// The refund is half the monthly cost for each whole 30-day span left.
						// Example: monthly 10000, end 1 Oct, now 1 Jun gives 122 days / 30 = 4, so
						// 10000 * 0.5 * 4 = 20000.
						int months = (int)(endtermin.Subtract(Timeline.Instance.Time).TotalDays / 30);
						float costsback = kMarketingOption.getMonthyCosts() * 0.5f * months;
						GameData.Instance.CorporateAccount += (decimal)costsback;
						GameData.Instance.BalanceSheets.Last().IncomeMisc += costsback;
						m_kGameManager.Hud.showNote(Regex.Replace(Texts.Advert("Due to the termination of the advertising contract you get %X back."), "%X", Tools.getMoneyNumber(costsback.ToString("0.00"), 2, false)));
						// Removal is by the index counted in nLoop. The break right after it is
						// needed because continuing a foreach over a modified List throws.
						GameData.Instance.MarketingOptions.RemoveAt(nLoop);
					}
					break;
				}
			}
			nLoop++;
		}
		// The panel is rebuilt even when no booking matched. The id is saved first for the same
		// reason as in marketingCompanyNew.
		int nID = this.m_kSelectedMarketingOptions.getID();
		this.initializeCompanyPanel();
		this.initializeCompanyMarketing(nID);
	}

	/// <summary>
	/// Books the selected product ad if the account covers the cost. It needs a product chosen
	/// through onShowProductMarketing. The cost is added to both the box's marketing costs and the
	/// balance sheet, and the booking is stored with the company flag false.
	/// </summary>
	public void marketingProductNew()
	{
		if (GameData.Instance.CorporateAccount < (decimal)this.m_kSelectedMarketingOptions.getTotalCosts())
		{
			m_kGameManager.Hud.showNote(Texts.Advert("For this advertising contract you don't have enough money!"));
		}
		else
		{
			this.m_kSelectedMarketingOptions.setProduct(this.m_kSelectedProduct);
			this.m_kSelectedProduct.CostsMarketing += this.m_kSelectedMarketingOptions.getTotalCosts();
			GameData.Instance.MarketingOptions.Add(new MarketingOption(this.m_kSelectedMarketingOptions, false));
			GameData.Instance.CorporateAccount -= (decimal)this.m_kSelectedMarketingOptions.getTotalCosts();
			GameData.Instance.BalanceSheets.Last().OutgoingsMarketing += this.m_kSelectedMarketingOptions.getTotalCosts();
			this.m_kSelectedMarketingOptions.setBooked(true);

			this.initializeProductMarketing(this.m_kSelectedMarketingOptions.getID());
		}
	}

	/// <summary>
	/// Cancels the product booking with the same id, not company-wide, and with the same product
	/// name. It uses the same last-month refusal and half-cost refund as marketingCompanyCancel and
	/// removes by index before breaking out of the loop.
	/// </summary>
	public void marketingProductCancel()
	{
		int nLoop = 0;
		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == this.m_kSelectedMarketingOptions.getID() && !kMarketingOption.getCompany() && kMarketingOption.getProduct().sBoxName == m_kSelectedProduct.sBoxName)
			{
				DateTime endtermin = new DateTime(kMarketingOption.getStartYear(), kMarketingOption.getStartMonth(), kMarketingOption.getStartDay());
				endtermin = endtermin.AddMonths(kMarketingOption.getRuntime());

				if ((endtermin.Month == Timeline.Instance.Month + 1) && (endtermin.Year == Timeline.Instance.Year))
				{
					m_kGameManager.Hud.showNote(Texts.Advert("The last month of this advertising contract has dawned. You can't cancel the contract anymore!"));
					return;
				}
				else
				{
					int months = (int)(endtermin.Subtract(Timeline.Instance.Time).TotalDays / 30);
					float costsback = kMarketingOption.getMonthyCosts() * 0.5f * months;
					GameData.Instance.CorporateAccount += (decimal)costsback;
					GameData.Instance.BalanceSheets.Last().IncomeMisc += costsback;
					m_kGameManager.Hud.showNote(Regex.Replace(Texts.Advert("Due to the termination of the advertising contract you get %X back."), "%X", Tools.getMoneyNumber(costsback.ToString("0.00"), 2, false)));
					GameData.Instance.MarketingOptions.RemoveAt(nLoop);
				}
				break;
			}
			nLoop++;
		}
		// Reached only when cancelling was not refused. The slot is marked unbooked even if no
		// booking matched.
		this.m_kSelectedMarketingOptions.setBooked(false);
		this.initializeProductMarketing(this.m_kSelectedMarketingOptions.getID());
	}

	/// <summary>
	/// Booking is refused during the fair's own month (May for the USA, August otherwise). The
	/// price comes from the stand size and is checked against the account.
	/// </summary>
	public void tradefairNew()
	{
		float fCosts;

		if (m_kSelectedTradefair.eTradefairCountry == TradefairCountry.USA)
		{
			if (Timeline.Instance.Month == 5)
			{
				m_kGameManager.Hud.showNote(Texts.Advert("It's too late to book a booth for this exhibition!"));
				return;
			}
			else
			{
				fCosts = (m_nSlider == 1 ? 70000 :
						(m_nSlider == 2 ? 150000 :
						450000));
			}
		}
		else
		{
			if (Timeline.Instance.Month == 8)
			{
				m_kGameManager.Hud.showNote(Texts.Advert("It's too late to book a booth for this exhibition!"));
				return;
			}
			else
			{
				fCosts = (m_nSlider == 1 ? 60000 :
						(m_nSlider == 2 ? 140000 :
						290000));
			}
		}

		if ((decimal)fCosts > GameData.Instance.CorporateAccount)
		{
			m_kGameManager.Hud.showNote(Texts.Advert("You don't have enough money to afford a booth of this size!"));
		}
		else
		{
			// While mission 20 runs, booth bookings are tracked. The first booking sets the
			// timestamp. A booking more than one year and one month after the last timestamp
			// restarts the counter at 0. Otherwise the old timestamp moves to TIMESTAMP2 and the
			// counter rises. Example: last 1 Mar 2000 and booking 1 Mar 2001, where the threshold
			// 1 Apr 2001 is not earlier, so the counter rises.
			if (GameData.Instance.MISSION && (!GameData.Instance.MISSION_FAILED) && (GameData.Instance.MISSION_NUMBER == 20))
			{
				if (GameData.Instance.MISSION_TIMESTAMP == null)
				{
					GameData.Instance.MISSION_TIMESTAMP = new SaveData_DateTime(Timeline.Instance.Time);
				}
				else if (GameData.Instance.MISSION_TIMESTAMP.SaveData.AddYears(1).AddMonths(1) < Timeline.Instance.Time)
				{
					GameData.Instance.MISSION_TIMESTAMP = new SaveData_DateTime(Timeline.Instance.Time);
					GameData.Instance.MISSION_TIMESTAMP2 = null;
					GameData.Instance.MISSION_COUNTER = 0;
				}
				else
				{
					GameData.Instance.MISSION_TIMESTAMP2 = GameData.Instance.MISSION_TIMESTAMP;
					GameData.Instance.MISSION_TIMESTAMP = new SaveData_DateTime(Timeline.Instance.Time);
					GameData.Instance.MISSION_COUNTER++;
				}
			}
			// A new Tradefair built from the selection is stored. The details refresh afterwards
			// finds it and switches to cancel mode.
			GameData.Instance.Tradefair.Add(new Tradefair(m_kSelectedTradefair));
			GameData.Instance.CorporateAccount -= (decimal)fCosts;
			GameData.Instance.BalanceSheets.Last().OutgoingsMarketing += fCosts;
			this.initializeTradefairDetails((int)m_kSelectedTradefair.eTradefairCountry);
		}
	}

	/// <summary>
	/// Refunds half the booking price for each stand size and country, for example 75000 of 150000.
	/// m_nSlider holds the booked size because initializeTradefairDetails set it from the booking.
	/// </summary>
	public void tradefairCancel()
	{
		float fCosts;

		if (m_kSelectedTradefair.eTradefairCountry == TradefairCountry.USA)
		{
			fCosts = (m_nSlider == 1 ? 35000 :
					(m_nSlider == 2 ? 75000 :
					225000
					));
			// Cancelling is blocked from after the start of 9 May until before 25 May, which
			// covers the 10 to 24 May fair period. Germany uses the same window in August.
			if (Timeline.Instance.Time > new DateTime(Timeline.Instance.Year, 5, 9) && Timeline.Instance.Time < new DateTime(Timeline.Instance.Year, 5, 25))
			{
				m_kGameManager.Hud.showNote(Texts.Advert("The exhibition has already begun, after the start you can't terminate the booth!"));
				return;
			}
		}
		else
		{
			fCosts = (m_nSlider == 1 ? 30000 :
					(m_nSlider == 2 ? 70000 :
					145000
					));
			if (Timeline.Instance.Time > new DateTime(Timeline.Instance.Year, 8, 9) && Timeline.Instance.Time < new DateTime(Timeline.Instance.Year, 8, 25))
			{
				m_kGameManager.Hud.showNote(Texts.Advert("The exhibition has already begun, after the start you can't terminate the booth!"));
				return;
			}
		}
		// Undoes the mission 20 bookkeeping from tradefairNew. The earlier timestamp is restored,
		// and the counter is lowered only when that restored timestamp exists.
		if (GameData.Instance.MISSION && (!GameData.Instance.MISSION_FAILED) && (GameData.Instance.MISSION_NUMBER == 20))
		{
			GameData.Instance.MISSION_TIMESTAMP = GameData.Instance.MISSION_TIMESTAMP2;
			GameData.Instance.MISSION_TIMESTAMP2 = null;
			GameData.Instance.MISSION_COUNTER -= GameData.Instance.MISSION_TIMESTAMP != null ? 1 : 0;
		}
		GameData.Instance.CorporateAccount += (decimal)fCosts;
		GameData.Instance.BalanceSheets.Last().IncomeMisc += fCosts;

		// Removes the first fair for this country. The break is needed because the foreach cannot
		// continue after the list changes.
		foreach(Tradefair kTradefair in GameData.Instance.Tradefair)
		{
			if(kTradefair.eTradefairCountry == m_kSelectedTradefair.eTradefairCountry)
			{
				GameData.Instance.Tradefair.Remove(kTradefair);
				break;
			}
		}

		this.initializeTradefairDetails((int)m_kSelectedTradefair.eTradefairCountry);
	}

	/// <summary>
	/// Handles a click in the finished-box list. It highlights the entry and picks the box with
	/// that name (the last match wins if names repeat), then unlocks all product slots and selects
	/// the first.
	/// </summary>
	public void onShowProductMarketing(string sArg)
	{
		m_kFinishedBoxesList.setActive(sArg);

		foreach (Box kBox in GameData.Instance.Boxes)
		{
			if (kBox.eState != ProductionState.None && kBox.eState != ProductionState.Production && kBox.sBoxName == sArg)
			{
				m_kSelectedProduct = kBox;
			}
		}
		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			this.akProductMarketingOptions[i].kNext.interactable = true;
			this.akProductMarketingOptions[i].kBack.interactable = true;
			this.akProductMarketingOptions[i].kToggle.interactable = true;
		}

		this.akProductMarketingOptions[0].kToggle.isOn = true;
		this.kBtnCompanyMarketingNew.interactable = true;
		this.kBtnCompanyMarketingCancel.interactable = false;
		foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
		{
			if (kMarketingOption.getID() == this.akProductMarketingOptions[0].getID() && !kMarketingOption.getCompany())
			{
				this.kBtnCompanyMarketingNew.interactable = false;
				this.kBtnCompanyMarketingCancel.interactable = true;
			}
		}
		// Clears every booked mark, then marks a slot booked and attaches the saved booking when a
		// non-company booking with its id refers to a product with the selected name.
		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			this.akProductMarketingOptions[i].setBooked(false);
		}

		for (int i = 0; i < this.akProductMarketingOptions.Length; i++)
		{
			foreach (MarketingOption kMarketingOption in GameData.Instance.MarketingOptions)
			{
				// Bookings without a product are skipped so the name comparison below never reads
				// a null product.
				if (kMarketingOption.getProduct() != null)
				if (this.akProductMarketingOptions[i].getID() == kMarketingOption.getID() && !kMarketingOption.getCompany())
				{
					if (kMarketingOption.getProduct().sBoxName == m_kSelectedProduct.sBoxName)
					{
						this.akProductMarketingOptions[i].setSavedMarketingOption(kMarketingOption);
						this.akProductMarketingOptions[i].setBooked(true);
					}
				}
			}
		}

		// Shows the first slot's details and sets the product New and Cancel buttons for the
		// chosen box.
		this.initializeProductMarketing(this.akProductMarketingOptions[0].getID());
	}
}
