using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// <para>Used for engine- and pc-requirements. Only contains toggles. Use ListButtonScrollList if you need button.</para>
/// <para>Doesn't support Highlighted parameters</para>
/// </summary>
public class FeaturesScrollList : CreateScrollList
{
    public FeaturesScrollList(List<string> asFeatures, Transform kParent, Action<string> kLambdaFunction) :
        base("Prefabs/FeaturesListToggle", kParent)
    {
        populateList(asFeatures, kLambdaFunction);
    }

    protected void populateList(List<string> asFeatures, Action<string> kLambdaFunction)
    {
        foreach (string sFeature in asFeatures)
        {
            GameObject pButton = UnityEngine.Object.Instantiate(m_kListObject);

            FeaturesListButton pListButton = pButton.GetComponent<FeaturesListButton>();            
            pListButton.m_kNameLabel.text = sFeature;

            pListButton.transform.SetParent(m_kParent);
            RectTransform kRectTransform = pButton.GetComponent<RectTransform>();
            kRectTransform.localScale = new Vector3(1f, 1f, 1f);

            passLambdaFunction(pListButton, sFeature, kLambdaFunction);

            m_akListObjects.Add(pListButton.gameObject);
        }
    }

    public override void add(Action<string> kLambdaFunction, params string[] asFeatures)
    {
        for(int i = 0; i < asFeatures.Length; i++)
        { 
            GameObject pButton = UnityEngine.Object.Instantiate(m_kListObject);

            FeaturesListButton pListButton = pButton.GetComponent<FeaturesListButton>();
            pListButton.m_kNameLabel.text = asFeatures[i];

            pListButton.transform.SetParent(m_kParent);
            RectTransform kRectTransform = pButton.GetComponent<RectTransform>();
            kRectTransform.localScale = new Vector3(1f, 1f, 1f);

            passLambdaFunction(pListButton, asFeatures[i], kLambdaFunction);

            m_akListObjects.Add(pListButton.gameObject);
        }
    }

    public override void add(Action<string> kLambdaFunction, List<string> asFeatures)
    {
        for (int i = 0; i < asFeatures.Count; i++)
        {
            add(kLambdaFunction, asFeatures[i]);
        }
    }

    public void setActive(List<string> asNames)
    {
        for (int i = 0; i < asNames.Count; i++)
        {
            for (int j = 0; j < m_akListObjects.Count; j++)
            {
                FeaturesListButton pButton = m_akListObjects[j].GetComponent<FeaturesListButton>();

                if (pButton.m_kNameLabel.text == asNames[i])
                {
                    m_akListObjects[j].GetComponent<Toggle>().isOn = true;
                    break;
                }
            }
        }
    }

    private void passLambdaFunction(FeaturesListButton kListButton, string sFeature, Action<string> kLambdaFunction) 
    {
        kListButton.m_kButton.onValueChanged.AddListener((bool arg) => { kLambdaFunction(sFeature); });         
    }

    public override void highlightRow(int nId)
    {
        // doesn't support highlighted toggle states
    }
}
