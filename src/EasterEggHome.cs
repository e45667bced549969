/*
 * Sets up a hidden couch scene and plays it once on a button press. Start shows a male or female
 * figure and enables the button only when GameData.Instance.BitchPlease is set, and shows or hides
 * four other objects from their GameData flags. The button starts couchAnimation, which plays the
 * figure's "Action" clip, hides the figure, and plays the couch clip. It then shows the map and
 * sets a Steam achievement. bIsPlaying blocks a second run while one is under way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EasterEggHome : MonoBehaviour
{
    public GameObject kMarco;
    public GameObject kMicha;
    public GameObject kSeb1;
    public GameObject kSeb2;
    public GameObject kGoMale;
    public GameObject kGoFemale;
    public GameObject kGoCouch;
    public Button kBtn;

    private bool bIsPlaying;
	
	public void Start()
	{
        kGoFemale.SetActive(false);
        kGoMale.SetActive(false);
        kBtn.interactable = false;
        // Without the flag, both figures stay hidden and the button stays disabled, so the
        // coroutine only runs its body when the flag is set.
        if (GameData.Instance.BitchPlease)
        {
            // Any Character value other than Gender.Male gets the female figure.
            if (GameData.Instance.Character != (int)Gender.Male)
	        {
                kGoFemale.SetActive(true);
	        }
            else
	        {
                kGoMale.SetActive(true);
	        }
            kBtn.interactable = true;
        }
        kMarco.gameObject.SetActive(GameData.Instance.Marco);
        kMicha.gameObject.SetActive(GameData.Instance.Micha);
        kSeb1.gameObject.SetActive(GameData.Instance.Seb1);
        kSeb2.gameObject.SetActive(GameData.Instance.Seb2);

        bIsPlaying = false;
	}
	
	
	/// <summary>
	/// Clicks are ignored while bIsPlaying is true, so overlapping coroutines cannot start from
	/// here.
	/// </summary>
	public void onBtnCouch()
	{
        if (!bIsPlaying)
            StartCoroutine(couchAnimation());
	}

    /// <summary>
    /// The figure clip is polled every 0.5 s, so the figure can stay visible up to half a second
    /// after its clip ends. The couch clip is polled every 0.05 s before the map is shown.
    /// </summary>
    private IEnumerator couchAnimation()
    {
        if (GameData.Instance.BitchPlease)
        {
            bIsPlaying = true;
            Tools.findGameObject<GameManager>("GameManager").Sound.playSfx("190b");

            if (GameData.Instance.Character != (int)Gender.Male)
            {
                kGoFemale.GetComponent<Animation>().Play("Action");
                while (kGoFemale.GetComponent<Animation>().IsPlaying("Action"))
                yield return new WaitForSeconds(0.5f);
                kGoFemale.SetActive(false);
            }
            else
            {
                kGoMale.GetComponent<Animation>().Play("Action");
                while (kGoMale.GetComponent<Animation>().IsPlaying("Action"))
                yield return new WaitForSeconds(0.5f);
                kGoMale.SetActive(false);
            }
            kGoCouch.GetComponent<Animation>().Play("Couch");
            while (kGoCouch.GetComponent<Animation>().IsPlaying("Couch"))
            yield return new WaitForSeconds(0.05f);

            Tools.findGameObject<Map>("Map").visible(true, false);
            Tools.findGameObject<GameManager>("GameManager").SET_STEAM_ACHIEVEMENT("STEAM_ACHIEVEMENT_COUCH");
        }
        // Reset on both paths, so the button works again even when the flag was not set.
        bIsPlaying = false;

        yield return null;
    }
}
