/*
 * Runs the bank screen's interface: it fills localized labels, builds scroll lists of credits,
 * investments and shares from GameData.Instance.Financials, draws a share trend graph, and drives
 * one shared modal popup. The popup works in two phases. initializePopUp stores a PopUpState and
 * seeds private working values such as the credit amount, period and rent, the passbook amount and
 * the share count. While the popup is open, the increase* methods adjust and clamp those values
 * according to the stored state. deinitializePopUp with its default false argument then writes
 * them into GameData for that state and resets the state to None. Clicks on list entries, and
 * closing the popup after a failed share lookup, go back to the Bank script in m_kMainScript.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every UI reference below is assigned in the inspector and most are written unconditionally, so
/// an unassigned one throws NullReferenceException on first use. Awake already reads
/// GameData.Instance, so that object must exist before this component wakes.
/// </summary>
public class BankGUIHelper : MonoBehaviour {

	/// <summary>
	/// Receives the credit, investment and share click callbacks from the scroll lists, the
	/// closePopUp request when a share lookup fails, and onBtnSharesButtons(0) after a flotation is
	/// committed.
	/// </summary>
	public Bank m_kMainScript;

	[Header ("Shares BG")]
    public Image m_kImgPrognosisCompanyArrow;
    /// <summary>
    /// Shows only the first CompanyPoints entry of the selected share, so that list must not be
    /// empty.
    /// </summary>
    public Text m_kLbPrognosisCompanyPoints;
	/// <summary>
	/// Divisor for the graph's vertical scale: one share point equals the trend area height divided
	/// by this value. With a height of 200 and 10, each point is 20 units. It must be nonzero.
	/// </summary>
	public int m_nPrognosisHeight	= 10;
	/// <summary>
	/// Divisor for the horizontal step between plotted points. With a width of 260 and 13,
	/// consecutive points sit 20 units apart, so 14 points span the full width.
	/// </summary>
	public int m_nPrognosisWidth	= 13;

	[Header ("Share Info Panel")]
	public Text kLbShareInfoName;
	/// <summary>
	/// This and the other *Content labels of the info panel are blanked by initializeLabels and
	/// filled by initializePrognosis for the chosen share.
	/// </summary>
	public Text kLbShareInfoValue;
	public Text kLbShareInfoAverage;
	public Text kLbShareInfoCount;

	public Text kLbShareInfoValueContent;
	public Text kLbShareInfoAverageContent;
	public Text kLbShareInfoCountContent;

	[Header ("Finance Panel Content")]
	public Text m_kBtnFinanceCredit;
	public Text m_kBtnFinanceInvestment;
	public Text m_kBtnFinanceBankBook;
	public Text m_kBtnFinancePrivate;

	public Text m_kBtnFinanceCreditNew;
	public Text m_kBtnFinanceInvestmentNew;

	public Text m_kBtnFinanceBankBookIn;
	public Text m_kBtnFinanceBankBookOut;

	public Text m_kBtnFinancePrivateIn;
	public Text m_kBtnFinancePrivateOut;

	public Text m_kBtnPopUpOk;
	/// <summary>
	/// Hidden only for InvestmentNew, where the two fund buttons replace it as the way to continue;
	/// deinitializePopUp shows it again.
	/// </summary>
	public Button m_kBtnPopUpOkBtn;

	/// <summary>
	/// Each initialize*Panel call clears the previous list and builds a new one from scratch, so
	/// the list never mixes old and new entries.
	/// </summary>
	public FinancialScrollList m_kFslFinanceCredits;
	public FinancialScrollList m_kFslFinanceInvestments;

	public Transform m_kFinanceCreditsParent;
	public Transform m_kFinanceInvestmentParent;

	/// <summary>
	/// Container for the trend segments; its children are the drawn lines and are destroyed by
	/// deinitializePrognosis before each redraw.
	/// </summary>
	public GameObject m_kTrendLine;
	/// <summary>
	/// Instantiated once per graph segment; it needs an Image and a RectTransform, because
	/// initializePrognosis reads both with GetComponent.
	/// </summary>
	public GameObject m_kTrendPrefab;


    [Space]
    [Header ("Shares Panel")]
    public Text m_kBtnSharesShares;
    public Text m_kBtnSharesInitialOffering;

    public Text m_kLbSharesShare;
    public Text m_kLbSharesShareValue;
    public Text m_kLbSharesShareCount;
    public Text m_kLbSharesShareAvailable;
    public Text m_kLbSharesSharePrognosis;

    public Text m_kLbSharesShareBuy;
    public Text m_kLbSharesShareSell;

    public ShareScrollList m_kFslSharesShares;

    public Transform m_kSharesSharesParent;

	[Header ("Finance - Credit")]
	public Text m_kLbFinanceCreditName;
	public Text m_kLbFinanceCreditValue;
	public Text m_kLbFinanceCreditPeriod;
	public Text m_kLbFinanceCreditRent;
	public Text m_kLbFinanceCreditPayback;
	public Text m_kLbFinanceCreditPaid;

	[Header ("Finance - Investment")]
	public Text m_kLbFinanceInvestmentName;
	public Text m_kLbFinanceInvestmentValue;
	public Text m_kLbFinanceInvestmentPeriod;
	public Text m_kLbFinanceInvestmentRent;
	public Text m_kLbFinanceInvestmentPayOut;
	public Text m_kLbFinanceInvestmentValue2;

	[Header ("Finance - BankBook")]
	public Text m_kLbFinanceBankBookName;
	public Text m_kLbFinanceBankBookInvestmentValue;
	public Text m_kLbFinanceBankBookPayRent;
	public Text m_kLbFinanceBankBookMoney;
	public Text m_kLbFinanceBankBookRent;

	[Header ("Finance - Private")]
	public Text m_kLbFinancePrivateHeader;
	public Text m_kLbFinancePrivateMoney;
	public Text m_kLbFinancePrivateMoneyInCompany;
	public Text m_kLbFinancePrivateCompanyPayback;

	public Text m_kLbFinancePrivateMoneyContent;
	public Text m_kLbFinancePrivateMoneyInCompanyContent;
	public Text m_kLbFinancePrivateCompanyPaybackContent;

	[Header("Pop up content")]
	// generic
	public Text				m_kLbPopUpTitle;
	// credit
	public Text m_kLbPopUpCreditValue;
	public Text m_kLbPopUpCreditPeriod;
	public Text m_kLbPopUpCreditRent;
	public Text m_kLbPopUpCreditPayback;
	public Text m_kLbPopUpCreditTotalPayback;

	/// <summary>
	/// These content labels are reused by the investment and share popups, and their title labels
	/// are relabeled for each state.
	/// </summary>
	public Text m_kLbPopUpCreditValueContent;
	public Text m_kLbPopUpCreditPeriodContent;
	public Text m_kLbPopUpCreditRentContent;
	public Text m_kLbPopUpCreditPaybackContent;
	public Text m_kLbPopUpCreditTotalPaybackContent;

	public Button m_kBtnPopUpDecreaseCreditValue;
	public Button m_kBtnPopUpIncreaseCreditValue;

	public Button m_kBtnPopUpDecreaseCreditPeriod;
	public Button m_kBtnPopUpIncreaseCreditPeriod;

	public Text				m_kLbPopUpContent;

	// bankbook
	public Text m_kLbPopUpBankBookValue;

	public Text m_kLbPopUpBankBookValueContent;

	/// <summary>
	/// Four pairs of step buttons change m_nBankBookValue or m_nShares through
	/// increaseBankBookValue; the share popups hide the last pair.
	/// </summary>
	public Button m_kBtnPopUpDecreaseBBValue_1;
	public Button m_kBtnPopUpIncreaseBBValue_1;

	public Button m_kBtnPopUpDecreaseBBValue;
	public Button m_kBtnPopUpIncreaseBBValue;

	public Button m_kBtnPopUpDecreaseBBValue1;
	public Button m_kBtnPopUpIncreaseBBValue1;

	public Button m_kBtnPopUpDecreaseBBValue2;
	public Button m_kBtnPopUpIncreaseBBValue2;

	// investments
	public Button             m_kBtnPopUpInvest1;
	public Button             m_kBtnPopUpInvest2;

	public Text             m_kLbPopUpInvest1Title;
	public Text             m_kLbPopUpInvest1RiskTitle;
	public Text             m_kLbPopUpInvest1RiskContent;
	public Text             m_kLbPopUpInvest1RentTitle;
	public Text             m_kLbPopUpInvest1RentContent;

	public Text             m_kLbPopUpInvest2Title;
	public Text             m_kLbPopUpInvest2RiskTitle;
	public Text             m_kLbPopUpInvest2RiskContent;
	public Text             m_kLbPopUpInvest2RentTitle;
	public Text             m_kLbPopUpInvest2RentContent;

	// shares
	public Text m_kLbPopUpSharesValueContent;
	public Text m_kLbPopUpSharesTotalContent;
	public Text m_kLbPopUpSharesAmount;
	public Text m_kLbPopUpSharesAvailable;

	public Text m_kLbPopUpSharesAmountContent;
	public Text m_kLbPopUpSharesAvailableContent;

	// no private account yet as there is no popup implementation for it

	[Space]
	[Header ("TSL Toggles")]
	public Toggle[] 		kTglFinance;

	/// <summary>
	/// Working amount for both a new credit and a new investment, kept between initializePopUp and
	/// the commit in deinitializePopUp.
	/// </summary>
	private float 			m_fCreditValue;
	private float 			m_fCreditPeriod;
	/// <summary>
	/// Percentage rate. It is seeded per state and raised by increaseCreditPeriod, so it stays tied
	/// to the chosen period.
	/// </summary>
	private float 			m_fCreditRent;
	/// <summary>
	/// Pending passbook deposit or withdrawal, kept at least 100 and at most the available funds by
	/// increaseBankBookValue.
	/// </summary>
	private int 			m_nBankBookValue;
	/// <summary>
	/// Pending share count for a buy or sell, changed in steps of a tenth of the button value.
	/// </summary>
	private int				m_nShares;

	/// <summary>
	/// The FinancialItem picked by name for SharesBuy/SharesSell. It is used by
	/// increaseBankBookValue and the commit, then set back to null.
	/// </summary>
	private FinancialItem 	m_kShare;

	/// <summary>
	/// Popup modes. Only CreditNew, BankBookIn, BankBookOut, the two fund states, flotation and
	/// share buy/sell change game data when deinitializePopUp commits; the rest only show text.
	/// </summary>
	public enum PopUpState {
		None,
		// credit
		CreditNew,
		CreditStop,
		// investment
		InvestmentNew,
		InvestmentStop,
		// bankbook
		BankBookIn,
		BankBookOut,
		BankBookEmpty,
		// investmentfunds
		InvestmentRiskless,
		InvestmentRisky,
		// shares
		SharesInitialPublicOffering,
		SharesBuy,
		SharesSell,
		SharesNothingSelected,
		SharesYouDontOwn,
		// general
		NotEnoughMoney,
	}
	/// <summary>
	/// Set by initializePopUp and read by every increase* method and by the commit, which resets it
	/// to None. A step method therefore acts on whatever popup was opened last.
	/// </summary>
	public PopUpState m_ePopUpState;

	/// <summary>
	/// Writes all static texts first, then zeroes the working values so that no popup state carries
	/// over from scene load.
	/// </summary>
	public void Awake () {
		initializeButtons ();
		initializeLabels ();
		m_fCreditValue		 = 0;
		m_fCreditPeriod		 = 0;
		m_fCreditRent		 = 0;
		m_nBankBookValue	 = 0;
		m_nShares			 = 0;
		m_kShare			 = null;

		m_ePopUpState		 = PopUpState.None;
	}

	/// <summary>
	/// Each caption comes from Texts.Bank with the English phrase as lookup key.
	/// </summary>
	public void initializeButtons () {
		m_kBtnFinanceCredit.text				= Texts.Bank ("Loans");
		m_kBtnFinanceInvestment.text			= Texts.Bank ("Investments");
		m_kBtnFinanceBankBook.text				= Texts.Bank ("Passbook");
		m_kBtnFinanceCreditNew.text				= Texts.Bank ("New Loan");
		m_kBtnFinanceInvestmentNew.text			= Texts.Bank ("New Investment");
		m_kBtnFinanceBankBookIn.text			= Texts.Bank ("Deposit");
		m_kBtnFinanceBankBookOut.text			= Texts.Bank ("Withdraw");
		m_kBtnPopUpOk.text						= Texts.Bank ("OK");
		m_kBtnSharesShares.text					= Texts.Bank ("Shares");
		m_kBtnSharesInitialOffering.text		= Texts.Bank ("Flotation");
		m_kLbSharesShareBuy.text				= Texts.Bank ("Buy Shares");
		m_kLbSharesShareSell.text				= Texts.Bank ("Sell Shares");
		m_kBtnFinancePrivate.text				= Texts.Bank ("Private account");
		m_kBtnFinancePrivateIn.text				= Texts.Bank ("Lend company money");
		m_kBtnFinancePrivateOut.text			= Texts.Bank ("Repay private loan");
	}

	/// <summary>
	/// Besides static captions, it writes current passbook and private account figures. These only
	/// reflect the moment Awake runs; the initializeFinance*Panel methods refresh them later.
	/// </summary>
	public void initializeLabels () {
		// credit labels
		m_kLbFinanceCreditName.text				= Texts.Bank ("Loan");
		m_kLbFinanceCreditValue.text			= Texts.Bank ("Loan amount");
		m_kLbFinanceCreditPeriod.text			= Texts.Bank ("Credit period");
		m_kLbFinanceCreditRent.text				= Texts.Bank ("Interest rate");
		m_kLbFinanceCreditPayback.text			= Texts.Bank ("End of contract");
		m_kLbFinanceCreditPaid.text				= Texts.Bank ("Outstanding");

		// investment labels
		m_kLbFinanceInvestmentName.text			= Texts.Bank ("Investment");
		m_kLbFinanceInvestmentValue.text		= Texts.Bank ("Investment level");
		m_kLbFinanceInvestmentPeriod.text		= Texts.Bank ("Investment period");
		m_kLbFinanceInvestmentRent.text			= Texts.Bank ("Interest rate");
		m_kLbFinanceInvestmentPayOut.text		= Texts.Bank ("Withdraw");
		m_kLbFinanceInvestmentValue2.text		= Texts.Bank ("Withdrawn amount");

		// bank book labels
		m_kLbFinanceBankBookName.text			= Texts.Bank ("Passbook");
		m_kLbFinanceBankBookInvestmentValue.text= Texts.Bank ("Investment level");
		m_kLbFinanceBankBookPayRent.text		= Texts.Bank ("Interest rate");
		m_kLbFinanceBankBookMoney.text			= Tools.getMoneyNumber (GameData.Instance.BankBookMoney.ToString(), 0);
		// Rate shown with two decimals after a percent sign, so 1.5 becomes "% 1.50".
		m_kLbFinanceBankBookRent.text			= "% " + GameData.Instance.BankBookRentPercentage.ToString ("0.00");

		// shares page labels
		m_kLbSharesShare.text					= Texts.Bank ("Shares");
		m_kLbSharesShareValue.text				= Texts.Bank ("Share value");
		m_kLbSharesShareCount.text				= Texts.Bank ("Number of shares");
		m_kLbSharesShareAvailable.text			= Texts.Bank ("Quantity available");
		m_kLbSharesSharePrognosis.text			= Texts.Bank ("Trend");

		// share info panel labels
		kLbShareInfoName.text					= string.Empty;
		kLbShareInfoValue.text					= Texts.Bank ("Share value");
		kLbShareInfoAverage.text				= Texts.Bank ("Average purchase price");
		kLbShareInfoCount.text					= Texts.Bank ("Number of shares");

		kLbShareInfoValueContent.text			= string.Empty;
		kLbShareInfoAverageContent.text			= string.Empty;
		kLbShareInfoCountContent.text			= string.Empty;

		// finance private panel labels
		m_kLbFinancePrivateHeader.text					= Texts.Bank ("Private account");
		m_kLbFinancePrivateMoney.text					= Texts.Bank ("Balance");
		m_kLbFinancePrivateMoneyInCompany.text			= Texts.Bank ("Borrowed money");
		m_kLbFinancePrivateCompanyPayback.text			= Texts.Bank ("Repayment");

		m_kLbFinancePrivateMoneyContent.text			= Tools.getMoneyNumber (GameData.Instance.PrivateMoney.ToString(), 0);
		m_kLbFinancePrivateMoneyInCompanyContent.text	= Tools.getMoneyNumber (GameData.Instance.PrivateMoneyInCompany.ToString(), 0);
		// Repayment is the lent amount times 1.005, rounded to a whole number before formatting.
		// For example, 20000 becomes "20100".
		m_kLbFinancePrivateCompanyPaybackContent.text	= Tools.getMoneyNumber ((GameData.Instance.PrivateMoneyInCompany * 1.005f).ToString("0") , 0);
	}

	/// <summary>
	/// Filters Financials to Credit items in list order and builds a new scroll list whose click
	/// callback passes the entry index or key n on to m_kMainScript.onClickCredit. It is called
	/// again after a credit is committed.
	/// </summary>
	public void initializeFinanceCreditPanel () {
		if (m_kFslFinanceCredits != null) {
			m_kFslFinanceCredits.clear ();
		}

		List<FinancialItem>		kList = new List<FinancialItem> ();

		foreach (FinancialItem kItem in GameData.Instance.Financials) {
			if (kItem.Type == FinancialType.Credit) {
				kList.Add (kItem);
			}
		}		

		m_kFslFinanceCredits = new FinancialScrollList (kList, m_kFinanceCreditsParent, (n) => {
			m_kMainScript.onClickCredit (n);
		});
	}

	/// <summary>
	/// Same rebuild as the credit panel, but for Investment items, with clicks sent to
	/// onClickInvestment. It runs again after a fund purchase is committed.
	/// </summary>
	public void initializeFinanceInvestmentPanel () {
		if (m_kFslFinanceInvestments != null) {
			m_kFslFinanceInvestments.clear ();
		}

		List<FinancialItem>		kList = new List<FinancialItem> ();

		foreach (FinancialItem kItem in GameData.Instance.Financials) {
			if (kItem.Type == FinancialType.Investment) {
				kList.Add (kItem);
			}
		}		

		m_kFslFinanceInvestments = new FinancialScrollList (kList, m_kFinanceInvestmentParent, (n) => {
			m_kMainScript.onClickInvestment (n);
		});
	}

	/// <summary>
	/// Rewrites the passbook captions and figures; it is called after each deposit or withdrawal so
	/// the shown balance matches GameData.
	/// </summary>
	public void initializeFinanceBankBookPanel () {
		m_kLbFinanceBankBookName.text				= Texts.Bank ("Passbook");
		m_kLbFinanceBankBookInvestmentValue.text	= Texts.Bank ("Investment level");
		m_kLbFinanceBankBookPayRent.text			= Texts.Bank ("Interest rate");
		m_kLbFinanceBankBookMoney.text				= Tools.getMoneyNumber (GameData.Instance.BankBookMoney.ToString(), 0);
		m_kLbFinanceBankBookRent.text				= "% " + GameData.Instance.BankBookRentPercentage.ToString ("0.00");
	}

	/// <summary>
	/// Refreshes only the private account figures, using the same 1.005 repayment factor as
	/// initializeLabels.
	/// </summary>
	public void initializeFinancePrivatePanel () {
		m_kLbFinancePrivateMoneyContent.text			= Tools.getMoneyNumber (GameData.Instance.PrivateMoney.ToString(), 0);
		m_kLbFinancePrivateMoneyInCompanyContent.text	= Tools.getMoneyNumber (GameData.Instance.PrivateMoneyInCompany.ToString(), 0);
		m_kLbFinancePrivateCompanyPaybackContent.text	= Tools.getMoneyNumber ((GameData.Instance.PrivateMoneyInCompany * 1.005f).ToString("0") , 0);
	}

    //initialize everything in the shares panel, including all financialitems containing -> shares
    //oh and returns the first share name 
    public string initializeSharesSharePanel () {
		if (m_kFslSharesShares != null) {
			m_kFslSharesShares.clear();
		}

		// The flotation button is found as the Button on or above its text, and it stays disabled
		// once PublicCompany is true, so a company can float only once.
		m_kBtnSharesInitialOffering.GetComponentInParent<Button>().interactable = !GameData.Instance.PublicCompany;
	
		List<FinancialItem>		kList = new List<FinancialItem> ();

		foreach (FinancialItem kItem in GameData.Instance.Financials) {
			if (kItem.Type == FinancialType.Share) {
				kList.Add (kItem);
			}
		}		

        m_kFslSharesShares = new ShareScrollList (kList, m_kSharesSharesParent, (n) => {
			m_kMainScript.onClickShare (n);
		});

		// Requires at least one Share item in Financials; with none, indexing the empty list
		// throws ArgumentOutOfRangeException. The first match in Financials order is returned.
		return kList [0].Name;
    }

	/// <summary>
	/// Needs a prior initializeSharesSharePanel call, because the share list is null until then.
	/// </summary>
	public void setActiveShare (string sShare) {
		m_kFslSharesShares.setActive (sShare);
	}

    //prognosis
    public void initializePrognosis (string sArgs, bool bAutoUpdate = false) {
        // With bAutoUpdate the existing share list refreshes its rows before the graph is redrawn.
        if (bAutoUpdate) {
            if (m_kFslSharesShares != null) {
                m_kFslSharesShares.update();
            }
        }

		//clear old prognosis
		if (m_kBtnSharesShares.gameObject.activeSelf && sArgs != string.Empty) {
			deinitializePrognosis ();

			//get current financial
			foreach (FinancialItem kItem in GameData.Instance.Financials) {
				// Every item with this name is processed; if names repeat, later matches overwrite
				// the labels and add further segments.
				if (kItem.Name == sArgs) {

					kLbShareInfoName.text												= kItem.Name;
					kLbShareInfoValueContent.text										= Tools.getMoneyNumber (kItem.getCurrentShareValue().ToString ("0.00"), 2);
					kLbShareInfoAverageContent.text										= Tools.getMoneyNumber (kItem.AveragePurchase.ToString ("0.00"), 2);
					kLbShareInfoCountContent.text										= Tools.getMoneyNumber (kItem.Amount.ToString (), 0, true);
					m_kLbPrognosisCompanyPoints.text									= kItem.CompanyPoints[0].ToString ();

					// check that minimum is two, as we need a direction anyway
					if (kItem.SharePoints.Count >= 2) {
						
						// Each segment gets the same one-pixel white sprite, loaded from Resources
						// on every redraw.
						Sprite kLine													= (Sprite)Resources.Load ("Textures/_HelperGraphics/pixel_white", typeof (Sprite));

						float fMaxWidth													= m_kTrendLine.GetComponent<RectTransform>().rect.width;
						float fMaxHeight												= m_kTrendLine.GetComponent<RectTransform>().rect.height;

						Vector3 vFirstPos												= new Vector3();
						// The points are walked from the end of SharePoints backwards. The last
						// entry is plotted at x step 0 and the first entry at the far right, each
						// raised by its value times the unit height.
						Vector3 vSecondPosition											= new Vector3(m_kTrendLine.transform.position.x,  m_kTrendLine.transform.position.y + fMaxHeight / m_nPrognosisHeight * kItem.SharePoints[kItem.SharePoints.Count - 1], 0);

						// loop trough our points
						for (int i = 2; i <= kItem.SharePoints.Count; i++) {
							// create a new line, accompanied by some vector math
							GameObject kLineObject										= GameObject.Instantiate (m_kTrendPrefab) as GameObject;
							kLineObject.transform.SetParent (m_kTrendLine.transform);

							vFirstPos													= vSecondPosition;
							vSecondPosition												= new Vector3  (m_kTrendLine.transform.position.x + fMaxWidth / m_nPrognosisWidth * (i - 1), m_kTrendLine.transform.position.y + fMaxHeight / m_nPrognosisHeight * kItem.SharePoints[kItem.SharePoints.Count - i], 0);
							Vector3 vDiffVector											= vSecondPosition - vFirstPos;

							kLineObject.GetComponent<Image>().sprite					= kLine;
							kLineObject.GetComponent<RectTransform>().anchoredPosition	= new Vector2 (0, 0);
							// Length is the distance between the two points plus 1.5, so each
							// segment reaches slightly past its end point and covers the joint
							// with the next one. The thickness is fixed at 4.
							kLineObject.GetComponent<RectTransform>().sizeDelta			= new Vector2 (vDiffVector.magnitude + 1.5f, 4);
							// The left-middle pivot makes the rotation below turn the segment
							// around its start point.
							kLineObject.GetComponent<RectTransform>().pivot				= new Vector2 (0.0f, 0.5f);
							// The x position is the step index within the container, and the y
							// position is the start point's height above the container origin.
							kLineObject.transform.localPosition							= new Vector3 (fMaxWidth / m_nPrognosisWidth * (i - 2), vFirstPos.y - m_kTrendLine.transform.position.y, 0);
							kLineObject.GetComponent<RectTransform>().localScale		= new Vector3 (1, 1, 1);
							// Angle in degrees from the segment vector; a difference of (20, 20)
							// gives 45.
							float fAngle												= Mathf.Atan2 (vDiffVector.y, vDiffVector.x) * Mathf.Rad2Deg;
							kLineObject.GetComponent<RectTransform>().rotation			= Quaternion.Euler (0, 0, fAngle);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// First calls deinitializePopUp(true) to hide and blank every popup control without committing
	/// anything, then stores the state and enables only what that state needs. sShare matters only
	/// for the share states.
	/// </summary>
	public void initializePopUp (PopUpState ePopUpState, string sShare = "") {
		deinitializePopUp (true);

		m_ePopUpState = ePopUpState;

		switch (ePopUpState) {
		case PopUpState.None:

			break;
		case PopUpState.CreditNew:
			// A new credit starts at 10000 for 1 year at 7 percent; these are also the lower
			// bounds enforced by the increase methods.
			m_fCreditValue				= 10000;
			m_fCreditPeriod				= 1;
			m_fCreditRent				= 7;

			string sYear = string.Empty;

			// The period was just set to 1, so the singular "Year" label is chosen here.
			if (m_fCreditPeriod > 1) {				
				sYear				= Texts.Bank ("Years");
			} else {
				sYear				= Texts.Bank ("Year");
			}

			m_kBtnPopUpDecreaseCreditValue.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseCreditValue.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseCreditPeriod.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseCreditPeriod.gameObject.SetActive (true);

			m_kLbPopUpTitle.text						= Texts.Bank ("New Loan");

			m_kLbPopUpCreditValue.text					= Texts.Bank ("Loan amount") + ":";
			m_kLbPopUpCreditPeriod.text					= Texts.Bank ("Credit period") + ":";
			m_kLbPopUpCreditRent.text					= Texts.Bank ("Interest rate") + ":";
			m_kLbPopUpCreditPayback.text				= Texts.Bank ("Repayment / month") + ":";
			m_kLbPopUpCreditTotalPayback.text			= Texts.Bank ("Total loan amount") + ":";

			m_kLbPopUpCreditValueContent.text			= Tools.getMoneyNumber (m_fCreditValue.ToString ("0.00"), 2);
			m_kLbPopUpCreditPeriodContent.text			= m_fCreditPeriod.ToString() + " " + sYear;
			m_kLbPopUpCreditRentContent.text			= "% " + m_fCreditRent.ToString() + ",00";
			// Monthly repayment is the amount plus one period's interest, spread over 12 months
			// per year. For example, (10000 + 700) / 12 gives 891.67.
			m_kLbPopUpCreditPaybackContent.text			= Tools.getMoneyNumber (((m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100)) / (12 * (m_fCreditPeriod))).ToString("0.00"), 2);
			// Total repayment is truncated to whole money before formatting, so 10700.00 is shown.
			m_kLbPopUpCreditTotalPaybackContent.text	= Tools.getMoneyNumber (((int) (m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100))).ToString("0.00"), 2);
			break;
		case PopUpState.CreditStop:
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpTitle.text						= Texts.Bank ("Credit limit reached");
			// Regex.Replace swaps the "%X" placeholder in the translated text for the currency
			// string in GameData.Instance.Monetary.
			m_kLbPopUpContent.text						= Regex.Replace(Texts.Bank ("You cannot take out more than five loans at the same time. You cannot borrow more than %X 250.000 at the same time, respectively!"), "%X", GameData.Instance.Monetary);
			break;
		case PopUpState.InvestmentNew:
			// No commit exists for InvestmentNew; choosing one of the two fund buttons is how the
			// flow continues.
			m_kBtnPopUpOkBtn.gameObject.SetActive (false);

			m_kBtnPopUpInvest1.gameObject.SetActive (true);
			m_kBtnPopUpInvest2.gameObject.SetActive (true);
			 
			m_kLbPopUpTitle.text						= Texts.Bank ("New Investment");

			m_kLbPopUpInvest1Title.text					= Texts.Bank ("Investmentfond #1");

			m_kLbPopUpInvest1RiskTitle.text				= Texts.Bank ("Risk");
			// Risk and rent figures come straight from Defines with ",00" appended, so they are
			// shown as whole percentages.
			m_kLbPopUpInvest1RiskContent.text			= "% " + Defines.InvestmentRisklessRisk + ",00";

			m_kLbPopUpInvest1RentTitle.text				= Texts.Bank ("Initial interest rate");
			m_kLbPopUpInvest1RentContent.text			= "% " + Defines.InvestmentRisklessRent + ",00";

			m_kLbPopUpInvest2Title.text					= Texts.Bank ("Investmentfond #2");
			 
			m_kLbPopUpInvest2RiskTitle.text				= Texts.Bank ("Risk");
			m_kLbPopUpInvest2RiskContent.text			= "% " + Defines.InvestmentRiskyRisk + ",00";

			m_kLbPopUpInvest2RentTitle.text				= Texts.Bank ("Initial interest rate");
			m_kLbPopUpInvest2RentContent.text			= "% " + Defines.InvestmentRiskyRent + ",00";
			break;
		case PopUpState.InvestmentStop:
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpTitle.text						= Texts.Bank ("Investment limit reached");
			m_kLbPopUpContent.text						= Regex.Replace(Texts.Bank ("You cannot invest in more than five funds at the same time; You cannot invest more than %X 2.500.000 at the same time, respectively!"), "%X", GameData.Instance.Monetary);
			break;
		case PopUpState.BankBookIn:
			m_kLbPopUpBankBookValue.gameObject.SetActive (true);
			m_kLbPopUpBankBookValueContent.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue_1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue_1.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue1.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue2.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue2.gameObject.SetActive (true);

			// Starting at 100 matches the floor that increaseBankBookValue enforces.
			m_nBankBookValue					= 100;

			m_kLbPopUpTitle.text				= Texts.Bank ("Deposit");
			m_kLbPopUpBankBookValue.text		= Texts.Bank ("Deposit");
			m_kLbPopUpBankBookValueContent.text	= Tools.getMoneyNumber (m_nBankBookValue.ToString(), 0);
			break;
		case PopUpState.BankBookOut:
			m_kLbPopUpBankBookValue.gameObject.SetActive (true);
			m_kLbPopUpBankBookValueContent.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue_1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue_1.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue1.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue2.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue2.gameObject.SetActive (true);

			m_nBankBookValue					= 100;

			m_kLbPopUpTitle.text				= Texts.Bank ("Withdraw");
			m_kLbPopUpBankBookValue.text		= Texts.Bank ("Withdraw");
			m_kLbPopUpBankBookValueContent.text	= Tools.getMoneyNumber (m_nBankBookValue.ToString(), 0);
			break;
		case PopUpState.BankBookEmpty:
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpTitle.text				= Texts.Bank ("Your passbook is empty!");
			m_kLbPopUpContent.text				= Texts.Bank ("To withdraw money from your passbook, there have to be funds. Currently, there are no funds on your passbook!");
			break;
		// Both fund types share the seed values and differ only in title and starting rent; the
		// payback label stays blank from the reset.
		case PopUpState.InvestmentRiskless:
		case PopUpState.InvestmentRisky:
			m_fCreditValue		= 10000;
			m_fCreditPeriod		= 1;
			m_fCreditRent		= 0;

			switch (ePopUpState) {
			case PopUpState.InvestmentRiskless:
				m_kLbPopUpTitle.text						= Texts.Bank ("Investmentfond #1") + " - " + Texts.Bank ("Low-risk");
				m_fCreditRent 								= Defines.InvestmentRisklessRent;
				break;
			case PopUpState.InvestmentRisky:
				m_kLbPopUpTitle.text						= Texts.Bank ("Investmentfond #2") + " - " + Texts.Bank ("High-risk");
				m_fCreditRent 								= Defines.InvestmentRiskyRent;
				break;
			default:
				break;
			}

			string sYear2 = string.Empty;

			if (m_fCreditPeriod > 1) {				
				sYear2				= Texts.Bank ("Years");
			} else {
				sYear2				= Texts.Bank ("Year");
			}

			m_kBtnPopUpDecreaseCreditValue.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseCreditValue.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseCreditPeriod.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseCreditPeriod.gameObject.SetActive (true);

			m_kLbPopUpCreditValue.text					= Texts.Bank ("Investment level") + ":";
			m_kLbPopUpCreditPeriod.text					= Texts.Bank ("Investment period") + ":";
			m_kLbPopUpCreditRent.text					= Texts.Bank ("Interest rate") + ":";
			m_kLbPopUpCreditTotalPayback.text			= Texts.Bank ("Withdrawn amount") + ":";

			m_kLbPopUpCreditValueContent.text			= Tools.getMoneyNumber (m_fCreditValue.ToString ("0.00"), 2);
			m_kLbPopUpCreditPeriodContent.text			= m_fCreditPeriod.ToString() + " " + sYear2;
			m_kLbPopUpCreditRentContent.text			= "% " + m_fCreditRent.ToString() + ",00";
			// Withdrawn amount is the investment plus one period's interest, truncated. For
			// example, 10000 at 5 percent shows 10500.00.
			m_kLbPopUpCreditTotalPaybackContent.text	= Tools.getMoneyNumber (((int) (m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100))).ToString("0.00"), 2);
			break;
		case PopUpState.SharesInitialPublicOffering:
			// The same ShareRandom and getMyShareValue inputs feed the commit, so the preview
			// matches what flotation creates as long as they are unchanged.
			float fRand													= GameData.Instance.ShareRandom;
			float fShareValue											= getMyShareValue();

			m_kLbPopUpTitle.text										= Texts.Bank ("Flotation");
			m_kLbPopUpContent.gameObject.SetActive (true);
			// The share count is 100000 times Reputation + fRand, but Reputation + fRand/2 is used
			// when that sum is above 1 or below 0.1. With 0.8 and 0.3 the sum 1.1 is too high,
			// giving 0.95 and so 95000 shares. The value line is v*(r/4) + v*((r +
			// years*sold/12)/2), with r = (int)(Reputation*10) and an integer division by 12. With
			// v=2, r=8, 2 years and 6 sold, that gives 4 + 9 = 13.00.
			m_kLbPopUpContent.text										= Texts.Bank ("Consider this move carefully! Once you go public, you cannot go back.") + 
				"\n\n" + Texts.Bank ("Avantages:") + 
				"\n " + Tools.getMoneyNumber(((int)( 100000 * (GameData.Instance.Reputation + fRand > 1 ? GameData.Instance.Reputation + (fRand / 2) : GameData.Instance.Reputation + fRand < 0.1f ? GameData.Instance.Reputation + (fRand / 2) : GameData.Instance.Reputation + fRand))).ToString(),0, true) + " " + Texts.Bank ("shares") + " " + Texts.Bank ("each") 
				+ " " + Tools.getMoneyNumber(((fShareValue * (Convert.ToSingle((int)(GameData.Instance.Reputation * 10)) / 4f)) + (fShareValue * (Convert.ToSingle(((int)(GameData.Instance.Reputation * 10)) + (((Timeline.Instance.Year - GameData.Instance.StartDate.SaveData.Year) * GameData.Instance.getProductStatistics (Statistics.AmountOfSoldProducts)) / 12)) / 2f))).ToString("0.00") , 2) + " " + Texts.Bank ("in your possession") +
				"\n\n" + Texts.Bank ("Disadvantages:") + 
				"\n" + Regex.Replace(Texts.Bank ("Eight board members with a monthly salary of %X each."), "%X", Tools.getMoneyNumber (("5000.00"), 2)) +
				"\n" + Texts.Bank ("One-time fee") + " " + Tools.getMoneyNumber(("500000.00") ,2);

			break;
		case PopUpState.SharesBuy:
		case PopUpState.SharesSell:
			// Records whether a Financials item with the given name exists; if several match, the
			// last one becomes m_kShare.
			bool kHadToRetrieveNewObject = false;

			foreach (FinancialItem kItem in GameData.Instance.Financials) {

				if (kItem.Name == sShare) {
					m_kShare												= kItem;
					kHadToRetrieveNewObject = true;
				}
			}

			// With no match, a HUD note is shown and the Bank script closes the popup before any
			// share control is enabled.
			if (!kHadToRetrieveNewObject) {
				Tools.findGameObject<GameManager> ("GameManager").Hud.showNote (Texts.Misc("86"));
				m_kMainScript.closePopUp ();
				return;
			}


			if (m_ePopUpState == PopUpState.SharesBuy) {
				m_kLbPopUpTitle.text											= Texts.Bank ("Buy Shares");
			} else if (m_ePopUpState == PopUpState.SharesSell) {
				m_kLbPopUpTitle.text											= Texts.Bank ("Sell Shares");
			}

			m_kLbPopUpBankBookValue.gameObject.SetActive (true);
			m_kLbPopUpBankBookValueContent.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue_1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue_1.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue.gameObject.SetActive (true);

			m_kBtnPopUpDecreaseBBValue1.gameObject.SetActive (true);
			m_kBtnPopUpIncreaseBBValue1.gameObject.SetActive (true);

			// Shares are changed with three step pairs only, so the fourth pair is hidden here.
			m_kBtnPopUpDecreaseBBValue2.gameObject.SetActive (false);
			m_kBtnPopUpIncreaseBBValue2.gameObject.SetActive (false);

			// The passbook labels are reused: the caption shows the share name, and the content
			// shows the pending count, which starts at 0.
			m_kLbPopUpBankBookValue.text										= sShare;
			m_nShares															= 0;
			m_kLbPopUpBankBookValueContent.text									= m_nShares.ToString();

			// Credit caption labels are relabeled as price and total, while the share-specific
			// content labels hold the numbers.
			m_kLbPopUpCreditValue.text											= Texts.Bank ("Share price") + ":";
			m_kLbPopUpSharesValueContent.text									= Tools.getMoneyNumber (m_kShare.getCurrentShareValue().ToString("0.00"), 2);
			m_kLbPopUpCreditPeriod.text											= Texts.Bank ("Total amount") + ":";
			m_kLbPopUpSharesTotalContent.text									= Tools.getMoneyNumber ((m_kShare.getCurrentShareValue() * m_nShares).ToString ("0.00"), 2);

			m_kLbPopUpSharesAmount.text											= Texts.Bank ("Number of shares");
			m_kLbPopUpSharesAmountContent.text									= Tools.getMoneyNumber (m_kShare.Amount.ToString(), 0, true);
			m_kLbPopUpSharesAvailable.text										= Texts.Bank ("Quantity available");
			// Shows MaxShareOwnable over MaxShare; buying lowers the first number and selling
			// raises it again in the commit.
			m_kLbPopUpSharesAvailableContent.text								= Tools.getMoneyNumber (m_kShare.MaxShareOwnable.ToString(), 0, true) + " / " + Tools.getMoneyNumber (m_kShare.MaxShare.ToString(), 0, true);
			break;
		case PopUpState.SharesNothingSelected:
			m_kLbPopUpTitle.text												= Texts.Bank ("No Share selected");
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpContent.text												= Texts.Bank ("Click on a share in the table to buy or sell it. If you want your company to go public, click on -Flotation-!");
			break;
		case PopUpState.SharesYouDontOwn:
			m_kLbPopUpTitle.text												= Texts.Bank ("You do not own any of these shares") + " - " + sShare;
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpContent.text												= Texts.Bank ("You cannot sell shares you do not own!");
			break;
		case PopUpState.NotEnoughMoney:
			m_kLbPopUpContent.gameObject.SetActive (true);
			m_kLbPopUpTitle.text												= Texts.Bank ("You do not have sufficient funds!");
			m_kLbPopUpContent.text												= Texts.Bank ("Unfortunately, you do not have enough money to invest in funds or shares!");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// For CreditNew the amount is clamped to 10000..100000, and for other states to
	/// 10000..1000000. When a clamp applies, the method returns at once, before any label below is
	/// rewritten.
	/// </summary>
	public void increaseCreditValue (int nMoney) {
		if (m_ePopUpState == PopUpState.CreditNew) {
			m_fCreditValue		+= nMoney;

			if (m_fCreditValue < 10000) {
				m_fCreditValue = 10000;
				return;
			} else if (m_fCreditValue > 100000) {
				m_fCreditValue = 100000;
				return;
			}

			// Sums the existing credits' values, truncated to int. If adding this amount would
			// exceed 250000 in total, the step is undone; for example, 200000 existing plus 60000
			// drops back to 50000.
			int nSum			= 0;

			foreach (FinancialItem kItem in GameData.Instance.Financials) {
				if (kItem.Type == FinancialType.Credit) {
					nSum += (int) kItem.Value;
				}
			}

			if ((nSum + m_fCreditValue) > 250000) {
				m_fCreditValue -= nMoney;
			}

			// This payback multiplies the interest by the period before dividing by the months,
			// then truncates. For example, 20000 at 7 percent over 1 year gives 21400/12 = 1783.
			m_kLbPopUpCreditPaybackContent.text		= Tools.getMoneyNumber(((int)((m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100* m_fCreditPeriod)) / (m_fCreditPeriod * 12))).ToString("0.00"), 2);
		} else {
			m_fCreditValue		+= nMoney;

			if (m_fCreditValue < 10000) {
				m_fCreditValue = 10000;
				return;
			} else if (m_fCreditValue > 1000000) {
				m_fCreditValue = 1000000;
				return;
			}

			// An investment is cut to the corporate account balance when it exceeds it; dividing
			// and multiplying by 10000 lands back on that balance up to float precision.
			if ((decimal) m_fCreditValue > GameData.Instance.CorporateAccount) {
				float fChange		= System.Convert.ToSingle(GameData.Instance.CorporateAccount) / 10000f;
				m_fCreditValue		= fChange * 10000;
			}

			int nSum			= 0;

			foreach (FinancialItem kItem in GameData.Instance.Financials) {

				if (kItem.Type == FinancialType.Investment) {
					nSum += (int) kItem.Value;
				}
			}

			// All investments together are capped at 2500000; a step that would pass this is
			// undone.
			if ((nSum + m_fCreditValue) > 2500000) {
				m_fCreditValue -= nMoney;
			}
		}

		m_kLbPopUpCreditValueContent.text			= Tools.getMoneyNumber (m_fCreditValue.ToString ("0.00"), 2);
		// The total is truncated. For example, 20000 at 7 percent over 2 years gives 20000 + 2800
		// = 22800.
		m_kLbPopUpCreditTotalPaybackContent.text	= Tools.getMoneyNumber (((int) (m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100 * m_fCreditPeriod))).ToString ("0.00"), 2);
	}

	/// <summary>
	/// The period changes by the given number of years and the rate follows: 0.5 per year for
	/// credits (1..25 years), 2 for the low-risk fund and 4 for any other state (1..6 years). A
	/// clamp returns before the rate changes, so for a credit the rate stays at 7 + 0.5 * (period -
	/// 1).
	/// </summary>
	public void increaseCreditPeriod (int nTimeInYears) {
		string sYear = string.Empty;

		if (m_ePopUpState == PopUpState.CreditNew) {
			m_fCreditPeriod		+= nTimeInYears;

			if (m_fCreditPeriod < 1) {
				m_fCreditPeriod = 1;
				return;
			} else if (m_fCreditPeriod > 25) {
				m_fCreditPeriod = 25;
				return;
			}

			m_fCreditRent		+= (nTimeInYears * 0.5f);

			m_kLbPopUpCreditPaybackContent.text		= Tools.getMoneyNumber(((int)((m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100 * m_fCreditPeriod)) / (m_fCreditPeriod * 12))).ToString("0.00"),2);
		} else if (m_ePopUpState == PopUpState.InvestmentRiskless) {
			m_fCreditPeriod		+= nTimeInYears;

			if (m_fCreditPeriod < 1) {
				m_fCreditPeriod = 1;
				return;
			} else if (m_fCreditPeriod > 6) {
				m_fCreditPeriod = 6;
				return;
			}

			m_fCreditRent		+= (nTimeInYears * 2);

		} else {
			m_fCreditPeriod		+= nTimeInYears;

			if (m_fCreditPeriod < 1) {
				m_fCreditPeriod = 1;
				return;
			} else if (m_fCreditPeriod > 6) {
				m_fCreditPeriod = 6;
				return;
			}

			m_fCreditRent		+= (nTimeInYears * 4);
		}

		if (m_fCreditPeriod > 1) {				
			sYear				= Texts.Bank ("Years");
		} else {
			sYear				= Texts.Bank ("Year");
		}

		m_kLbPopUpCreditPeriodContent.text			= m_fCreditPeriod.ToString() + " " + sYear;
		// Unlike the initial ",00" text, the rate here goes through getMoneyNumber with two
		// decimals.
		m_kLbPopUpCreditRentContent.text			= "% " + Tools.getMoneyNumber(m_fCreditRent.ToString ("0.00"), 2, true);
		m_kLbPopUpCreditTotalPaybackContent.text	= Tools.getMoneyNumber (((int)(m_fCreditValue + ((m_fCreditValue * m_fCreditRent) / 100 * m_fCreditPeriod))).ToString ("0.00"), 2);
	}

	/// <summary>
	/// In passbook states it adds nMoney, raises the amount to at least 100, then caps it at the
	/// corporate account (deposit) or the passbook balance (withdraw). The cap comes last, so a
	/// balance under 100 sets the amount to that balance. Any other state is handled as share
	/// trading and needs m_kShare set.
	/// </summary>
	public void increaseBankBookValue (int nMoney) {
		if (m_ePopUpState == PopUpState.BankBookIn || m_ePopUpState == PopUpState.BankBookOut) {
			decimal kHelper					= 0;
			m_nBankBookValue				+= nMoney;

			if (m_ePopUpState == PopUpState.BankBookIn) {
				kHelper = GameData.Instance.CorporateAccount;
			} else {
				kHelper = (decimal) GameData.Instance.BankBookMoney;
			}

			if (m_nBankBookValue < 100) {
				m_nBankBookValue			= 100;
			}

			if (m_nBankBookValue > kHelper) {
				m_nBankBookValue			= (int) kHelper;
			}
			
			m_kLbPopUpBankBookValueContent.text	= Tools.getMoneyNumber (m_nBankBookValue.ToString(), 0);
		} else {
			// Each share step pauses the game with PauseState.Shares; the buy/sell commit sets it
			// running again.
			Tools.findGameObject<GameManager> ("GameManager").state (GameState.Pause, PauseState.Shares);

			// Integer division turns the button value into shares, so 100 gives 10 and -50 gives
			// -5, while values between -9 and 9 change nothing.
			int nShares						= nMoney / 10;

			int nMaxShares					= 0;
			float nCurrentValue				= 0;

			if (m_ePopUpState == PopUpState.SharesBuy) {
				nMaxShares 					= m_kShare.MaxShareOwnable;
				nCurrentValue				= m_kShare.getCurrentShareValue();
				m_nShares					+= nShares;

				// A buy step that would cost more than the corporate account holds is undone
				// before the count is clamped to 0..MaxShareOwnable.
				if ((decimal) (m_nShares * nCurrentValue) > GameData.Instance.CorporateAccount) {
					m_nShares -= nShares;
				}

				if (m_nShares < 0) {
					m_nShares				= 0;
				}

				if (m_nShares > nMaxShares) {
					m_nShares				= nMaxShares;
				}
			} else {
				// Selling is limited to 0..Amount, the number of shares held.
				nMaxShares					= m_kShare.Amount;
				nCurrentValue				= m_kShare.getCurrentShareValue();
				m_nShares					+= nShares;

				if (m_nShares < 0) {
					m_nShares 				= 0;
				}

				if (m_nShares > nMaxShares) {
					m_nShares 				= nMaxShares;
				}
			}

			m_kLbPopUpBankBookValueContent.text				= m_nShares.ToString();
			// Total shown is the count times the current share value.
			m_kLbPopUpSharesTotalContent.text				= Tools.getMoneyNumber ((Convert.ToSingle(m_nShares) * nCurrentValue).ToString("0.00"),2);
		}
	}

	public void deinitializeFinancePanel () {
		// Switching the first toggle on is assumed to bring the finance view back to its first
		// page.
		kTglFinance[0].isOn							= true;
	}

	public void deinitializePrognosis () {
		// Removes every segment; Unity's Destroy is deferred until the end of the frame, so the
		// children still exist for the rest of this call.
		foreach (Transform kTransform in m_kTrendLine.transform) {
			Destroy (kTransform.gameObject);
		}
	}

	/// <summary>
	/// Always shows the OK button again and hides and blanks every popup control. With
	/// bOnlySetToDefault it stops there; otherwise it commits the stored state into GameData and
	/// finally resets the state to None.
	/// </summary>
	public void deinitializePopUp (bool bOnlySetToDefault = false) {
		m_kBtnPopUpOkBtn.gameObject.SetActive (true);
		m_kBtnPopUpDecreaseCreditValue.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseCreditValue.gameObject.SetActive (false);

		m_kBtnPopUpDecreaseCreditPeriod.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseCreditPeriod.gameObject.SetActive (false);

		m_kBtnPopUpInvest1.gameObject.SetActive (false);
		m_kBtnPopUpInvest2.gameObject.SetActive (false);

		m_kBtnPopUpDecreaseBBValue_1.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseBBValue_1.gameObject.SetActive (false);

		m_kBtnPopUpDecreaseBBValue.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseBBValue.gameObject.SetActive (false);

		m_kBtnPopUpDecreaseBBValue1.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseBBValue1.gameObject.SetActive (false);

		m_kBtnPopUpDecreaseBBValue2.gameObject.SetActive (false);
		m_kBtnPopUpIncreaseBBValue2.gameObject.SetActive (false);

		m_kLbPopUpContent.gameObject.SetActive (false);

		m_kLbPopUpBankBookValue.text				= string.Empty;
		m_kLbPopUpBankBookValueContent.text			= string.Empty;
		m_kLbPopUpBankBookValue.gameObject.SetActive (false);
		m_kLbPopUpBankBookValueContent.gameObject.SetActive (false);

		m_kLbPopUpTitle.text						= string.Empty;
		m_kLbPopUpContent.text						= string.Empty;

		m_kLbPopUpCreditValue.text					= string.Empty;
		m_kLbPopUpCreditPeriod.text					= string.Empty;
		m_kLbPopUpCreditRent.text					= string.Empty;
		m_kLbPopUpCreditPayback.text				= string.Empty;
		m_kLbPopUpCreditTotalPayback.text			= string.Empty;

		m_kLbPopUpCreditValueContent.text			= string.Empty;
		m_kLbPopUpCreditPeriodContent.text			= string.Empty;
		m_kLbPopUpCreditRentContent.text			= string.Empty;
		m_kLbPopUpCreditPaybackContent.text			= string.Empty;
		m_kLbPopUpCreditTotalPaybackContent.text	= string.Empty;

		m_kLbPopUpSharesValueContent.text			= string.Empty;
		m_kLbPopUpSharesTotalContent.text			= string.Empty;
		m_kLbPopUpSharesAmount.text					= string.Empty;
		m_kLbPopUpSharesAvailable.text				= string.Empty;

		m_kLbPopUpSharesAmountContent.text			= string.Empty;
		m_kLbPopUpSharesAvailableContent.text		= string.Empty;

		if (bOnlySetToDefault) {
			return;
		}

		switch (m_ePopUpState) {
		case PopUpState.None:

			break;
		case PopUpState.CreditNew:
			// The counter is raised first, so the new credit's name uses the new count. The item
			// records amount, whole-year period, rate and the current time, and the money goes
			// into the corporate account.
			GameData.Instance.AmountOfCredits++;
			GameData.Instance.Financials.Add (new FinancialItem (FinancialType.Credit, Texts.Bank ("Loan") + " #" + GameData.Instance.AmountOfCredits, m_fCreditValue, (int) m_fCreditPeriod, m_fCreditRent, new SaveData_DateTime (Timeline.Instance.Time), false, null));
			GameData.Instance.CorporateAccount										+= (decimal) m_fCreditValue;
			m_fCreditValue															= 0;
			m_fCreditPeriod															= 0;
			m_fCreditRent															= 0;
			initializeFinanceCreditPanel ();
			break;
		case PopUpState.CreditStop:

			break;
		case PopUpState.InvestmentNew:
			
			break;
		case PopUpState.InvestmentStop:
			break;
		case PopUpState.BankBookIn:
			// A deposit moves the amount from the corporate account into the passbook; a
			// withdrawal below moves it back.
			GameData.Instance.BankBookMoney											+= m_nBankBookValue;
			GameData.Instance.CorporateAccount										-= m_nBankBookValue;
			m_nBankBookValue														= 0;
			initializeFinanceBankBookPanel ();
			break;
		case PopUpState.BankBookOut:
			GameData.Instance.CorporateAccount										+= m_nBankBookValue;
			GameData.Instance.BankBookMoney											-= m_nBankBookValue;
			m_nBankBookValue														= 0;
			initializeFinanceBankBookPanel ();
			break;
		case PopUpState.BankBookEmpty:

			break;
		case PopUpState.InvestmentRiskless:
		case PopUpState.InvestmentRisky:
			GameData.Instance.AmountOfInvestments++;

			int nHelper						= 0;
			bool bLost						= false;

			// One roll per year of the period. Random.Range(0,100) yields 0..99 and a loss is
			// flagged when the roll is at most the risk, so each year loses with (risk+1)/100
			// chance. With risk 5, that is 6 percent per year and about 17 percent over 3 years.
			for (int i = 0; i < m_fCreditPeriod; i++) {
				nHelper						= UnityEngine.Random.Range (0, 100);

				if (m_ePopUpState == PopUpState.InvestmentRiskless) {
					if (nHelper <= Defines.InvestmentRisklessRisk) {
						bLost				= true;
					}
				} else {
					if (nHelper <= Defines.InvestmentRiskyRisk) {
						bLost				= true;
					}
				}
			}

			int nYear						= 0;
			int nMonth						= 0;
			int nDay						= 0;

			DateTime kHelper				= Timeline.Instance.Time;

			// Integer Random.Range excludes its maximum, so the end year falls between the current
			// year and current + period - 1; a one-year period always stays in the current year.
			nYear							= UnityEngine.Random.Range(kHelper.Year, kHelper.Year + (int) m_fCreditPeriod);

			if (nYear == kHelper.Year) {
				// Months range from the current month to 11 and days up to 27, because the maximum
				// is exclusive; in later years, months are 1..11 and days 1..27.
				nMonth						= UnityEngine.Random.Range (kHelper.Month, 12);

				if (nMonth == kHelper.Month) {
					nDay					= UnityEngine.Random.Range (kHelper.Day, 28);
				} else {
					nDay					= UnityEngine.Random.Range (1, 28);
				}
			} else {
				nMonth						= UnityEngine.Random.Range (1, 12);
				nDay						= UnityEngine.Random.Range (1, 28);
			}

			// The start date keeps only today's year, month and day; the randomly drawn date and
			// the loss flag go into the item with it.
			GameData.Instance.Financials.Add (
				new FinancialItem (
					FinancialType.Investment, 
					Texts.Bank ("Investment") + " #" + GameData.Instance.AmountOfInvestments, 
					m_fCreditValue, 
					(int) m_fCreditPeriod, 
					m_fCreditRent, 
					new SaveData_DateTime (new DateTime (kHelper.Year, kHelper.Month, kHelper.Day)), 
					bLost, 
					new SaveData_DateTime (new DateTime (nYear,nMonth, nDay)))
			);

			// The invested amount leaves the corporate account at once, and the working values are
			// zeroed before the list is rebuilt.
			GameData.Instance.CorporateAccount										-= (decimal)m_fCreditValue;
			m_fCreditValue															= 0;
			m_fCreditPeriod															= 0;
			m_fCreditRent															= 0;
			initializeFinanceInvestmentPanel ();
			break;
		case PopUpState.SharesInitialPublicOffering:
			GameData.Instance.PublicCompany											= true;

			float fRand																= GameData.Instance.ShareRandom;
			// The share count uses the same formula as the flotation preview, so an unchanged
			// ShareRandom gives the number that was shown.
			int nValue																= (int)( 100000 * (GameData.Instance.Reputation + fRand > 1 ? GameData.Instance.Reputation + (fRand / 2) : GameData.Instance.Reputation + fRand < 0.1f ? GameData.Instance.Reputation + (fRand / 2) : GameData.Instance.Reputation + fRand));

			GameData.Instance.Financials.Add (
				new FinancialItem (
					FinancialType.Share, 
					GameData.Instance.CompanyName, 
					getMyShareValue(), 
					nValue, 
					0, 
					nValue, 
					new List<int> () { 
						(int)(GameData.Instance.Reputation * 10) }, 
					new List<int> (){
						(int)(GameData.Instance.Reputation * 10) + (((Timeline.Instance.Year - GameData.Instance.StartDate.SaveData.Year) * GameData.Instance.getProductStatistics (Statistics.AmountOfSoldProducts)) / 12)}, 
					true)
			);

			// Integer division: 500000 / 95000 stores 5 as the average purchase price.
			GameData.Instance.Financials.Last ().AveragePurchase					= (int) 500000 / nValue;
			GameData.Instance.CorporateAccount										-= 500000;
			// The fixed 500000 fee leaves the corporate account and is added to OutgoingsMisc of
			// the last balance sheet, so BalanceSheets must not be empty.
			GameData.Instance.BalanceSheets.Last ().OutgoingsMisc					+= 500000;
			Tools.findGameObject<GameManager> ("GameManager").SET_STEAM_ACHIEVEMENT ("STEAM_ACHIEVEMENT_PUBLIC_COMPANY");
			// Rebuilding the share panel also disables the flotation button, because PublicCompany
			// is now true.
			initializeSharesSharePanel ();
			Tools.findGameObject<GameManager> ("GameManager").state (GameState.Running, PauseState.None);
			m_kMainScript.onBtnSharesButtons (0);
			break;
		case PopUpState.SharesBuy:
		case PopUpState.SharesSell:
			// The price is the current share value times the count, truncated to whole money.
			int nPriceToPay																= (int)(m_kShare.getCurrentShareValue () * m_nShares);

			if (m_ePopUpState == PopUpState.SharesBuy) {
				m_kShare.Amount															+= m_nShares;
				if (m_nShares > 0) {
					// The new per-share price is averaged equally with the old average, whatever
					// the counts. With an average of 10 and 5 shares bought for 62 in total, it
					// becomes (10 + 12.4) / 2 = 11.2; with no prior average, the new price is
					// taken as it is.
					m_kShare.AveragePurchase											= (m_kShare.AveragePurchase + (Convert.ToSingle(nPriceToPay) / Convert.ToSingle(m_nShares))) / (m_kShare.AveragePurchase > 0 ? 2 : 1);
				}
				m_kShare.MaxShareOwnable												-= m_nShares;
				GameData.Instance.CorporateAccount										-= nPriceToPay;
				GameData.Instance.BalanceSheets.Last ().OutgoingsShares					+= (int) nPriceToPay;
			} else {
				// Profit is the sale price minus the average purchase price times the count. For
				// 20 shares at an average of 10 sold for 240, the profit is 40, so a tax of 10 is
				// charged and the account gains 230 in total.
				float nTrandsaction														= m_kShare.AveragePurchase * m_nShares;
				nTrandsaction															= nPriceToPay - nTrandsaction;

				if (nTrandsaction > 0) {
					Tools.findGameObject<GameManager> ("GameManager").Hud.showNote (Regex.Replace(Regex.Replace(Texts.Bank ("By selling shares, you have made a profit of %X. Therefore, you have to pay %Y taxes!"), "%X", Tools.getMoneyNumber(nTrandsaction.ToString("0.00"),2)), "%Y", Tools.getMoneyNumber(((nTrandsaction * 0.25f).ToString("0.00")), 2)));
					GameData.Instance.CorporateAccount									-= (decimal) (nTrandsaction * 0.25f);
				}

				GameData.Instance.CorporateAccount										+= nPriceToPay;
				GameData.Instance.BalanceSheets.Last ().IncomeShares					+= nPriceToPay - nTrandsaction * 0.25f; 

				m_kShare.MaxShareOwnable 												+= m_nShares;
				m_kShare.Amount 														-= m_nShares;

				// Once no shares are held, the average is reset so that a later buy starts fresh.
				if (m_kShare.Amount <= 0) {
					m_kShare.AveragePurchase											= 0;
				}
			}

			m_nShares																	= 0;
			m_kShare																	= null;
			// The working share data is cleared, the list is rebuilt and the game is set running
			// again, ending the pause started by the share steps.
			initializeSharesSharePanel ();
			Tools.findGameObject<GameManager> ("GameManager").state (GameState.Running, PauseState.None);
			break;
		case PopUpState.SharesNothingSelected:

			break;
		case PopUpState.SharesYouDontOwn:

			break;
		default:
			break;
		}
			
		m_ePopUpState = PopUpState.None;
	}

	/// <summary>
	/// Returns 0 while no products have been sold. Otherwise it returns (average price / 6 + sold
	/// products / 100 + sold copies / 500000, with negative copies counted as 0) times Reputation.
	/// For example, 30, 10 and 1000000 with reputation 0.8 give (5 + 0.1 + 2) * 0.8 = 5.68.
	/// </summary>
	public float getMyShareValue () {

		if (GameData.Instance.getProductStatistics(Statistics.AmountOfSoldProducts) != 0) {
			return Convert.ToSingle((((GameData.Instance.getProductStatistics(Statistics.AveragePriceLevel) / 6f) + 
									  (GameData.Instance.getProductStatistics(Statistics.AmountOfSoldProducts) / 100f) + 
				(((GameData.Instance.getProductStatistics(Statistics.AmountOfAllSoldCopies) < 0 ? 0 : GameData.Instance.getProductStatistics(Statistics.AmountOfAllSoldCopies)) / 500000f))) * GameData.Instance.Reputation ));
		}

		return 0;
	}


}
