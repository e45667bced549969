/*
 * Unity component holding UI Text references for a company name and a game name.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChartPosition : MonoBehaviour 
{
	public Text CompanyName;
	public Text GameName;
}
