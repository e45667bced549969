/*
 * Shows the given engines as striped, clickable rows with name, price, license and an actuality
 * percentage, and highlights one row by engine name. Each click passes the engine name to the
 * callback, and setActive later uses that same name to find the row through its engine label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class LawEngineScrollList : CreateScrollList
{
    private Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    private Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    private Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    private Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));

    public LawEngineScrollList(List<Engine> asEngines, Transform kParent, System.Action<string> kLambdaFunction) : base("Prefabs/LawEngineListButton", kParent)
    {
        populateList(asEngines, kLambdaFunction);
    }

    protected void populateList(List<Engine> asEngines, System.Action<string> kLambdaFunction)
    {
        int nCount = 0;
        // Looked up once per populate call; its available-technology count is the denominator for
        // every row's actuality.
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        foreach (Engine kEngine in asEngines)
        {
            GameObject kListEntry;
            LawEngineListButton kLawEngineListButton;
            RectTransform l_tRectTransform;
            float fActuality;

            kListEntry = GameObject.Instantiate(m_kListObject);
            kListEntry.name = kEngine.Name;
            kLawEngineListButton = kListEntry.GetComponent<LawEngineListButton>();
            kLawEngineListButton.m_kEngine.text = kEngine.Name;
            kLawEngineListButton.m_kPrice.text = Tools.getMoneyNumber(kEngine.Price.ToString("0.00"), 2, false);
            // License text comes from the Misc text table at key 55 plus the license enum value,
            // so value 2 reads key "57".
            kLawEngineListButton.m_kLicense.text = Texts.Misc((55 + (int)kEngine.License).ToString());

            // Share of all available technologies the engine contains, in percent: 3 of 12 gives
            // 25. The next line caps it at 100 for an engine that lists more technologies than are
            // currently available.
            fActuality = Convert.ToSingle(kEngine.Technologies.Count) / Convert.ToSingle(kGameManager.Technology.getAllAvailableTechnology().Count) * 100f;
            fActuality = fActuality > 100f ? 100f : fActuality;
            kLawEngineListButton.m_kActuality.text = "% " + Tools.getMoneyNumber(fActuality.ToString("0.00"), 2, true);

            kLawEngineListButton.transform.SetParent(m_kParent);
            l_tRectTransform = kListEntry.GetComponent<RectTransform>();
            l_tRectTransform.localScale = new Vector3(1f, 1f, 1f);
            kLawEngineListButton.m_kImage.sprite = null;
            // nCount counts the engines already processed, so the stripes alternate starting with
            // dark.
            if (nCount % 2 == 0)
            {
                kLawEngineListButton.m_kImage.sprite = kDarkBackground;
            }
            else
                kLawEngineListButton.m_kImage.sprite = kLightBackground;

            passLambdaFunction(kLawEngineListButton, kEngine.Name, kLambdaFunction);
            m_akListObjects.Add(kLawEngineListButton.gameObject);
            nCount++;
        }
    }

    /// <summary>
    /// Clears all highlight overrides, then puts the highlight stripe on rows whose engine label
    /// equals sName.
    /// </summary>
    public void setActive(string sName)
    {
        foreach (GameObject kIterator in m_akListObjects)
        {
            LawEngineListButton kListButton = kIterator.GetComponent<LawEngineListButton>();
            kListButton.m_kImage.overrideSprite = null;
            if (kListButton.m_kEngine.text == sName)
            {
                kListButton.m_kImage.overrideSprite = kHighlight;
            }
        }
    }

    /// <summary>
    /// Wraps the callback so the click reports this row's name; sName is a parameter, so each row
    /// keeps its own value.
    /// </summary>
    private void passLambdaFunction(LawEngineListButton kListButton, string sName, System.Action<string> kLambdaFunction)
    {
        kListButton.m_kButton.onClick.AddListener(() => {
            kLambdaFunction(sName);
        });
    }
}
