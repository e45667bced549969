using UnityEngine;
using UnityEngine.UI;

public class CheckFurniture : MonoBehaviour
{
    public int nID;
    public int nCheckFor;
    public GameObject[] akPres;
    public Image kMain;
    public Image kSpecial;

    public bool bNextActive = false;
    public bool bCheckForSpecial = false;

    public void Check()
    {
        if (!bNextActive)
        {
            gameObject.SetActive(GameData.Instance.HomeInventory[nID - 1]);

            if (GameData.Instance.HomeInventory[nID - 1])
            {
                foreach (GameObject pPreGameObject in akPres)
                {
                    pPreGameObject.SetActive(false);
                    pPreGameObject.GetComponent<CheckFurniture>().bNextActive = true;
                }
            }
        }

        if (bCheckForSpecial)
        {
            if (!GameData.Instance.HomeInventory[nCheckFor])
            {
                kMain.enabled = false;
                kSpecial.enabled = true;
            }
            else
            {
                kMain.enabled = true;
                kSpecial.enabled = false;
            }
        }
    }
}
