using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// <para>Used for the list of credits and investments at the bank.</para>
/// <para>Doesn't support Highlighted parameters</para>
/// </summary>
public class FinancialScrollList : CreateScrollList
{
    public FinancialScrollList(List<FinancialItem> asFinancial, Transform kParent, Action<string> kLambdaFunction) :
        base("Prefabs/FinancialPanelEntry", kParent)
    {
        populateList(asFinancial, kLambdaFunction);
    }

    protected void populateList(List<FinancialItem> asFinancial, Action<string> kLambdaFunction)
    {
        int i = 0;

        Sprite kDarkStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
        Sprite kLightStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
        
        foreach (FinancialItem sFinancial in asFinancial)
        {
            if (sFinancial.Type == FinancialType.Credit || sFinancial.Type == FinancialType.Investment)
            {
                GameObject pButton = UnityEngine.Object.Instantiate(m_kListObject);
                pButton.name = sFinancial.Name;

                FinancialListButton pListButton = pButton.GetComponent<FinancialListButton>();
                pListButton.m_kName.text = sFinancial.Name;
                pListButton.m_kValue.text = Tools.getMoneyNumber(sFinancial.Value.ToString("0.00"), 2);
                string s = string.Empty;

                if (sFinancial.Runtime == 1)
                {
                    s = Texts.Bank("Year");
                }
                else
                {
                    s = Texts.Bank("Years");
                }
                pListButton.m_kPeriod.text = sFinancial.Runtime + " " + s;
                pListButton.m_kRent.text = "% " + Tools.getMoneyNumber(sFinancial.Rent.ToString("0.00"), 2, true);
                pListButton.m_kPayback.text = sFinancial.StartDate.SaveData.AddYears(sFinancial.Runtime).AddMonths(1).Day.ToString("00") + "."
                    + sFinancial.StartDate.SaveData.AddYears(sFinancial.Runtime).AddMonths(1).Month.ToString("00") + "."
                    + sFinancial.StartDate.SaveData.AddYears(sFinancial.Runtime).AddMonths(1).Year.ToString();

                if (sFinancial.Type == FinancialType.Credit)
                {
                    pListButton.m_kPaid.text = Tools.getMoneyNumber(((12 * sFinancial.Runtime - (Timeline.Instance.Year - sFinancial.StartDate.SaveData.Year) * 12
                        - Timeline.Instance.Month + sFinancial.StartDate.SaveData.Month) * (sFinancial.Value + 
                        sFinancial.Value * sFinancial.Rent / 100f * sFinancial.Runtime) / (12f * sFinancial.Runtime)).ToString("0.00"), 2);

                    pListButton.m_kButton.GetComponentInChildren<Text>().text = Texts.Bank("Repay");
                }
                else
                {
                    float f = sFinancial.Value + sFinancial.Value * sFinancial.Rent / 100f * sFinancial.Runtime;
                    pListButton.m_kPaid.text = Tools.getMoneyNumber(f.ToString("0.00"), 2);

                    pListButton.m_kButton.GetComponentInChildren<Text>().text = Texts.Bank("Withdraw");
                    pListButton.m_kButton.gameObject.SetActive(false);
                }

                pListButton.transform.SetParent(m_kParent);
                RectTransform kRectTransform = pButton.GetComponent<RectTransform>();
                kRectTransform.localScale = new Vector3(1f, 1f, 1f);
                pListButton.m_kImage.sprite = null;

                if (i % 2 == 0)
                {
                    pListButton.m_kImage.sprite = kDarkStripe;
                }
                else
                {
                    pListButton.m_kImage.sprite = kLightStripe;
                }

                passLambdaFunction(pListButton, sFinancial.Name, kLambdaFunction);

                m_akListObjects.Add(pListButton.gameObject);
                i++;
            }
        }
    }

    public override void add(Action<string> kLambdaFunction, params string[] asFeatures)
    {
        
    }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures)
    {
        
    }

    public void add(Action<string> kLambdaFunction, List<string[]> asFinancial, bool bAvailableData = false)
    {
        int i = 0;

        Sprite kDarkStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
        Sprite kLightStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));

        foreach (string[] sFinancial in asFinancial)
        {
            if (sFinancial[0] == "cr" || sFinancial[0] == "in")
            {
                GameObject pButton = UnityEngine.Object.Instantiate(m_kListObject);
                pButton.name = sFinancial[1];

                FinancialListButton pListButton = pButton.GetComponent<FinancialListButton>();

                int j = int.Parse(sFinancial[5].Split('.')[0]) + int.Parse(sFinancial[3]);
                int k = int.Parse(sFinancial[5].Split('.')[1]) + 1;
                int l = int.Parse(sFinancial[5].Split('.')[2]);
                if (k > 12)
                {
                    k = k - 12;
                    j++;
                }

                DateTime pPayback = new DateTime(j, k, Math.Min(l, DateTime.DaysInMonth(j, k)));
                string s = string.Empty;

                if (sFinancial[3] == "1")
                {
                    s = Texts.Bank("Year");
                }
                else
                {
                    s = Texts.Bank("Years");
                }

                pListButton.m_kName.text = sFinancial[1];
                pListButton.m_kValue.text = Tools.getMoneyNumber(float.Parse(sFinancial[2]).ToString("0.00"));
                pListButton.m_kPeriod.text = sFinancial[3] + " " + s;
                pListButton.m_kRent.text = "% " + sFinancial[4] + ",00";
                pListButton.m_kPayback.text = pPayback.Day.ToString("00") + "." + pPayback.Month.ToString("00") + "." + pPayback.Year.ToString();

                if (sFinancial[0] == "cr")
                {
                    pListButton.m_kPaid.text = Tools.getMoneyNumber(((Tools.getMonths((int)pPayback.Subtract(
                        Timeline.Instance.Time).TotalDays)[0] + 1f) * (float.Parse(sFinancial[2]) +
                        float.Parse(sFinancial[2]) * float.Parse(sFinancial[4]) / 100f * float.Parse(sFinancial[3])) / (12f * float.Parse(sFinancial[3]))).ToString("0.00"));

                    pListButton.m_kButton.GetComponentInChildren<Text>().text = Texts.Bank("Repay");
                }
                else
                {
                    float f = float.Parse(sFinancial[2]) + float.Parse(sFinancial[2]) * float.Parse(sFinancial[4]) / 100f * float.Parse(sFinancial[3]);
                    pListButton.m_kPaid.text = Tools.getMoneyNumber(f.ToString("0.00"));

                    pListButton.m_kButton.GetComponentInChildren<Text>().text = Texts.Bank("Withdraw");
                }

                pListButton.transform.SetParent(m_kParent);
                RectTransform kRectTransform = pButton.GetComponent<RectTransform>();
                kRectTransform.localScale = new Vector3(1f, 1f, 1f);
                pListButton.m_kImage.sprite = null;

                if (i % 2 == 0)
                {
                    pListButton.m_kImage.sprite = kDarkStripe;
                }
                else
                {
                    pListButton.m_kImage.sprite = kLightStripe;
                }

                passLambdaFunction(pListButton, sFinancial[1], kLambdaFunction);

                m_akListObjects.Add(pListButton.gameObject);
                i++;
            }
        }
    }

    public void changeBackground(string sFeature, Sprite kSprite, bool bSetItBack = false)
    {
        foreach (GameObject pButtonGameObject in m_akListObjects)
        {
            FinancialListButton pButton = pButtonGameObject.GetComponent<FinancialListButton>();
            if (pButton.m_kName.text == sFeature)
            {
                if (bSetItBack)
                {
                    pButton.m_kImage.overrideSprite = null;
                    break;
                }

                pButton.m_kImage.overrideSprite = kSprite;
            }
        }
    }

    public void setActive(List<string> asNames)
    {
        
    }

    private void passLambdaFunction(FinancialListButton kListButton, string sFeature, Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(sFeature); });
    }

    public override void highlightRow(int nId)
    {
        // doesn't support highlighted toggle states
    }
}
