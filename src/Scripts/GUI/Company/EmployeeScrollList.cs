using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// <para>Used for creating the employee scroll list (Company / Finance) </para>
/// </summary>
public class EmployeeScrollList : CreateScrollList
{
    private ListButton m_kHighlightedButton;
    private List<Employee> m_akEmployees = new List<Employee>();

    /// <summary>
	/// <para>Constructor</para>
    /// </summary>
    /// <param name="akEmployees">related employees</param>
    /// <param name="kParentPanel">the parent gameobject to attach the list to</param>
    /// <param name="kLambdaFunction">needed for the list button events. Has to be to a specific function located in the related Class 
    /// which Needs to contain the EmployeeScrollList. 
    /// The parameter which is received shows the current ID of the button</param>
    public EmployeeScrollList(List<Employee> akEmployees, Transform kParentPanel, Action<int> kLambdaFunction) : 
        base("Prefabs/EmployeeListButton", kParentPanel)
    {
        m_akEmployees = akEmployees;
        populateList(kLambdaFunction);
    }

    public EmployeeScrollList(List<Programmer> akEmployees, Transform kParentPanel, Action<int> kLambdaFunction) :
        base("Prefabs/EmployeeListButton", kParentPanel)
    {
        for (int i = 0; i < akEmployees.Count; i++)
        {
            m_akEmployees.Add(akEmployees[i]);
        }

        populateList(kLambdaFunction);
    }

    public EmployeeScrollList(List<GraphicArtist> akEmployees, Transform kParentPanel, Action<int> kLambdaFunction) :
    base("Prefabs/EmployeeListButton", kParentPanel)
    {
        for (int i = 0; i < akEmployees.Count; i++)
        {
            m_akEmployees.Add(akEmployees[i]);
        }

        populateList(kLambdaFunction);
    }

    public EmployeeScrollList(List<SoundDesigner> akEmployees, Transform kParentPanel, Action<int> kLambdaFunction) :
    base("Prefabs/EmployeeListButton", kParentPanel)
    {
        for (int i = 0; i < akEmployees.Count; i++)
        {
            m_akEmployees.Add(akEmployees[i]);
        }

        populateList(kLambdaFunction);
    }

    protected override void populateList(Action<int> kLambdaFunction)
    {
        int i = 0;

        Sprite kDarkStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
        Sprite kLightStripe = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));

        foreach (Employee pEmployee in m_akEmployees)
        {
            GameObject pButton = UnityEngine.Object.Instantiate(m_kListObject);
            pButton.name = pEmployee.Name;

            ListButton pListButton = pButton.GetComponent<ListButton>();
            pListButton.m_kNameLabel.text = pEmployee.Name;

            pListButton.transform.SetParent(m_kParent);
            RectTransform kRectTransform = pButton.GetComponent<RectTransform>();
            kRectTransform.localScale = new Vector3(1f, 1f, 1f);

            if (i % 2 == 0)
            {
                pListButton.m_kImage.sprite = kDarkStripe;
            }
            else
            {
                pListButton.m_kImage.sprite = kLightStripe;
            }

            passLambdaFunction(pListButton, i, kLambdaFunction);

            m_akListObjects.Add(pListButton.gameObject);
            i++;
        }
    }

    private void passLambdaFunction(ListButton kListButton, int nID, Action<int> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => { kLambdaFunction(nID); });
        kListButton.m_kButton.onClick.AddListener(() => { highlightRow(nID); });
    }

    public override void highlightRow(int nId)
    {
        if (nId >= m_akListObjects.Count || nId < 0)
        {
            return;
        }

        if (m_kHighlightedButton != null)
        {
            Sprite eImg = m_nHighlightedButtonId % 2 == 0 ?
                (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite)) :
                (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));

            m_kHighlightedButton.m_kImage.sprite = eImg;
        }

        Sprite eHGplanetName;
        if (nId % 2 == 0)
        {
            eHGplanetName = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
        }
        else
        {
            eHGplanetName = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
        }

        ListButton kButton = m_akListObjects[nId].GetComponent<ListButton>();
        kButton.m_kImage.sprite = eHGplanetName;

        m_kHighlightedButton = kButton;
        m_nHighlightedButtonId = nId;
    }

    /// <summary>
    /// <para>Returns the current amount of employees</para>
    /// </summary>
    public int count()
    {
        return m_akListObjects.Count;
    }
}
