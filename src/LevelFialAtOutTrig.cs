/*
 * When a collider tagged "Vehicle" enters this trigger, the level is flagged failed and
 * GameManager's LevelFail_M runs five seconds later.
 */
using UnityEngine;

public class LevelFialAtOutTrig : MonoBehaviour {

	void OnTriggerEnter(Collider _enterTrig)
	{
		 
		if(_enterTrig.gameObject.tag=="Vehicle")
		{
				StaticVariables.Is_LevelFailed=true;
				Debug.Log("LF_At Out Side");
				GameManager.Instance.Invoke("LevelFail_M",5);






		}

	}

}
