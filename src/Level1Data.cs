/*
 * Gathers the active BoxT objects at scene start and, after a reload flagged in StaticVariables,
 * hides the first Remainingboxes of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level1Data : MonoBehaviour {

	private List<GameObject> BoxesTot = new List<GameObject>();

	// Use this for initialization
	void Start () 
	{
		GetRingsData ();
		SetRemainingObjects ();
		
	}
	void GetRingsData()
	{
		GameObject[] BoxesT = GameObject.FindGameObjectsWithTag ("BoxT");

		for(int i=0;i < BoxesT.Length;i++)
		{
			BoxesTot.Add (BoxesT [i]);
			
			Debug.Log ("count boxes::" + BoxesT.Length);
		}


	
		
	}
	void SetRemainingObjects()
	{
		if (StaticVariables.IsReloaded == true) {
			// Cleared before hiding so a later Start in a scene that was not reloaded leaves all
			// boxes visible.
			StaticVariables.IsReloaded = false;
			for (int i = 0; i < StaticVariables.Remainingboxes; i++) {

				Debug.Log ("raimaining" + BoxesTot [i].gameObject.name);
				BoxesTot [i].gameObject.SetActive (false);

			}
		}
	}
}
