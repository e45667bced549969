/*
 * Builds and keeps a UI list of feature names, one instantiated IncludeFeaturesListText prefab row
 * per name under the parent transform. Rows are tracked in m_akListObjects, so remove and entries
 * work from that list rather than from the child hierarchy. The constructor creates a single row,
 * add appends more, remove destroys matching rows and entries reads the labels back in insertion
 * order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class IncludeFeaturesScrollList : CreateScrollList
{
    public IncludeFeaturesScrollList(string sFeature, Transform kParent) : base("Prefabs/IncludeFeaturesListText", kParent)
    {
        // Set before populateList runs, because the new row is parented to m_kParent.
        m_kParent = kParent;
        populateList(sFeature);
    }

    protected void populateList(string sFeature)
    {
        GameObject kListEntry;
        IncludeFeatureListText kIncludeFeatureListText;
        RectTransform l_tRectTransform;

        kListEntry = GameObject.Instantiate(m_kListObject);
        kIncludeFeatureListText = kListEntry.GetComponent<IncludeFeatureListText>();
        kIncludeFeatureListText.m_kLabel.text = sFeature;
        kIncludeFeatureListText.transform.SetParent(m_kParent);
        l_tRectTransform = kListEntry.GetComponent<RectTransform>();
        // SetParent keeps world scale by default, which can change the local scale; forcing 1,1,1
        // makes the row keep the prefab's own size.
        l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
        m_akListObjects.Add(kIncludeFeatureListText.gameObject);
    }

    public override void add(params string[] asFeatures)
    {
        int nCount;

        for (nCount = 0; nCount < asFeatures.Length; nCount++)
        {
            GameObject kListEntry;
            IncludeFeatureListText kIncludeFeatureListText;
            RectTransform l_tRectTransform;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kIncludeFeatureListText = kListEntry.GetComponent<IncludeFeatureListText>();
            kIncludeFeatureListText.m_kLabel.text = asFeatures[nCount];
            kIncludeFeatureListText.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            m_akListObjects.Add(kIncludeFeatureListText.gameObject);
        }
    }

    public override void add(List<string> asFeatures)
    {
        int nCount;

        for (nCount = 0; nCount < asFeatures.Count; nCount++)
        {
            // Each string goes through the params overload as a one-element array.
            add(asFeatures[nCount]);
        }
    }

    public override void remove(params string[] asFeature)
    {
        int nCount, nError;

        for (nCount = 0; nCount < asFeature.Length; nCount++)
        {
            for (nError = 0; nError < m_akListObjects.Count; nError++)
            {
                IncludeFeatureListText kIncludeFeatureListText = m_akListObjects[nError].GetComponent<IncludeFeatureListText>();
                // Matches by label text, and the break removes only the first matching row per
                // requested name, so two rows labelled A need A passed twice; names with no row
                // are ignored.
                if (kIncludeFeatureListText.m_kLabel.text == asFeature[nCount])
                {
                    GameObject kToDelete = m_akListObjects[nError];
                    m_akListObjects.RemoveAt(nError);
                    GameObject.Destroy(kToDelete);
                    break;
                }
            }
        }
    }

    public List<string> entries()
    {
        List<string> sRv = new List<string>();
        for(int i = 0; i < m_akListObjects.Count; i++)
        {
            sRv.Add(m_akListObjects[i].GetComponent<IncludeFeatureListText>().m_kLabel.text);
        }
        return sRv;
    }
}
