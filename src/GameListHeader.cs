/*
 * Holds an image and a name label for a list header, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameListHeader : MonoBehaviour
{
    public Image m_kImage;
    public Text m_kName;
}
