using UnityEngine;

/// <summary>
/// The car shown in the garage. carNo is the index of its inner panel, which
/// MenuManager.CloseVehiclePanel hides.
/// </summary>
public class CarScript : MonoBehaviour
{
	public static int carNo;
}
