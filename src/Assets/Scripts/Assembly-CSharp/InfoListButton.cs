/*
 * References to one info row's background image, its five text labels and its clickable background
 * button, filled by InfoScrollList.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoListButton : MonoBehaviour
{
    public Image kImage;
    public Text kLbTitle;
    public Text kLbType;
    public Text kLbGenre;
    public Text kLbPlatform;
    public Text kLbDeadline;
    public Button kBtnBackground;
}
