/*
 * Shows the player's private money under a localized header, filling it in Start and rewriting it
 * on every FixedUpdate so changes to the balance appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivateBankBalance : MonoBehaviour
{
    public Text kHeader;
    public Text kContent;

    public void Start()
    {
        kHeader.text = Texts.Misc("84");
        kContent.text = Tools.getMoneyNumber(GameData.Instance.PrivateMoney.ToString(), 0, false);
    }

    public void FixedUpdate()
    {
        kContent.text = Tools.getMoneyNumber(GameData.Instance.PrivateMoney.ToString(), 0, false);
    }
}
