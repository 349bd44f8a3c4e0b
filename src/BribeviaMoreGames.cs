/*
 * Bridges the game to an Android Java plugin class for sharing, rate popups, toasts and web views,
 * and opens a store search for the configured publisher. Awake stores the instance in the static
 * mee so other scripts can reach it. IsExitShowing is shared between showWebview, which sets it,
 * and the Escape handling in Update, which reads it to choose between hiding the web view, showing
 * the exit page, handing off to a quit panel, or quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;





public class BribeviaMoreGames : MonoBehaviour {


	[HideInInspector]
	public  bool IsMoreGamesShowing=false;
	[HideInInspector]
	public  bool IsExitShowing=false;





	/// <summary>
	/// While this is empty, Escape never opens an exit page and falls through to the level or quit
	/// branches.
	/// </summary>
	public static string ExitPageURL=string.Empty;

		
		/// <summary>
		/// Set in Awake, so it stays null until an instance has awoken.
		/// </summary>
		public static BribeviaMoreGames mee;
		// Use this for initialization
		void Awake () {
			mee = this;
		}

		void OnGUI(){
		}
		public void ShowMoreGames(){
			string url = "market://search?q=pub:{0}";
			// The publisher id from GirlGameConfigs replaces {0} in the store search URI.
			string url_formatted = string.Format(url, GirlGameConfigs.moreGamePubId);
			Application.OpenURL(url_formatted);
		}
		public void Share(){
			
		}
		/// <summary>
		/// Text and link are joined with a newline into one plugin argument, as in the other share
		/// methods.
		/// </summary>
		public void WhatsappShare(string info, string url){
			using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
				pluginClass.CallStatic("WhatsAppShare", info+ "\n"+ url);
			}
		}
		public void TwitterShare(string info, string url){
			using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
				pluginClass.CallStatic("shareTwitter", info+ "\n" + url);
			}
		}
		public void FBMessangerShare(string info, string url){
			using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
				pluginClass.CallStatic("shareFBMessenger", info+ "\n" + url);
			}
		}
		public void ShowRatePopup(string gameName){
			
			Debug.Log("Showing Rate popup");

			using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
				pluginClass.CallStatic("showRatePopup", gameName);
			}
			
		}
		public void ShowToast(string message){
			Debug.Log("Showing Rate popup");

			using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
				pluginClass.CallStatic("showToastMessage", message);
			}
			
		}
		// Update is called once per frame
		void Update () {
			if (Input.GetKeyDown (KeyCode.Escape)){
				print ("---pluginTest backSPace pressed");
				// The branches are checked in order: an open web view is hidden first, then a
				// non-empty ExitPageURL is shown and the exit counter is bumped.
				using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
					if(IsExitShowing){
						Debug.Log ("Is Showing already.. hiding now");
						pluginClass.CallStatic("hideWebView");	
						IsExitShowing = false;
					}else if (ExitPageURL !=string.Empty) {
						Debug.Log ("Is hide already.. showing now");
					
						pluginClass.CallStatic("showWebView", ExitPageURL, GirlGameConfigs.packageID);
						IsExitShowing = true;
						GirlGameConfigs.mee.setCounterExit();
					}

					else if(Application.loadedLevelName.Contains("Level") && Application.loadedLevelName != "Levelcomplete"){

						// Only level scenes other than Levelcomplete reach this branch, and they
						// quit outright if UIcontrols(Clone) is absent.
						if (GameObject.Find("UIcontrols(Clone)")!= null) {
							GameObject.Find("UIcontrols(Clone)").SendMessage("Quitpagefunc");
						}else{
							Application.Quit();
						}
						IsExitShowing = false;
					}
					else{
						
						Application.Quit();
					}
				}
			}
		}
		
			public void justLoadWebview(string linkToLoad){
				using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
					// This call does not set IsExitShowing, so the next Escape press will not hide
					// this view.
					pluginClass.CallStatic("showWebView", linkToLoad, GirlGameConfigs.packageID, "justload");
				}
				Debug.Log("Loading Webview="+linkToLoad);
			}
			public void showWebview(string linkToLoad){
				using (AndroidJavaClass  pluginClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) {
					pluginClass.CallStatic("showWebView", linkToLoad, GirlGameConfigs.packageID);
				}
				// The next Escape press then hides this view instead of opening the exit page.
				IsExitShowing = true;
				Debug.Log("Showing Webview="+linkToLoad);
			}

	}
