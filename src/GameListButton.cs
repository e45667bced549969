/*
 * Holds the widgets of one product list row, plus the product type and per-type index that
 * GameScrollList writes into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameListButton : MonoBehaviour
{
    public int m_nProductType;
    public int m_nProductID;

    public Button m_kButton;

    public Image m_kImage;
    public Text m_kName;
    public Text m_kStatus;
    public Text m_kScore;
    public Text m_kBugs;
    public Button m_kPatch;
}
