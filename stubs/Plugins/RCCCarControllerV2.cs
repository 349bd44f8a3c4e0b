// Stand-in for the vehicle physics asset's car controller: only the speed the camera reads.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	// Speed in km/h.
	public float speed;
}
