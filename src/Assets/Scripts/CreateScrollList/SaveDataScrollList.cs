/*
 * Builds a list of save-file rows sorted newest key first and wires each row's button to the given
 * callback. The constructor hands the row prefab path to the base class. populateList then sorts
 * the paths by a key taken from each file name, builds one row per path from GameManager save
 * info, and stores it in m_akListObjects, which setActive later walks to highlight a row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SaveDataScrollList : CreateScrollList
{
    public SaveDataScrollList(List<string> asPaths, bool bMission, Action<string> kAction, Transform kParent)
        : base("Prefabs/GoSaveEntry", kParent)
    {
        populateList(asPaths, bMission, kAction);
    }

    private void populateList(List<string> asPaths, bool bMission, Action<string> kAction)
    {
        GameManager kGameManager = Tools.findGameObject<GameManager>("GameManager");

        int nOddEven = 0;

        List<string> dateSorter = new List<string>();

        for (int i = 0; i < asPaths.Count; i++)
        {
            try
            {
                // The part after the last '_' and before the first '.' must split on '-' into at
                // least six fields; fewer throws, and the catch drops that path from the list.
                string fileName = asPaths[i].Split('_')[asPaths[i].Split('_').Length - 1];
                fileName = fileName.Split('.')[0];
                string[] asFileParts = fileName.Split('-');

                // Fields p0..p5 become the key "p5.p4.p3.p0.p1.p2+i"; the index after '+' maps the
                // key back to its path and keeps equal keys distinct.
                string sDate = asFileParts[5] + "." + asFileParts[4] + "." + asFileParts[3] + "." + asFileParts[0] + "." + asFileParts[1] + "." + asFileParts[2] + "+" + i.ToString();

                dateSorter.Add(sDate);
            }
            catch { }
        }

        dateSorter.Sort();
        List<string> sortedList = new List<string>();

        for (int i = dateSorter.Count - 1; i >= 0; i--)
        {
            sortedList.Add(asPaths[int.Parse(dateSorter[i].Split('+')[1])]);
        }

        // Clear empties the caller's own list; the reassignment only repoints this parameter at
        // the sorted copy.
        asPaths.Clear();
        asPaths = new List<string>(sortedList);

        foreach (string sPath in asPaths)
        {
            try
            {
                GameObject kListEntry = GameObject.Instantiate(m_kListObject);

                kListEntry.name = sPath;

                SaveEntry kEntry = kListEntry.GetComponent<SaveEntry>();
                string[] asEntryValues = new string[5];

                if (bMission)
                {
                    asEntryValues = kGameManager.getSaveMissionInfo(sPath);
                }
                else
                {
                    asEntryValues = kGameManager.getSaveGameInfo(sPath);
                }

                kEntry.kImgSceneView.sprite = null;
                // The info array is read at indices 0 to 4, and index 1 also names the preview
                // sprite; a shorter array throws and the catch skips the row.
                kEntry.kImgSceneView.sprite = Resources.Load<Sprite>("Textures/SaveScreens/" + asEntryValues[1].ToString());
                kEntry.kLbSavegameName.text = asEntryValues[0];
                kEntry.kLbSceneName.text = asEntryValues[1] + " - " + asEntryValues[4];
                kEntry.kLbAccountBalance.text = asEntryValues[2];
                string[] d = asEntryValues[3].Split('.')[0].Split('-');
                // The part of the stamp before '.' splits on '-' into six fields, shown as
                // "f0:f1:f2 - f3.f4.f5".
                kEntry.kLbSaveDate.text = d[0] + ":" + d[1] + ":" + d[2] + " - " + d[3] + "." + d[4] + "." + d[5];

                kEntry.transform.SetParent(m_kParent);

                RectTransform rectTransform = kListEntry.GetComponent<RectTransform>();
                // SetParent keeps the world position by default, so scale and z are reset here as
                // local values.
                rectTransform.localScale = new Vector3(1, 1, 1);
                rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, rectTransform.localPosition.y, 0);

                kEntry.kImgBackground.gameObject.SetActive(true);
                kEntry.kImgBackground.sprite = null;

                if (nOddEven % 2 == 0)
                {
                    kEntry.kImgBackground.sprite = kDarkBackground;
                }
                else
                {
                    kEntry.kImgBackground.sprite = kLightBackground;
                }

                // The listener reads the row's name when clicked, and that name holds the path set
                // above.
                kEntry.kBtn.onClick.AddListener(() => { kAction(kListEntry.name); });

                m_akListObjects.Add(kEntry.gameObject);

                nOddEven++;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Clears every row's override sprite, then highlights each row whose object name equals sPath.
    /// </summary>
    public void setActive(string sPath)
    {
        foreach (GameObject kButton in m_akListObjects)
        {
            SaveEntry kEntry = kButton.GetComponent<SaveEntry>();
            kEntry.kImgBackground.overrideSprite = null;
            if (kEntry.name.ToString() == sPath)
            {
                kEntry.kImgBackground.overrideSprite = kHighlight;
            }
        }
    }

    #region Background Sprites
    /// <summary>
    /// Field initializers run before the constructor body, so these sprites are already loaded when
    /// populateList uses them.
    /// </summary>
    Sprite kLightBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_light", typeof(Sprite));
    Sprite kArchivedBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_archive", typeof(Sprite));
    Sprite kDarkBackground = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_dark", typeof(Sprite));
    Sprite kHighlight = (Sprite)Resources.Load("Textures/DeveloperOffice/developer_menu_stripe_highlighted", typeof(Sprite));
    #endregion
}
