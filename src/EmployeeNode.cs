/*
 * Groups the UI Text fields and star Image arrays that display one employee's details; it has no
 * logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmployeeNode : MonoBehaviour
{
    public Text Name;
    public Text Birthday;
    public Text Position;
    public Text Money;
    public Text MoneyContent;
    public Text Quality;
    public Image[] QualityStars;
    public Text Speed;
    public Image[] SpeedStars;
    public Text Contract;
    public Text ContractContent;
}
