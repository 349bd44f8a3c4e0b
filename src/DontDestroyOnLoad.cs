using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Keeps this object across scene loads rather than destroying it.
		DontDestroyOnLoad (gameObject);
	}
}
