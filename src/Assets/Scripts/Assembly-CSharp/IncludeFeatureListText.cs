/*
 * Holds the Text label that shows one feature name in a list row.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncludeFeatureListText : MonoBehaviour
{
    public Text m_kLabel;
}
