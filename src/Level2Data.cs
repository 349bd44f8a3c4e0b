/*
 * Collects active BoxT and RingT objects into two lists at scene start and, when
 * StaticVariables.IsReloaded is set, clears the flag and deactivates the first Remainingboxes
 * boxes and the first Remainingstars rings.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level2Data : MonoBehaviour {

	private List<GameObject> BoxesTot = new List<GameObject>();
	private List<GameObject> RingsTot = new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
		GetRingsData ();
		SetRemainingObjects ();

	}
	void GetRingsData()
	{
		GameObject[] BoxesT = GameObject.FindGameObjectsWithTag ("BoxT");
		GameObject[] RingsT = GameObject.FindGameObjectsWithTag ("RingT");

		for(int i=0;i < BoxesT.Length;i++)
		{
			BoxesTot.Add (BoxesT [i]);

			Debug.Log ("count boxes::" + BoxesT.Length);
		}

		for(int j=0;j < RingsT.Length;j++)
		{
			RingsTot.Add (RingsT [j]);

			Debug.Log ("count rings::" + RingsT.Length);
		}




	}
	void SetRemainingObjects()
	{
		if (StaticVariables.IsReloaded == true) {
			StaticVariables.IsReloaded = false;
			for (int i = 0; i < StaticVariables.Remainingboxes; i++) {

				Debug.Log ("raimaining" + BoxesTot [i].gameObject.name);
				BoxesTot [i].gameObject.SetActive (false);

			}
			// Rings are hidden by the Remainingstars count; for example, 2 deactivates RingsTot[0]
			// and RingsTot[1], and the count must not exceed the number of rings found.
			for (int i = 0; i < StaticVariables.Remainingstars; i++) {

				Debug.Log ("raimaining" + RingsTot [i].gameObject.name);
				RingsTot [i].gameObject.SetActive (false);

			}
		}
	}
}
