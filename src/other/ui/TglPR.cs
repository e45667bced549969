/*
 * Makes panels act like tabs: all start hidden, and clicking this toggle hides the other panels
 * and shows its own.
 */
using UnityEngine;

public class TglPR : MonoBehaviour {

    public GameObject goOwn;
    public GameObject[] goOther;


	// Use this for initialization
    public void Awake()
    {
        for (int i = 0; i < goOther.Length; i++)
            goOther[i].SetActive(false);

        goOwn.SetActive(false);
    }

    public void onClickTgl()
    {
        for (int i = 0; i < goOther.Length; i++)
            goOther[i].SetActive(false);

        goOwn.SetActive(true);
    }

}
