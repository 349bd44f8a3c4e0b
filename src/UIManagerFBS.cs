using UnityEngine;

/// <summary>
/// Switches the menu scene's pages, one page up at a time.
/// </summary>
public class UIManagerFBS : MonoBehaviour {

	public static UIManagerFBS Instance;
	public GameObject MainMenu,SettingsPage,LevelSelectionPage,UpgradePage,ShopPage,LoadingPage;
	public GameObject PrevPage;

	//set by Next on the level complete page, so the menu opens on the level selection
	public static bool Is_FromGameLC;

	void Awake()
	{
		Instance=this;
	}

	void Start()
	{
		if(Is_FromGameLC)
		{
			Is_FromGameLC=false;
			ShowLevelSelection();
		}
		else
		{
			ShowMenu();
		}
	}

	public void ShowMenu()
	{
		ShowPage(MainMenu);
	}
	public void ShowSettings()
	{
		ShowPage(SettingsPage);
	}
	public void ShowLevelSelection()
	{
		ShowPage(LevelSelectionPage);
	}
	public void ShowUpgrade()
	{
		ShowPage(UpgradePage);
	}
	public void ShowShop()
	{
		ShowPage(ShopPage);
	}
	public void ShowLoading()
	{
		ShowPage(LoadingPage);
		AsyncOperation loadOperation=Application.LoadLevelAsync(StaticVariables.LoadScene);
		if(ProgressBar.Instance)
		{
			ProgressBar.Instance.AsyncOperationObj=loadOperation;
		}
	}

	//the others are hidden first, so the page's OnEnable runs with only itself up
	void ShowPage(GameObject page)
	{
		GameObject[] pages=new GameObject[]{MainMenu,SettingsPage,LevelSelectionPage,UpgradePage,ShopPage,LoadingPage};
		for(int i=0;i<pages.Length;i++)
		{
			if(pages[i] && pages[i]!=page)
			{
				pages[i].SetActive(false);
			}
		}
		if(page)
		{
			page.SetActive(true);
		}
	}
}
