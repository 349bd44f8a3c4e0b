/*
 * Runs as a persistent singleton that logs the device into PlayFab, fetches remote configuration
 * from a cloud script, and uses it to drive interstitial and rewarded ads, rating and share
 * prompts, cross-promotion images and Google Play purchases. Awake starts the login, a successful
 * login calls GetPubData, and its result feeds setValuesFromCloud, which fills the static and
 * instance fields that later calls of showRotationAds read. Interstitials rotate through the
 * digits of totalAds and retry the next entry recursively when a network is not ready. Rewarded
 * videos fall back from Google to Unity Ads to Vungle, and every completed one ends in
 * anyvideoReward. Many actions are handed to a native Android class through AndroidJavaClass
 * static calls, and a 15-second timer forces the menu scene unless a menu ad image loads first.
 */
#pragma warning disable 219, 414

using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using PlayFab;
using PlayFab.Internal;
using PlayFab.Json;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Prime31;
using UnityEngine.UI;

public class GirlGameConfigs : MonoBehaviour
{

	/// <summary>
	/// Singleton reference assigned in Awake. Other classes and this class's own cloud callbacks
	/// reach the live instance through it.
	/// </summary>
	public static GirlGameConfigs mee;
	/// <summary>
	/// Set from the cloud key "istester". When true, diagnostic toasts appear and currentLevel is
	/// bumped after each showRotationAds call.
	/// </summary>
	public static bool isTester = false;
	public static string moreGamePubId = "YOUR_DEVELOPER_ID";
	/// <summary>
	/// Overwritten by the cloud keys "lfdelay" and "lcdelay" unless the value is "0". Nothing in
	/// this class reads these two delays.
	/// </summary>
	public static float LFDelay = 0.001f;
	public static float LCDelay = 0.001f;
    
	public static string menuAdClickLink = string.Empty;
	public static string popupAdClickLink = string.Empty;
	public static string rateMessage = "If you enjoy playing, please take a moment to rate it. Thanks for the support!";
    public static string shareMessage = "If you enjoy playing, please take a moment to share it.!";

    /// <summary>
    /// PlayerPrefs key, not a value. It is set to "true" when the first SKU is bought, and that
    /// blocks interstitials and the first AdMob preload.
    /// </summary>
    public static string NoAdsDone = "noadsdata";
	public bool isLevelBased = false;
	public string PlayFabTitleId = "YOUR_TITLE_ID";
	public string adMobID = string.Empty;
	public string UnityadsID = string.Empty;
	public string Reward_Video_Id = "YOUR_REWARD_VIDEO_AD_UNIT_ID";
	public string vungleID = string.Empty;
	public string publickey = string.Empty;

	private RewardBasedVideoAd rewardBasedVideo;

	public bool isLandScapeGame = false;
	public static Dictionary<string,string> FinalData;
	private int currentLevel = 1;
	private int nextRotAdIs;
	/// <summary>
	/// Default only; Awake replaces it with the package ID returned by the native class. It is then
	/// sent to the cloud, the store link and the click and install reports.
	/// </summary>
	public static string packageID = "com.galvenix.floatingbasestunts";
	private AdsPageType currentPageType;
	/// <summary>
	/// Counts consecutive fallback attempts within one showRotationAds chain. A non-loop call
	/// resets it to 0, and the chain stops once it reaches totalAds.Length.
	/// </summary>
	static int currentLoop = 0;
	/// <summary>
	/// Separator for cloud ad strings, which split into game id, image URL and click link, in that
	/// order.
	/// </summary>
	private string[] Seps = new string[]{"=="};
	
	public static Texture2D popupAdImg;

	/// <summary>
	/// Seconds between rating prompts in time-based mode. 0 turns time-based prompts off.
	/// </summary>
	public int ratingTimeInSec = 0;
	public static int ratingCoins = 0;
	public List<int> ratingTimeInLevels = new List<int>();

	public static int shareCoins = 0;
	public List<int> shareInLevels = new List<int>();
	public string uponsharelink = "http://share.example/game/fb/";
	/// <summary>
	/// Time.time of the last rating prompt. The next prompt waits until ratingTimeInSec more
	/// seconds have passed.
	/// </summary>
	float popUpTiming = 1;
	/// <summary>
	/// Static, so only the first loadAdmobForMenu call per process preloads an AdMob interstitial.
	/// </summary>
	static bool firstTimeAdmob = true;

	/// <summary>
	/// Minimum seconds between interstitials, replaced by the cloud key "addelay".
	/// </summary>
	public int AdtoAdDealy = 90;
	/// <summary>
	/// Time.time when an ad was last shown. A value of -AdtoAdDealy lets the first ad pass the gate
	/// as soon as Time.time is above 0.
	/// </summary>
	private float adshowenAt = -90;
	/// <summary>
	/// Delay in seconds before the next AdMob preload is requested. setValuesFromCloud derives it
	/// as AdtoAdDealy - 15, for example 90 gives 75.
	/// </summary>
	private int requestAt = 75;
	private bool needAdRotation = false;
	
	public string gameName;
	/// <summary>
	/// Each character picks an ad network: '1' AdMob, '2' Unity Ads, '3' Vungle, '4' internal image
	/// ad. Its length also bounds the fallback chain. The default "12" gives two entries.
	/// </summary>
	string totalAds = "12";
	/// <summary>
	/// Order matters here: the package ID and PlayFab TitleId must be set before Login, because the
	/// login success path calls GetPubData, which sends the package ID.
	/// </summary>
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
		mee = this;
		// Static native call, so this only works on an Android device.
		packageID = new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic<string>("getPackageID");
						
		PlayFabSettings.TitleId = PlayFabTitleId;
		Login ();
		MoreGamesImage.enabled = false;
	}

	/// <summary>
	/// Subscribes to Vungle finish events and the Google Play billing events. OnDisable removes the
	/// same four handlers, so the pair must stay in step.
	/// </summary>
	void OnEnable ()
	{
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		
	}
	
	void OnDisable ()
	{
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		
	}
	
	/// <summary>
	/// Hands the AdMob id, game name and this object's name to the native layer and initializes
	/// billing with the public key. It then wires the rewarded-video events once, since the Google
	/// reward instance is shared.
	/// </summary>
	void Start ()
	{
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SetIDsToJar", adMobID, gameName, gameObject.name);
		GoogleIAB.init(publickey);
		
		rewardBasedVideo = RewardBasedVideoAd.Instance;        
		// Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		
		// Plus-button setup is optional: a missing instance only logs, and any exception is
		// swallowed so the rest of Start still runs.
		try {
			if (PlusButtonsAPIExample.mee != null) {
				Debug.LogWarning ("Creating Button GPlus");
				PlusButtonsAPIExample.mee.CreatePlusButtons (packageID);
				PlusButtonsAPIExample.mee.HideButtons ();
			} else {
				Debug.LogWarning ("No Button GPlus" + PlusButtonsAPIExample.mee);
			}
		} catch (Exception) {
			Debug.LogError ("Button plus one error");
		}
		
		// Fallback if no menu ad arrives: LoadImage cancels this invoke when a menu image
		// downloads; otherwise the menu scene loads after 15 seconds.
		Invoke ("goforcefullyToMenu", 15);
	}

    private void goforcefullyToMenu()
	{
		if (isTester) {
			jarToast("forcefully Menu");
				    }
		Application.LoadLevelAsync ("MenuFBS");
	}
	/// <summary>
	/// Initializes Unity Ads and Vungle, requests the first Google rewarded video and reports the
	/// install. It runs from loadAdmobForMenu, so every call there repeats these steps.
	/// </summary>
	void loadBigAdsNow ()
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize (UnityadsID, false);
		}
		//string appid, string pubid, string vungleId
		Vungle.init (vungleID, "vungleTest", "vungleTest");
		
		rewardBasedVideo.LoadAd (new AdRequest.Builder ().Build (), Reward_Video_Id);
		StartCoroutine (installstore ());
	}

	/// <summary>
	/// The custom ID is the device's unique identifier plus a fixed suffix, so the same device
	/// always maps to the same PlayFab account. CreateAccount makes one on first run.
	/// </summary>
	public void Login ()
	{
		LoginWithCustomIDRequest request = new LoginWithCustomIDRequest {
			TitleId = PlayFabTitleId,
			CreateAccount = true,
            CustomId = SystemInfo.deviceUniqueIdentifier+"girl1"
		};
		Debug.Log ("CustomId=" + request.CustomId + ":::titleID=  ");
		// On success, remote configuration is fetched. On failure, the game goes straight to the
		// menu with a toast and keeps its built-in defaults.
		PlayFabClientAPI.LoginWithCustomID (request, (result) => {
									
			GetPubData ();
			if (result.NewlyCreated) {
				Debug.Log ("(new account)");
			}        
		},
						(error) => {
			Debug.Log ("Error logging in player with custom ID:");
			Debug.Log (error.ErrorMessage);
			Application.LoadLevelAsync ("MenuFBS");
			jarToast("Network Connection Error!");

		});
				
	}

	/// <summary>
	/// Calls the cloud function "getWelcomeData" with an orientation code ("1" portrait, "2"
	/// landscape) and the package ID. The function is expected to return a "FinalObj" value holding
	/// JSON, which is deserialized to a string dictionary for setValuesFromCloud.
	/// </summary>
	void GetPubData (List<string> keys = null)
	{
		string isLand = "1";
		if (isLandScapeGame) {
			isLand = "2";
		}
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest {
						FunctionName = "getWelcomeData", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new {TrainsNew = isLand,packageref = packageID}, // The parameter provided to the function
            GeneratePlayStreamEvent = true, // Optional - Shows this event in PlayStream
        };
		
		PlayFabClientAPI.ExecuteCloudScript (request, (result) => {
						Debug.Log (SimpleJson.SerializeObject (result));
			
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			// A null FunctionResult only toasts, so the menu is reached through the 15-second
			// timer. A transport error loads the menu at once.
			if (jsonResult != null) {
			
				object messageObj;
				jsonResult.TryGetValue ("FinalObj", out messageObj);
				Debug.Log ("got menu AddInUnity=" + messageObj.ToString ());
				
				var finalobj = SimpleJson.DeserializeObject<Dictionary<string, string>> (messageObj.ToString (), PlayFabUtil.ApiSerializerStrategy);
				setValuesFromCloud (finalobj);
			} else {
								
				jarToast ("Cloud Games Error..!");
			}
        }, (error2) => {
						Debug.Log ("NetWork error");
						Application.LoadLevelAsync ("MenuFBS");
						jarToast("Network Connection Error..!");

        });
	}
	
	/// <summary>
	/// Applies the cloud dictionary, keeps it in FinalData for showWebViewAt, and in the end
	/// triggers the billing inventory query, so purchases are only queried after configuration
	/// arrives.
	/// </summary>
	void setValuesFromCloud (Dictionary<string, string> data)
	{
		FinalData = data;
		if (data.ContainsKey ("addelay") && data ["addelay"] != null && data ["addelay"] != string.Empty) {
			AdtoAdDealy = int.Parse (data ["addelay"]);
			Debug.Log ("Cloud AdmobTimer=" + AdtoAdDealy);
			
		}
		// Derives the preload delay and initial last-shown time. Example: addelay 90 gives
		// requestAt 75 and adshowenAt -90. Addelay 10 gives requestAt 1 and adshowenAt -1, so the
		// first ad needs Time.time > 9.
		if (AdtoAdDealy < 15) {
			requestAt = 1;
			adshowenAt = -1;
		} else {
			requestAt = AdtoAdDealy - 15;
			adshowenAt = -AdtoAdDealy;
		}
		if (data.ContainsKey ("needRotation") && data ["needRotation"] == "true") {
			needAdRotation = true;
		} else {
			needAdRotation = false;
		}
		Debug.Log ("Cloud needRotation=" + needAdRotation);
				
		// "mimg" is read with the indexer and no ContainsKey check, so the cloud result must
		// include it. "false" means no menu ad.
		if (data ["mimg"] != "false") {
		
			Debug.Log ("dataa [mimg]=" + data ["mimg"]);
			// With three or more parts, part 0 is the promo id, part 1 the image URL and part 2
			// the click link. Fewer parts skip the menu ad and load the menu.
			string[] menudone = data ["mimg"].Split (Seps, System.StringSplitOptions.RemoveEmptyEntries);
			if (menudone.Length > 2) {
				menuAdClickLink = menudone [2];
				Debug.Log ("Cloud ImgDetails=" + menudone [0] + "," + menudone [1]);
				loadImageForMenuAd (menudone [1], menudone [0]);
			} else {
				Debug.Log ("we don't require menu Ad..");
				Application.LoadLevelAsync ("MenuFBS");
			}
			
		} else {
			Debug.Log ("we don't require menu Ad..");
			Application.LoadLevelAsync ("MenuFBS");
		}

		if (FinalData.ContainsKey ("exit")) {
			BribeviaMoreGames.ExitPageURL = FinalData ["exit"];
		}
		// Besides storing the exit URL, this preloads the exit page in the web view.
		if (FinalData.ContainsKey ("exit")) {
			BribeviaMoreGames.ExitPageURL = FinalData ["exit"];
			BribeviaMoreGames.mee.justLoadWebview (FinalData ["exit"]);
		}
		// Expected format is "<when>_<coins>_<message>". With level-based play, the first part is
		// a comma list, for example "3,7,12_50_Rate us" gives levels 3, 7 and 12 with 50 coins.
		// Time-based play expects a single number of seconds, for example "120_0_Rate us".
		if (FinalData.ContainsKey ("rate")) {
			Debug.Log ("got rate text..=" + FinalData ["rate"]);
			string[] rateDone = FinalData ["rate"].Split (new char[]{ '_' });
			// Fewer than three parts leave all rating settings unchanged. Because the split is on
			// '_', only the text up to the next underscore becomes the message.
			if (rateDone.Length > 2) {
				if (isLevelBased) {
					if (rateDone [0].Contains (",")) {
						ratingTimeInLevels = new List<int> ();
						for (int i = 0; i < rateDone [0].Split (new char[]{ ',' }).Length; i++) {
							ratingTimeInLevels.Add (int.Parse (rateDone [0].Split (new char[]{ ',' }) [i]));
						}
			
					} else {
						jarToast ("R should be Levels Based.");
					}
					Debug.Log ("rating in this levels=" + ratingTimeInLevels);
				} else {
					if (!rateDone [0].Contains (",")) {
						ratingTimeInSec = int.Parse (rateDone [0]);
					} else {
						jarToast ("R should be time based..!");
					}
					Debug.Log ("rating in time=" + ratingTimeInSec);
				}
							
				ratingCoins = int.Parse (rateDone [1]);
				rateMessage = rateDone [2];
			}
		}
		// Same format as "rate". In time-based games the first part is ignored and only coins and
		// message are taken.
		if (FinalData.ContainsKey ("share")) {
			Debug.Log ("got share text..=" + FinalData ["share"]);
			string[] Sharedone = FinalData ["share"].Split (new char[]{ '_' });
			if (Sharedone.Length > 2) {
				if (isLevelBased) {
					if (Sharedone [0].Contains (",")) {
						shareInLevels = new List<int> ();
						for (int i = 0; i < Sharedone [0].Split (new char[]{ ',' }).Length; i++) {
							shareInLevels.Add (int.Parse (Sharedone [0].Split (new char[]{ ',' }) [i]));
						}
			
					} else {
						jarToast ("R should be Levels Based.");
					}
					Debug.Log ("share in this levels=" + shareInLevels);
				}
				shareCoins = int.Parse (Sharedone [1]);
				shareMessage = Sharedone [2];
			}
		}
		
		if (FinalData.ContainsKey ("uponlink")) {
			uponsharelink = FinalData ["uponlink"];
		}
		
		if (FinalData.ContainsKey ("moregamepubid")) {
			moreGamePubId = FinalData ["moregamepubid"];
		}
		
		// Replaces the ad rotation string. Each character must be one of the network digits, and
		// its length sets how many fallbacks a chain may try.
		if (FinalData.ContainsKey ("lclfrotads")) {
			totalAds = FinalData ["lclfrotads"];
		}
		// Same "=="-separated layout as "mimg". Only the image URL and click link are used; the
		// image downloads in the background into popupAdImg.
		if (FinalData.ContainsKey ("popupad")) {
			string[] popupDone = FinalData ["popupad"].Split (Seps, System.StringSplitOptions.RemoveEmptyEntries);
			if (popupDone.Length > 2) {
				popupAdClickLink = popupDone [2];
				Debug.Log ("Cloud popup ImgDetails=" + popupDone [0] + "," + popupDone [1]);
				StartCoroutine (LoadImageForPopup (popupDone [1]));
			}
			
		}
		if (data.ContainsKey ("lfdelay") && data ["lfdelay"] != "0") {
			LFDelay = float.Parse (data ["lfdelay"]);
		}
		
		if (data.ContainsKey ("lcdelay") && data ["lcdelay"] != "0") {
			LCDelay = float.Parse (data ["lcdelay"]);
		}
		if (data.ContainsKey ("istester")) {
			isTester = data ["istester"] == "true";
		}


		queryInventory ();
	}

	/// <summary>
	/// Looks up the key "web" followed by the id, for example 2 reads "web2". Before the cloud
	/// config arrives, FinalData is null and nothing happens.
	/// </summary>
	public void showWebViewAt (int id)
	{
		if (FinalData != null) {
			BribeviaMoreGames.mee.showWebview (FinalData ["web"+id]);
		}
	}

	/// <summary>
	/// Main entry point for level pages. On a level complete or fail page it may show the popup
	/// promo and one interstitial. It then handles rating and share prompts and sends analytics.
	/// Fallback helpers call it again with inLoop true to try the next network.
	/// </summary>
	public void showRotationAds (int levelNumber, AdsPageType _currentPageType,bool inLoop=false)
	{
		if (inLoop) {
			currentLoop++;
		} else {
			currentLoop = 0;
		}
		// Bounds the retry chain. With "12", the first call runs at currentLoop 0, one fallback
		// runs at 1, and the next fallback reaches 2 and stops.
		if (currentLoop >= totalAds.Length) {
			if (isTester) {
				jarToast ("No ads, All Ads are not ready...!");
			}
		
			return;
		}
		currentPageType = _currentPageType;
		currentLevel = levelNumber;
		if (_currentPageType == AdsPageType.lc || _currentPageType == AdsPageType.lf) {
			
			showPopUpAd ();
		
			// An interstitial is shown only once AdtoAdDealy seconds have passed since the last
			// shown ad and no-ads has not been bought.
			if (Time.time > adshowenAt + AdtoAdDealy && PlayerPrefs.GetString (NoAdsDone) != "true") {
				// Without rotation, nextRotAdIs is not advanced in this branch, so each call and
				// each fallback retries the same entry until currentLoop hits its bound.
				if (!needAdRotation) {
					Debug.Log ("Ravi no Rotation Ads" + nextRotAdIs + " " + totalAds [nextRotAdIs]);
					if (nextRotAdIs >= totalAds.Length) {
						nextRotAdIs = 0;
					}
					Debug.Log ("Ravi in Rotation Mode=" + nextRotAdIs);
					if (totalAds [nextRotAdIs] == '1') {
						showAdMobAd ();
					} else if (totalAds [nextRotAdIs] == '2') {
				
						unityLvLcAd ();
					} else if (totalAds [nextRotAdIs] == '3') {
						vungleLvLcad ();
					} else if (totalAds [nextRotAdIs] == '4') {
						internalAd ();
					}
				} else {
					// With rotation, the pointer moves past entries '2', '3' and '4' before they
					// are tried; showAdMobAd moves it for '1'. Past the end, it wraps to 0.
					if (nextRotAdIs >= totalAds.Length) {
						nextRotAdIs = 0;
					}
					Debug.Log ("Ravi in Rotation Mode=" + nextRotAdIs);
					if (totalAds [nextRotAdIs] == '1') {
						showAdMobAd ();
					} else if (totalAds [nextRotAdIs] == '2') {
						nextRotAdIs++;
						unityLvLcAd ();
					} else if (totalAds [nextRotAdIs] == '3') {
						nextRotAdIs++;
						vungleLvLcad ();
					} else if (totalAds [nextRotAdIs] == '4') {
						nextRotAdIs++;
						internalAd ();
					}
				}
				// Counts every call that passed the time gate, including fallback calls. The
				// counter is sent to the cloud by loadInternalAd, whose non-popup request then
				// chains a popup request.
				adCounter++;
				mee.loadInternalAd (false);
							
			} else {
				Debug.LogError ("No Ads At this Moment bcoz=Time.time" + Time.time + " > " + (adshowenAt + AdtoAdDealy));
				if (isTester) {
					jarToast ("No Ads now=" + Time.time + " !> " + (adshowenAt + AdtoAdDealy)+" Noads=" + PlayerPrefs.GetString (NoAdsDone));
				}
			}
	
		} 
		if (!isLevelBased) {
			// Time-based prompt. Example: with ratingTimeInSec 120 and popUpTiming 1, the first
			// prompt comes after Time.time passes 121. Showing a prompt resets the window.
			if (ratingTimeInSec != 0 && Time.time > popUpTiming + ratingTimeInSec)
			{
				if (PlayerPrefs.GetString ("rated") != "true") {
					new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("SHOWRATING", rateMessage);
					print ("ravi showing rating2");
					popUpTiming = Time.time;
				} else {
					print ("ravi already rated..");
					if (isTester) {
						jarToast ("Already rated..!");
					}
				}
			}
		} else {
			// Level-based prompts fire only on the level-complete page for levels listed in the
			// cloud "rate" or "share" values.
			if (ratingTimeInLevels.Contains (levelNumber) && _currentPageType == AdsPageType.lc) {
				if (PlayerPrefs.GetString ("rated") != "true") {
					RatePopup.Instance.Open (gameName, rateMessage);
				} else {
					if (isTester) {
						jarToast ("Already rated..!");
					}
				}
			}
			if (isTester) {
				jarToast ("You are Tester : rateshare level number=" + levelNumber);
				
			}
			if (shareInLevels.Contains (levelNumber) && _currentPageType == AdsPageType.lc) {
				SharePopup.Instance.Open (gameName, shareMessage);
			}
		}

		// Only affects the level number in the analytics call below and in later fallback calls.
		if (isTester) {
			currentLevel++;
		}
        // Runs on every call, including recursive fallback calls from the ad helpers.
        SendEventToAppsFlyer(currentPageType);

	
	}

	
	/// <summary>
	/// Uses the "normal" Unity placement, which clears the reward flag. If the ad is not ready, the
	/// chain moves on through showRotationAds.
	/// </summary>
	void unityLvLcAd ()
	{
		if (!ShowUnityRewardedAd ("normal")) {
			if (isTester) {
				jarToast ("skipped Unity Video ad=" + currentLevel);
			}
			showRotationAds (currentLevel,currentPageType, true);
						
		}
		
	}
	
	/// <summary>
	/// Plays a non-incentivized Vungle ad and clears the reward flag, so its finish event grants
	/// nothing. It marks the ad time so the delay gate restarts.
	/// </summary>
	void vungleLvLcad ()
	{
		if (Vungle.isAdvertAvailable ()) {
			Dictionary<string,object> options = new Dictionary<string, object> ();
			options ["incentivized"] = false;
			isVunglerewardednow = false;
			Vungle.playAdWithOptions (options);
			adshowenAt = Time.time;
		} else {
			Debug.LogError ("Vungle Also Not availble..");
			showRotationAds (currentLevel,currentPageType, true);
		}
	}
	/// <summary>
	/// Shows the promo texture that LoadImage cached outside the first scene. Without one, it falls
	/// through to the next entry.
	/// </summary>
	void internalAd ()
	{
		if (currentImageforInternalAd != null) {
			MenuAdPopup.Instance.ShowMenuAd (currentImageforInternalAd);
			Debug.LogError ("Internal ads shwoing......");
			adshowenAt = Time.time;
		} else {
			if (isTester) {
				jarToast ("skipped internalAd=" + currentLevel);
			}
			Debug.LogError ("Internal ads Not availble..");
			showRotationAds (currentLevel,currentPageType, true);
		}
	}

	/// <summary>
	/// The native call returns a status string, and anything longer than two characters counts as
	/// shown. A null or empty result means the native side lacks this call.
	/// </summary>
	void showAdMobAd ()
	{
		string adStatus = new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic<string> ("SHOWADMOB");
		if (adStatus == null || adStatus == string.Empty) {
			jarToast ("Error you are using Old Jar file, Take latest Jar from Ravi ");
		}
		if (adStatus != null && adStatus.Length > 2) {
			adshowenAt = Time.time;
			print ("ravi ready showing admob in GameConfigs");
			// Schedules the next AdMob preload. In rotation mode the delay is scaled by the entry
			// count, for example 75 × 2 = 150 seconds for "12". Only rotation mode falls back when
			// AdMob is not ready.
			if (needAdRotation) {
				nextRotAdIs++;
				Invoke ("nextRequest", requestAt*totalAds.Length);
			} else {
				Invoke ("nextRequest", requestAt);
			}
		} else {
			if (needAdRotation) {
				nextRotAdIs++;
				showRotationAds (currentLevel,currentPageType, true);
			}
			Debug.Log ("Ravi Admob not yet ready in GameConfigs");
		}
	}

	/// <summary>
	/// "yes" stores rated = "true", which stops both the time-based and level-based prompts. Other
	/// answers leave prompts active.
	/// </summary>
	public void OnRateClicked (string clicked)
	{
		if (string.Equals (clicked, "yes")) {
			PlayerPrefs.SetString ("rated", "true");
			if (ratingCoins != 0) {
				jarToast ("Coins " + ratingCoins + " added..!");
			}
		} else {
		}
	}

	/// <summary>
	/// "false" clears both the exit and more-games showing flags on the web-view component.
	/// </summary>
	public void webviewcallback (string data)
	{
		if (data == "false") {
			BribeviaMoreGames.mee.IsExitShowing = false;
			BribeviaMoreGames.mee.IsMoreGamesShowing = false;
		}
	}

	/// <summary>
	/// "yes" grants 275 coins once, guarded by the IsPromocodeUsed preference. Any other value
	/// first toasts "invalid". The two fixed codes below are checked independently afterwards, so
	/// they still apply after that toast.
	/// </summary>
	public void onPromoCode (string dataa)
	{
		if (dataa == "yes") {
			if (string.IsNullOrEmpty (PlayerPrefs.GetString ("IsPromocodeUsed", string.Empty))) {
				PlayerPrefs.SetString ("IsPromocodeUsed", "Used");
				jarToast ("Successfully Promo Code activated..!");
				int currentCoinsCount = PlayerPrefs.GetInt ("GAMEKEY4COINS");
				currentCoinsCount += 275;
				PlayerPrefs.SetInt ("GAMEKEY4COINS", currentCoinsCount);
				
				// Refreshes the on-screen coin text only if an object named "totalcoins" exists in
				// the current scene.
				if (GameObject.Find ("totalcoins")) {
                    GameObject.Find("totalcoins").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("GAMEKEY4COINS").ToString();

				}
			} else {
				jarToast ("Promo Code already used..!");
			}
			
		} else {
			jarToast ("Promo Code Invalid..!");
		}
		
		if (dataa == "bribevia393") {
			PlayerPrefs.SetInt ("UnlockedL", 550);
			jarToast ("All Level Unlocked...Go to menu and come back..");
		}
		if (dataa == "timuzcoins393") {

            int currentCoinsCount = PlayerPrefs.GetInt("GAMEKEY4COINS");
            currentCoinsCount += 10000;
            PlayerPrefs.SetInt("GAMEKEY4COINS", currentCoinsCount);
			if (GameObject.Find ("totalcoins")) {
                GameObject.Find("totalcoins").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("GAMEKEY4COINS").ToString();

			}
		}
		
	}

	public void OnEmail (string email)
	{
		if (email != "no") {
			print ("ravi got email and sending =" + email);
		} else {
			print ("ravi user email not giving..");
		}
	}
	
	/// <summary>
	/// Invoked by name through Invoke, so renaming it silently breaks the scheduled AdMob preloads.
	/// </summary>
	void nextRequest ()
	{
	
		new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("LOADADMOB");
		print ("ravi requesteddd admob...");
		
	}
	
	/// <summary>
	/// Preloads one AdMob interstitial if AdMob appears in the rotation string and no-ads was not
	/// bought. It then shows plus buttons, requests internal and popup ads, and initializes the
	/// other ad networks. PlusButtonsAPIExample.mee must exist by then.
	/// </summary>
	public void loadAdmobForMenu ()
	{
		if (totalAds.Contains ("1")) {
			if (firstTimeAdmob && PlayerPrefs.GetString (NoAdsDone) != "true") {
                new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("LOADADMOB");
				print ("ravi frist ad requesteddd admob...");
				firstTimeAdmob = false;
			}
		} else {
			if (isTester) {
				jarToast ("admob intertitial not required");
			}
			
			Debug.LogError ("admob intertitial not required");
		}
		
		
		PlusButtonsAPIExample.mee.ShoweButtons ();
		mee.loadInternalAd ();
		loadBigAdsNow ();
	}

	public void clickstorePHP (string to, string type)
	{
		StartCoroutine (clickstore (to, type));
	}
	
	/// <summary>
	/// Reports a promo click with a GET request. The values are appended to the query string as
	/// given, without encoding.
	/// </summary>
	IEnumerator clickstore (string to, string type)
	{
		
		WWW www = new WWW ("http://games.example/gamedownload/click.php?click_from=" + packageID + "&click_to=" + to + "&click_type=" + type);
		yield return www; 
		if (www.error == null) 
		{
			print ("ravi stored click to server.." + to + " " + type);
		}
		else
		{
			print ("Error at click to server.." + www.error);
		}
	}
	
	/// <summary>
	/// Reports an install for this package. It runs every time loadBigAdsNow runs, not once per
	/// install.
	/// </summary>
	IEnumerator installstore ()
	{
		
		WWW www = new WWW ("http://games.example/gamedownload/installcount.php?gamesid=" + packageID);
		yield return www; 
		if (www.error == null) 
		{
			print ("ravi stored install to server..");
		}
		else
		{
			print ("Error at install to server.." + www.error);
		}
	}

	public void sendGmailFeebBack (string subject, string text)
	{
		new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("sendGmail",subject,text,supportEmail);
	}

	public string supportEmail=string.Empty;
	
	/// <summary>
	/// An empty message shares the cloud-configurable uponsharelink instead. The same rule holds
	/// for the other share methods below.
	/// </summary>
	public void shareWhatsapp (string msg = "")
	{
		if (msg != string.Empty) {
			jarclass ("shareWhatsapp", msg);
		} else {
			jarclass ("shareWhatsapp", uponsharelink);
		}
	}
	
	public void shareTwitter (string msg = "")
	{
		if (msg != string.Empty) {
			jarclass ("shareTwitter", msg);
		} else {
			jarclass ("shareTwitter", uponsharelink);
		}
	}
	
	public void shareFBMessenger (string msg = "")
	{
		if (msg != string.Empty) {
			jarclass ("shareFBMessenger", msg);
		} else {
			jarclass ("shareFBMessenger", uponsharelink);
		}
	}
	public void shareFB (string msg = "")
	{
		if (msg != string.Empty) {
			jarclass ("shareFB", msg);
		} else {
			jarclass ("shareFB", uponsharelink);
		}
	}

	public static void shareFBWithSubject (string msg, string subject)
	{
		new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("shareFB", msg, subject);
		Debug.Log ("shareFBWithSubject= LogMsg=" + msg + subject);
	}

	/// <summary>
	/// Shows a native toast and also logs at error level, so these messages stand out in the Unity
	/// log.
	/// </summary>
	public static void jarToast (string msg)
	{
		
		jarclass ("showUnityMsg", msg);
		Debug.LogError (msg);
	}
	
	/// <summary>
	/// Generic bridge: calls the named static method on the native class with a single string
	/// argument.
	/// </summary>
	public static void jarclass (string method, string msg)
	{
	
		new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic (method,msg);
		Debug.Log ("JarClass Method=" + method + " LogMsg=" + msg);
	}
	
	public void usePromoCode (string message, string codee)
	{
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showPromoCode", message, codee);
	}

	/// <summary>
	/// The native side answers with a string; only exactly "true" counts as installed.
	/// </summary>
	public static bool isGameInstalled (string gamePackageID)
	{
		string isInst = new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic<string> ("isInstalled", gamePackageID);
		if (isInst == "true") {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// An empty id selects the four-argument native overload; otherwise the id is passed as a fifth
	/// argument.
	/// </summary>
	public void showCustomPopup(string message,string yesbuttonname,string cancelbuttonname,string title="",string id="")
	{
		Debug.Log("showCustomPopup "+id);
		if (id == string.Empty) {
			new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("SHOWPOPUP", message, yesbuttonname, cancelbuttonname, title);
		} else {
			new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("SHOWPOPUP", message, yesbuttonname, cancelbuttonname, title, id);
		}
	}

	/// <summary>
	/// Rewards only when the view finished and the rewarded flag is set. The flag is cleared first,
	/// so a second finish event cannot reward twice.
	/// </summary>
	void onAdFinishedEvent (AdFinishedEventArgs arg)
	{
		Debug.Log ("onVungle AdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
		if (arg.IsCompletedView && isVunglerewardednow) {
			
			isVunglerewardednow = false;
			
			anyvideoReward ();
            trackVideoAdsAppsFlyer("Vungle", currentRewardDetails);
			if (isTester) {
				jarToast ("Watched Vungle Video add Reward here...");
			}
		}
	}
	
	/// <summary>
	/// Tells the cloud function "setSeenGames" that the promo with this id was shown. Failures are
	/// only logged.
	/// </summary>
	public void setSeen (string id)
	{
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest { 
						FunctionName = "setSeenGames", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { packref = id }, // The parameter provided to the function
            GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
        };
		
		PlayFabClientAPI.ExecuteCloudScript (request, (result) => {
						Debug.Log (SimpleJson.SerializeObject (result));
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null) {						
				object messageObj;
				jsonResult.TryGetValue ("done", out messageObj);
				Debug.Log ("Seendone=" + messageObj);
			} else {
								
				jarToast ("Cloud Games Error..!");
			}
        }, (error2) => {
						Debug.Log ("NetWork error");
        });
	}

	public void setCounterExit ()
	{
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest { 
			FunctionName = "setCounter", // Arbitrary function name (must exist in your uploaded cloud.js file)
			FunctionParameter = new { exitax= "true"}, // The parameter provided to the function
			GeneratePlayStreamEvent = false, // Optional - Shows this event in PlayStream
		};
		
		PlayFabClientAPI.ExecuteCloudScript (request, (result) => {
			Debug.Log (SimpleJson.SerializeObject (result));
			var jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null) {						
				object messageObj;
				jsonResult.TryGetValue ("done", out messageObj);
				Debug.Log ("setCounter=" + messageObj);
			} else {
				
				jarToast ("setCounter Cloud Games Error..!");
			}
		}, (error2) => {
			Debug.Log ("NetWork error");
		});
	}
	
	/// <summary>
	/// Set true only by the rewarded Vungle path and cleared by the non-incentivized path and after
	/// rewarding.
	/// </summary>
	bool isVunglerewardednow;
	
	/// <summary>
	/// True only when Unity Ads was shown with the "rewarded" placement, checked in
	/// HandleShowResultOfUnityAd.
	/// </summary>
	bool isUnityrewardednow;
    
    /// <summary>
    /// When set, anyvideoReward calls this instead of applying currentRewardDetails.
    /// </summary>
    ONVideoCallBack myCurrentCallBack;

	/// <summary>
	/// Returns false without showing anything if the placement is not ready. A shown ad also
	/// restarts the interstitial delay gate.
	/// </summary>
	public bool ShowUnityRewardedAd (string locationkey = "rewarded")
	{
		
		if (locationkey == "rewarded") {
			isUnityrewardednow = true;
		} else {
			isUnityrewardednow = false;
		}
	
        if (Advertisement.IsReady(locationkey))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultOfUnityAd;
            Advertisement.Show(locationkey, options);
		
            adshowenAt = Time.time;
            return true;
        }
        return false;
	}
	
	/// <summary>
	/// Unlike the Unity path, showing this ad does not touch adshowenAt.
	/// </summary>
	public bool ShowGoogleRewardedAd ()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show ();
						
			return true;
		}
		return false;
	}

	/// <summary>
	/// The callback overload leaves currentRewardDetails as it was; the enum overload below clears
	/// the callback so the enum branch of anyvideoReward applies.
	/// </summary>
	public void showAnyRewardedVideo(ONVideoCallBack myCallBack)
	{
        myCurrentCallBack = myCallBack;
        tryPossibleRewardedVideos();

	}

    public void showAnyRewardedVideo(GTARewardType rewardDetails)
    {
        currentRewardDetails = rewardDetails;
        myCurrentCallBack = null;
        tryPossibleRewardedVideos();

    }

    /// <summary>
    /// Tries Google, then Unity's "rewarded" placement, then an incentivized Vungle ad. If none is
    /// available, nothing is shown and no callback fires.
    /// </summary>
    void tryPossibleRewardedVideos()
    {
        if (!ShowGoogleRewardedAd())
        {
            Debug.Log("Google Ad is not ready Show Unity now..");
            if (!ShowUnityRewardedAd())
            {
                Debug.Log("Unity Ad is not ready Show Vungle now..");
                if (Vungle.isAdvertAvailable())
                {
                    Dictionary<string, object> options = new Dictionary<string, object>();
                    options["incentivized"] = true;
                    options["placement"] = "rewarded";
                    isVunglerewardednow = true;
                    Vungle.playAdWithOptions(options);

                }
                else
                {
                    Debug.LogError("Vungle Also Not availble..");

                }
            }
        }
    }
	
	/// <summary>
	/// Only a finished rewarded view grants a reward. Skipped and failed views only log, and the
	/// flag stays set until the next show.
	/// </summary>
	void HandleShowResultOfUnityAd (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("UnityAd successfully shown.");
			if (isUnityrewardednow) {
				isUnityrewardednow = false;
                anyvideoReward();
                trackVideoAdsAppsFlyer("Unity", currentRewardDetails);

			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	
	/// <summary>
	/// The native method receives saveImageToGallery before format, in a different order from this
	/// signature.
	/// </summary>
	private static void StartShareIntent (string caption, string message, string subject, string media, string filters, int format, bool saveImageToGallery = false)
	{
		new AndroidJavaClass ("com.example.passmsg.MainActivity").CallStatic ("StartShareIntentMedia", caption, message, subject, media, filters, saveImageToGallery, format);
	}
	
	private static void StartShareIntent (string caption, string message, Texture2D texture, string packageNamePattern = "")
	{
		StartShareIntentWithSubject (caption, message, string.Empty, texture, packageNamePattern);
	}

	/// <summary>
	/// Encodes the texture to PNG, then to Base64, and passes packageNamePattern as the
	/// share-target filter with the PNG format code.
	/// </summary>
	private static void StartShareIntentWithSubject (string caption, string message, string subject, Texture2D texture, string packageNamePattern = "")
	{
		byte[] textureBytes = texture.EncodeToPNG ();
		string data = Convert.ToBase64String (textureBytes);
		StartShareIntent (caption, message, subject, data, packageNamePattern, PNG);
	}

	public void ShareScreehshotFullScreen ()
	{
		StartCoroutine (PostScreenshot ());
	}
	
	/// <summary>
	/// Destroys the texture after sharing, so the caller must not use it afterwards.
	/// </summary>
	public void PostScreenshotAlreadyImg (Texture2D tex)
	{
        StartShareIntent("Hello Share Intent", "This is my text to share", tex, string.Empty);
        Destroy(tex);
	}
	
	/// <summary>
	/// Waits for the end of the frame so ReadPixels captures the fully rendered screen into a
	/// full-size RGB24 texture.
	/// </summary>
	IEnumerator PostScreenshot ()
	{
		yield return new WaitForEndOfFrame ();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
        StartShareIntent("Hello Share Intent", "This is my text to share", tex, string.Empty);
		Destroy (tex);
	}
	/// <summary>
	/// Format codes passed to the native share call; PNG is the only one used here.
	/// </summary>
	static int JPG = 0;
	static int PNG = 1;

    #region GooglePlayBilling

	/// <summary>
	/// Queries the SKUs set on this component; results are only logged by
	/// queryInventorySucceededEvent.
	/// </summary>
	void queryInventory ()
	{
		GoogleIAB.queryInventory (skus);
	}
	
	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log (string.Format ("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject (purchases);
		Prime31.Utils.logObject (skus);
	}
	
	void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
	{
		Debug.Log ("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	
	/// <summary>
	/// Maps purchases by SKU position: 0 removes ads, 1 unlocks all cars, 2 unlocks levels, 3 does
	/// both. For an id that matches none, up to index 3 is read, so skus needs at least four
	/// entries.
	/// </summary>
	void purchaseSucceededEvent (GooglePurchase purchase)
	{
		Debug.Log ("purchaseSucceededEvent: " + purchase);
		
		if (purchase.productId == skus [0]) {
			Debug.Log ("Removed Ads.done.");
			PlayerPrefs.SetString (NoAdsDone, "true");
		} else if (purchase.productId == skus [2]) {
			PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 10);
			LevelSelectPage.UnLockAllLevels ();
			Debug.Log ("Unlock Pro.done.");
		} else if (purchase.productId == skus [1]) 
		{
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars, "1111111111");
			Debug.Log ("Unlock Pro.done.");
		}else if(purchase.productId == skus [3])
		{
			PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, 10);
			LevelSelectPage.UnLockAllLevels ();
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars, "1111111111");
			Debug.Log ("Unlock Pro.done.");
		}
		else if(purchase.productId == skus [1])
		{
			Debug.Log ("Unlock Pro.done.");
		}
		
	}

	#endregion
	/// <summary>
	/// Google reward path. It uses the shared currentRewardDetails for analytics even when a
	/// callback was supplied.
	/// </summary>
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		
		anyvideoReward ();
		trackVideoAdsAppsFlyer ("Google", currentRewardDetails);
	}
	
	public void HandleRewardBasedVideoLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoLoaded event received");
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded ()) {
		}
	}
	
	public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}

	public void HandleRewardBasedVideoOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoOpened event received");
	}
	
	public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoStarted event received");
	}
	
	/// <summary>
	/// Requests the next rewarded video as soon as one closes, so a new one is loading before the
	/// next request.
	/// </summary>
	public void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoClosed event received");
		rewardBasedVideo.LoadAd (new AdRequest.Builder ().Build (), Reward_Video_Id);
	}
	
	public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleRewardBasedVideoLeftApplication event received");
	}
	public static string currentAdId=string.Empty;

	/// <summary>
	/// An image URL of two characters or fewer counts as no image; in the first scene the menu then
	/// loads directly.
	/// </summary>
	private void loadImageForMenuAd (string imageToLoad, string idOfGame)
	{
		currentAdId = idOfGame;
		if (imageToLoad != null && imageToLoad.Length > 2) {
			StartCoroutine (LoadImage (imageToLoad));
		} else {
			if (SceneManager.GetActiveScene ().buildIndex == 0) {
				SceneManager.LoadScene ("MenuFBS");
			}
		}
	}
	
	WWW www2;
	bool isShowingMenuAd = false;
	
	Texture2D currentImageforInternalAd;

    /// <summary>
    /// On success, cancels the 15-second menu fallback. In scene 0 it shows the image at once and
    /// reports it seen; elsewhere it caches the texture for internalAd. On failure, only scene 0
    /// moves to the menu.
    /// </summary>
    IEnumerator LoadImage(string imageUrl)
    {
	    
	    
		isShowingMenuAd = true;
		www2 = new WWW (imageUrl);
		yield return www2;
		
		if (string.IsNullOrEmpty (www2.error)) {
			CancelInvoke ("goforcefullyToMenu");
			
			if (SceneManager.GetActiveScene ().buildIndex == 0) {
                MenuAdPopup.Instance.ShowMenuAd(www2.texture);
				mee. setSeen (currentAdId);
			} else {
				currentImageforInternalAd =www2.texture;
			}

		} else {
            
			if (SceneManager.GetActiveScene ().buildIndex == 0) {
				if (isTester) {
					jarToast ("mimg:" + www2.error);
				}
				SceneManager.LoadScene ("MenuFBS");
				print ("ravi pic png NOT loaded IO=" + imageUrl + " Error=" + www2.error);
			}
			
		}
		
	}
	
	
	
	/// <summary>
	/// Uses a local request, so it does not disturb the www2 field used by LoadImage.
	/// </summary>
	IEnumerator LoadImageForPopup (string imageUrl)
	{
		 
		
		WWW www2 = new WWW (imageUrl);
		yield return www2;
		
		if (www2.error == null) {
			popupAdImg = www2.texture;
			
		}
	}
	
	/// <summary>
	/// A supplied callback takes precedence. Otherwise coins add 200 to TotalCash, unlockWeapon
	/// unlocks the car chosen by CarSelectPage.PlayerNumber (2 to 10), and unlockmissions asks open
	/// level pages to recheck.
	/// </summary>
	public void anyvideoReward ()
	{
        if (myCurrentCallBack != null)
        {
            myCurrentCallBack(true);
        }

		else if (currentRewardDetails == GTARewardType.coins) {
			PlayerPrefs.SetInt (StaticVariables.TotalCash, PlayerPrefs.GetInt (StaticVariables.TotalCash) + 200);
        }
        else if (currentRewardDetails == GTARewardType.unlockWeapon)
        {
            if (CarSelectPage.PlayerNumber == 2)
            {
                Debug.Log("plyerenumh" + CarSelectPage.PlayerNumber);
                if(CarSelectPage.Instance)
                CarSelectPage.Instance.watchSuccessSecCar();
            }
            else if(CarSelectPage.PlayerNumber==3)
            {
                if(CarSelectPage.Instance)
                CarSelectPage.Instance.watchSuccessThirdCar();
            }
            else if (CarSelectPage.PlayerNumber == 4)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessFourthCar();
            }
            else if (CarSelectPage.PlayerNumber == 5)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessFifthCar();
            }
            else if (CarSelectPage.PlayerNumber == 6)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessSixthCar();
            }
            else if (CarSelectPage.PlayerNumber == 7)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessSeventhCar();
            }
            else if (CarSelectPage.PlayerNumber == 8)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessEighthCar();
            }
            else if (CarSelectPage.PlayerNumber == 9)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessNinthCar();
            }
            else if (CarSelectPage.PlayerNumber == 10)
            {
                if (CarSelectPage.Instance)
                    CarSelectPage.Instance.watchSuccessTenthCar();
            }
		
		}

        else if (currentRewardDetails == GTARewardType.unlockmissions)
        {
            if(LevelSelectPage.Instance!=null)
            LevelSelectPage.Instance.checkVideoStatus();
            if(LevelSelectionFBS.Instance!=null)
            LevelSelectionFBS.Instance.checkVideoStatus();

        }
	}
	/// <summary>
	/// Sent with each getInternalAds call and reset to 0 when the cloud answers with a nonzero
	/// "adCounter".
	/// </summary>
	public static int adCounter = 0;

	/// <summary>
	/// A two-step chain: a call with false fetches an internal ad image and then calls itself with
	/// true to fetch a popup image. The true call does not recurse further.
	/// </summary>
	public void loadInternalAd (bool forpopup = false)
	{
		string isLand = "1";
		if (isLandScapeGame) {
			isLand = "2";
		}
		string popupBool = "false";
		if (forpopup) {
			popupBool = "true";
		} 
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest {
            FunctionName = "getInternalAds", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new {TrainsNew = isLand, skipMenu = popupBool,counter = adCounter }, // The parameter provided to the function
            GeneratePlayStreamEvent = true, // Optional - Shows this event in PlayStream
		};
		Debug.Log ("calling getInternalAds");
		PlayFabClientAPI.ExecuteCloudScript (request, (result) => {
			Debug.Log (SimpleJson.SerializeObject (result));
			
			JsonObject jsonResult = (JsonObject)result.FunctionResult;
			if (jsonResult != null) {
				
				object messageObj;
				jsonResult.TryGetValue ("FinalObj", out messageObj);
				Debug.Log ("got menu AddInUnity=" + messageObj.ToString ());
				
				var finalDataDictionary = SimpleJson.DeserializeObject<Dictionary<string, string>> (messageObj.ToString (), PlayFabUtil.ApiSerializerStrategy);
				// "internalad" and "popupad" are read with the indexer, so the cloud result must
				// contain whichever key the current step reads.
				if(!forpopup && finalDataDictionary ["internalad"] != "false"){
					Debug.Log ("dataa [internalad]=" + finalDataDictionary ["internalad"]);
					string[] menudone = finalDataDictionary ["internalad"].Split (Seps, System.StringSplitOptions.RemoveEmptyEntries);
					if (menudone.Length > 2) {
						menuAdClickLink = menudone [2];
						Debug.Log ("Cloud internalad ImgDetails=" + menudone [0] + "," + menudone [1]);
						loadImageForMenuAd (menudone [1], menudone [0]);
					}
					
				} 
				if(forpopup && finalDataDictionary ["popupad"] != "false") {
					Debug.Log ("dataa [popupad]=" + finalDataDictionary ["popupad"]);
					string[] popupAds = finalDataDictionary ["popupad"].Split (Seps, System.StringSplitOptions.RemoveEmptyEntries);
					if (popupAds.Length > 2) {
						popupAdClickLink = popupAds [2];
						Debug.Log ("Cloud popupad ImgDetails=" + popupAds [0] + "," + popupAds [1]);
						StartCoroutine (LoadImageForPopup (popupAds [1]));
					}
					
				} 
                // Any nonzero counter from the cloud resets the local count, so the server decides
                // when the internal ad cycle restarts.
                if(finalDataDictionary.ContainsKey("adCounter") && finalDataDictionary["adCounter"]!="0" &&finalDataDictionary["adCounter"]!=null)
                {
					
                    Debug.Log("finalDataDictionary[adCounter]=" + finalDataDictionary["adCounter"]);
                    if (isTester)
                    {
                        jarToast("internal ads reset at=" + adCounter);
                    }
                    adCounter = 0;
                }
			    
				
			} else {
				
				jarToast ("Cloud Games Error..!");
			}
			if (!forpopup) {
				
				mee.loadInternalAd (true);
				
			} 
		}, (error2) => {
			Debug.Log ("NetWork error");
			
			jarToast("Network Connection Error..!");
		});
	}
	
	/// <summary>
	/// Opens the Play Store page for this package through the market URI scheme.
	/// </summary>
	public void rateNow ()
	{
		Application.OpenURL ("market://details?id=" + packageID);
	}
	
	public static void hidePlusButton ()
	{
		PlusButtonsAPIExample.mee.HideButtons ();
	}

    /// <summary>
    /// Only lc, lf and ingame pages send events; other page types send nothing. Event names carry
    /// the level, for example level 5 complete gives "5_LevelStatus_Won".
    /// </summary>
    public void SendEventToAppsFlyer(AdsPageType action)
    {
        switch (action)
        {
            case AdsPageType.lc:
                String[] eventKeys = { "won","levelnumber" };
                String[] eventValues = { "1", currentLevel.ToString() };
                AppsFlyerTrackerCallbacks.TrackEvent(currentLevel +"_LevelStatus_Won", eventKeys, eventValues);
                Analytics.gua.sendEventHit("LC", currentLevel.ToString(), null);
                break;

            case AdsPageType.lf:
                eventKeys = new string[]{ "fail" ,"levelnumber"};
                eventValues = new string[]{ "1",currentLevel.ToString()  };
                AppsFlyerTrackerCallbacks.TrackEvent(currentLevel +"_LevelStatus_Fail", eventKeys, eventValues);
                Analytics.gua.sendEventHit("LF",currentLevel.ToString(), null);
                break;


            case AdsPageType.ingame:
                eventKeys = new string[] { "reached" };
                eventValues = new string[] { action.ToString() };
                AppsFlyerTrackerCallbacks.TrackEvent("PlayerReached_" + action, eventKeys, eventValues);
                Analytics.gua.sendEventHit("INL",currentLevel.ToString(), null);
                break;
        }
    }

    public Image MoreGamesImage;
    string linkTopopup;

    /// <summary>
    /// Builds a sprite from the whole popup texture. The click link is captured at show time, so a
    /// later cloud update changes the target only on the next show.
    /// </summary>
    public void showPopUpAd()
    {

        if (popupAdImg != null)
        {
            MoreGamesImage.sprite = Sprite.Create(popupAdImg, new Rect(0, 0, popupAdImg.width, popupAdImg.height), new Vector2(0, 0));
            MoreGamesImage.enabled = true;
            linkTopopup = popupAdClickLink;
        }
        else
        {
            MoreGamesImage.enabled = false;
        }
    }
    public void PopupMoreGamesImageClick()
    {
        Debug.Log("Level Complete More Games Clicked");
        Application.OpenURL(linkTopopup);
    }

    /// <summary>
    /// eventValues starts empty, so the type must be coins, unlockmissions or unlockWeapon before
    /// eventValues[1] is read. Example: Unity with coins sends ["Unity", "coins"].
    /// </summary>
    public void trackVideoAdsAppsFlyer(string video, GTARewardType  type)
    {


        string[] eventKeys = { "Video", "type" };
        string[] eventValues = {};
        if (type == GTARewardType.coins)
        {
            eventValues = new string[]{ video , "coins"};
        }

        if (type == GTARewardType.unlockmissions)
        {
            eventValues = new string[]{ video, "missions"};
        }

        if (type == GTARewardType.unlockWeapon)
        {
            eventValues = new string[]{ video, "weapons" };
        }

        AppsFlyerTrackerCallbacks.TrackEvent(currentLevel +"_VideoWatched", eventKeys, eventValues);
        Analytics.gua.sendEventHit(video, eventValues[1], null);
    }

    public delegate void ONVideoCallBack(bool done);
    /// <summary>
    /// Static and shared by all reward paths; it keeps the last enum set until the next
    /// showAnyRewardedVideo(GTARewardType) call.
    /// </summary>
    public static GTARewardType currentRewardDetails;

    /// <summary>
    /// Product IDs in a fixed order that purchaseSucceededEvent relies on: no-ads, cars, levels,
    /// both.
    /// </summary>
    public string[] skus;
}
