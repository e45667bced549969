/*
 * Holds the trade fair state and UI for the exhibition scene, and initializeTradefair must run
 * first. It loads the TradefairOptions table and picks the fair being edited from GameData: the
 * USA fair in month 5, the Germany fair otherwise. It then shows the booth and prop objects for
 * options already ordered. The sub-panel methods keep two cursors, m_nActiveAdHoc (1 merchandise,
 * 2 contest, 3 hostesses) and m_nActiveQuality, join them into a table key such as "2-3", and fill
 * the quality, cost and effect labels from that row. orderOption charges the row's cost, records
 * the quality on the fair and writes the fair back into GameData.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class ExhibitionGUIHelper : MonoBehaviour
{
    // ---VARIABLES---
    public GameObject[] akGoBooths;
    public GameObject[] akGoCompanyLogo;
    public GameObject[] akGoMerchandising;
    public GameObject[] akGoContest;
    public GameObject[] akGoHostess;

    public Button kBtnOrder;
    public Toggle[] akTglMenu;
    public Toggle[] akTglQuality;

    public Text kLbBtnMerchandising;
    public Text kLbBtnContest;
    public Text kLbBtnHostess;
    public Text kLbTglQuality1;
    public Text kLbTglQuality2;
    public Text kLbTglQuality3;
    public Text kLbBtnOrder;

    public Text kLbTradefair;
    public Text kLbVisitors;
    public Text kLbPeriod;
    public Text kLbQuality;
    public Text kLbCosts;
    public Text kLbEffect;

    public Text kLbTradefairContent;
    public Text kLbVisitorsContent;
    public Text kLbPeriodContent;
    public Text kLbQualityContent;
    public Text kLbCostsContent;
    public Text kLbEffectContent;

    private Tradefair m_kActiveTrade;
    private int m_nActiveAdHoc;
    private int m_nActiveQuality;

    // ---TABLE---
    private Parser kTradefairParser;
    // ---TABLE---
    // ---VARIABLES---

    // ---UPDATE MANAGEMENT---
    public void Update()
    {
        // Once the day counter passes 24, HUD coroutines are stopped and the Office scene is
        // loaded. The period labels below also end on the 24th.
        if (Timeline.Instance.Day > 24)
        {
            Tools.findGameObject<GameManager>("GameManager").Hud.StopAllCoroutines();
            Application.LoadLevel("Office");
        }
    }
    // ---UPDATE MANAGEMENT---

    // ---TRADEFAIR---
    public void initializeTradefair()
    {
        // The cursors reset to no sub-panel and quality 1. The fair starts blank with every option
        // None, and it stays blank if GameData has no fair for the chosen country.
        this.m_nActiveAdHoc = 0;
        this.m_nActiveQuality = 1;

        this.m_kActiveTrade = new Tradefair();
        this.m_kActiveTrade.eTradefairCountry = TradefairCountry.None;
        this.m_kActiveTrade.eStandSize = TradefairStandSize.None;
        this.m_kActiveTrade.eMerchandise = TradefairQuality.None;
        this.m_kActiveTrade.eContest = TradefairQuality.None;
        this.m_kActiveTrade.eHostess = TradefairQuality.None;

        // TABLE
        TextAsset textAssetTradefair = (TextAsset)Resources.Load("Localization/Marketing/TradefairOptions", typeof(TextAsset));
        kTradefairParser = new Parser(textAssetTradefair, 9);

        for (int i = 0; i < akGoBooths.Length; i++)
        {
            akGoBooths[i].SetActive(false);
        }

        for (int i = 0; i < akGoCompanyLogo.Length; i++)
        {
            akGoCompanyLogo[i].GetComponent<Image>().sprite = (Sprite)Resources.Load("Textures/Menu/GameSettings/logo_" + GameData.Instance.Logo, typeof(Sprite));
        }

        // Month 5 edits the USA fair and any other month edits the Germany fair. If several
        // entries match, the last one wins. orderOption uses the same month test when it writes
        // back.
        if (Timeline.Instance.Month == 5)
        {
            foreach (Tradefair trade in GameData.Instance.Tradefair)
            {
                if (trade.eTradefairCountry == TradefairCountry.USA)
                {
                    this.m_kActiveTrade = trade;
                }
            }
        }
        else
        {
            foreach (Tradefair trade in GameData.Instance.Tradefair)
            {
                if (trade.eTradefairCountry == TradefairCountry.Germany)
                {
                    this.m_kActiveTrade = trade;
                }
            }
        }

        // Stand size is used as a one-based booth index, so a size with numeric value 2 turns on
        // akGoBooths[1]. All booths were hidden above, so at most this one shows.
        if (m_kActiveTrade.eStandSize != TradefairStandSize.None)
        {
            akGoBooths[((int)m_kActiveTrade.eStandSize) - 1].SetActive(true);
        }
        // Each prop group is visible only when its option was already ordered at some quality.
        for (int i = 0; i < akGoMerchandising.Length; i++)
        {
            if (this.m_kActiveTrade.eMerchandise != TradefairQuality.None)
            {
                akGoMerchandising[i].SetActive(true);
            }
            else
            {
                akGoMerchandising[i].SetActive(false);
            }
        }
        for (int i = 0; i < akGoContest.Length; i++)
        {
            if (this.m_kActiveTrade.eContest != TradefairQuality.None)
            {
                akGoContest[i].SetActive(true);
            }
            else
            {
                akGoContest[i].SetActive(false);
            }
        }
        for (int i = 0; i < akGoHostess.Length; i++)
        {
            if (this.m_kActiveTrade.eHostess != TradefairQuality.None)
            {
                akGoHostess[i].SetActive(true);
            }
            else
            {
                akGoHostess[i].SetActive(false);
            }
        }
    }
    // ---TRADEFAIR---

    // ---LANGUAGE MANAGEMENT---
    public void changeLanguage()
    {
        this.kLbBtnMerchandising.text = Texts.Exhibition("Merchandise");
        this.kLbBtnContest.text = Texts.Exhibition("Contest");
        this.kLbBtnHostess.text = Texts.Exhibition("Hostesses");
        this.kLbTglQuality1.text = Texts.Exhibition("Inferior quality");
        this.kLbTglQuality2.text = Texts.Exhibition("Medium quality");
        this.kLbTglQuality3.text = Texts.Exhibition("Superior quality");
        this.kLbBtnOrder.text = Texts.Exhibition("Order");

        this.kLbTradefair.text = Texts.Exhibition("Trade fair") + ":";
        this.kLbVisitors.text = Texts.Exhibition("Potential visitors") + ":";
        this.kLbPeriod.text = Texts.Exhibition("Trade fair period") + ":";
        this.kLbQuality.text = Texts.Exhibition("Quality") + ":";
        this.kLbCosts.text = Texts.Exhibition("Costs") + ":";
        this.kLbEffect.text = Texts.Exhibition("Effects") + ":";

        // Content labels are cleared here, so after a language change they stay empty until
        // initializeTradefairPanel or initializeSubPanels fills them again.
        this.kLbTradefairContent.text = string.Empty;
        this.kLbVisitorsContent.text = string.Empty;
        this.kLbPeriodContent.text = string.Empty;
        this.kLbQualityContent.text = string.Empty;
        this.kLbCostsContent.text = string.Empty;
        this.kLbEffectContent.text = string.Empty;
    }
    // ---LANGUAGE MANAGEMENT---

    // ---TRADEFAIR PANEL---
    public void initializeTradefairPanel()
    {
        // The visitor count is this factor times the year, multiplied by a further 1.8 for the USA
        // fair, then rounded to a whole number. For year 1000, Germany gets 40100 and the USA gets
        // 72180 before getMoneyNumber formats the value.
        float fTemp = 40.10025f;

        if (this.m_kActiveTrade.eTradefairCountry == TradefairCountry.USA)
        {
            this.kLbTradefairContent.text = Texts.Exhibition("USA") + " " + Timeline.Instance.Year.ToString();
            this.kLbVisitorsContent.text = Tools.getMoneyNumber((fTemp * Timeline.Instance.Year * 1.8f).ToString("0"), 0, true);
            this.kLbPeriodContent.text = "10.05." + Timeline.Instance.Year.ToString() + " - 24.05." + Timeline.Instance.Year.ToString();
        }
        else
        {
            this.kLbTradefairContent.text = Texts.Exhibition("Germany") + " " + Timeline.Instance.Year.ToString();
            this.kLbVisitorsContent.text = Tools.getMoneyNumber((fTemp * Timeline.Instance.Year).ToString("0"), 0, true);
            this.kLbPeriodContent.text = "10.08." + Timeline.Instance.Year.ToString() + " - 24.08." + Timeline.Instance.Year.ToString();
        }
    }
    // ---TRADEFAIR PANEL---

    // ---SUBPANELS---
    public void initializeSubPanels(int nID)
    {
        // Maps the sub-panel id to the name of the matching Tradefair field, which is read by
        // reflection below.
        this.m_nActiveAdHoc = nID;

        string sVariable = string.Empty;
        switch (this.m_nActiveAdHoc)
        {
            case 1:
                sVariable = "eMerchandise";
                break;
            case 2:
                sVariable = "eContest";
                break;
            case 3:
                sVariable = "eHostess";
                break;
            default:
                break;
        }

        // A nonzero field means the option was already ordered. In that case the toggles are
        // locked and switched off, the order button is disabled, and the cursor moves to the
        // ordered quality so the labels show what was bought. Otherwise the toggles and button are
        // enabled and the last chosen quality is kept.
        if (((int)this.m_kActiveTrade.GetType().GetField(sVariable).GetValue(this.m_kActiveTrade)) != 0)
        {
            // Switch-off is allowed only while the toggles are cleared, because a group that
            // forbids it keeps one toggle on. It is forbidden again right afterwards.
            this.akTglQuality[0].GetComponentInParent<ToggleGroup>().allowSwitchOff = true;
            for (int i = 0; i < this.akTglQuality.Length; i++)
            {
                this.akTglQuality[i].isOn = false;
                this.akTglQuality[i].interactable = false;
            }
            this.kBtnOrder.interactable = false;
            this.akTglQuality[0].GetComponentInParent<ToggleGroup>().allowSwitchOff = false;
            this.m_nActiveQuality = ((int)this.m_kActiveTrade.GetType().GetField(sVariable).GetValue(this.m_kActiveTrade));
        }
        else
        {
            for (int i = 0; i < this.akTglQuality.Length; i++)
            {
                this.akTglQuality[i].interactable = true;
            }
            this.kBtnOrder.interactable = true;
        }

        // Each label reads the table row keyed "panel-quality"; for example, contest at quality 3
        // gives "2-3". The cost column holds a whole number, so ".00" is appended before it is
        // formatted with two decimals.
        this.kLbQualityContent.text = this.getText(nID.ToString() + "-" + this.m_nActiveQuality.ToString());
        this.kLbCostsContent.text = Tools.getMoneyNumber(this.getCosts(nID.ToString() + "-" + this.m_nActiveQuality.ToString()) + ".00", 2, false);
        this.kLbEffectContent.text = string.Empty;
        // The effect label lists reputation and sales when their columns are positive. With both
        // it reads "+ Reputation + Sales", and with neither it stays empty.
        if (int.Parse(this.getReputationBoni(nID.ToString() + "-" + this.m_nActiveQuality.ToString())) > 0)
        {
            this.kLbEffectContent.text += "+ " + Texts.Exhibition("Reputation");
        }
        if (int.Parse(this.getSellsBoni(nID.ToString() + "-" + this.m_nActiveQuality.ToString())) > 0)
        {
            this.kLbEffectContent.text += " + " + Texts.Exhibition("Sales");
        }
    }

    public void deinitializeTradefairPanel()
    {
        // Returns both cursors to their start values and selects the first menu entry.
        this.m_nActiveAdHoc = 0;
        this.m_nActiveQuality = 1;
        this.akTglMenu[0].isOn = true;
    }

    public void deinitializeSubPanel()
    {
        for (int i = 0; i < this.akTglQuality.Length; i++)
        {
            this.akTglQuality[i].interactable = true;
        }
        this.akTglQuality[0].isOn = true;
        this.kBtnOrder.interactable = true;
    }

    public void changeQuality(int nID)
    {
        // Stores the chosen quality and redraws the current sub-panel. If that option was already
        // ordered, initializeSubPanels replaces this choice with the ordered quality.
        this.m_nActiveQuality = nID;

        this.initializeSubPanels(this.m_nActiveAdHoc);
    }
    // ---SUBPANELS---

    // ---ORDER
    public void orderOption()
    {
        // Funds are checked before anything changes, and with too little money only a note is
        // shown. The cost is parsed as a decimal for the account and again as a float for the
        // marketing outgoings of the last balance sheet.
        if (GameData.Instance.CorporateAccount < decimal.Parse(this.getCosts(this.m_nActiveAdHoc.ToString() + "-" + this.m_nActiveQuality.ToString())))
        {
            Tools.findGameObject<GameManager>("GameManager").Hud.showNote(Texts.Exhibition("You don't have enough money to afford this promotion!"));
            return;
        }

        // The chosen quality number is cast directly to TradefairQuality, and the option's props
        // are shown at once.
        switch (this.m_nActiveAdHoc)
        {
            case 1:
                this.m_kActiveTrade.eMerchandise = (TradefairQuality)this.m_nActiveQuality;
                foreach (GameObject merchandise in akGoMerchandising)
                {
                    merchandise.SetActive(true);
                }
                break;
            case 2:
                this.m_kActiveTrade.eContest = (TradefairQuality)this.m_nActiveQuality;
                foreach (GameObject contest in akGoContest)
                {
                    contest.SetActive(true);
                }
                break;
            case 3:
                this.m_kActiveTrade.eHostess = (TradefairQuality)this.m_nActiveQuality;
                foreach (GameObject Hostess in akGoHostess)
                {
                    Hostess.SetActive(true);
                }

                // Ordering hostesses at quality 3 while HomeInventory[1] is set also sets
                // GameData.Instance.BitchPlease.
                if (this.m_nActiveQuality == 3 && GameData.Instance.HomeInventory[1])
                {
                    GameData.Instance.BitchPlease = true;
                }
                break;
            default:
                break;
        }

        // Writes the edited fair back into every GameData entry for the same country that
        // initializeTradefair chose.
        if (Timeline.Instance.Month == 5)
        {
            for (int i = 0; i < GameData.Instance.Tradefair.Count; i++)
            {
                if (GameData.Instance.Tradefair[i].eTradefairCountry == TradefairCountry.USA)
                {
                    GameData.Instance.Tradefair[i] = this.m_kActiveTrade;
                }
            }
        }
        else
        {
            for (int i = 0; i < GameData.Instance.Tradefair.Count; i++)
            {
                if (GameData.Instance.Tradefair[i].eTradefairCountry == TradefairCountry.Germany)
                {
                    GameData.Instance.Tradefair[i] = this.m_kActiveTrade;
                }
            }
        }
        GameData.Instance.CorporateAccount -= decimal.Parse(this.getCosts(this.m_nActiveAdHoc.ToString() + "-" + this.m_nActiveQuality.ToString()));
        GameData.Instance.BalanceSheets.Last().OutgoingsMarketing += float.Parse(this.getCosts(this.m_nActiveAdHoc.ToString() + "-" + this.m_nActiveQuality.ToString()));

        // Redrawing after the purchase locks the toggles, since the option's field is now nonzero.
        this.initializeSubPanels(this.m_nActiveAdHoc);
    }
    // ---ORDER---

    // ---TABLE MANAGEMENT---
    private string getText(string sID)
    {
        string[] sRow = kTradefairParser.row(sID);
        // Text columns follow the language index, so language 0 reads column 1. Reputation, sales
        // and costs sit in columns 6, 7 and 8.
        return sRow[GameData.Instance.Language + 1];
    }
    private string getCosts(string sID)
    {
        string[] sRow = kTradefairParser.row(sID);
        return sRow[8];
    }
    private string getReputationBoni(string sID)
    {
        string[] sRow = kTradefairParser.row(sID);
        return sRow[6];
    }
    private string getSellsBoni(string sID)
    {
        string[] sRow = kTradefairParser.row(sID);
        return sRow[7];
    }
    // ---TABLE MANAGEMENT---
}
