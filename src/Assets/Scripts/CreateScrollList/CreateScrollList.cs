using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// <para>Base of the scroll lists: loads the prefab of a row and keeps the rows under the parent.</para>
/// <para>Not a MonoBehaviour: a list is created with new and its owner tests it against null.</para>
/// </summary>
public class CreateScrollList
{
    protected GameObject m_kListObject;                                         // prefab of a row
    protected Transform m_kParent;                                              // the rows are attached to it
    protected List<GameObject> m_akListObjects = new List<GameObject>();        // the rows, in list order
    protected int m_nHighlightedButtonId = -1;                                  // highlighted row, -1: none

    /// <summary>
    /// <para>Constructor</para>
    /// </summary>
    /// <param name="sPrefabPath">Resources path of the row prefab</param>
    /// <param name="kParent">the parent to attach the rows to</param>
    public CreateScrollList(string sPrefabPath, Transform kParent)
    {
        m_kListObject = (GameObject)Resources.Load(sPrefabPath, typeof(GameObject));
        m_kParent = kParent;
    }

    protected static UnityEngine.Object Instantiate(UnityEngine.Object kOriginal)
    {
        return UnityEngine.Object.Instantiate(kOriginal);
    }

    // the data of a list belongs to the subclass: it fills the list itself
    protected virtual void populateList(Action<int> kLambdaFunction)
    {
    }

    protected virtual void populateList(Action<Product> kLambdaFunction)
    {
    }

    /// <summary>
    /// <para>Destroys all rows; the list can be filled again</para>
    /// </summary>
    public virtual void clear()
    {
        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            UnityEngine.Object.Destroy(m_akListObjects[i]);
        }

        m_akListObjects.Clear();
        m_nHighlightedButtonId = -1;
    }

    /// <summary>
    /// <para>Marks the row nId as the chosen one: its button can't be pressed again, the others can</para>
    /// </summary>
    public virtual void highlightRow(int nId)
    {
        if (nId < 0 || nId >= m_akListObjects.Count)
        {
            return;
        }

        for (int i = 0; i < m_akListObjects.Count; i++)
        {
            Button kButton = rowButton(m_akListObjects[i]);

            if (kButton != null)
            {
                kButton.interactable = i != nId;
            }
        }

        m_nHighlightedButtonId = nId;
    }

    /// <summary>
    /// <para>Adds a row for each string: named and labelled after it; its button passes it to kLambdaFunction</para>
    /// </summary>
    public virtual void add(Action<string> kLambdaFunction, params string[] asFeatures)
    {
        for (int i = 0; i < asFeatures.Length; i++)
        {
            string sFeature = asFeatures[i];
            GameObject kEntry = (GameObject)Instantiate(m_kListObject);
            kEntry.name = sFeature;

            Text kLabel = rowLabel(kEntry);

            if (kLabel != null)
            {
                kLabel.text = sFeature;
            }

            kEntry.transform.SetParent(m_kParent);
            kEntry.transform.localScale = new Vector3(1f, 1f, 1f);

            Button kButton = rowButton(kEntry);

            if (kButton != null && kLambdaFunction != null)
            {
                kButton.onClick.AddListener(() => { kLambdaFunction(sFeature); });
            }

            m_akListObjects.Add(kEntry);
        }
    }

    public virtual void add(Action<string> kLambdaFunction, List<string> asFeatures)
    {
        add(kLambdaFunction, asFeatures.ToArray());
    }

    public virtual void add(params string[] asFeatures)
    {
        add(null, asFeatures);
    }

    public virtual void add(List<string> asFeatures)
    {
        add(asFeatures.ToArray());
    }

    /// <summary>
    /// <para>Destroys the rows named after the given strings</para>
    /// </summary>
    public virtual void remove(params string[] asFeatures)
    {
        for (int i = m_akListObjects.Count - 1; i >= 0; i--)
        {
            if (Array.IndexOf(asFeatures, m_akListObjects[i].name) < 0)
            {
                continue;
            }

            UnityEngine.Object.Destroy(m_akListObjects[i]);
            m_akListObjects.RemoveAt(i);

            if (i == m_nHighlightedButtonId)
            {
                m_nHighlightedButtonId = -1;
            }
            else if (i < m_nHighlightedButtonId)
            {
                m_nHighlightedButtonId--;
            }
        }
    }

    // the button of a row: the one of its ListButton, else the first in the row
    private static Button rowButton(GameObject kEntry)
    {
        ListButton kListButton = kEntry.GetComponent<ListButton>();

        if (kListButton != null && kListButton.m_kButton != null)
        {
            return kListButton.m_kButton;
        }

        return kEntry.GetComponentInChildren<Button>(true);
    }

    // the label of a row: the name label of its ListButton, else the first text in the row
    private static Text rowLabel(GameObject kEntry)
    {
        ListButton kListButton = kEntry.GetComponent<ListButton>();

        if (kListButton != null && kListButton.m_kNameLabel != null)
        {
            return kListButton.m_kNameLabel;
        }

        return kEntry.GetComponentInChildren<Text>(true);
    }
}
