/*
 * Holds the UI references for one save row, which SaveDataScrollList fills and wires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveEntry : MonoBehaviour
{
    public Image kImgBackground;
    public Image kImgSceneView;
    public Button kBtn;

    public Text kLbSavegameName;
    public Text kLbSceneName;
    public Text kLbAccountBalance;
    public Text kLbSaveDate;
}
