using UnityEngine;

/// <summary>
/// The store of the level selection. Its own object is the panel; it starts closed.
/// </summary>
public class StorePopup : MonoBehaviour {

	public static StorePopup Instance;

	void Awake()
	{
		Instance=this;
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}
}
