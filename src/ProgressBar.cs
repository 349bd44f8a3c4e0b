using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the loading bar with the progress of the scene being loaded.
/// </summary>
public class ProgressBar : MonoBehaviour {

	public static ProgressBar Instance;
	public AsyncOperation AsyncOperationObj;
	public Image Bar;

	void Awake()
	{
		Instance=this;
	}

	void Update()
	{
		if(AsyncOperationObj!=null && Bar)
		{
			Bar.fillAmount=AsyncOperationObj.progress;
		}
	}
}
