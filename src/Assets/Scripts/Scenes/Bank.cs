/*
 * Runs the bank scene. It switches between a finance panel, with credit, investment, bank-book and
 * private tabs, and a shares panel, with a share list and a public offering tab. It also opens one
 * shared pop-up whose content is picked through a BankGUIHelper pop-up state. The handlers read
 * and change GameData.Instance balances and the Financials collection, then ask the helper to
 * rebuild the affected panel. The selected share name and the pop-up flag are the scene's own
 * state, and onBack uses them to close the innermost open layer first. A door object animates on
 * hover and opens the shares panel when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Linq.Expressions;

public class Bank : Scene
{
    // public references
    public BankGUIHelper    m_kBankGUIHelper;
    /// <summary>
    /// The finance and share panels exclude each other: onBtnFinances hides the share panel and
    /// onBtnShares hides the finance panel before showing their own.
    /// </summary>
    public GameObject       m_kFinancePanel;
    public GameObject       m_kSharePanel;
    /// <summary>
    /// While this pop-up is active, hovering and clicking the door are ignored, and onBack closes
    /// it before anything else.
    /// </summary>
    public GameObject       m_kPopUpPanel;

	// mission
	public GameObject       m_kMissionCanvas;
    
    // finance panels
    public GameObject       m_kFinanceCreditPanel;
    /// <summary>
    /// Only one of the four finance tab panels is shown at a time; onBtnFinanceButtons hides all
    /// four before showing the chosen one.
    /// </summary>
    public GameObject       m_kFinanceInvestmentPanel;
    public GameObject       m_kFinanceBankBookPanel;
    public GameObject       m_kFinancePrivatePanel;
    
    // shares panels
    public GameObject       m_kSharesSharePanel;

    // 3d objects
    public GameObject        m_kDoorToShares;
    
    // gui elements
    public Text[] m_kLbPublicOfferingRequirement;       // [0] = generell, [1] = programmers, [2] = artist, [3] = designer
    /// <summary>
    /// The image at each index is shown only when the matching requirement is met.
    /// onBtnSharesButtons indexes 0 to 3 of both arrays, so each needs at least four entries.
    /// </summary>
    public Image[] m_kImgPublicOfferingRequirement;     // [0] = generell, [1] = programmers, [2] = artist, [3] = designer

    // buttons
    public bool bBlockFinance;
    /// <summary>
    /// Each of these flags, starting with bBlockFinance above, makes the handler it is named for
    /// skip its action while true. Awake clears all of them outside the early missions; inside
    /// those missions they keep whatever values they already had.
    /// </summary>
    public bool bBlockFinanceBack;
    public bool bBlockShares;
    public bool bBlockSharesBack;
    public bool bBlockEscape;
    public bool bBlockCredit;
    public bool bBlockCreditNew;
    public bool bBlockInvestment;
    public bool bBlockInvestmentNew;
    public bool bBlockBankBook;
    public bool bBlockBankBookIn;
    public bool bBlockBankBookOut;
    public bool bBlockPrivate;
    public bool bBlockSharesShares;
    public bool bBlockSharesPublic;
    
    // variables
    bool m_bPopUpIsOpen;
    /// <summary>
    /// Name of the selected share. string.Empty means no selection, and Update, buy and sell all
    /// check for it.
    /// </summary>
    string m_sShare;
    
    /// <summary>
    /// Taken from the door object in Awake, and played forward or backward by the hover handlers.
    /// </summary>
    Animation m_kDoorAnim;
    
    ////////////////////////////////////////////////////////////////
    
    protected override void Awake()
    {
        base.Awake();

        // The pop-up starts closed. Every path that shows m_kPopUpPanel sets this flag alongside
        // it, so onBack can close the pop-up before any panel.
        m_bPopUpIsOpen = false;
    
        // Without a game manager the method stops here. The block flags then keep their serialized
        // values, and the door animation, use-object registration and music are never set up.
        if (m_kGameManager == null)
        {
            return;
        }
        
		// In missions numbered below 6 the mission canvas is shown and the block flags are left as
		// they are; in every other case all flags are cleared.
		if (GameData.Instance.MISSION == true && GameData.Instance.MISSION_NUMBER < 6)
		{
			m_kMissionCanvas.SetActive(true);
		}
		else
		{
	        bBlockFinance = false;
	        bBlockFinanceBack = false;

	        bBlockShares = false;
	        bBlockSharesBack = false;

	        bBlockEscape = false;

	        bBlockCredit = false;
	        bBlockCreditNew = false;

	        bBlockInvestment = false;
	        bBlockInvestmentNew = false;

	        bBlockBankBook = false;
	        bBlockBankBookIn = false;
	        bBlockBankBookOut = false;

	        bBlockSharesShares = false;
	        bBlockSharesPublic = false;
	        bBlockPrivate = false;
		}
        
        m_sShare = string.Empty;
                
        m_kDoorAnim = m_kDoorToShares.GetComponent<Animation>();

        // Registers the door in the base scene's use-object list; the 3d-object handlers below
        // treat index 0 as the door.
        m_akUseObject.Add(m_kDoorToShares.GetComponent<UseObject>() as UseObject);
        
        // The music restarts only if another track is marked active or nothing is playing, so
        // re-entering the bank while its music runs does not restart it.
        if (Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic != "Bank-Music" ||
            Tools.findGameObject<GameManager>("GameManager").Sound.isSoundPlaying() == false)
        {
            Tools.findGameObject<GameManager>("GameManager").m_sActiveMusic = "Bank-Music";
            StartCoroutine(Tools.findGameObject<GameManager>("GameManager").Sound.playMusic("Bank-Music", true, GameData.Instance.MusicVolume));
        }
    }
    
    ////////////////////////////////////////////////////////////////
    
    protected override void Update()
    {
        // While a share is selected, the selection and prognosis are refreshed every frame with
        // true, whereas onClickShare builds them once with false.
        if (m_sShare != string.Empty)
        {
            m_kBankGUIHelper.setActiveShare(m_sShare);
            m_kBankGUIHelper.initializePrognosis(m_sShare, true);
        }
    }
    
    ////////////////////////////////////////////////////////////////
    
    public override void changeLanguage()
    {
        base.changeLanguage();
        // Buttons and labels are rebuilt so their texts follow the new language.
        m_kBankGUIHelper.initializeButtons();
        m_kBankGUIHelper.initializeLabels();
    }
    
    ////////////////////////////////////////////////////////////////
    
    public override void hovered3dObject(int nIndex)
    {
        // The door reacts to hover only while no panel and no pop-up is open.
        if (m_kFinancePanel.activeSelf || m_kSharePanel.activeSelf ||
            m_kPopUpPanel.activeSelf)
        {
            return;
        }

        if (nIndex == 0)
        {
            // Speed 1 plays the door forward. If the clip is already running, CrossFade continues
            // it from its current time at the new speed instead of restarting it.
            m_kDoorAnim["BankDoor_anim 1"].speed = 1.0f;
            if (!m_kDoorAnim.IsPlaying("BankDoor_anim 1"))
            {
                m_kDoorAnim.Play("BankDoor_anim 1");
            }
            else
            {
                m_kDoorAnim.CrossFade("BankDoor_anim 1");
            }
            Tools.findGameObject<GameManager>("GameManager").Hud.onHover(12);
        }
    }
    
    public override void unHovered3dObject(int nIndex)
    {
         // Unhover has no panel check, so the door closes even while a panel is open, and the Hud
         // hover text is cleared for any index.
         if (nIndex == 0)
        {
            // Negative speed plays the clip backward. When it is not running, its time is set to
            // the clip length so the reverse starts from the last frame rather than from zero.
            m_kDoorAnim["BankDoor_anim 1"].speed = -1.0f;
            if (!m_kDoorAnim.IsPlaying("BankDoor_anim 1"))
            {
                m_kDoorAnim["BankDoor_anim 1"].time = m_kDoorAnim["BankDoor_anim 1"].length;
                m_kDoorAnim.Play("BankDoor_anim 1");
            }
            else
            {
                m_kDoorAnim.CrossFade("BankDoor_anim 1");
            }
        }
        
        Tools.findGameObject<GameManager>("GameManager").Hud.outHover();
    }
    
    public override void on3dObject(int nIndex)
    {
        if (m_kFinancePanel.activeSelf || m_kSharePanel.activeSelf ||
            m_kPopUpPanel.activeSelf)
        {
            return;
        }

        if (nIndex == 0)
        {
            // Clicking the door goes through onBtnShares, so bBlockShares still applies.
            onBtnShares();
        }
    }
    
    ////////////////////////////////////////////////////////////////

    public override void onBack()
    {
        // pop-up is open
        if (m_bPopUpIsOpen == true)
        {
            // Layers close in this order: the pop-up, then the finance panel, then the shares
            // panel, and only with none open does back show the map. Closing the pop-up sets the
            // game running again, undoing the pause that share buy and sell set.
            m_kGameManager.state(GameState.Running);
            m_kPopUpPanel.SetActive(false);

            m_bPopUpIsOpen = false;

            // True is passed here, whereas onBtnPopUpFinalize passes false after a finished pop-up
            // action.
            m_kBankGUIHelper.deinitializePopUp(true);
        }
        // finance-panel is open
        else if (m_kFinancePanel.activeSelf == true)
        {
            if (bBlockFinanceBack == false)
            {
                // The credit, investment and bank-book panels are hidden here but the private
                // panel is not touched; the next finance tab switch hides it.
                m_kBankGUIHelper.deinitializeFinancePanel();
                m_kFinancePanel.SetActive(false);

                m_kFinanceCreditPanel.SetActive(false);
                m_kFinanceInvestmentPanel.SetActive(false);
                m_kFinanceBankBookPanel.SetActive(false);
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }
        // shares-panel is open
        else if (m_kSharePanel.activeSelf == true)
        {
            if (bBlockSharesBack == false)
            {
                // Clearing the share stops Update from rebuilding the prognosis every frame.
                m_sShare = string.Empty;
                m_kBankGUIHelper.deinitializePrognosis();
                m_kSharePanel.SetActive(false);
                m_kGameManager.Hud.setOverviewVisibility(true);
            }
        }
        // nothing is open
        else
        {
            if (bBlockEscape == false)
            {
                m_kGameManager.Map.visible(true);
            }
        }
    }

    ////////////////////////////////////////////////////////////////

    public void onBtnShares()
    {
        // The Hud overview stays hidden while a panel is open, and the shares panel always opens
        // on tab 0.
        if (bBlockShares == false)
        {
            if (m_kFinancePanel.activeSelf == true)
            {
                m_kFinancePanel.SetActive(false);
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
            m_kSharePanel.SetActive(true);
        
            onBtnSharesButtons(0);
        }
    }

    public void onBtnFinances()
    {
        // Mirrors onBtnShares, opening the finance panel on the credit tab.
        if (bBlockFinance == false)
        {
            if (m_kSharePanel.activeSelf == true)
            {
                m_kSharePanel.SetActive(false);
            }

            Tools.findGameObject<GameManager>("GameManager").Hud.setOverviewVisibility(false);
            m_kFinancePanel.SetActive(true);
        
            onBtnFinanceButtons(0);
        }
    }
    
    public void onBtnFinanceButtons(int nButtonID)
    {
        // Each case hides all four tab panels, shows its own and has the helper fill it. A blocked
        // tab or an unknown id leaves the current tab unchanged.
        switch (nButtonID)
        {
            case 0: // credit
                if (bBlockCredit == false)
                {
                    m_kFinanceCreditPanel.SetActive(false);
                    m_kFinanceInvestmentPanel.SetActive(false);
                    m_kFinanceBankBookPanel.SetActive(false);
                    m_kFinancePrivatePanel.SetActive(false);
                    
                    m_kFinanceCreditPanel.SetActive(true);
                    m_kBankGUIHelper.initializeFinanceCreditPanel();
                }
                break;
            case 1: // investment
                if (bBlockInvestment == false)
                {
                    m_kFinanceCreditPanel.SetActive(false);
                    m_kFinanceInvestmentPanel.SetActive(false);
                    m_kFinanceBankBookPanel.SetActive(false);
                    m_kFinancePrivatePanel.SetActive(false);
                    
                    m_kFinanceInvestmentPanel.SetActive(true);
                    m_kBankGUIHelper.initializeFinanceInvestmentPanel();
                }
                break;
            case 2: // bank-book
                if (bBlockBankBook == false)
                {
                    m_kFinanceCreditPanel.SetActive(false);
                    m_kFinanceInvestmentPanel.SetActive(false);
                    m_kFinanceBankBookPanel.SetActive(false);
                    m_kFinancePrivatePanel.SetActive(false);
                    
                    m_kFinanceBankBookPanel.SetActive(true);
                    m_kBankGUIHelper.initializeFinanceBankBookPanel();
                }
                break;
            case 3: // private
                if (bBlockPrivate == false)
                {
                    m_kFinanceCreditPanel.SetActive(false);
                    m_kFinanceInvestmentPanel.SetActive(false);
                    m_kFinanceBankBookPanel.SetActive(false);
                    m_kFinancePrivatePanel.SetActive(false);
                    
                    m_kFinancePrivatePanel.SetActive(true);
                    m_kBankGUIHelper.initializeFinancePrivatePanel();
                }
                break;
            default:
                break;
        }
    }
    
    public void onBtnSharesButtons(int nButtonID)
    {
        // Every call first hides the share panel, all requirement labels and images, and the
        // prognosis. A blocked or unknown id therefore leaves the tab area empty.
        m_kSharesSharePanel.SetActive(false);

        foreach(Text txt in m_kLbPublicOfferingRequirement)
            txt.gameObject.SetActive(false);

        foreach(Image img in m_kImgPublicOfferingRequirement)
            img.gameObject.SetActive(false);

        m_kBankGUIHelper.deinitializePrognosis();
        
        switch (nButtonID)
        {
            case 0: // shares
                if (bBlockSharesShares == false)
                {
                    m_kSharesSharePanel.SetActive(true);
                
                    // The share name returned by the helper becomes the selection, which starts
                    // the per-frame prognosis refresh in Update.
                    onClickShare(m_kBankGUIHelper.initializeSharesSharePanel());
                }
                break;
            case 1: // public offering
                if (bBlockSharesPublic == false)
                {
                    bool bFail = false;
                    // %X in the translated text is replaced with the formatted 10,000,000
                    // threshold that the account check below uses.
                    m_kLbPublicOfferingRequirement[0].text = Regex.Replace(Texts.Bank("In order to go public with your company, you need capital funds of at least %X!"), "%X", Tools.getMoneyNumber("10000000"));
                    m_kLbPublicOfferingRequirement[1].text = Texts.Bank("In order to go public with your company, you need at least 30 permanently employed programmers!");
                    m_kLbPublicOfferingRequirement[2].text = Texts.Bank("In order to go public with your company, you need at least 20 permanently employed graphic artists!");
                    m_kLbPublicOfferingRequirement[3].text = Texts.Bank("In order to go public with your company, you need at least 10 permanently employed sound designers!");

                    m_kLbPublicOfferingRequirement[0].gameObject.SetActive(true);
                    m_kLbPublicOfferingRequirement[1].gameObject.SetActive(true);
                    m_kLbPublicOfferingRequirement[2].gameObject.SetActive(true);
                    m_kLbPublicOfferingRequirement[3].gameObject.SetActive(true);

                    // All four checks run even after one fails, so every met requirement gets its
                    // image. For example, 12,000,000 in the account, 35 programmers and 15 artists
                    // shows images 0 and 1 but no pop-up.
                    if (GameData.Instance.CorporateAccount < 10000000)
                    {
                        bFail = true;
                    }
                    else
                    {
                        m_kImgPublicOfferingRequirement[0].gameObject.SetActive(true);
                    }
                    
                    // Only staff with an Employee contract count toward the 30, 20 and 10
                    // minimums.
                    if (GameData.Instance.Programmers.FindAll(o => o.Contract == EmployeeContract.Employee)
                        .Count < 30)
                    {
                        bFail = true;
                    }
                    else
                    {
                        m_kImgPublicOfferingRequirement[1].gameObject.SetActive(true);
                    }
                    
                    if (GameData.Instance.GraphicArtists.FindAll(o => o.Contract == EmployeeContract.Employee)
                        .Count < 20)
                    {
                        bFail = true;
                    }
                    else
                    {
                        m_kImgPublicOfferingRequirement[2].gameObject.SetActive(true);
                    }
                    
                    if (GameData.Instance.SoundDesigner.FindAll(o => o.Contract == EmployeeContract.Employee)
                        .Count < 10)
                    {
                        bFail = true;
                    }
                    else
                    {
                        m_kImgPublicOfferingRequirement[3].gameObject.SetActive(true);
                    }
                    
                    // The offering pop-up opens only when all four requirements hold.
                    if (bFail == false)
                    {    
                        m_kPopUpPanel.SetActive(true);
                        m_bPopUpIsOpen = true;
                        m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesInitialPublicOffering);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void onBtnFinanceCreditNew()
    {
        if (bBlockCreditNew == false)
        {
            // Counts all existing credits and sums their values, truncating each value to int
            // before adding it.
            int nCountCredits = 0;
            int nSumCredits = 0;

            foreach (FinancialItem a in GameData.Instance.Financials)
            {
                if (a.Type == FinancialType.Credit)
                {
                    nCountCredits++;
                    nSumCredits += (int)a.Value;
                }
            }
            
            m_kPopUpPanel.SetActive(true);
            m_bPopUpIsOpen = true;
            
            // A sixth credit, or a total already at 250,000, shows CreditStop instead. For
            // example, three credits of 100,000 sum to 300,000 and are refused even though there
            // are fewer than five.
            if (nCountCredits >= 5 || nSumCredits >= 250000)
            {
                m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.CreditStop);
            }
            else
            {
                m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.CreditNew);
            }
        }
    }
    
    public void onBtnFinanceCreditNew(int nButtonID)
    {
        // Buttons 0 and 2 change the amount by 10,000, and buttons 1 and 3 change the period by
        // one; both pop-up states send these ids to the same helper calls.
        if (m_kBankGUIHelper.m_ePopUpState == BankGUIHelper.PopUpState.CreditNew)
        {
            switch (nButtonID)
            {
                case 0:
                    m_kBankGUIHelper.increaseCreditValue(-10000);
                    break;
                case 1:
                    m_kBankGUIHelper.increaseCreditPeriod(-1);
                    break;
                case 2:
                    m_kBankGUIHelper.increaseCreditValue(10000);
                    break;
                case 3:
                    m_kBankGUIHelper.increaseCreditPeriod(1);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (nButtonID)
            {
                case 0:
                    m_kBankGUIHelper.increaseCreditValue(-10000);
                    break;
                case 1:
                    m_kBankGUIHelper.increaseCreditPeriod(-1);
                    break;
                case 2:
                    m_kBankGUIHelper.increaseCreditValue(10000);
                    break;
                case 3:
                    m_kBankGUIHelper.increaseCreditPeriod(1);
                    break;
                default:
                    break;
            }
        }
    }

    public void onBtnFinanceBankBookIn()
    {
        // A deposit needs at least 100 in the corporate account, which matches the smallest step
        // of onBtnFinanceBankBookValue.
        if (bBlockBankBookIn == false && GameData.Instance.CorporateAccount >= 100.0m)
        {
            m_kPopUpPanel.SetActive(true);
            m_bPopUpIsOpen = true;
            
            m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.BankBookIn);
        }
    }
    
    public void onBtnFinanceBankBookOut()
    {
        if (bBlockBankBookOut == false)
        {
            m_kPopUpPanel.SetActive(true);
            m_bPopUpIsOpen = true;
            // An empty bank book opens the BankBookEmpty pop-up instead of the withdrawal form.
            if (GameData.Instance.BankBookMoney > 0)
            {
                m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.BankBookOut);
            }
            else
            {
                m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.BankBookEmpty);
            }
        }
    }
    
    public void onBtnFinanceBankBookValue(int nButtonID)
    {
        // Even ids lower the amount and odd ids raise it, in steps of 100, 1,000, 10,000 and
        // 100,000 for ids 0-1, 2-3, 4-5 and 6-7.
        switch (nButtonID)
        {
            case 0:
                m_kBankGUIHelper.increaseBankBookValue(-100);
                break;
            case 1:
                m_kBankGUIHelper.increaseBankBookValue(100);
                break;
            case 2:
                m_kBankGUIHelper.increaseBankBookValue(-1000);
                break;
            case 3:
                m_kBankGUIHelper.increaseBankBookValue(1000);
                break;
            case 4:
                m_kBankGUIHelper.increaseBankBookValue(-10000);
                break;
            case 5:
                m_kBankGUIHelper.increaseBankBookValue(10000);
                break;
            case 6:
                m_kBankGUIHelper.increaseBankBookValue(-100000);
                break;
            case 7:
                m_kBankGUIHelper.increaseBankBookValue(100000);
                break;
            default:
                break;
        }
    }
    
    public void onBtnFinanceInvestmentNew()
    {
        if (bBlockInvestmentNew == false)
        {
            // Below 10,000 in the account, only the NotEnoughMoney pop-up opens and no investment
            // form.
            if (GameData.Instance.CorporateAccount < 10000.0m)
            {
                m_kPopUpPanel.SetActive(true);
                m_bPopUpIsOpen = true;
                m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.NotEnoughMoney);
            }
            else
            {
                int nCountInvestments = 0;
                int nSumInvestments = 0;

                foreach (FinancialItem a in GameData.Instance.Financials)
                {
                    if (a.Type == FinancialType.Investment)
                    {
                        nCountInvestments++;
                        nSumInvestments += (int)a.Value;
                    }
                }
                
                m_kPopUpPanel.SetActive(true);
                m_bPopUpIsOpen = true;
            
                // The limits mirror those for credits but with a 2,500,000 total: five
                // investments, or a sum reaching that total, show InvestmentStop.
                if (nCountInvestments >= 5 || nSumInvestments >= 2500000)
                {
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.InvestmentStop);
                }
                else
                {
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.InvestmentNew);
                }
            }
        }
    }
    
    /// <summary>
    /// Swaps the open investment pop-up to the risky or riskless form. The panel and flag are not
    /// touched and stay as onBtnFinanceInvestmentNew left them.
    /// </summary>
    public void onBtnFinanceInvestmentChoise(bool bRisky)
    {
        if (bRisky == true)
        {
            m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.InvestmentRisky);
        }
        else
        {
            m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.InvestmentRiskless);
        }
    }
    
    public void onBtnSharesSharesBuy()
    {
        // The pop-up is opened up front and is closed again only on the no-shares path.
        m_kPopUpPanel.SetActive(true);
        m_bPopUpIsOpen = true;

        // Starts at 1000, so if no share price is lower, the affordability check uses 1000.
        int nLowestSharePrice = 1000;
        int nSharePrice = 0;
        bool bSharesFound = false;

        if (m_sShare == string.Empty)
        {
            m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesNothingSelected);
        }
        else
        {
            foreach (FinancialItem a in GameData.Instance.Financials)
            {
                if (a.Type == FinancialType.Share)
                {
                    bSharesFound = true;

                    // Each price is the current share value times ten, truncated, and the minimum
                    // is taken over every Share item, not only the selected one. For example,
                    // values 12.5 and 80 give 125 and 800, so the account must hold at least 125.
                    nSharePrice = (int) (a.getCurrentShareValue() * 10.0f);

                    if (nLowestSharePrice > nSharePrice)
                        nLowestSharePrice = nSharePrice;
                }
            }

            // validate the shares
            if (bSharesFound == true)
            {
                if((GameData.Instance.CorporateAccount - ((decimal)nLowestSharePrice)) < 0)
                {
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.NotEnoughMoney);
                }
                else
                {
                    // Buying pauses the game in the Shares pause state; onBack and closePopUp set
                    // it running again.
                    m_kGameManager.state(GameState.Pause, PauseState.Shares);
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesBuy, m_sShare);
                }
            }
            // no shares found
            else
            {
                // With no Share items at all, a note is shown and the pop-up just opened is closed
                // again.
                m_kGameManager.Hud.showNote(Texts.Misc("86"));
                m_kPopUpPanel.SetActive(false);
                m_bPopUpIsOpen = false;
            }
        }
    }
    
    public void onBtnSharesSharesSell()
    {
        m_kPopUpPanel.SetActive(true);
        m_bPopUpIsOpen = true;
        
        if (m_sShare == string.Empty)
        {
            m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesNothingSelected);
        }
        else
        {
            FinancialItem itemFound = null;

            foreach (FinancialItem a in GameData.Instance.Financials)
            {
                // Takes the first financial item of any type whose name matches the selection.
                if (a.Name == m_sShare)
                {
                    itemFound = a;
                    break;
                }
            }

            // item found
            if (itemFound != null)
            {
                // Selling needs a positive Amount. A matching item with no amount shows
                // SharesYouDontOwn without pausing the game.
                if (itemFound.Amount > 0)
                {
                    m_kGameManager.state(GameState.Pause, PauseState.Shares);
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesSell, m_sShare);
                }
                // user doesn't owns this stakes
                else
                {
                    m_kBankGUIHelper.initializePopUp(BankGUIHelper.PopUpState.SharesYouDontOwn, m_sShare);
                }
            }
            // item not there
            else
            {
                m_kGameManager.Hud.showNote(Texts.Misc("86"));
                m_kPopUpPanel.SetActive(false);
                m_bPopUpIsOpen = false;
            }
        }
    }
    
    public void onBtnPopUpFinalize()
    {
        // Closes the pop-up after a completed action without changing the game state, unlike
        // closePopUp, and tears down the helper content with false.
        m_kPopUpPanel.SetActive(false);
        m_bPopUpIsOpen = false;

        m_kBankGUIHelper.deinitializePopUp(false);
    }
    
    public void closePopUp()
    {
        // Resumes the game and hides the pop-up, but leaves the helper's pop-up content in place.
        m_kGameManager.state(GameState.Running);
        m_kPopUpPanel.SetActive(false);
        m_bPopUpIsOpen = false;
    }
    
    public void onClickCredit(string sArgs)
    {
        foreach (FinancialItem a in GameData.Instance.Financials)
        {
            if (a.Name == sArgs)
            {
                // Months left is the runtime in months minus the months elapsed since the start
                // date. Worth is the principal plus half the simple interest over the runtime, and
                // the repayment is worth per month times months left. For example, 100,000 at 5
                // for 2 years started 6 months ago gives a worth of 105,000, 18 of 24 months left,
                // and a repayment of 78,750.
                float fMonthsLeft = 12 * a.Runtime - ((Timeline.Instance.Year - a.StartDate.SaveData.Year) * 12 + Timeline.Instance.Month - a.StartDate.SaveData.Month);
                float fWorth = (a.Value + (a.Value * a.Rent / 100.0f) * a.Runtime / 2);
                float fMonths = (float.Parse((12.0f * a.Runtime).ToString("0.00")));

                if (GameData.Instance.CorporateAccount < (decimal)(fMonthsLeft * fWorth / fMonths))
                {
                    m_kGameManager.Hud.showNote(Texts.Bank("You do not have enough money to repay the loan!"));
                    return; 
                }
                else
                {
                    m_kGameManager.Hud.showNote(Texts.Bank("Since you repaid the loan early, % 50.00 of the interest is written off!"));

                    GameData.Instance.CorporateAccount -= (decimal)(fMonthsLeft * fWorth / fMonths);
                    // The interest share of the repayment is booked as rent outgoings in the
                    // latest balance sheet; the example above books 18 * 5,000 / 24 = 3,750.
                    GameData.Instance.BalanceSheets.Last().OutgoingsRent += fMonthsLeft * (fWorth - a.Value) / fMonths;
                    // Returning right after Remove ends the enumeration before it can move on over
                    // the changed collection.
                    GameData.Instance.Financials.Remove(a);
                    m_kBankGUIHelper.initializeFinanceCreditPanel();
                    return;
                }
            }
        }
    }
    
    public void onClickInvestment(string sArgs)
    {
        foreach (FinancialItem a in GameData.Instance.Financials)
        {
            if (a.Name == sArgs)
            {
                // Cashing out an investment adds its Value back to the account and removes the
                // item; no gain or loss is computed here.
                GameData.Instance.CorporateAccount += (decimal)a.Value;
                GameData.Instance.Financials.Remove(a);
                m_kBankGUIHelper.initializeFinanceInvestmentPanel();
                return;
            }
        }
    }
    
    public void onClickShare(string sArgs)
    {
        // Sets the selection that the other handlers and Update read, and builds the prognosis
        // once with false.
        m_sShare = sArgs;
        m_kBankGUIHelper.setActiveShare(sArgs);
        m_kBankGUIHelper.initializePrognosis(sArgs, false);
    }
    
    public void onBtnPrivateCredit(bool bRepay = false)
    {
        if (bRepay)
        {
            // Repaying costs the lent money plus 0.5%. For example, 100,000 lent needs 100,500 in
            // the company account, books 500 as rent outgoings and adds 100,500 to private money.
            if (GameData.Instance.CorporateAccount >= ((decimal)GameData.Instance.PrivateMoneyInCompany * 1.005m))
            {
                GameData.Instance.CorporateAccount -= ((decimal)GameData.Instance.PrivateMoneyInCompany * 1.005m);
                GameData.Instance.BalanceSheets.Last().OutgoingsRent += GameData.Instance.PrivateMoneyInCompany * 0.005f;
                GameData.Instance.PrivateMoney += int.Parse((GameData.Instance.PrivateMoneyInCompany * 1.005f).ToString());
                GameData.Instance.PrivateMoneyInCompany = 0;
                m_kBankGUIHelper.initializeFinancePrivatePanel();
            }
            else
            {
                m_kGameManager.Hud.showNote(Texts.Bank("Your company hasn't enough money to pay your loan back!"));
            }
        }
        else
        {
            // Each successful loan moves exactly 50,000 from private money into the company
            // account and adds it to the amount the company owes the player.
            if (GameData.Instance.PrivateMoney >= 50000)
            {
                GameData.Instance.PrivateMoney -= 50000;
                GameData.Instance.CorporateAccount += 50000.0m;
                GameData.Instance.PrivateMoneyInCompany += 50000;
                m_kBankGUIHelper.initializeFinancePrivatePanel();
            }
            else
            {
                m_kGameManager.Hud.showNote(Regex.Replace(Texts.Bank("You need a minimum of %X to lend your company money!"), "%X", Tools.getMoneyNumber("50000")));
            }
        }
    }
}
