/*
 * Holds the UI references for one share row used by ShareScrollList.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareListButton : MonoBehaviour
{
    public Button m_kButton;
    public Image m_kImage;
    public Text m_kName;
    public Text m_kValue;
    public Text m_kCount;
    public Text m_kAvailable;
}
