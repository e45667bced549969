/*
 * Row component with a button, a background image, a large name label and two small labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListButton : MonoBehaviour
{
    public Button m_kButton;
    public Text m_kNameLabel;
    public Image m_kImage;
    public Text kLbSmallName;
    public Text kLbSmallSortData;
}
