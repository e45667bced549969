/*
 * References to one engine row's button, stripe image and its name, price, license and actuality
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LawEngineListButton : MonoBehaviour
{
    public Button m_kButton;
    public Image m_kImage;
    public Text m_kEngine;
    public Text m_kPrice;
    public Text m_kLicense;
    public Text m_kActuality;
}
