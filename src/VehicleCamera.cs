using UnityEngine;

/// <summary>
/// The vehicle camera's view; CollisionTriggerHandler switches it.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public static int Switch;
}
