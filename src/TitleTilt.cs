using UnityEngine;

/// <summary>
/// Tilts the menu's title to and fro around Z while enabled.
/// </summary>
public class TitleTilt : MonoBehaviour {

	float TiltAngle=5f;
	float TiltSpeed=2f;
	float TiltTime;

	void OnEnable()
	{
		// Each swing starts from upright.
		TiltTime=0;
	}

	void Update()
	{
		TiltTime+=Time.deltaTime;
		Vector3 angles=transform.localEulerAngles;
		transform.localEulerAngles=new Vector3(angles.x,angles.y,Mathf.Sin(TiltTime*TiltSpeed)*TiltAngle);
	}
}
