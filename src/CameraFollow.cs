/*
 * Moves the camera around the vehicle tagged Vehicle in a mode chosen by the static camviewvalue.
 * Awake finds the helper objects by name, and Start detaches CamPos. On every FixedUpdate the
 * branch that matches camviewvalue eases CamPos and the camera toward a helper point, aims at the
 * car or at PLAYER, and sets the field of view in some modes. CameraSwitch cycles only modes 1 to
 * 3, so modes 5, 6, 11 and 12 are not reached through it.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

	public float heightDamping ;
	public float rotationDamping;
	public Transform Player1;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	/// <summary>
	/// Static, so any script can change the mode, and every instance shares it. Awake resets it to
	/// 1.
	/// </summary>
	public static int camviewvalue;
	public Vector3 camview1;
	private GameObject CubeCamera, FrontCam, CamCentre, JumpCamPos1, JumpCamPos2;
	RCCCarControllerV2 carController;
	private float distance = 21f;
	public float angle;
	private float height = 16;
	public float smooth1 = 6;
	private float SlowRotationValue = 0.1f;
	public float Speedtoassign = 2;
	public GameObject CamPos;    // the position that the camera will be following




	// Use this for initialization
	void Awake()
	{
		// the player's transform

		Player1 = GameObject.FindWithTag("Vehicle").transform;

		// Each name must exist in the loaded scene. A missing CamPos throws here, and a missing
		// helper fails later when FixedUpdate uses it.
		CamPos     = GameObject.Find("CamPos").gameObject;
		CubeCamera     = GameObject.Find("CubeCamera");
		FrontCam     = GameObject.Find("FrontCam");
		JumpCamPos1 = GameObject.Find ("JumpCamera1");
		JumpCamPos2 = GameObject.Find ("JumpCamera2");
		CamCentre = GameObject.Find("PLAYER");
		camviewvalue = 1;
	}
	void Start () 
	{
		carController = Player1.GetComponent<RCCCarControllerV2>();

		// Unparenting lets CamPos be eased in world space without being carried along by its old
		// parent.
		CamPos.transform.parent = null;
	}

	IEnumerator FirstLook(int _delay)
	{
		yield return new  WaitForSeconds (_delay); 
		
		camviewvalue = 1;
	}
	
	void Cam()
	{

		// Damps yaw and height toward the car's values, then places the camera distance units
		// behind along that yaw, 0.4 below the damped height and shifted 1 on z.
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight - 0.4f, transform.position.z + 1);
	}

	void FixedUpdate () 
	{
		if(camviewvalue == 1)
						{

							CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,CamCentre.transform.position,
							                                5 * Time.deltaTime);
							// The follow rate scales with car speed. With speed 20 and
							// Speedtoassign 2 the factor is 10 times deltaTime, and a stopped car
							// gives 0, so the camera holds its position.
							transform.position = Vector3.Lerp(transform.position, CubeCamera.transform.position, (carController.speed/Speedtoassign) * Time.deltaTime);
							transform.LookAt(CamCentre.transform);
							GetComponent<Camera>().fieldOfView = 60;
							print("camviewVal:"+camviewvalue);
						}

						if(camviewvalue == 11)
						{

							 // Parenting the jump anchor to the car makes it move with the
							 // vehicle. The rate of 1 gives a slow, lagging approach.
							 JumpCamPos1.transform.parent = Player1.transform;

				CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,JumpCamPos1.transform.position,
								1 * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position, JumpCamPos1.transform.position, 1 * Time.deltaTime);
				transform.rotation = Quaternion.Lerp(transform.rotation, JumpCamPos1.transform.rotation, 1 * Time.deltaTime);
				transform.LookAt (Player1.transform);
				
				GetComponent<Camera>().fieldOfView = 50;
							print("camviewVal:"+camviewvalue);
		}



		if(camviewvalue == 12)
		{

			JumpCamPos2.transform.parent = Player1.transform;
			
			CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,JumpCamPos2.transform.position,
			                                         1 * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, JumpCamPos2.transform.position, 1 * Time.deltaTime);
			transform.rotation = Quaternion.Lerp(transform.rotation, JumpCamPos2.transform.rotation, 1 * Time.deltaTime);
			transform.LookAt (Player1.transform);
			
			GetComponent<Camera>().fieldOfView = 50;
			print("camviewVal:"+camviewvalue);
		}
		if(camviewvalue == 2)
						{
							
							CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,CamCentre.transform.position,
							                                         5 * Time.deltaTime);
							transform.position = Vector3.Lerp(transform.position, CubeCamera.transform.position,10 * Time.deltaTime);
							
							transform.LookAt (CamCentre.transform);
							
							GetComponent<Camera>().fieldOfView = 60;
							print("camviewVal:"+camviewvalue);
						}
		
		
		if(camviewvalue == 3)
		{
						
						
						CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,CubeCamera.transform.position,
						                                         2 * Time.deltaTime);
						// The offset of 3.5 right and 2 up is in world axes, so it does not turn
						// with the car. Mode 6 below works the same way with 8, 7 and -5.
						transform.position = Vector3.Lerp(transform.position,new Vector3(CamPos.transform.position.x+3.5f,CamPos.transform.position.y+2f,CamPos.transform.position.z), 2 * Time.deltaTime);
						transform.LookAt(CamCentre.gameObject.transform);	
		}
		
		
		
		
		if(camviewvalue == 5)
		{
						
						
						
						CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,CubeCamera.transform.position,
						                                         3 * Time.deltaTime);
						transform.position = Vector3.Lerp(transform.position,CamPos.transform.position, 3 * Time.deltaTime);
						
						transform.LookAt(Player1.transform);	
						
		}
		
		if(camviewvalue == 6)
						{
							
							
							
							CamPos.transform.position = Vector3.Lerp(CamPos.transform.position,CubeCamera.transform.position,
							                                         2 * Time.deltaTime);
							transform.position = Vector3.Lerp(transform.position,new Vector3(CamPos.transform.position.x+8,CamPos.transform.position.y+7,CamPos.transform.position.z-5), 1 * Time.deltaTime);
							transform.LookAt(CamCentre.gameObject.transform);	
						}
	}
	
	public void CameraSwitch()
	{
		// Cycles 1, 2, 3, 1. Any value above 3, including 5, 6, 11 or 12, goes back to 1 on the
		// next press.
		camviewvalue ++;
		if(camviewvalue > 3)
		{
			camviewvalue = 1;
		}
	}
}
