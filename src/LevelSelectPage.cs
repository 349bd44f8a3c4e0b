/*
 * Drives the level-select screen. Start collects each child of Levelsobj into Allevels, with its
 * Lock and PlayCond_Btn children into Lockobj and PlayLock. It then seeds PlayerPrefs defaults and
 * sets each level's lock from a per-level "levelvideo" count, which is the number of rewarded
 * videos still needed. WatchVideolevelOn records the clicked level before a rewarded video is
 * shown, and checkVideoStatus then spends one video from that count. OnEnable slides the page
 * elements in and starts the background sound. Level numbers are 1-based, while indices into the
 * lists and arrays are 0-based, so level N uses index N-1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class LevelSelectPage : MonoBehaviour {

	int LevelNo=1;
	public static LevelSelectPage Instance=null;
	public GameObject LvlSelectTitle,SmallBlackBg,PlayBtn,BackBtn,UnlockLvlsBtn,CoinsPatch,WatchVidBtn,LvlsPanel,LineA,LineB;
	public GameObject Levelsobj;
	public List<GameObject> Allevels;
	public List<GameObject> Lockobj;
	public List<GameObject> PlayLock;
	
	public static int LevelNumber;
	public static int UnlockedLvlNumber;

	public AudioSource LS_BGS;

	public Text Cash_Avail;

	public Image[] WatchVideos;
	public Text[] texts;
	public CameraCarSelect CamMove;

	public char[]TempLvls;

	public static bool Is_FromLvls;

	int currentWatchVideoLevel;

	public Scrollbar levelsHorizontalScrollbar;

	void Awake()
	{
		Instance=this;
	}

	void Start ()
	{
		// Lockobj and PlayLock only get entries for children that have those objects, so their
		// indices match Allevels only if every child has both.
		foreach (Transform T in Levelsobj.transform) {

			Allevels.Add(T.gameObject);
			if(T.transform.FindChild("Levelnumber"))
			{
				if(T.transform.FindChild("Levelnumber").GetComponentInChildren<Text>())
				{
					// The label is the child's name from its sixth character on; a child named
					// "Level7" would show "LEVEL 7".
					T.transform.FindChild("Levelnumber").GetComponentInChildren<Text>().text="LEVEL "+T.name.Substring(5);


				}
				
			}
			if(T.transform.FindChild("Lock"))
			{
				Lockobj.Add(T.transform.FindChild("Lock").gameObject);

			}
			if(T.transform.FindChild("PlayCond_Btn") )
			{
				PlayLock.Add(T.transform.FindChild("PlayCond_Btn").gameObject);
				
			}




		}
		TempLvls=PlayerPrefs.GetString(StaticVariables.TotalUnlocked_Levels).ToCharArray();
		if(!PlayerPrefs.HasKey(StaticVariables.TotalUnlocked_Levels))
		{
			PlayerPrefs.SetString(StaticVariables.TotalUnlocked_Levels,"1000000000");
		}
		if(!PlayerPrefs.HasKey(StaticVariables.prefs_Lvls))
		{
			PlayerPrefs.SetInt(StaticVariables.prefs_Lvls,1);
		}
		// The key is missing here, so GetInt returns 0 and the first-run balance becomes 10.
		if (!PlayerPrefs.HasKey (StaticVariables.TotalCash)) {
			PlayerPrefs.SetInt(StaticVariables.TotalCash,PlayerPrefs.GetInt(StaticVariables.TotalCash)+10);
		}
		
		UnlockedLvlNumber=PlayerPrefs.GetInt(StaticVariables.prefs_Lvls);
		Cash_Avail.text="Cash : "+PlayerPrefs.GetInt(StaticVariables.TotalCash);
		
		// Covers levels 2 to 10 (keys "levelvideo2" to "levelvideo10", indices 1 to 9); level 1 is
		// not touched. A missing count defaults to 1+a, so level 2 needs 2 videos and level 10
		// needs 10. The texts, WatchVideos, Lockobj and Allevels collections need at least 10
		// entries each.
		for (int a =1; a<10; a++) {
			if(!PlayerPrefs.HasKey("levelvideo"+(a+1)))
			{
				PlayerPrefs.SetInt("levelvideo"+(a+1),1+a);
			}
			texts[a].text = "Watch "+PlayerPrefs.GetInt("levelvideo"+(a+1))+" videos to Unlock";
			
			if(PlayerPrefs.GetInt("levelvideo"+(a+1))>0)
			{
				texts[a].gameObject.SetActive(true);
				WatchVideos[a].gameObject.SetActive(true);
				Lockobj[a].SetActive(true);
			}
			else
			{
				texts[a].text ="Play Level";
				Lockobj[a].SetActive(false);
				Allevels[a].gameObject.GetComponent<Button>().enabled=true;
				
			}
		}
	}

	/// <summary>
	/// A level at index b is unlocked when b is below the saved prefs_Lvls value. With a value of
	/// 3, indices 0 to 2 get their lock hidden, a "Play Level" label and an enabled button, and the
	/// rest stay locked. PlayLock and Allevels must be at least as long as Lockobj.
	/// </summary>
	public  void CheckLocksLevels()
	{

		for (int b =0;  b<Lockobj.Count; b++)
		{
			if(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls)>=1)
			{
				Lockobj[0].gameObject.transform.parent.gameObject.GetComponent<Button>().enabled=true;
			}
			
			if(b < PlayerPrefs.GetInt(StaticVariables.prefs_Lvls) )
			{
				Lockobj[b].gameObject.SetActive(false);
				PlayLock[b].gameObject.SetActive(true);
				PlayLock[b].gameObject.GetComponentInChildren<Text>().text="      Play Level";
				Allevels[b].gameObject.GetComponent<Button>().enabled=true;

			}
			else
			{
				Lockobj[b].gameObject.SetActive(true);
				Allevels[b].gameObject.GetComponent<Button>().enabled=false;

				
			}



		}

	}
	/// <summary>
	/// Runs every time the page is enabled, so the intro animation replays each time it is shown.
	/// </summary>
	void  OnEnable()
	{
		LvlSelPage_Come ();


		
	}
	
	
	/// <summary>
	/// Tweens the title, background, lines, coin patch and buttons to fixed local positions and
	/// scales, with delays staggered from 0 to 0.7 seconds. The sound starts halfway through.
	/// </summary>
	void LvlSelPage_Come()
	{

		iTween.MoveTo (LvlSelectTitle.gameObject, iTween.Hash ("x", 0, "y", 240, "time", 1, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo (LvlSelectTitle.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));

		iTween.ScaleTo (SmallBlackBg.gameObject, iTween.Hash ("x", 1f, "y", 1f, "time", 0.75f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
		iTween.ScaleTo (LineA.gameObject, iTween.Hash ("x",1f, "y", 1f, "time", 0.5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
		iTween.ScaleTo (LineB.gameObject, iTween.Hash ("x",1f, "y", 1f, "time", 0.5f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
		iTween.MoveTo (CoinsPatch.gameObject, iTween.Hash ("x",408, "y",315, "time", 1, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
		iTween.MoveTo (WatchVidBtn.gameObject, iTween.Hash ("x", -425, "y", 316, "time", 1, "delay",0.4f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));

		iTween.MoveTo (BackBtn.gameObject, iTween.Hash ("x", -200, "y", -270, "time", 1, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
		iTween.MoveTo (UnlockLvlsBtn.gameObject, iTween.Hash ("x", 184, "y", -270, "time", 1, "delay",0.6f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));

		iTween.MoveTo (PlayBtn.gameObject, iTween.Hash ("x",472, "y", -316, "time", 1, "delay", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));

		Invoke ("ToSoundCome", 0.5f);




	}
	void	ToSoundCome()
	{

			LS_BGS.Play();
	

	}
	/// <summary>
	/// The first log shows the previous selection, and the second shows the new one. The level
	/// number is stored in StaticVariables before UIManagerFBS shows the upgrade screen.
	/// </summary>
	public void GotoCarSelection(int LevelNo)
	{
		CamMove.enabled=true;
		Debug.Log("selected level::"+StaticVariables.my_levelSelected);

		StaticVariables.my_levelSelected=LevelNo;
		UIManagerFBS.Instance.ShowUpgrade();
		Debug.Log("selected level::"+StaticVariables.my_levelSelected);
	}

	/// <summary>
	/// Must be called with the 1-based level number before checkVideoStatus, because that method
	/// reads currentWatchVideoLevel to choose the key and the index.
	/// </summary>
	public void WatchVideolevelOn(int clickedInd)
	{
		currentWatchVideoLevel = clickedInd ;
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockmissions);

	}
	/// <summary>
	/// Each call takes one from the stored count. For example, level 3 with a count of 3 becomes 2
	/// and shows "Watch 2 Videos to Unlock". At a count of 1 it reaches 0, so the lock is hidden,
	/// the level button is enabled and the PlayCond_Btn button is disabled.
	/// </summary>
	public void checkVideoStatus()
	{
		PlayerPrefs.SetInt("levelvideo"+currentWatchVideoLevel,PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel)-1);
		
		if(PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel)>0)
		{
			texts[currentWatchVideoLevel-1].text = "Watch "+PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel)+" Videos to Unlock";
			WatchVideos[currentWatchVideoLevel-1].gameObject.SetActive(true);
		}
		else
		{
			texts[currentWatchVideoLevel-1].text ="      Play Level";
			texts[currentWatchVideoLevel-1].gameObject.transform.localPosition = new Vector3(-80.0f,-5.0f,0.0f);
			
			Lockobj[currentWatchVideoLevel-1].SetActive(false);
			Allevels[currentWatchVideoLevel-1].GetComponent<Button>().enabled=true;
			PlayLock[currentWatchVideoLevel-1].GetComponent<Button>().enabled=false;
		}
	}

	/// <summary>
	/// Sets the static LevelNumber to one less than the unlocked count, capped at 10. It then caps
	/// UnlockedLvlNumber itself at 10 and tweens that level's object to double scale at local
	/// position (0, 120). The tween is started once for each entry in Allevels.
	/// </summary>
	public void HighLight()
	{
		LevelNumber=UnlockedLvlNumber-1;
		if(LevelNumber>=10)
		{
			LevelNumber=10;
		}
		
	 	for (int b =0;  b<Allevels.Count; b++)
		{
			
			if(UnlockedLvlNumber>=10)
			{
				UnlockedLvlNumber=10;
			}
			iTween.ScaleTo (Allevels[UnlockedLvlNumber-1].gameObject, iTween.Hash ("x", 2, "y", 2, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (Allevels[UnlockedLvlNumber-1].gameObject, iTween.Hash ("x",0, "y", 120, "time", 0.5f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
	    }
	    
	}
	/// <summary>
	/// Covers levels 2 up to texts.Length, so index 0 is never changed.
	/// </summary>
	public void UnLockAllLevelsVisually()
	{
		for (int a = 2; a<(texts.Length+1); a++) {			
			UnlockThisLevel(a);			
		}
	}	
	/// <summary>
	/// Sets the video counts for levels 1 to 10 to zero in PlayerPrefs only; the UI is not
	/// refreshed.
	/// </summary>
	public static void UnLockAllLevels()
	{
		for (int a = 1; a<11; a++) {
			PlayerPrefs.SetInt("levelvideo"+a,0);			
		}
	}
	public void UnlockThisLevel(int levelNumber)
	{
		PlayerPrefs.SetInt("levelvideo"+levelNumber,0);
		texts[levelNumber-1].gameObject.SetActive(false);
		WatchVideos[levelNumber-1].gameObject.SetActive(false);
		Lockobj[levelNumber-1].SetActive(false);
	}	
	/// <summary>
	/// Does the same work as UnlockThisLevel: it zeroes the count and hides the text, video icon
	/// and lock at index levelNumber-1.
	/// </summary>
	public void UnlockNextLevel(int levelNumber)
	{		
		PlayerPrefs.SetInt("levelvideo"+levelNumber,0);
		texts[levelNumber-1].gameObject.SetActive(false);
		WatchVideos[levelNumber-1].gameObject.SetActive(false);
		Lockobj[levelNumber-1].SetActive(false);
	}

	/// <summary>
	/// Finds the first level, counting from 1, that still needs videos. If none does, i ends at
	/// Allevels.Count+1. The scroll target is i*0.45/Count: with 10 levels and level 4 as the first
	/// locked one, that gives 0.18. With every level unlocked it gives 0.495.
	/// </summary>
	public void ShowCurrentUnlockedLevel()
	{
		int curUnlockLevel;
		int i = 1;
		for (; i <= Allevels.Count; i++) 
		{
			if(PlayerPrefs.GetInt("levelvideo"+(i),0)>0){
				print("UNLOCKE LEVEL"+i);
				break;
			}
		}
		curUnlockLevel = i;
		float scrollPos = (curUnlockLevel*0.45f)/Allevels.Count;

		// iTween calls ChangeValue by name on every update, moving the scrollbar from 0 to the
		// target over half a second.
		iTween.ValueTo(this.gameObject, iTween.Hash("from",0,"to",scrollPos,"time",.5,"onupdate","ChangeValue","easetype",iTween.EaseType.linear));
	}

	void ChangeValue(float scrollVal){
		levelsHorizontalScrollbar.value=scrollVal;
	}
}
