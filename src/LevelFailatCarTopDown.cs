/*
 * On a collision with an object named "COLLIDER", flags the level as failed and calls
 * GameManager's fail handler at once.
 */
using UnityEngine;

public class LevelFailatCarTopDown : MonoBehaviour {
	
	void OnCollisionEnter(Collision _enterCol)
	{
		Debug.Log("CarTop::"+_enterCol.collider.tag);
		if(_enterCol.gameObject.name=="COLLIDER")
		{ 

				StaticVariables.Is_LevelFailed=true;
				GameManager.Instance.LevelFail_M();

		}

	}


}
