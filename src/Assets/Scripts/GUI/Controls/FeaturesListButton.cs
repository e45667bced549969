using UnityEngine;
using UnityEngine.UI;

public class FeaturesListButton : MonoBehaviour
{
    public Toggle m_kButton;
    public Text m_kNameLabel;
}
