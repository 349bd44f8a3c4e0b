/*
 * Restores a reloaded level by hiding objects counted in StaticVariables. Start first fills three
 * lists with active objects tagged BoxT, RingT and ShooterT. Only then, if IsReloaded is set, it
 * clears the flag and deactivates the first Remainingboxes, Remainingstars and Remainingmachines
 * entries of the matching lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level4Data : MonoBehaviour {
	


	private List<GameObject> BoxesTot = new List<GameObject>();
	private List<GameObject> RingsTot = new List<GameObject>();
	private List<GameObject> ShooterTot = new List<GameObject>();

	// Use this for initialization
	void Start ()
	{
		GetRingsData ();
		// Must follow GetRingsData, since SetRemainingObjects indexes into the lists that
		// GetRingsData fills.
		SetRemainingObjects ();

	}
	void GetRingsData()
	{
		GameObject[] BoxesT = GameObject.FindGameObjectsWithTag ("BoxT");
		GameObject[] RingsT = GameObject.FindGameObjectsWithTag ("RingT");
		GameObject[] MachineT = GameObject.FindGameObjectsWithTag ("ShooterT");


		for(int i=0;i < BoxesT.Length;i++)
		{
			BoxesTot.Add (BoxesT [i]);

			Debug.Log ("count boxes::" + BoxesT.Length);
		}

		for(int j=0;j < RingsT.Length;j++)
		{
			RingsTot.Add (RingsT [j]);

			Debug.Log ("count boxes::" + RingsT.Length);
		}
		for(int k=0;k < MachineT.Length;k++)
		{
			ShooterTot.Add (MachineT [k]);

			Debug.Log ("count boxes::" + MachineT.Length);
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
			for (int i = 0; i < StaticVariables.Remainingstars; i++) {

				Debug.Log ("raimaining" + RingsTot [i].gameObject.name);
				RingsTot [i].gameObject.SetActive (false);

			}
			// Each count is a prefix length, so it must not exceed its list's size; a count of
			// zero hides nothing from that list.
			for (int i = 0; i < StaticVariables.Remainingmachines; i++) {

				Debug.Log ("raimaining" + ShooterTot [i].gameObject.name);
				ShooterTot [i].gameObject.SetActive (false);

			}
		}
	}
}
