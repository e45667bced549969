/*
 * Runs the home scene's pool. Every frame it swaps the pool between water and gold, and enables or
 * disables its button, depending on whether the corporate account holds at least 10,000,000.
 * Clicking the pool plays the selected character's jump animation once, unlocks the gold Steam
 * achievement, and starts a coroutine that hides the character when the animation ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HomeGUIHelper : MonoBehaviour
{
    // ---VARIABLES---
    public GameObject[] akPlayer;
    public GameObject kWater;
    public GameObject kGold;

    public Button kBtnPool;

    private bool m_bJumped;
    // ---VARIABLES---

    // ---UPDATE MANAGEMENT---
    public void Update()
    {
        // With exactly 10,000,000 the gold pool and button are already on; with 9,999,999 the
        // water shows and the button is disabled.
        if (GameData.Instance.CorporateAccount >= 10000000)
        {
            kGold.SetActive(true);
            kWater.SetActive(false);
            kBtnPool.interactable = true;
        }
        else
        {
            kGold.SetActive(false);
            kWater.SetActive(true);
            kBtnPool.interactable = false;
        }
    }
    // ---UPDATE MANAGEMENT---

    // ---INITIALIZATION MANAGEMENT---
    public void checkFurniture()
    {
        // FindObjectsOfTypeAll also returns inactive objects, so hidden furniture is checked too.
        CheckFurniture[] akCheckFurniture = Resources.FindObjectsOfTypeAll<CheckFurniture>();

        foreach (CheckFurniture check in akCheckFurniture)
        {
            check.Check();
        }
    }
    // ---INITIALIZATION MANAGEMENT---

    // ---LANGUAGE MANAGEMENT---
    public void changeLanguage()
    {
    }

    // ---GUI MANAGEMENT---
    public void onPool()
    {
        // Any exception inside is discarded, and the click then has no further effect.
        try
        {
            // m_bJumped is never reset here, so the jump can run only once for each lifetime of
            // this helper.
            if (!akPlayer[GameData.Instance.Character].GetComponent<Animation>().IsPlaying("Take 001") && m_bJumped == false)
            {
                m_bJumped = true;

                akPlayer[GameData.Instance.Character].SetActive(true);
                akPlayer[GameData.Instance.Character].GetComponent<Animation>().Play();

                StartCoroutine(poolAnimation());

                // Steam Achievement
                Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_GOLD");
            }
        }
        catch { }
    }

    private IEnumerator poolAnimation()
    {
        // Polls every half second, so the character may stay visible for up to 0.5 seconds after
        // the animation ends.
        while (akPlayer[GameData.Instance.Character].GetComponent<Animation>().IsPlaying("Take 001"))
        {
            yield return new WaitForSeconds(0.5f);
        }
        akPlayer[GameData.Instance.Character].SetActive(false);
        yield return null;
    }
    // ---GUI MANAGEMENT---
}
