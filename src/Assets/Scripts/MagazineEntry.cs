/*
 * Holds inspector-set references for a magazine entry: a title text, a progress bar object and its
 * fill image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagazineEntry : MonoBehaviour
{
    public Text kTitle;
    public GameObject kProgressbar;
    public Image kProgress;
}
