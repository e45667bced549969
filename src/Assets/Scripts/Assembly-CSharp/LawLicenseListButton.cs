/*
 * Row component storing a license ID together with its button, image, name and price labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LawLicenseListButton : MonoBehaviour
{
    public int m_nID;
    public Button m_kButton;
    public Image m_kImage;
    public Text m_kLicense;
    public Text m_kPrice;
}
