/*
 * Runs one level. Awake activates only the car and level chosen in StaticVariables, resets the
 * three all-collected flags and reseeds the stored per-level counts in PlayerPrefs. Start then
 * sets the targets, starts the music and shows the task UI. Pickup handlers call the
 * CheckLevelComplete_ methods, which raise the counts and set AllBoxesCollected, AllStarsCollected
 * and AllMachinesCollected. Other scripts read those flags and call LevelComplete_M or
 * LevelFail_M, which show the result screen, settle the score and schedule an ad call. Pause,
 * missions, store and menu loading are button-driven toggles of UI objects and of
 * StaticVariables.Is_GameStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{


    /// <summary>
    /// Indexed from 0 while the selection is 1-based: element i is the one shown when the selection
    /// equals i + 1.
    /// </summary>
    public GameObject[] Levels;
    public GameObject[] Cars;
    public GameObject LevelFail_UI, LevelComplete_UI, Controls_UI, TaskDisplay_UI, Pause_UI;
    public GameObject MissionsPage_UI, Storepage_UI, HelpPage;
    /// <summary>
    /// Static, so it keeps adding up across completed levels; LevelComplete_M adds each level's
    /// bonuses to it.
    /// </summary>
    public static int TOTALSCORE;
    public static int LEVELSCORE, COINSSCORE, HEALTHBONUS, STARBONUS;

    public static int PresentLevel;

    /// <summary>
    /// Set in Awake so other scripts can use it from their own Start.
    /// </summary>
    public static GameManager Instance = null;

    public Image LoadingBG;
    public GameObject[] LoadingPageStuff;
    public AudioSource Play_BGS;
    public AudioSource LF_BGS;
    public AudioSource LC_BGS;

    /// <summary>
    /// False until the missions page is closed through Disabel_Missions.
    /// </summary>
    public static bool IsReadyToFly;

	public static int unlockedLevel;

    public GameObject TaskRingBg, TaskShooterBg;


    //For Targets
    public Text Task_Boxes;
    public Text Task_Rings;
    public Text Task_Machines;



    /// <summary>
    /// Filled by SetLevelsGoal from PresentLevel.
    /// </summary>
    public static int targetBox;
    public static int targetRing;
    public static int targetMachine;


    /// <summary>
    /// Set true once a category's stored count reaches its target, or from the start when the level
    /// does not use that category.
    /// </summary>
    public static bool AllBoxesCollected;
    public static bool AllStarsCollected;
    public static bool AllMachinesCollected;

    void Awake()
    {
        Instance = this;
        Selected_Cars_Enable();
        Selected_LevelsEnable();
        // Cleared before Set_TargetCollected so its per-level rules decide the starting values.
        AllBoxesCollected = false;
        AllStarsCollected = false;
        AllMachinesCollected = false;
        PresentLevel = StaticVariables.my_levelSelected;

        Debug.Log("curnt lvl=" + PresentLevel);
        Set_TargetCollected();

    }

    void Start()
    {
        // Must run after Awake's Set_TargetCollected, since it reads the counts that method
        // stores.
        SetLevelsGoal();
        For_Sounds();
        if (PresentLevel > 1)
        {
            Set_Default();
        }
	
		// Level 1 starts with the controls hidden; other levels get the full default UI above.
		if (PresentLevel == 1) {
			Controls_UI.SetActive(false);
		}

        IsReadyToFly = false;
    }

    void Set_TargetCollected()
    {
        // When IsReloaded is set, stored counts are seeded from the Remaining counters that pickup
        // handlers raise, so progress carries into the reload; otherwise they start at 0.
        PlayerPrefs.SetInt("CollectedBoxes",StaticVariables.IsReloaded ? StaticVariables.Remainingboxes : 0);
        PlayerPrefs.SetInt("CollectedRings",StaticVariables.IsReloaded ? StaticVariables.Remainingstars : 0);
        PlayerPrefs.SetInt("CollectedMachines",StaticVariables.IsReloaded ? StaticVariables.Remainingmachines : 0);

        // Categories a level does not use start true so they never block completion: level 1 uses
        // boxes only, levels 2 and 3 add stars, level 4 and up add shooters. Levels below 1 leave
        // all three false here.
        if (PresentLevel == 1)
        {
            AllBoxesCollected = false;
            AllStarsCollected = true;
            AllMachinesCollected = true;
        }
        else if (PresentLevel == 2 || PresentLevel == 3)
        {
            AllBoxesCollected = false;
            AllStarsCollected = false;
            AllMachinesCollected = true;
        }
        else if (PresentLevel >= 4)
        {
            AllBoxesCollected = false;
            AllStarsCollected = false;
            AllMachinesCollected = false;
        }

    }



    public void Set_Default()
    {

        Controls_UI.SetActive(true);

        TaskDisplay_UI.SetActive(true);
        LevelComplete_UI.SetActive(false);
        LevelFail_UI.SetActive(false);
        Pause_UI.SetActive(false);
        Storepage_UI.SetActive(false);

        // Task backgrounds match the categories used from level 2 (stars) and level 4 (shooters).
        if (PresentLevel >= 2)
        {
            TaskRingBg.SetActive(true);
        }

        if (PresentLevel >= 4)
        {
            TaskShooterBg.SetActive(true);
        }

        if(StaticVariables.my_levelSelected == 1)
            {
            HelpPage.SetActive(true);
            
   	     	// The help page slides in from local y 2000 after 1 second, taking 1 second, and at 6
   	     	// seconds slides back out to y 2000.
   	     	iTween.MoveFrom(HelpPage.gameObject, iTween.Hash("y",2000.00f, "delay", 1.0f,  "time", 1.0f, "islocal", true));


			iTween.MoveTo(HelpPage.gameObject, iTween.Hash("y", 2000.00f, "delay", 6.0f, "time", 1.0f, "islocal", true));
			}
        else
        {
            
            HelpPage.SetActive(false);
            
        }

    }

    void For_Sounds()
    {

        Play_BGS.Play();

        LF_BGS.Stop();
        LC_BGS.Stop();

        // Fades the music to volume 0.75 over 2 seconds.
        iTween.AudioTo(Play_BGS.gameObject, iTween.Hash("audiosource", Play_BGS, "volume", 0.75f, "time", 2f));

    }

    void Selected_Cars_Enable()
    {
        // Disables every car and re-enables the one matching the selection; a selection outside 1
        // to Cars.Length leaves no car active.
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].SetActive(false);

            if (StaticVariables.my_CarSelected == i + 1)
            {
                Cars[i].SetActive(true);
            }
        }

    }
    void Selected_LevelsEnable()
    {

        for (int j = 0; j < Levels.Length; j++)
        {
            Levels[j].SetActive(false);
            if (StaticVariables.my_levelSelected == j + 1)
            {
                Levels[j].SetActive(true);
            }


        }

    }



    //SHOW CHALLENGE and FAIL AND COMPLETE UI

    public void Enabel_Missions()
    {
        MissionsPage_UI.SetActive(true);

    }

    public void Disabel_Missions()
    {
        IsReadyToFly = true;
        // Restores normal time scale, so play resumes if a time scale of 0 was set elsewhere.
        Time.timeScale = 1;
        MissionsPage_UI.SetActive(false);
        Set_Default();

    }

    public void Show_StorePage()
    {
        Storepage_UI.SetActive(true);
        

    }

    public void Hide_StorePage()
    {
        Storepage_UI.SetActive(false);

    }


    public void LevelFail_M()
    {
        // Is_GameStart is cleared on every call, but the fail screen only appears when the failed
        // flag is set and the level is not complete.
        StaticVariables.Is_GameStart = false;


        if (StaticVariables.Is_LevelFailed && !StaticVariables.Is_LevelComplete)
        {

            // 10 points per star, so 3 stars give 30.
            STARBONUS = CollisionTriggerHandler.StarCount * 10;

            TaskDisplay_UI.SetActive(false);
            Controls_UI.SetActive(false);

            LevelFail_UI.SetActive(true);
            // Clearing the flag means further calls, such as later hits after health reaches 0, do
            // not redo the fail screen and music.
            StaticVariables.Is_LevelFailed = false;

            Play_BGS.Stop();
            LF_BGS.Play();
            iTween.AudioTo(LF_BGS.gameObject, iTween.Hash("audiosource", LF_BGS, "volume", 0.75f, "time", 1f));

        }
        // Scheduled on every call, even when the fail screen was not shown; Invoke counts scaled
        // time.
        Invoke("ShowAd_LF", 1);

    }

    public void ShowAd_LF()
    {
        GirlGameConfigs.mee.showRotationAds(StaticVariables.my_levelSelected, AdsPageType.lf, false);
    }

    public void LevelComplete_M()
    {
        StaticVariables.Is_GameStart = false;

        if (StaticVariables.Is_LevelComplete && !StaticVariables.Is_LevelFailed)
        {

            TaskDisplay_UI.SetActive(false);
            Controls_UI.SetActive(false);

            LevelComplete_UI.SetActive(true);
            // Example: with 4 stars, TOTALSCORE grows by 100 + 50 + 40 = 190.
            LEVELSCORE = 100;
            HEALTHBONUS = 50;

            STARBONUS = CollisionTriggerHandler.StarCount * 10;
            TOTALSCORE = TOTALSCORE + LEVELSCORE + HEALTHBONUS + STARBONUS;
            print("Total::" + TOTALSCORE + "Score::" + LEVELSCORE + "coins::" + COINSSCORE);
            SaveScore();
            //UnlockNextLevel...
            unlockedLevel = StaticVariables.my_levelSelected;
            // Levels 10 and above do not unlock a next level.
            if (PresentLevel < 10) LevelSelectPage.Instance.UnlockNextLevel(PresentLevel + 1);
            Debug.Log("NextMyLevel::" + (PresentLevel + 1));

            // Cleared so a repeated call, for example from another grass landing, does not score
            // again.
            StaticVariables.Is_LevelComplete = false;

            Play_BGS.Stop();
            LC_BGS.Play();
            iTween.AudioTo(LC_BGS.gameObject, iTween.Hash("audiosource", LC_BGS, "volume", 0.75f, "time", 1f));

          

        }
        Invoke("ShowAd_LC", 1);
    }

    public void ShowAd_LC()
    {
        GirlGameConfigs.mee.showRotationAds(StaticVariables.my_levelSelected, AdsPageType.lc, false);
    }
    public static void SaveScore()
    {
        // TotalCash grows by this level's bonuses only, while the other keys are overwritten with
        // the current values.
        PlayerPrefs.SetInt(StaticVariables.TotalCash, PlayerPrefs.GetInt(StaticVariables.TotalCash) + LEVELSCORE + HEALTHBONUS + STARBONUS);
        PlayerPrefs.SetInt("CARSTUNTS1", TOTALSCORE);
        PlayerPrefs.SetInt("CARSTUNTS2", COINSSCORE);
        PlayerPrefs.SetInt("CARSTUNTS3", HEALTHBONUS);
        PlayerPrefs.SetInt("CARSTUNTS4", STARBONUS);

    }

    public void ResumeForLife_M()
    {
        StaticVariables.Is_GameStart = false;

        // Controls are hidden only when the save-point flag is set and the level is neither failed
        // nor complete.
        if (StaticVariables.Is_ResumedAtSavePoint && !StaticVariables.Is_LevelFailed && !StaticVariables.Is_LevelComplete)
        {
            Controls_UI.SetActive(false);
        }

    }
    public void CancelResumeForLife_M()
    {
        // Clears all four TargetEnableAtSavePoint flags.
        TargetEnableAtSavePoint.BoxT1 = false;
        TargetEnableAtSavePoint.BoxT2 = false;
        TargetEnableAtSavePoint.BoxT3 = false;
        TargetEnableAtSavePoint.CollideBoxT = false;
    }

    public void PauseCome()
    {
        StaticVariables.Is_GameStart = false;
        Controls_UI.SetActive(false);
        Pause_UI.SetActive(true);
        TaskDisplay_UI.SetActive(false);
    }
    public void PauseGo()
    {

        StaticVariables.Is_GameStart = true;
        Controls_UI.SetActive(true);
        Pause_UI.SetActive(false);
        TaskDisplay_UI.SetActive(true);

    }




    public void SetLevelsGoal()
    {

        // Unknown levels, including 0, fall to the default of 1 box and no stars or shooters.
        switch (PresentLevel)
        {
            case 1:
                targetBox = 2;
                targetRing = 0;
                targetMachine = 0;
                break;
            case 2:
                targetBox = 2;
                targetRing = 2;
                targetMachine = 0;
		Debug.Log("Here came target 2");
                break;
            case 3:
                targetBox = 2;
                targetRing = 2;
                targetMachine = 0;
                break;
            case 4:
                targetBox = 3;
                targetRing = 2;
                targetMachine = 1;
                break;
            case 5:
                targetBox = 4;
                targetRing = 2;
                targetMachine = 1;
                break;
            case 6:
                targetBox = 4;
                targetRing = 2;
                targetMachine = 1;
                break;
            case 7:
                targetBox = 4;
                targetRing = 4;
                targetMachine = 1;
                break;
            case 8:
                targetBox = 5;
                targetRing = 3;
                targetMachine = 2;
                break;
            case 9:
                targetBox = 6;
                targetRing = 4;
                targetMachine = 2;
                break;
            case 10:
                targetBox = 6;
                targetRing = 4;
                targetMachine = 2;
                break;
            default:
                targetBox = 1;
                targetRing = 0;
                targetMachine = 0;
                break;
        }
        // The |= keeps flags already true from Set_TargetCollected. Example: level 2 reloaded with
        // 2 boxes stored gives boxes true and stars 0/2 false; with default targets, 0 >= 0 makes
        // stars and shooters true.
        AllBoxesCollected |= PlayerPrefs.GetInt("CollectedBoxes") >= targetBox;
        AllStarsCollected |= PlayerPrefs.GetInt("CollectedRings") >= targetRing;
        AllMachinesCollected |= PlayerPrefs.GetInt("CollectedMachines") >= targetMachine;
        Task_Boxes.text = "Boxes: " + PlayerPrefs.GetInt("CollectedBoxes") +"/"+targetBox;
        Task_Rings.text = "Stars: " + PlayerPrefs.GetInt("CollectedRings")+"/"+targetRing;
        Task_Machines.text = "Shooters: " + PlayerPrefs.GetInt("CollectedMachines") +"/"+targetMachine;

    }

    public void CheckLevelComplete_Boxes()
    {
            // The stored count is not capped, so extra pickups show as 3/2 and the flag stays
            // true; nothing here sets it back to false.
            PlayerPrefs.SetInt("CollectedBoxes", PlayerPrefs.GetInt("CollectedBoxes") + 1);

            Task_Boxes.text = "Boxes: " + PlayerPrefs.GetInt("CollectedBoxes")+"/"+targetBox;
            if (PlayerPrefs.GetInt("CollectedBoxes") >= targetBox)
            {
                AllBoxesCollected = true;
            }
        
    }

    public void CheckLevelComplete_Stars()
    {

		
        // Same pattern as boxes, keyed on the rings count, which feeds AllStarsCollected.
        PlayerPrefs.SetInt("CollectedRings", PlayerPrefs.GetInt("CollectedRings") + 1);

        
        Task_Rings.text = "Stars : " + PlayerPrefs.GetInt("CollectedRings")+"/"+targetRing;
        if (PlayerPrefs.GetInt("CollectedRings") >= targetRing)
        {
			Debug.Log("LvlComp from Stars");
           
            AllStarsCollected = true;
        }

        
    }

    public void CheckLevelComplete_Shooters()
    {

       

        // Same pattern for shooters, feeding AllMachinesCollected.
        PlayerPrefs.SetInt("CollectedMachines", PlayerPrefs.GetInt("CollectedMachines") + 1);
        Task_Machines.text = "Shooters : " + PlayerPrefs.GetInt("CollectedMachines")+"/"+targetMachine;
        if (PlayerPrefs.GetInt("CollectedMachines") >= targetMachine)
        {
            Debug.Log("LvlComp from Shooters");
           
            AllMachinesCollected = true;
        }
        
    }



    public void LoadLoadingPageTo_Menu()
    {

        for (int i = 0; i < LoadingPageStuff.Length; i++)
        {
            // Each entry must carry a MoveUIBase, otherwise GetComponent returns null and the call
            // throws.
            LoadingPageStuff[i].GetComponent<MoveUIBase>().CallStart();

        }



        // The 0.3 second delay lets those animations start before the loading screen appears.
        Invoke("LoadLevelToMenu", 0.3f);
    }

    void LoadLevelToMenu()
    {
        LoadingBG.enabled = true;
        LoadingBG.transform.parent.gameObject.SetActive(true);
        if (StaticVariables.Is_LoadedFromGame)
        {
            // Only when Is_LoadedFromGame is set does the tween run 0 to 1 over 0.5 seconds after
            // a 0.5 second delay, calling FillAmountValueToMenu on each update; otherwise the
            // loading screen shows but no scene load starts.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FillAmountValueToMenu", "delay", 0.5f));
        }

    }
    void FillAmountValueToMenu(float currentVal)
    {
        // Only the final tween update reaches 1, so the scene load starts once.
        if (currentVal >= 1f)
        {
            // The asynchronous load operation is handed to ProgressBar.
            ProgressBar.Instance.AsyncOperationObj = Application.LoadLevelAsync("MenuFBS");
            Debug.Log("loadScene: Menu");
        }
    }

    public void TestLevelFunction()
    {
        // Changes only the selections, so it takes effect when the next Awake reads them.
        StaticVariables.my_levelSelected = 4;
        StaticVariables.my_CarSelected = 1;
    }
}
