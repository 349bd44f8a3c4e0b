/*
 * Places a wheel mesh on its WheelCollider each frame, either at the raycast ground hit or at full
 * suspension drop, then spins and steers it from the collider's rpm and steer angle.
 */
using UnityEngine;

public class wheelalign : MonoBehaviour {
	private float rotationvalue;
	public WheelCollider corresponding ; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		RaycastHit hit;
		
		
		
		
		
		
		Vector3 position = corresponding.transform.TransformPoint(corresponding.center);
		
		if (Physics.Raycast(position, -corresponding.transform.up, out hit, corresponding.suspensionDistance + corresponding.radius))
		{
			transform.position = hit.point + (corresponding.transform.up * corresponding.radius);
			
		}
		
		else
		{
			transform.position = position - (corresponding.transform.up * corresponding.suspensionDistance);
			
		}
		
		// 360 / 60 is integer division, which gives exactly 6 degrees per second per rpm, so at
		// 100 rpm the wheel turns 600 degrees a second.
		rotationvalue += corresponding.rpm * (360 / 60) * Time.deltaTime;
		transform.rotation = corresponding.transform.rotation * Quaternion.Euler(rotationvalue, corresponding.steerAngle, 0);
		
		
	}
	void OnCollisionEnter(Collision col){
		
		if (col.gameObject)  {
			col.transform.parent = transform;
		}
		
	}
	
	
}
