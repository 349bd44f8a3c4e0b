using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The full screen ad of the first scene and of the rotation ads. It starts closed and stays
/// across scenes.
/// </summary>
public class MenuAdPopup : MonoBehaviour {

	public static MenuAdPopup Instance;
	public Image AdImage;

	void Awake()
	{
		Instance=this;
		DontDestroyOnLoad(gameObject);
		gameObject.SetActive(false);
	}

	public void ShowMenuAd(Texture2D tex)
	{
		AdImage.sprite=Sprite.Create(tex,new Rect(0,0,tex.width,tex.height),new Vector2(0,0));
		gameObject.SetActive(true);
	}

	public void AdImageClick()
	{
		Application.OpenURL(GirlGameConfigs.menuAdClickLink);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		// GirlGameConfigs.LoadImage cancelled the forced move to the menu, so the first scene
		// goes on to it here.
		if(SceneManager.GetActiveScene().buildIndex==0)
		{
			SceneManager.LoadScene("MenuFBS");
		}
	}
}
