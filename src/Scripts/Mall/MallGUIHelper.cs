/*
 * Drives the text and state of the mall's shop panels: furniture, car dealer, electro store, game
 * shop charts and trophies, and a pizzeria whose orders hurt enemy companies. Item data comes from
 * one localized table loaded in Awake, keyed by item ID as a string, with price, title and
 * description in different columns. An item initializer stores the chosen ID in m_nSelectedObject.
 * buyObject later charges that ID against private money and marks GameData.Instance.HomeInventory
 * at slot ID minus one. After each change the panels are redrawn by rerunning the initializers,
 * and checkFurniture asks each loaded ObjectStatus to re-check itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using System.Text.RegularExpressions;

public class MallGUIHelper : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake and used here only to show HUD notes.
    /// </summary>
    private GameManager m_kGameManager;
    /// <summary>
    /// Item table shared by furniture, electro and car IDs. Column 1 holds the price as a whole
    /// number, Language + 2 the title and Language + 7 the description, so one row per item ID
    /// serves every language.
    /// </summary>
    private Parser m_kFurnitureParser;
    /// <summary>
    /// ID of the item last passed to an item initializer; 0 means nothing is selected, which
    /// buyObject rejects. Furniture IDs are 1 to 14, electro 15 to 20 and car dealer 21 and up.
    /// </summary>
    private int m_nSelectedObject;

	/// <summary>
	/// Index 0 is the toggle switched on when the panel is closed, matching selection 0.
	/// </summary>
	public Toggle [] kTglsFurniture;
	public Text kBtnLbFurnitureOption1;
	public Text kBtnLbFurnitureOption2;
	public Text kBtnLbFurnitureOption3;
	public Text kBtnLbFurnitureOption4;
	public Text kBtnLbFurnitureFinalize;
	public Text kLbFurniturePrice;
	public Text kLbFurniturePriceContent;
	public Text kLbFurnitureDelivery;
	public Text kLbFurnitureDeliveryContent;
	public Text kLbFurnitureDesc;
	public Text kLbFurnitureDescContent;
    public Image kImgFurniture;

    public Toggle[] kTglsBoutique;
    public Text kBtnLbBoutiqueOption1;
    public Text kBtnLbBoutiqueOption2;
    public Text kBtnLbBoutiqueFinalize;
    public Text kLbBoutiquePrice;
    public Text kLbBoutiquePriceContent;
    public Text kLbBoutiqueDelivery;
    public Text kLbBoutiqueDeliveryContent;
    public Text kLbBoutiqueDesc;
    public Text kLbBoutiqueDescContent;

    public Toggle[] kTglsCarDealer;
    public Text kBtnLbCarDealerOption1;
    public Text kBtnLbCarDealerOption2;
    public Text kBtnLbCarDealerOption3;
    public Text kBtnLbCarDealerFinalize;
    public Text kLbCarDealerPrice;
    public Text kLbCarDealerPriceContent;
    public Text kLbCarDealerDelivery;
    public Text kLbCarDealerDeliveryContent;
    public Text kLbCarDealerDesc;
    public Text kLbCarDealerDescContent;

    public Toggle[] kTglsElectro;
    public Text kBtnLbElectroOption1;
    public Text kBtnLbElectroOption2;
    public Text kBtnLbElectroFinalize;
    public Text kLbElectroPrice;
    public Text kLbElectroPriceContent;
    public Text kLbElectroDelivery;
    public Text kLbElectroDeliveryContent;
    public Text kLbElectroDesc;
    public Text kLbElectroDescContent;

    public Toggle[] kTglsPizza;
    public Text kBtnLbPizzaOption1;
    public Text kBtnLbPizzaOption2;
    public Text kBtnLbPizzaFinalize;
    public Text kLbPizzaPrice;
    public Text kLbPizzaPriceContent;
    public Text kLbPizzaChance;
    public Text kLbPizzaChanceContent;
    public Text kLbPizzaDesc;
    public Text kLbPizzaDescContent;
    /// <summary>
    /// Which of the two pizza images is active tells finalizePizzeria which offer was chosen.
    /// </summary>
    public Image kImgPizza1;
    public Image kImgPizza2;

	public Toggle [] kTglsGameShop;
    /// <summary>
    /// One entry per chart row, filled from the first entries of GameData.Instance.ChartsTrophies.
    /// </summary>
    public ChartPosition[] kChartPositions;
    /// <summary>
    /// Button i stands for trophy entry i + 3 in ChartsTrophies.
    /// </summary>
    public Button[] kBtns2DTrophies;
    /// <summary>
    /// Model i is shown by showTrophy for trophy entry i + 3.
    /// </summary>
    public GameObject[] kGos3DTrophies;
	public Text kBtnLbGameShopOption1;
	public Text kBtnLbGameShopOption2;
	public Text kLbGameShopHeader;
	public Text kLbGameShopTitle;
	public Text kLbGameShopCompany;
	public Text kLbGameShopCompanyContent;
	public Text kLbGameShopGame;
	public Text kLbGameShopGameContent;

    public Text kLbFurnitureCouchHeader;
    /// <summary>
    /// Each title array needs at least as many slots as changeLanguage fills: two here, three for
    /// sideboards and decoration, one for telephone and standard lights.
    /// </summary>
    public Text[] kLbFurnitureCouchTitle;

    public Text kLbFurnitureCoffeeTableHeader;
    public Text[] kLbFurnitureCoffeeTableTitle;

    public Text kLbFurnitureSideboardHeader;
    public Text[] kLbFurnitureSideboardTitle;

    public Text kLbFurnitureCupboardHeader;
    public Text[] kLbFurnitureCupboardTitle;

    public Text kLbFurnitureCarpetHeader;
    public Text[] kLbFurnitureCarpetTitle;

    public Text kLbFurnitureDecorationHeader;
    public Text[] kLbFurnitureDecorationTitle;

    public Text kLbElectroTelephoneHeader;
    public Text[] kLbElectroTelephoneTitle;

    public Text kLbElectroTVHeader;
    public Text[] kLbElectroTVTitle;

    public Text kLbElectroStandardLightHeader;
    public Text[] kLbElectroStandardLightTitle;

    public Text kLbElectroCeilingLightHeader;
    public Text[] kLbElectroCeilingLightTitle;

    public Text kLbPopUpTitle;
    public Text kLbPopUpContent;
	
    public void Awake()
    {
        // The lookup is by name, so a GameManager object must exist when this component wakes.
        m_kGameManager = Tools.findGameObject<GameManager>("GameManager");

        TextAsset kFurnitureText = (TextAsset)Resources.Load("Localization/Misc/Furniture", typeof(TextAsset));
        // The furniture table must exist under Resources at this path, or the parser gets no text.
        m_kFurnitureParser = new Parser(kFurnitureText, 12);

        m_nSelectedObject = 0;
    }

    /// <summary>
    /// Resets every label to the current language and clears the detail fields, so previously shown
    /// item details disappear. It needs the parser built in Awake.
    /// </summary>
    public void changeLanguage()
    {
        kBtnLbFurnitureOption1.text = Texts.Mall("Couches");
        kBtnLbFurnitureOption2.text = Texts.Mall("Coffee tables");
        kBtnLbFurnitureOption3.text = Texts.Mall("Cabinets");
        kBtnLbFurnitureOption4.text = Texts.Mall("Decoration");
        kBtnLbFurnitureFinalize.text = Texts.Mall("Buy");
        kLbFurniturePrice.text = Texts.Mall("Price") + ":";
        kLbFurniturePriceContent.text = string.Empty;
        kLbFurnitureDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbFurnitureDeliveryContent.text = string.Empty;
        kLbFurnitureDesc.text = Texts.Mall("Description") + ":";
        kLbFurnitureDescContent.text = string.Empty;

        kBtnLbBoutiqueOption1.text = Texts.Mall("Normal clothing");
        kBtnLbBoutiqueOption2.text = Texts.Mall("Noble clothing");
        kBtnLbBoutiqueFinalize.text = Texts.Mall("Buy");
        kLbBoutiquePrice.text = Texts.Mall("Price") + ":";
        kLbBoutiquePriceContent.text = string.Empty;
        kLbBoutiqueDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbBoutiqueDeliveryContent.text = string.Empty;
        kLbBoutiqueDesc.text = Texts.Mall("Description") + ":";
        kLbBoutiqueDescContent.text = string.Empty; 

        kBtnLbCarDealerOption1.text = Texts.Mall("Car model C");
        kBtnLbCarDealerOption2.text = Texts.Mall("Car model B");
        kBtnLbCarDealerOption3.text = Texts.Mall("Classic car");
        kBtnLbCarDealerFinalize.text = Texts.Mall("Buy");
        kLbCarDealerPrice.text = Texts.Mall("Price") + ":";
        kLbCarDealerPriceContent.text = string.Empty;
        kLbCarDealerDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbCarDealerDeliveryContent.text = string.Empty;
        kLbCarDealerDesc.text = Texts.Mall("Description") + ":";
        kLbCarDealerDescContent.text = string.Empty;

        kBtnLbElectroOption1.text = Texts.Mall("Electrics");
        kBtnLbElectroOption2.text = Texts.Mall("Lighting");
        kBtnLbElectroFinalize.text = Texts.Mall("Buy");
        kLbElectroPrice.text = Texts.Mall("Price") + ":";
        kLbElectroPriceContent.text = string.Empty;
        kLbElectroDelivery.text = Texts.Mall("Delivery date") + ":";
        kLbElectroDeliveryContent.text = string.Empty;
        kLbElectroDesc.text = Texts.Mall("Description") + ":";
        kLbElectroDescContent.text = string.Empty;

        kBtnLbPizzaOption1.text = Texts.Mall("Virus");
        kBtnLbPizzaOption2.text = Texts.Mall("Defamation");
        kBtnLbPizzaFinalize.text = Texts.Mall("Buy");
        kLbPizzaPrice.text = Texts.Mall("Price") + ":";
        kLbPizzaPriceContent.text = string.Empty;
        kLbPizzaChance.text = Texts.Mall("Chance") + ":";
        kLbPizzaChanceContent.text = string.Empty;
        kLbPizzaDesc.text = Texts.Mall("Description") + ":";
        kLbPizzaDescContent.text = string.Empty; 
		
		// Chart rows stay blank until initializeGameShop fills them.
		foreach(ChartPosition kPosition in kChartPositions)
        {
    	   kPosition.CompanyName.text = string.Empty;
    	   kPosition.GameName.text = string.Empty;
        }
		
        kBtnLbGameShopOption1.text = Texts.Mall("Charts");
        kBtnLbGameShopOption2.text = Texts.Mall("Awards");
        // Charts are for the year before the current one; for example, current year 5 shows 4
        // under the header.
        kLbGameShopHeader.text = Texts.Mall("TOP CHARTS") + "\n" + (Timeline.Instance.Year - 1).ToString();
        kLbGameShopTitle.text = string.Empty;
        kLbGameShopCompany.text = Texts.Mall("Company") + ":";
        kLbGameShopCompanyContent.text = string.Empty;
        kLbGameShopGame.text = Texts.Mall("Game") + ":";
        kLbGameShopGameContent.text = string.Empty;

        kLbFurnitureCouchHeader.text = Texts.Mall("Couches");
        // Row keys are item IDs as strings, and the title column is offset by the language index.
        kLbFurnitureCouchTitle[0].text = m_kFurnitureParser.text("1", GameData.Instance.Language + 2);
        kLbFurnitureCouchTitle[1].text = m_kFurnitureParser.text("2", GameData.Instance.Language + 2);

        kLbFurnitureCoffeeTableHeader.text = Texts.Mall("Coffee tables");
        kLbFurnitureCoffeeTableTitle[0].text = m_kFurnitureParser.text("3", GameData.Instance.Language + 2);
        kLbFurnitureCoffeeTableTitle[1].text = m_kFurnitureParser.text("4", GameData.Instance.Language + 2);

        kLbFurnitureSideboardHeader.text = Texts.Mall("Sideboards");
        kLbFurnitureSideboardTitle[0].text = m_kFurnitureParser.text("5", GameData.Instance.Language + 2);
        kLbFurnitureSideboardTitle[1].text = m_kFurnitureParser.text("6", GameData.Instance.Language + 2);
        kLbFurnitureSideboardTitle[2].text = m_kFurnitureParser.text("7", GameData.Instance.Language + 2);

        kLbFurnitureCupboardHeader.text = Texts.Mall("Cupboards");
        kLbFurnitureCupboardTitle[0].text = m_kFurnitureParser.text("8", GameData.Instance.Language + 2);
        kLbFurnitureCupboardTitle[1].text = m_kFurnitureParser.text("9", GameData.Instance.Language + 2);

        kLbFurnitureCarpetHeader.text = Texts.Mall("Carpets");
        kLbFurnitureCarpetTitle[0].text = m_kFurnitureParser.text("10", GameData.Instance.Language + 2);
        kLbFurnitureCarpetTitle[1].text = m_kFurnitureParser.text("11", GameData.Instance.Language + 2);

        kLbFurnitureDecorationHeader.text = Texts.Mall("Decoration");
        kLbFurnitureDecorationTitle[0].text = m_kFurnitureParser.text("12", GameData.Instance.Language + 2);
        kLbFurnitureDecorationTitle[1].text = m_kFurnitureParser.text("13", GameData.Instance.Language + 2);
        kLbFurnitureDecorationTitle[2].text = m_kFurnitureParser.text("14", GameData.Instance.Language + 2);

        kLbElectroTelephoneHeader.text = Texts.Mall("Telephone");
        kLbElectroTelephoneTitle[0].text = m_kFurnitureParser.text("15", GameData.Instance.Language + 2);

        kLbElectroTVHeader.text = Texts.Mall("TVs");
        kLbElectroTVTitle[0].text = m_kFurnitureParser.text("16", GameData.Instance.Language + 2);
        kLbElectroTVTitle[1].text = m_kFurnitureParser.text("17", GameData.Instance.Language + 2);

        kLbElectroStandardLightHeader.text = Texts.Mall("Standard lights");
        kLbElectroStandardLightTitle[0].text = m_kFurnitureParser.text("18", GameData.Instance.Language + 2);

        kLbElectroCeilingLightHeader.text = Texts.Mall("Ceiling lights");
        kLbElectroCeilingLightTitle[0].text = m_kFurnitureParser.text("19", GameData.Instance.Language + 2);
        kLbElectroCeilingLightTitle[1].text = m_kFurnitureParser.text("20", GameData.Instance.Language + 2);

        kLbPopUpTitle.text = Texts.Mall("Exclusive VIP pizzeria -La morte cerebrale-");
        // %X in the translated text is replaced by the formatted join fee, the same amount
        // buyPizzeria charges.
        kLbPopUpContent.text = Regex.Replace(Texts.Mall("This is a very exclusive pizzeria for VIP patrons only. Do you care to spend the ridiculous amount of %X to join the party?"), "%X", Tools.getMoneyNumber("250000.00", 2));
    }

	/// <summary>
	/// Shows price, delivery status and description for furniture item nID and sets the buy
	/// button's state; 0 clears the panel.
	/// </summary>
	public void initializeFurniture(int nID)
	{
        checkFurniture();

        m_nSelectedObject = nID;
        bool bAvailable = false;

        if(m_nSelectedObject == 0)
        {
            kLbFurniturePriceContent.text = string.Empty;
            kLbFurnitureDeliveryContent.text = string.Empty;
            kLbFurnitureDescContent.text = string.Empty;

            // The button stays enabled with no selection; buyObject itself refuses ID 0 with a
            // note.
            kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = true;      
        }
        else
        {
            // For IDs of 15 and above the selection is still stored, but this panel keeps its old
            // content.
            if(nID < 15)
            {
                // These IDs start a chain and can always be bought; any other item is offered only
                // when the item with the previous ID is owned.
                if ((nID == 1) || (nID == 3) || (nID == 5) || (nID == 8)|| (nID == 10) || (nID == 12) || (nID == 13))
                {
                    bAvailable = true;
                }
                else
                {
                    // Slot nID - 2 is the previous item. For example, nID 2 needs slot 0 (item 1)
                    // owned, and nID 14 needs item 13.
                    if (GameData.Instance.HomeInventory[nID - 2] == true)
                    {
                        bAvailable = true;
                    }  
                }

                // The price column holds a whole number, so ".00" is appended before money
                // formatting.
                kLbFurniturePriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(m_nSelectedObject.ToString(), 1) + ".00", 2);
                kLbFurnitureDescContent.text = m_kFurnitureParser.text(m_nSelectedObject.ToString(), GameData.Instance.Language + 7);

                // Owning the item takes priority over availability: the panel shows already bought
                // and disables the button.
                if (GameData.Instance.HomeInventory[nID - 1] == true)
                {
                    kLbFurnitureDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else
                {
                    if (bAvailable == true)
                    {
                        kLbFurnitureDeliveryContent.text = Texts.Mall("immediately");
                        kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = true;
                    }
                    else
                    {
                        kLbFurnitureDeliveryContent.text = Texts.Mall("not available yet");
                        kBtnLbFurnitureFinalize.GetComponentInParent<Button>().interactable = false;
                    }
                }
            }           
        }               
	}

    public void initializeBoutique(int nID)
    {

    }

    /// <summary>
    /// Same flow as initializeFurniture for car IDs 21 and up. Only 21 has no prerequisite, so 22
    /// needs 21 owned and 23 needs 22.
    /// </summary>
    public void initializeCarDealer(int nID)
    {
        checkFurniture();

        m_nSelectedObject = nID;
        bool bAvailable = false;

        if (m_nSelectedObject == 0)
        {
            kLbCarDealerPriceContent.text = string.Empty;
            kLbCarDealerDeliveryContent.text = string.Empty;
            kLbCarDealerDescContent.text = string.Empty;

            kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = true;
        }
        else
        {
            if (nID >= 21)
            {
                if (nID == 21)
                {
                    bAvailable = true;
                }
                else
                {
                    if (GameData.Instance.HomeInventory[nID - 2] == true)
                    {
                        bAvailable = true;
                    }
                }

                // The same whole-number price column gets ".00" appended before formatting.
                kLbCarDealerPriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(m_nSelectedObject.ToString(), 1) + ".00", 2);
                kLbCarDealerDescContent.text = m_kFurnitureParser.text(m_nSelectedObject.ToString(), GameData.Instance.Language + 7);

                if (GameData.Instance.HomeInventory[nID - 1] == true)
                {
                    kLbCarDealerDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else
                {
                    if (bAvailable == true)
                    {
                        kLbCarDealerDeliveryContent.text = Texts.Mall("immediately");
                        kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = true;
                    }
                    else
                    {
                        kLbCarDealerDeliveryContent.text = Texts.Mall("not available yet");
                        kBtnLbCarDealerFinalize.GetComponentInParent<Button>().interactable = false;
                    }
                }
            }
        }  
    }

    /// <summary>
    /// Same flow as initializeFurniture for electro IDs 15 to 20; other nonzero IDs leave the panel
    /// unchanged.
    /// </summary>
    public void initializeElectroStore(int nID)
    {
        checkFurniture();

        m_nSelectedObject = nID;
        bool bAvailable = false;

        if (m_nSelectedObject == 0)
        {
            kLbElectroPriceContent.text = string.Empty;
            kLbElectroDeliveryContent.text = string.Empty;
            kLbElectroDescContent.text = string.Empty;

            kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = true;
        }
        else
        {
            if (nID >= 15 && nID <= 20)
            {
                // 15, 16, 18 and 19 are always offered, while 17 needs 16 owned and 20 needs 19.
                if ((nID == 15) || (nID == 16) || (nID == 18) || (nID == 19))
                {
                    bAvailable = true;
                }
                else
                {
                    if (GameData.Instance.HomeInventory[nID - 2] == true)
                    {
                        bAvailable = true;
                    }
                }

                kLbElectroPriceContent.text = Tools.getMoneyNumber(m_kFurnitureParser.text(m_nSelectedObject.ToString(), 1) + ".00", 2);
                kLbElectroDescContent.text = m_kFurnitureParser.text(m_nSelectedObject.ToString(), GameData.Instance.Language + 7);

                if (GameData.Instance.HomeInventory[nID - 1] == true)
                {
                    kLbElectroDeliveryContent.text = Texts.Mall("already bought");
                    kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = false;
                }
                else
                {
                    if (bAvailable == true)
                    {
                        kLbElectroDeliveryContent.text = Texts.Mall("immediately");
                        kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = true;
                    }
                    else
                    {
                        kLbElectroDeliveryContent.text = Texts.Mall("not available yet");
                        kBtnLbElectroFinalize.GetComponentInParent<Button>().interactable = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// nID 0 shows the charts list; any other value sets up the trophy buttons instead.
    /// </summary>
    public void initializeGameShop(int nID)
    {
        if(nID == 0)
        {
            kLbGameShopHeader.text = Texts.Mall("TOP CHARTS") + "\n" + (Timeline.Instance.Year - 1).ToString();

            // These placeholders remain when no chart data has been recorded yet.
            for(int i = 0; i < kChartPositions.Length; i++)
            {
                kChartPositions[i].CompanyName.text = "---";
                kChartPositions[i].GameName.text = "---";
            }

            if(GameData.Instance.ChartsTrophies.Count != 0)
            {
                // Once ChartsTrophies is non-empty, it must hold at least as many entries as there
                // are chart rows.
                for (int i = 0; i < kChartPositions.Length; i++)
                {
                    kChartPositions[i].CompanyName.text = GameData.Instance.ChartsTrophies[i].CompanyName;
                    kChartPositions[i].GameName.text = GameData.Instance.ChartsTrophies[i].GameName;
                }                 
            }       
        }
        else
        {
            // All buttons start disabled; only existing trophy entries that are not placeholders
            // enable theirs.
            for(int i = 0; i < kBtns2DTrophies.Length; i++)
            {
                kBtns2DTrophies[i].interactable = false;
            }

            // Trophy entries begin at index 3, so fewer than four entries means there are no
            // trophies.
            if(GameData.Instance.ChartsTrophies.Count >= 4)
            {
                // Entry i maps to button i - 3. For example, entry 5 enables button 2 unless both
                // its company and game are "-".
                for(int i = 3; i < GameData.Instance.ChartsTrophies.Count; i++)
                {
                    kBtns2DTrophies[i - 3].interactable = true;
                    if((GameData.Instance.ChartsTrophies[i].CompanyName == "-") && (GameData.Instance.ChartsTrophies[i].GameName == "-"))
                    {
                        kBtns2DTrophies[i - 3].interactable = false;
                    }
                }                 
            }
        }
    }

    /// <summary>
    /// Clears the panel, then shows offer 0 with the first image or offer 1 with the second; any
    /// other value leaves it empty.
    /// </summary>
    public void initializePizzeria(int nID)
    {
        kImgPizza1.gameObject.SetActive(false);
        kImgPizza2.gameObject.SetActive(false);
        kLbPizzaPriceContent.text = string.Empty;
        kLbPizzaChanceContent.text = string.Empty;
        kLbPizzaDescContent.text = string.Empty;

        if(nID == 0)
        {
            kImgPizza1.gameObject.SetActive(true);
            kLbPizzaPriceContent.text = Tools.getMoneyNumber("1500000.00", 2); 
            // The shown percentages match the odds finalizePizzeria rolls for each offer.
            kLbPizzaChanceContent.text = "% " + Tools.getMoneyNumber("15.00", 2, true);
            kLbPizzaDescContent.text = Texts.Misc("105");
        }

        if(nID == 1)
        {
            kImgPizza2.gameObject.SetActive(true);
            kLbPizzaPriceContent.text = Tools.getMoneyNumber("3500000.00", 2);
            kLbPizzaChanceContent.text = "% " + Tools.getMoneyNumber("5.00", 2, true);
            kLbPizzaDescContent.text = Texts.Misc("106");
        }
    }

	/// <summary>
	/// Returns the panel to no selection when it closes; checkFurniture runs again even though
	/// initializeFurniture already called it.
	/// </summary>
	public void deinitializeFurniture()
	{
        kTglsFurniture[0].isOn = true;
        initializeFurniture(0);
        checkFurniture();
	}

    public void deinitializeBoutique()
    {
        kTglsBoutique[0].isOn = true;
        initializeBoutique(0);
        checkFurniture();
    }

    public void deinitializeCarDealer()
    {
        kTglsCarDealer[0].isOn = true;
        initializeCarDealer(0);
        checkFurniture();
    }

    public void deinitializeElectroStore()
    {
        kTglsElectro[0].isOn = true;
        initializeElectroStore(0);
        checkFurniture();
    }

    /// <summary>
    /// Shows the charts view again, hides every 3D trophy and disables the trophy buttons, so the
    /// next visit starts with no trophy shown.
    /// </summary>
    public void deinitializeGameShop()
    {
    	kTglsGameShop[0].isOn = true;
    	initializeGameShop(0);

        for(int i = 0; i < kGos3DTrophies.Length; i++)
        {
    	   kGos3DTrophies[i].SetActive(false);   
        }
            
        for(int i = 0; i < kBtns2DTrophies.Length; i++)
        {
    	   kBtns2DTrophies[i].interactable = false;
        }
    }

    public void deinitializePizzeria()
    {
        kTglsPizza[0].isOn = true;
        initializePizzeria(0);
    }

    /// <summary>
    /// Charges the corporate account for the offer whose image is active and rolls for success. On
    /// success it lowers one random enemy company's reputation.
    /// </summary>
    public void finalizePizzeria()
    {
        bool bVictory = false;
        int nCompany = -1;
        Company kCompany = null;

        // The active image decides the offer, so initializePizzeria must have run first; after
        // deinitializePizzeria this is the first offer.
        if(kImgPizza1.gameObject.activeSelf == true)
        {
            if(GameData.Instance.CorporateAccount < 1500000.00m)
            {
                m_kGameManager.Hud.showNote(Texts.Mall("You do not have enough money to order pizza!"));
                return;
            }

            // Money and the outgoing entry are booked before the roll, so a failed attempt still
            // costs the full price. Last requires at least one balance sheet.
            GameData.Instance.CorporateAccount -= 1500000.00m;
            GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 1500000f;

            // Integer Range returns 1 to 99, so only 85 to 99 succeed: 15 of 99 rolls, close to
            // the 15 percent shown.
            if(UnityEngine.Random.Range(1, 100) < 85)
            {
                m_kGameManager.Hud.showNote(Texts.Mall("Your act of sabotage has failed - you wasted all that money!"));
                return;
            }

            // With no enemy, the money is spent and the method returns without a note. This check
            // also keeps the loop below from running forever.
            if(!GameData.Instance.Companies.Exists(delegate(Company o) { return o.IsEnemy; })) return;
            // Draws random indices until one lands on an enemy; draws that hit non-enemy companies
            // are retried.
            while(!bVictory)
            {          
                nCompany = UnityEngine.Random.Range(0, GameData.Instance.Companies.Count);
                kCompany = GameData.Instance.Companies[nCompany];
                if(GameData.Instance.Companies[nCompany].IsEnemy == true)
                {
                    GameData.Instance.Companies[nCompany].Reputation = GameData.Instance.Companies[nCompany].Reputation - 0.25f;
                    // A company counts as taken out once its reputation drops below -1; for
                    // example, -0.8 - 0.25 = -1.05 counts.
                    if(kCompany.Reputation < -1.0)
                    {
                        GameData.Instance.AssassinatedEnemies += 1;
                    }
                    bVictory = true;
                }
            }         
        }
        else
        {
            if(GameData.Instance.CorporateAccount < 3500000.00m)
            {          
                  m_kGameManager.Hud.showNote(Texts.Mall("You do not have enough money to order pizza!"));
                  return;
            }
            
            GameData.Instance.CorporateAccount -= 3500000.00m;
            GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 3500000f;

            // Only rolls 1 to 5 succeed, which is 5 of 99.
            if(UnityEngine.Random.Range(1, 100) > 5)
            {
                m_kGameManager.Hud.showNote(Texts.Mall("Your act of sabotage has failed - you wasted all that money!"));
                return;
            }

            if(!GameData.Instance.Companies.Exists(delegate(Company o) { return o.IsEnemy; })) return;
            while(!bVictory)
            {          
                nCompany = UnityEngine.Random.Range(0, GameData.Instance.Companies.Count);
                kCompany = GameData.Instance.Companies[nCompany];
                if(GameData.Instance.Companies[nCompany].IsEnemy == true)
                {
                    // The stronger offer takes 0.75 off, three times the first offer's cut.
                    GameData.Instance.Companies[nCompany].Reputation = GameData.Instance.Companies[nCompany].Reputation - 0.75f;
                    if(kCompany.Reputation < -1.0)
                    {
                        GameData.Instance.AssassinatedEnemies += 1;
                    }
                    bVictory = true;
                }
            }         
        }
        // kCompany is the enemy hit in the loop; every path that reaches this line went through
        // that loop.
        m_kGameManager.Hud.showNote(Regex.Replace(Texts.Mall("Your act of sabotage has been successful! The company %X suffered severe damage!"), "%X", kCompany.LongName));
    }

    /// <summary>
    /// nID is the ChartsTrophies index. The model index and the title key use nID - 3, so nID 3
    /// shows model 0.
    /// </summary>
    public void showTrophy(int nID)
    {
        for(int i = 0; i < kGos3DTrophies.Length; i++)
        {
    	   kGos3DTrophies[i].SetActive(false);
        }

    	kGos3DTrophies[nID - 3].SetActive(true);
        // The title key is 88 plus the trophy offset, followed by the previous year.
        kLbGameShopTitle.text = Texts.Misc((88 + nID - 3).ToString()) + " " + (Timeline.Instance.Year - 1).ToString();
        kLbGameShopCompanyContent.text = GameData.Instance.ChartsTrophies[nID].CompanyName;
        kLbGameShopGameContent.text = GameData.Instance.ChartsTrophies[nID].GameName;
    }

    /// <summary>
    /// Buys the selected item with private money, records it in the inventory and redraws the
    /// panels so it shows as already bought.
    /// </summary>
    public void buyObject()
    {
		if(m_nSelectedObject <= 0)
		{
			m_kGameManager.Hud.showNote(Texts.Mall("You have to select an item!"));
			return;
		}

		// The price column is parsed as an int, so a non-numeric cell throws here.
		if(GameData.Instance.PrivateMoney < int.Parse(m_kFurnitureParser.text(m_nSelectedObject.ToString(), 1)))
		{
			m_kGameManager.Hud.showNote(Texts.Mall("You cannot afford this item!"));
			return;
		}

		// The inventory slot is ID minus one, the same mapping the initializers read.
		GameData.Instance.HomeInventory[m_nSelectedObject - 1] = true;
		GameData.Instance.PrivateMoney -= int.Parse(m_kFurnitureParser.text(m_nSelectedObject.ToString(), 1));
        // Each initializer stores the ID but ignores IDs outside its own range, so all can run.
        // The matching one redraws its panel with the button disabled.
        initializeBoutique(m_nSelectedObject);
        initializeCarDealer(m_nSelectedObject);
	   initializeElectroStore(m_nSelectedObject);
		initializeFurniture(m_nSelectedObject);
    }

    /// <summary>
    /// Joining takes 250000 from the corporate account and sets the Mafia flag, then reopens the
    /// pizzeria through Mall.
    /// </summary>
    public void buyPizzeria()
    {
        if(GameData.Instance.CorporateAccount < 250000.00m)
        {
            m_kGameManager.Hud.showNote(Texts.Mall("You can't afford to join the party!"));
            return;
        }
        else
        {
            GameData.Instance.Mafia = true;
            GameData.Instance.CorporateAccount -= 250000.00m;
            GameData.Instance.BalanceSheets.Last().OutgoingsMisc += 250000f;
            
            // Both calls look up Mall on the object named Scripts; onBack runs before
            // onBtnPizzeria(0).
            Tools.findGameObject<Mall>("Scripts").onBack();
            Tools.findGameObject<Mall>("Scripts").onBtnPizzeria(0);
        }  
    }

    /// <summary>
    /// FindObjectsOfTypeAll also returns inactive objects, so hidden items are re-checked too.
    /// </summary>
    public void checkFurniture()
    {
        ObjectStatus[] kOstas = Resources.FindObjectsOfTypeAll<ObjectStatus>();
        foreach(ObjectStatus kOsta in kOstas)
        {
            kOsta.Check();
        }
    }
}
