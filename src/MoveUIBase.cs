using UnityEngine;

/// <summary>
/// Slides a piece of the loading page down into the place it stands at in the scene.
/// </summary>
public class MoveUIBase : MonoBehaviour {

	public void CallStart()
	{
		// From 1000 local units above its place, back to where it stands.
		iTween.MoveFrom(gameObject,iTween.Hash("y",transform.localPosition.y+1000,"time",0.5f,"islocal",true));
	}
}
