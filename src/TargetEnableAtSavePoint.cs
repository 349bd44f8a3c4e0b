using UnityEngine;

/// <summary>
/// Targets met before the save point. GameManager.CancelResumeForLife_M clears them.
/// </summary>
public class TargetEnableAtSavePoint : MonoBehaviour {

	public static bool BoxT1;
	public static bool BoxT2;
	public static bool BoxT3;
	public static bool CollideBoxT;
}
