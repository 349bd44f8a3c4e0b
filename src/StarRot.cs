using UnityEngine;

/// <summary>
/// Spins the star in place each frame.
/// </summary>
public class StarRot : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// One degree per frame around -Z, so the spin speed follows the frame rate.
		transform.Rotate(Vector3.back * 1);
	
	}
}
