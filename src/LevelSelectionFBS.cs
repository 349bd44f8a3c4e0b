/*
 * Keeps per-level lock icons in step with the "levelvideo" counts in PlayerPrefs, which are the
 * same keys LevelSelectPage uses. Start seeds any missing count and shows or hides each level's
 * count text, video icon and lock image. WatchVideolevelOn must record the level number before
 * checkVideoStatus spends one video from it. ClickedOnLevel hides the count text and video icon
 * once a level's count has reached zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelectionFBS : MonoBehaviour {

	public static LevelSelectionFBS Instance;
	public Image[] WatchVideos;
	public Text[] texts;
	public Image[] Lock_lvl;
	int currentWatchVideoLevel;


	void Start ()
	{
		Instance=this;

		// Levels 2 to 10 map to indices 1 to 9. A missing count defaults to 2+a, so level 2 needs
		// 3 videos. A key that LevelSelectPage has already written keeps its value.
		for (int a =1; a<10; a++) {
			if(!PlayerPrefs.HasKey("levelvideo"+(a+1)))
			{
				PlayerPrefs.SetInt("levelvideo"+(a+1),2+a);

			}
			texts[a].text = PlayerPrefs.GetInt("levelvideo"+(a+1)).ToString();
			if(PlayerPrefs.GetInt("levelvideo"+(a+1))>0)
			{
				texts[a].gameObject.SetActive(true);
				WatchVideos[a].gameObject.SetActive(true);
				Lock_lvl[a].enabled=true;
				
			}
			else
			{
				texts[a].gameObject.SetActive(false);
				WatchVideos[a].gameObject.SetActive(false);
				Lock_lvl[a].enabled=false;
			}
			
		}
	}
	public void WatchVideolevelOn(int clickedInd)
	{
		currentWatchVideoLevel = clickedInd ;
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockmissions);
	}
	/// <summary>
	/// Takes one from the count of the recorded level. While the count stays positive, the new
	/// count is shown. At zero, the count text, video icon and lock image are hidden.
	/// </summary>
	public void checkVideoStatus()
	{
		PlayerPrefs.SetInt("levelvideo"+currentWatchVideoLevel,PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel)-1);
		
		if(PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel)>0)
		{
			texts[currentWatchVideoLevel-1].text = PlayerPrefs.GetInt("levelvideo"+currentWatchVideoLevel).ToString();
			WatchVideos[currentWatchVideoLevel-1].gameObject.SetActive(true);
		}
		else
		{
			texts[currentWatchVideoLevel-1].gameObject.SetActive(false);
			WatchVideos[currentWatchVideoLevel-1].gameObject.SetActive(false);
			Lock_lvl[currentWatchVideoLevel-1].enabled=false;
		}
	}

	public void ClickedOnLevel(int lvlNumber)
	{
		checkLevelStatus(lvlNumber);
	}
	private void checkLevelStatus(int lvlNumber)
	{
		// A count of zero or less means the level is playable. The null checks skip hiding when
		// either array slot is empty.
		if(PlayerPrefs.GetInt("levelvideo"+lvlNumber)<=0)
		{
			if(texts[lvlNumber-1]!=null && WatchVideos[lvlNumber-1]!=null)
			{
				texts[lvlNumber-1].gameObject.SetActive(false);
				WatchVideos[lvlNumber-1].gameObject.SetActive(false);
			}
			print("UnLocked play level");
		}
		else
		{
			print("Locked this level"+PlayerPrefs.GetInt("levelvideo"+lvlNumber));
		}
	}
}
