using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		


	}

	/// <summary>
	/// Unity calls this after each scene load, so the loading screen hides itself once the new
	/// scene is up.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
	
		gameObject.SetActive (false);
	}
}
