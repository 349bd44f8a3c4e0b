/*
 * Drives a ten-car selection screen: the player steps through cars with Next and Prev, and each
 * locked car can be bought with saved cash or unlocked by counting down rewarded videos. Unlock
 * state lives in PlayerPrefs as a ten-character string under StaticVariables.TotalUnlocked_Cars,
 * mirrored in TempCar, where position i holds '1' once car i+1 is unlocked. The static
 * PlayerNumber (1 to 10) is the shared cursor that the navigation, purchase, video and play
 * methods all read. After any change, CheckCarCount re-derives which buttons are visible and
 * activates the car model, and SetVideoCount rewrites the price and remaining-view labels.
 * NextButtonPressedAtCarSelect hands the chosen car to StaticVariables and starts loading the
 * gameplay scene.
 */
using UnityEngine;

using UnityEngine.UI;

public class CarSelectPage : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so other scripts can reach the live page through the class.
	/// </summary>
	public static CarSelectPage Instance;
	public GameObject UpgradeTitle;
	public GameObject PlayBtn;
	public GameObject BackBtn;
	public GameObject UnlockLvlsBtn;
	public GameObject CoinsPatch;
	public GameObject WatchVidBtn ;
	public GameObject LineA ;
	public GameObject LineB ;
	/// <summary>
	/// Currently shown car, 1-based; array lookups use PlayerNumber-1 for TempCar and CarsPrefab,
	/// and PlayerNumber-2 for CarCost.
	/// </summary>
	public static int PlayerNumber ;

	public static int unlockedCar;
	public Image Btn_Next ; 
	public Image Btn_Prev ; 
	public GameObject Btn_Buy ; 
	public GameObject Btn_2Video ; 
	public GameObject Btn_3Video ; 
	public GameObject Btn_4Video ; 
	public GameObject Btn_5Video ; 
	public GameObject Btn_6Video ; 
	public GameObject Btn_7Video ; 
	public GameObject Btn_8Video ; 
	public GameObject Btn_9Video ; 
	public GameObject Btn_10Video ; 
	public Image NextToGamePlay_Btn ; 

	/// <summary>
	/// Car models in display order; element n-1 is activated when car n is shown.
	/// </summary>
	public GameObject[] CarsPrefab ; 
	string[] CarNames=new string[]{"Galaxia","Nova","Magneto","Velventine","Tango","six","seven","eight","nine","ten"};

	/// <summary>
	/// Prices starting at car 2, so car n costs CarCost[n-2]; SetVideoCount reads up to index 8,
	/// which covers car 10.
	/// </summary>
	public int[] CarCost  ; 
	/// <summary>
	/// In-memory copy of the unlock string; buying or finishing the videos writes '1' here and then
	/// saves the whole array back as a string.
	/// </summary>
	public char[] TempCar ; 
	public Text Cash_Avail ; 

	/// <summary>
	/// Raised just before the shop opens from a failed purchase.
	/// </summary>
	public static bool Is_FromUpgrade ; 
	/// <summary>
	/// PlayerPrefs keys holding how many more videos each car needs; reads default to the car's
	/// number, so car 2 starts at 2 and car 10 at 10.
	/// </summary>
	public static string videosKey_two="videosWatchedT";
	public static string videosKey_three="videosWatchedThre";
	public static string videosKey_four="videosWatchedFor";
	public static string videosKey_five="videosWatchedFiv";
	public static string videosKey_six="videosWatchedSix";
	public static string videosKey_seven="videosWatchedSev";
	public static string videosKey_eight="videosWatchedEt";
	public static string videosKey_nine="videosWatchedNin";
	public static string videosKey_ten="videosWatchedTen";


	public static int selectedVideoSecCar ; 
	public static int selectedVideoThirdCar ; 
	public static int selectedVideoFourthCar ; 
	public static int selectedVideoFifthCar ; 
	public static int selectedVideoSixthCar ; 
	public static int selectedVideoSeventhCar ; 
	public static int selectedVideoEighthCar ; 
	public static int selectedVideoNinthCar ; 
	public static int selectedVideoTenthCar ;
	void Awake()
	{
		Instance = this ;
	}
	/// <summary>
	/// Runs on every activation, so the intro animation replays each time the page is shown again.
	/// </summary>
	void OnEnable()
	{
		CarSelPage_Come();
	}
	/// <summary>
	/// Start runs after Awake and the first OnEnable, so TempCar is only filled from this point;
	/// the intro animation doesn't depend on it.
	/// </summary>
	void Start()
	{
		PlayerNumber = 1 ; 

		// First launch: only the first character is '1', so car 1 is unlocked and cars 2–10 are
		// locked.
		if(!PlayerPrefs.HasKey(StaticVariables.TotalUnlocked_Cars))
		{
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,"1000000000") ; 
		}
		TempCar= PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Cars).ToCharArray();
		// PlayerNumber is 1 here, and there is no earlier car to step back to.
		Btn_Prev.gameObject.SetActive(false) ; 
		Cash_Avail.text="Cash : "+PlayerPrefs.GetInt(StaticVariables.TotalCash).ToString() ; 
	}

	/// <summary>
	/// Capped at 10 to match the ten unlock flags; the buttons and the car model are refreshed
	/// before the camera and the labels.
	/// </summary>
	public void NextCar()
	{
		if(PlayerNumber<10)
		{
			PlayerNumber++; 
			CheckCarCount();
			CheckForVideoAvailability() ; 
		}
	} 
	/// <summary>
	/// Mirror of NextCar with a floor of 1, so TempCar[PlayerNumber-1] never indexes below zero.
	/// </summary>
	public void PrevCar()
	{
		if(PlayerNumber>1)
		{
			PlayerNumber--; 

			CheckCarCount();
			CheckForVideoAvailability() ; 
		}
	}
	/// <summary>
	/// Tweens the title, the two lines, the coin panel and the buttons to fixed local positions;
	/// delays stagger from 0 s to 0.7 s, so the play and unlock-levels buttons arrive last.
	/// </summary>
	void CarSelPage_Come()
	{
	
		iTween.MoveTo(UpgradeTitle.gameObject,iTween.Hash("x",-2.2f,"y",315,"time",1.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(UpgradeTitle.gameObject,iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(LineA.gameObject,iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.ScaleTo(LineB.gameObject,iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.MoveTo(CoinsPatch.gameObject,iTween.Hash("x",405f,"y",320f,"time",1.0f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.MoveTo(WatchVidBtn.gameObject,iTween.Hash("x",-422,"y",322f,"time",1.0f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.MoveTo(BackBtn.gameObject,iTween.Hash("x",-450f,"y",-305f,"time",1.0f,"delay",.5f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.MoveTo(PlayBtn.gameObject,iTween.Hash("x",-20f,"y",-289f,"time",1.0f,"delay",.6f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));
		iTween.MoveTo(UnlockLvlsBtn.gameObject,iTween.Hash("x",-450f,"y",-206f,"time",1.0f,"delay",.7f,"islocal",true,"easetype",iTween.EaseType.easeInCubic));

	}

	/// <summary>
	/// An unlocked car shows only the play button. A locked car from 2 to 10 shows Buy plus the one
	/// video button for that number, e.g. locked car 4 shows Btn_Buy and Btn_4Video and hides the
	/// other eight. A locked car 1 matches no branch, so its buttons keep their earlier state.
	/// </summary>
	public void CheckCarCount()
	{
		if(TempCar[PlayerNumber-1]=='1')
		{
			NextToGamePlay_Btn.gameObject.SetActive(true);
			Btn_Buy.gameObject.SetActive(false);
			Btn_2Video.gameObject.SetActive(false);
			Btn_3Video.gameObject.SetActive(false);
			Btn_4Video.gameObject.SetActive(false);
			Btn_5Video.gameObject.SetActive(false);
			Btn_6Video.gameObject.SetActive(false);
			Btn_7Video.gameObject.SetActive(false);
			Btn_8Video.gameObject.SetActive(false);
			Btn_9Video.gameObject.SetActive(false);
			Btn_10Video.gameObject.SetActive(false);
		}
		else
		if(PlayerNumber==2)
		{
			NextToGamePlay_Btn.gameObject.SetActive(false);
			Btn_Buy.gameObject.SetActive(true);
			Btn_2Video.gameObject.SetActive(true);
			Btn_3Video.gameObject.SetActive(false);
			Btn_4Video.gameObject.SetActive(false);
			Btn_5Video.gameObject.SetActive(false);
			Btn_6Video.gameObject.SetActive(false);
			Btn_7Video.gameObject.SetActive(false);
			Btn_8Video.gameObject.SetActive(false);
			Btn_9Video.gameObject.SetActive(false);
			Btn_10Video.gameObject.SetActive(false);
		}
		else
		if(PlayerNumber==3)
		{
			NextToGamePlay_Btn.gameObject.SetActive(false);
			Btn_Buy.gameObject.SetActive(true);
			Btn_2Video.gameObject.SetActive(false);
			Btn_3Video.gameObject.SetActive(true);
			Btn_4Video.gameObject.SetActive(false);
			Btn_5Video.gameObject.SetActive(false);
			Btn_6Video.gameObject.SetActive(false);
			Btn_7Video.gameObject.SetActive(false);
			Btn_8Video.gameObject.SetActive(false);
			Btn_9Video.gameObject.SetActive(false);
			Btn_10Video.gameObject.SetActive(false);
		}
		else
			if(PlayerNumber==4)
		{
			NextToGamePlay_Btn.gameObject.SetActive(false);
			Btn_Buy.gameObject.SetActive(true);
			Btn_2Video.gameObject.SetActive(false);
			Btn_3Video.gameObject.SetActive(false);
			Btn_4Video.gameObject.SetActive(true);
			Btn_5Video.gameObject.SetActive(false);
			Btn_6Video.gameObject.SetActive(false);
			Btn_7Video.gameObject.SetActive(false);
			Btn_8Video.gameObject.SetActive(false);
			Btn_9Video.gameObject.SetActive(false);
			Btn_10Video.gameObject.SetActive(false);
		}
			else
				if(PlayerNumber==5)
			{
				NextToGamePlay_Btn.gameObject.SetActive(false);
				Btn_Buy.gameObject.SetActive(true);
				Btn_2Video.gameObject.SetActive(false);
				Btn_3Video.gameObject.SetActive(false);
				Btn_4Video.gameObject.SetActive(false);
				Btn_5Video.gameObject.SetActive(true);
				Btn_6Video.gameObject.SetActive(false);
				Btn_7Video.gameObject.SetActive(false);
				Btn_8Video.gameObject.SetActive(false);
				Btn_9Video.gameObject.SetActive(false);
				Btn_10Video.gameObject.SetActive(false);
			}
				else
					if(PlayerNumber==6)
				{
					NextToGamePlay_Btn.gameObject.SetActive(false);
					Btn_Buy.gameObject.SetActive(true);
					Btn_2Video.gameObject.SetActive(false);
					Btn_3Video.gameObject.SetActive(false);
					Btn_4Video.gameObject.SetActive(false);
					Btn_5Video.gameObject.SetActive(false);
					Btn_6Video.gameObject.SetActive(true);
					Btn_7Video.gameObject.SetActive(false);
					Btn_8Video.gameObject.SetActive(false);
					Btn_9Video.gameObject.SetActive(false);
					Btn_10Video.gameObject.SetActive(false);
				}
					else
						if(PlayerNumber==7)
					{
						NextToGamePlay_Btn.gameObject.SetActive(false);
						Btn_Buy.gameObject.SetActive(true);
						Btn_2Video.gameObject.SetActive(false);
						Btn_3Video.gameObject.SetActive(false);
						Btn_4Video.gameObject.SetActive(false);
						Btn_5Video.gameObject.SetActive(false);
						Btn_6Video.gameObject.SetActive(false);
						Btn_7Video.gameObject.SetActive(true);
						Btn_8Video.gameObject.SetActive(false);
						Btn_9Video.gameObject.SetActive(false);
						Btn_10Video.gameObject.SetActive(false);
					}
						else
							if(PlayerNumber==8)
						{
							NextToGamePlay_Btn.gameObject.SetActive(false);
							Btn_Buy.gameObject.SetActive(true);
							Btn_2Video.gameObject.SetActive(false);
							Btn_3Video.gameObject.SetActive(false);
							Btn_4Video.gameObject.SetActive(false);
							Btn_5Video.gameObject.SetActive(false);
							Btn_6Video.gameObject.SetActive(false);
							Btn_7Video.gameObject.SetActive(false);
							Btn_8Video.gameObject.SetActive(true);
							Btn_9Video.gameObject.SetActive(false);
							Btn_10Video.gameObject.SetActive(false);
						}
							else
								if(PlayerNumber==9)
							{
								NextToGamePlay_Btn.gameObject.SetActive(false);
								Btn_Buy.gameObject.SetActive(true);
								Btn_2Video.gameObject.SetActive(false);
								Btn_3Video.gameObject.SetActive(false);
								Btn_4Video.gameObject.SetActive(false);
								Btn_5Video.gameObject.SetActive(false);
								Btn_6Video.gameObject.SetActive(false);
								Btn_7Video.gameObject.SetActive(false);
								Btn_8Video.gameObject.SetActive(false);
								Btn_9Video.gameObject.SetActive(true);
								Btn_10Video.gameObject.SetActive(false);
							}
								else
									if(PlayerNumber==10)
								{
									NextToGamePlay_Btn.gameObject.SetActive(false);
									Btn_Buy.gameObject.SetActive(true);
									Btn_2Video.gameObject.SetActive(false);
									Btn_3Video.gameObject.SetActive(false);
									Btn_4Video.gameObject.SetActive(false);
									Btn_5Video.gameObject.SetActive(false);
									Btn_6Video.gameObject.SetActive(false);
									Btn_7Video.gameObject.SetActive(false);
									Btn_8Video.gameObject.SetActive(false);
									Btn_9Video.gameObject.SetActive(false);
									Btn_10Video.gameObject.SetActive(true);
								}

				// Arrow visibility follows the bounds used by NextCar and PrevCar: Next is hidden
				// on car 10 and Prev on car 1.
				if(PlayerNumber==10)
					Btn_Next.gameObject.SetActive(false);
				else
					Btn_Next.gameObject.SetActive(true);
				if(PlayerNumber==1)
					Btn_Prev.gameObject.SetActive(false);
				else
					if(PlayerNumber>1)
						Btn_Prev.gameObject.SetActive(true);
				// Runs on every path, locked or unlocked, so the model for the current car is
				// always switched on.
				SetCarDetails(PlayerNumber);
	}

	/// <summary>
	/// Does nothing for an owned car. Otherwise, if the cost is affordable it charges it, e.g. with
	/// 5000 cash and CarCost[0] = 3000, buying car 2 leaves 2000. If not, it opens the shop
	/// instead.
	/// </summary>
	public void CheckCarBuy()
	{
		if(TempCar[PlayerNumber-1]!='1')
		{
			// Cash equal to the price is enough; the balance can reach exactly zero.
			if(CarCost[PlayerNumber-2]<=PlayerPrefs.GetInt(StaticVariables.TotalCash))
			{
				// The new balance is saved before the label is redrawn, so the label shows the
				// saved amount.
				PlayerPrefs.SetInt(StaticVariables.TotalCash,PlayerPrefs.GetInt(StaticVariables.TotalCash)-CarCost[PlayerNumber-2]);
				Cash_Avail.text="Cash : "+PlayerPrefs.GetInt(StaticVariables.TotalCash).ToString() ; 
				TempCar[PlayerNumber-1]='1' ; 
				// Saved at once, so the unlock survives a restart even if the scene is left right
				// away.
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				// Refresh switches the buttons from Buy/video to the play button for the car just
				// bought.
				CheckCarCount();
			}
			else
			{
				print(" Less Money Show Packs Here") ; 
				Is_FromUpgrade = true ; 
				// Sets the flag before opening the shop so whatever reads Is_FromUpgrade already
				// sees it raised.
				UIManagerFBS.Instance.ShowShop() ; 
			}
		}
	}

	/// <summary>
	/// The parameter hides the static PlayerNumber, so the caller chooses which car index is
	/// switched on; car 3 turns on CarsPrefab[2].
	/// </summary>
	public void SetCarDetails(int PlayerNumber)
	{
		CarsPrefab[PlayerNumber-1].SetActive(true);
		for(int i=0;i<CarsPrefab.Length;i++)
		{
			if(PlayerNumber==i+1)
			{
				CarsPrefab[i].SetActive(true);

			}
		}


	}


	/// <summary>
	/// The camera gets the zero-based index, so car 1 maps to 0.
	/// </summary>
	void CheckForVideoAvailability()
	{

		CameraCarSelect.Instance.At_FirstCar(PlayerNumber-1) ; 
		SetVideoCount() ; 
	}


	/// <summary>
	/// Only writes labels for cars 2–10; for car 1 the Buy and video texts keep whatever they
	/// showed before.
	/// </summary>
	void SetVideoCount()
	{
		if(PlayerNumber==2)
		{
			// Unity objects test false when missing, so a button without a child Text is skipped
			// and not written to.
			if(Btn_2Video.GetComponentInChildren<Text>()){
				// Shows the remaining count padded with spaces; before any video for car 2, the
				// key is unset and the default 2 appears.
				Btn_2Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_two,2)+" " ; 
			}
			if(Btn_Buy.GetComponentInChildren<Text>()){
				// Car 2's price is the first CarCost entry, matching the PlayerNumber-2 offset
				// used in CheckCarBuy.
				Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[0] ; 
			}
		}
		else
			if(PlayerNumber==3)
		{
				if(Btn_3Video.GetComponentInChildren<Text>()){
					Btn_3Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_three,3)+" " ; 
				}
				if(Btn_Buy.GetComponentInChildren<Text>()){
					Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[1] ; 
				}
		}		else
			if(PlayerNumber==4)
		{
				if(Btn_4Video.GetComponentInChildren<Text>()){
					Btn_4Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_four,4)+" " ; 
				}

				if(Btn_Buy.GetComponentInChildren<Text>()){
					Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[2] ; 
				}
		}
		else
			if(PlayerNumber==5)
		{
				if(Btn_5Video.GetComponentInChildren<Text>()){
					Btn_5Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_five,5)+" " ; 
				}
				if(Btn_Buy.GetComponentInChildren<Text>()){
					Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[3] ; 
				}
		}
			else
				if(PlayerNumber==6)
			{
					if(Btn_6Video.GetComponentInChildren<Text>()){
						Btn_6Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_six,6)+" " ; 
					}
					if(Btn_Buy.GetComponentInChildren<Text>()){
						Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[4] ; 
					}
			}
				else
					if(PlayerNumber==7)
				{
						if(Btn_7Video.GetComponentInChildren<Text>()){
							Btn_7Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_seven,7)+" " ; 
						}
						if(Btn_Buy.GetComponentInChildren<Text>()){
							Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[5] ; 
						}
				}
					else
						if(PlayerNumber==8)
					{
							if(Btn_8Video.GetComponentInChildren<Text>()){
								Btn_8Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_eight,8)+" " ; 
							}
							if(Btn_Buy.GetComponentInChildren<Text>()){
								Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[6] ; 
							}
					}
						else
							if(PlayerNumber==9)
						{
								if(Btn_9Video.GetComponentInChildren<Text>()){
									Btn_9Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_nine,9)+" " ; 
								}

								if(Btn_Buy.GetComponentInChildren<Text>()){
									Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[7] ; 
								}
						}
							else
								if(PlayerNumber==10)
							{
									if(Btn_10Video.GetComponentInChildren<Text>()){
										// Car 10 starts at 10 videos and uses CarCost[8], the
										// highest index this method reads.
										Btn_10Video.GetComponentInChildren<Text>().text=" "+PlayerPrefs.GetInt(videosKey_ten,10)+" " ; 
									}
									if(Btn_Buy.GetComponentInChildren<Text>()){
										Btn_Buy.GetComponentInChildren<Text>().text="$ "+CarCost[8] ; 
									}
							}
	}

	/// <summary>
	/// Only asks GirlGameConfigs.mee to show a rewarded video; the count-down is done by
	/// watchSuccessSecCar.
	/// </summary>
	public void WatchVideoSecCar(int selectedVideoSecCar){
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
	}

	/// <summary>
	/// Takes one off car 2's remaining count; e.g. the first call moves it from the default 2 to 1,
	/// and the second to 0, which unlocks the car.
	/// </summary>
	public string watchSuccessSecCar(){
		Debug.Log("watchSuccessSecCar::");
		int videosWatched=PlayerPrefs.GetInt(videosKey_two,2);
		videosWatched--;
		PlayerPrefs.SetInt(videosKey_two,videosWatched);
		SetVideoCount();
		Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_two,2));
		// Checks at zero or below, so an extra call after the unlock only pushes the stored count
		// negative and marks the car unlocked again.
		if(PlayerPrefs.GetInt(videosKey_two,2)<=0)
		{
			// Unlocks the car at the current PlayerNumber, not a fixed car 2, so the count-down
			// and the unlock match only while car 2 is on screen.
			TempCar[PlayerNumber-1]='1' ; 
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
			CheckCarCount();
		}
		// Returns the remaining count as text, read back from PlayerPrefs after the decrement.
		return ""+PlayerPrefs.GetInt(videosKey_two,2);
	}




	public void WatchVideoThirdCar(int selectedVideoThirdCar){
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
	}
	
	/// <summary>
	/// Same count-down as for car 2, starting from 3 under videosKey_three.
	/// </summary>
	public string watchSuccessThirdCar(){
		Debug.Log("watchSuccessThirdCar::");
		int videosWatched=PlayerPrefs.GetInt(videosKey_three,3);
		videosWatched--;
		PlayerPrefs.SetInt(videosKey_three,videosWatched);
		SetVideoCount();
		Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_three,3));
		if(PlayerPrefs.GetInt(videosKey_three,3)<=0)
		{
			TempCar[PlayerNumber-1]='1' ; 
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
			CheckCarCount();
		}
		return ""+PlayerPrefs.GetInt(videosKey_three,3);
	}

		
		public void WatchVideoFourthCar(int selectedVideoFourthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Starts from 4 under videosKey_four; reaching 0 unlocks the car on screen and refreshes
		/// its buttons.
		/// </summary>
		public string watchSuccessFourthCar(){
			Debug.Log("watchSuccessFourthCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_four,4);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_four,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_four,4));
			if(PlayerPrefs.GetInt(videosKey_four,4)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_four,4);
		}

		public void WatchVideoFifthCar(int selectedVideoFifthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Same pattern for car 5, defaulting to 5 views.
		/// </summary>
		public string watchSuccessFifthCar(){
			Debug.Log("watchSuccessEightCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_five,5);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_five,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_five,5));
			if(PlayerPrefs.GetInt(videosKey_five,5)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_five,5);
		}
		
		public void WatchVideoSixthCar(int selectedVideoSixthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Same pattern for car 6, defaulting to 6 views.
		/// </summary>
		public string watchSuccessSixthCar(){
			Debug.Log("watchSuccessEightCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_six,6);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_six,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_six,6));
			if(PlayerPrefs.GetInt(videosKey_six,6)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_six,6);
		}
		
		public void WatchVideoSeventhCar(int selectedVideoSeventhCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Same pattern for car 7, defaulting to 7 views.
		/// </summary>
		public string watchSuccessSeventhCar(){
			Debug.Log("watchSuccessEightCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_seven,7);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_seven,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_seven,7));
			if(PlayerPrefs.GetInt(videosKey_seven,7)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_seven,7);
		}
		
		public void WatchVideoEighthCar(int selectedVideoEighthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Same pattern for car 8, defaulting to 8 views.
		/// </summary>
		public string watchSuccessEighthCar(){
			Debug.Log("watchSuccessEightCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_eight,8);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_eight,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_eight,8));
			if(PlayerPrefs.GetInt(videosKey_eight,8)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_eight,8);
		}
		
		public void WatchVideoNinthCar(int selectedVideoNinthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}

		/// <summary>
		/// Same pattern for car 9, defaulting to 9 views.
		/// </summary>
		public string watchSuccessNinthCar(){
			Debug.Log("watchSuccessFifthCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_nine,9);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_nine,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_nine,9));
			if(PlayerPrefs.GetInt(videosKey_nine,9)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_nine,9);
		}

		public void WatchVideoTenthCar(int selectedVideoTenthCar){
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
		}
		
		/// <summary>
		/// Same pattern for car 10, the longest count-down: 10 views from an unset key.
		/// </summary>
		public string watchSuccessTenthCar(){
			Debug.Log("watchSuccessFifthCar::");
			int videosWatched=PlayerPrefs.GetInt(videosKey_ten,10);
			videosWatched--;
			PlayerPrefs.SetInt(videosKey_ten,videosWatched);
			SetVideoCount();
			Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey_ten,10));
			// At zero this saves the unlock string, and CheckCarCount then replaces the video
			// button with the play button.
			if(PlayerPrefs.GetInt(videosKey_ten,10)<=0)
			{
				TempCar[PlayerNumber-1]='1' ; 
				PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Cars,new string(TempCar)) ; 
				CheckCarCount();
			}
			return ""+PlayerPrefs.GetInt(videosKey_ten,10);
		}

	/// <summary>
	/// Writes 1 to the level and car preference keys; nothing on this page reads them.
	/// </summary>
	public void JustTestFunction()
	{
		PlayerPrefs.SetInt(StaticVariables.prefs_Lvls,1);
		PlayerPrefs.SetInt(StaticVariables.prefs_Cars,1);
	}

	/// <summary>
	/// Passes the 1-based PlayerNumber to StaticVariables.my_CarSelected, so car 1 is stored as 1,
	/// then names the gameplay scene and shows the loading screen.
	/// </summary>
	public void NextButtonPressedAtCarSelect()
	{
		StaticVariables.my_CarSelected=PlayerNumber;
		StaticVariables.LoadScene="GameFBS";
		UIManagerFBS.Instance.ShowLoading();
		// Set after ShowLoading, so anything ShowLoading reads straight away still sees the old
		// value of this flag.
		StaticVariables.Is_LoadedFromMenu=true ;
		Debug.Log("selectedCar::"+StaticVariables.my_CarSelected);
	}
}
