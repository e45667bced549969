/*
 * Shows a locked or bought overlay on a house object, depending on which entries of GameData's
 * HomeInventory are owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectStatus : MonoBehaviour {

	public int nID;
	public int nPreID;

	public Image kImgLocked;
	public Image kImgBought;

	public void Check () {
		kImgLocked.gameObject.SetActive(false);
		kImgBought.gameObject.SetActive(false);

		// IDs are 1-based and 0 means none, so nPreID 3 checks HomeInventory[2].
		if (nPreID != 0 && GameData.Instance.HomeInventory[nPreID-1] == false) {
			kImgLocked.gameObject.SetActive(true);
		}

		if (nID != 0 && GameData.Instance.HomeInventory[nID-1] == true) {
			kImgBought.gameObject.SetActive(true);
		}

	}

}
