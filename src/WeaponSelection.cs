using UnityEngine;

/// <summary>
/// The car choice after a level is picked. Its own object is the panel; it starts closed.
/// </summary>
public class WeaponSelection : MonoBehaviour {

	public static WeaponSelection Instance;

	void Awake()
	{
		Instance=this;
		gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
