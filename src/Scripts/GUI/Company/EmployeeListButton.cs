using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// <para>Not doing anything at the moment, but still required for the employee scroll list</para>
/// </summary>
public class EmployeeListButton : ListButton
{

}
