/*
 * Handles UI button presses for menus, pause, the save point, level-end screens and purchases,
 * mostly by forwarding them to the GameManager and UIManagerFBS singletons. A page change shows
 * the target page, deactivates this object and often records it as PrevPage. Static flags on
 * LevelSelectPage and CarSelectPage remember where the shop was opened from. Home, replay and
 * level-complete next call TargetReset before leaving.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class ButtonClickEvent : MonoBehaviour {

	GameObject player;

	
	
	
	public void Sound_Btn(){
		
		// Loads the BUTTON clip from Resources on every press and plays it once at the main
		// camera's position.
		AudioSource.PlayClipAtPoint (Resources.Load ("BUTTON") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
	
	}
	public void PauseBtn_Pressed()
	{
		GameManager.Instance.PauseCome();
		// A time scale of 0 freezes physics and time-scaled updates while paused, and
		// ClosePauseBtn_Pressed sets it back to 1.
		Time.timeScale = 0;
		
		
	}
	public void ClosePauseBtn_Pressed()
	{
		
		Time.timeScale = 1;
		
		GameManager.Instance.PauseGo();
		
		
	}
	public void OnPlayClick()
	{
		UIManagerFBS.Instance.ShowLevelSelection();
		gameObject.SetActive (false);
	}
	public void OnSettingClick()
	{
		UIManagerFBS.Instance.ShowSettings();
		gameObject.SetActive (false);
	}
	public void OnShopClick()
	{
		// Both checks run independently, and the flag set here tells OnBackClickAtShop which page
		// to return to.
		if(UIManagerFBS.Instance.LevelSelectionPage.activeInHierarchy)
		{
			LevelSelectPage.Is_FromLvls=true;
			
			UIManagerFBS.Instance.ShowShop();
			gameObject.SetActive (false);
			UIManagerFBS.Instance.PrevPage = gameObject;
		}
		if(UIManagerFBS.Instance.UpgradePage.activeInHierarchy)
		{
			CarSelectPage.Is_FromUpgrade =true;
			
			UIManagerFBS.Instance.ShowShop();
			gameObject.SetActive (false);
			UIManagerFBS.Instance.PrevPage = gameObject;
		}
	}
	public void OnBackClickAtShop()
	{
		if(LevelSelectPage.Is_FromLvls)
		{
			
			LevelSelectPage.Is_FromLvls=false;
			UIManagerFBS.Instance.ShowLevelSelection();
			gameObject.SetActive (false);
			UIManagerFBS.Instance.PrevPage = gameObject;
		}
		if(CarSelectPage.Is_FromUpgrade)
		{
			CarSelectPage.Is_FromUpgrade=false;
			UIManagerFBS.Instance.ShowUpgrade();
			gameObject.SetActive (false);
			UIManagerFBS.Instance.PrevPage = gameObject;
		}
	}
	public void OnBackClickAtLS()
	{
		UIManagerFBS.Instance.ShowMenu();
		gameObject.SetActive (false);
		UIManagerFBS.Instance.PrevPage = gameObject;
	}
	public void OnClickCoinsAtLF()
	{
		GameManager.Instance.Show_StorePage();
	}
	public void OnClickCoinsAtLC()
	{
		GameManager.Instance.Show_StorePage();
	}
	public void OnBackClickAtLF_LC()
	{
		
		GameManager.Instance.Hide_StorePage();
	}
	public void WatchVidCoins_Pressed()
	{
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.coins);
		
	}
	
	public void CloseBtnAtSavePoint_Pressed()
	{
		StaticVariables.Is_LevelFailed = true;
		GameManager.Instance.LevelFail_M();
		GameManager.Instance.CancelResumeForLife_M();
		Debug.Log ("SP<><>LevelFail");
	}
	
	
	public void ContinueBtnAtSavePoint_Pressed()
	{
		// IsReloaded marks this reload of GameFBS as a return to the save point, and TargetReset
		// clears it again.
		StaticVariables.IsReloaded=true;
		Debug.Log("clickedatsavepoint");
		Application.LoadLevel("GameFBS");
		Debug.Log ("GotoSavePoint");
		
	}
	public void Home_Pressed()
	{
		
		TargetReset ();
		Application.LoadLevel("MenuFBS");
		// Time scale carries over across scene loads, so it is reset to 1 here. LoadLevel takes
		// effect later in the frame, so this order still applies before the new scene runs.
		Time.timeScale =1;
		
	}
	public void Replay_Pressed()
	{
		
		TargetReset ();

		Application.LoadLevel("GameFBS");
		Time.timeScale =1;
		
	}
	public void Next_LC_Pressed()
	{
		TargetReset ();
		
		UIManagerFBS.Is_FromGameLC=true;
		StaticVariables.LoadScene = "MenuFBS";
		GameManager.Instance.LoadLoadingPageTo_Menu();
			
        StaticVariables.Is_LoadedFromGame=true;
		
	}
	public void Next_RateOrShare_Pressed()
	{
		
		StaticVariables.LoadScene = "MenuFBS";
		GameManager.Instance.LoadLoadingPageTo_Menu();
		StaticVariables.Is_LoadedFromGame=true;
		
	}
	
	
	/// <summary>
	/// Zeroes the remaining counts, the all-collected flags, the star counter and the saved
	/// collection counts, so the next run starts from nothing.
	/// </summary>
	public void TargetReset()
	{
		
        StaticVariables.IsReloaded = false;
		StaticVariables.Remainingboxes = 0;
		StaticVariables.Remainingstars = 0;
		
		StaticVariables.Remainingmachines = 0;
		GameManager.AllBoxesCollected = false;
		GameManager.AllStarsCollected = false;
		GameManager.AllMachinesCollected = false;
		CollisionTriggerHandler.StarCount = 0;
		PlayerPrefs.SetInt ("CollectedBoxes", 0);
		
		PlayerPrefs.SetInt ("CollectedRings", 0);
		
		
		PlayerPrefs.SetInt ("CollectedMachines", 0);
		
	}

	public void Noads_BuyBtn(){

		// Each buy button uses a fixed index of skus, from 0 to 3, so that list needs at least
		// four entries.
		Prime31.GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[0]);
	}

	public void UnlockCars_BuyBtn(){

		Prime31.GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[1]);
	}
	public void UnlockLevels_BuyBtn(){
		
		Prime31.GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[2]);
	}
	public void UnlockLevelsCars_BuyBtn(){

		Prime31.GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus[3]);
	}
	
}
