using UnityEngine;
using UnityEngine.UI;

public class FinancialListButton : MonoBehaviour
{
    public Button m_kButton;
    public Image m_kImage;
    public Text m_kName;
    public Text m_kValue;
    public Text m_kPeriod;
    public Text m_kRent;
    public Text m_kPayback;
    public Text m_kPaid;
}
