/*
 * Eases the car-select camera toward one of several anchor transforms, picked by index through
 * At_FirstCar. The P key resets the target to the first anchor.
 */
using UnityEngine;

public class CameraCarSelect : MonoBehaviour {
	public GameObject[] Car_CamPos;
	GameObject camPos;
	bool Is_Start;
	public static CameraCarSelect Instance = null;
	public static int clickCount = 0;
	void Start () {
		Instance = this;
		camPos = Car_CamPos [0];
	}
		
	// Update is called once per frame
	void Update () {
		HandleCamera ();
		
		if(Input.GetKeyDown(KeyCode.P))
		{
			camPos = Car_CamPos [0];
		}
		
	}	

	public void At_FirstCar(int pos)
	{
		Is_Start = true;
		camPos = Car_CamPos [pos];
	}
	void HandleCamera()
	{

		// Each frame the camera closes a deltaTime-scaled share of the gap, so it slows as it
		// nears the anchor, which is offset 0.5 on x.
		this.transform.position = Vector3.Lerp(transform.position,new Vector3(camPos.transform.position.x+.5f,camPos.transform.position.y,camPos.transform.position.z),Time.deltaTime*2);
		
		
		this.transform.rotation = Quaternion.Lerp(transform.rotation,camPos.transform.rotation,Time.deltaTime*2);
		
		
		
	}
	

}
