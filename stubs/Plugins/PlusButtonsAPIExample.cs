// Stand-in for the device's Google +1 buttons plug-in: it only logs what it would do.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void CreatePlusButtons(string packageId)
	{
		Debug.Log("Google +1 buttons created for " + packageId);
	}

	public void HideButtons()
	{
		Debug.Log("Google +1 buttons hidden");
	}

	public void ShoweButtons()
	{
		Debug.Log("Google +1 buttons shown");
	}
}
