using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LevelSelectionHandler : MonoBehaviour
{

    //this is primitive singleton
    private static LevelSelectionHandler _instance;

    //--------Available game objects--------------------------------------
    public GameObject MissionSelection;
    public GameObject missionsObject;

    public Text CurrentBalance;


    //--------------Instance of this class will provide you with a pointer of type LevelSelectionHandler
    //this will help to update ui where needed.............................
    public static LevelSelectionHandler Instance
    {

        get
        {
            // Found lazily on first use and cached. It stays null if the scene has no
            // LevelSelectionHandler.
            if (_instance == null)
            {
                _instance = FindObjectOfType<LevelSelectionHandler>();


            }
            return _instance;
        }

    }



    //---------------Variable---------------------------------------------
    int CurrentLevel;



    //----calls before start called same will work-------------------------

    void Awake()
    {




        // Runs in Awake so the balance is shown before any Start runs. CurrentBalance must be
        // assigned in the inspector.
        updateCoinsText();
    }
    // Use this for initialization
    void Start()
    {
        // The default of 1 keeps the first level open on a fresh install.
        setLevelDetails(PlayerPrefs.GetInt(StaticVariables.prefs_Lvls, 1));
    }


    //-------------get the update for the saved data from mobile memory and shows it on in game ui .. so player can watch their coins in store

    public void updateCoinsText()
    {
        CurrentBalance.text = PlayerPrefs.GetInt(StaticVariables.TotalCash, 0).ToString();

    }



    // this function will set details for level but for now just locking unlocking

    public void setLevelDetails(int unlockedLevelsCount)
    {
        // Buttons come back in hierarchy order, so button i stands for level i + 1.
        Button[] missionBtns = missionsObject.GetComponentsInChildren<Button>();


        for (int i = 0; i < missionBtns.Length; i++)
        {
            // Example: with unlockedLevelsCount 3, buttons 0 to 2 stay as they are and the rest
            // get locked. Buttons are never unlocked here.
            if (i >= unlockedLevelsCount)
            {

                // Each button's first child must carry a Text component.
                missionBtns[i].transform.GetChild(0).GetComponent<Text>().text = "LOCKED";
                missionBtns[i].interactable = false;

            }
        }


    }

    //-------------called by a level button with the level number, which is then played on the given scene...................

    public void LevelOpener(int index)
    {
        CurrentLevel = index;
        StaticVariables.my_levelSelected = index;
        MissionSelection.SetActive(false);
        WeaponSelection.Instance.Open();
    }
    //------------return on the first screen that is also defined screen..........
    public void Back()
    {
        // Back closes weapon selection first. Only when it is already closed does Back leave for
        // the menu.
        if (WeaponSelection.Instance.gameObject.activeSelf)
        {
            WeaponSelection.Instance.Close();
        }
        else
            SceneManager.LoadScene(SceneNames.MENU);
    }
    //---------------Will open the store............
    public void OpenStore()
    {
        StorePopup.Instance.Open();

    }

    public void WatchAndEarn()
    {
        Debug.Log("Watch video And Earn 200 Coins :: LevelSelection ");
    }
    public void GoToPlayArea()
    {

        SceneManager.LoadScene(SceneNames.MAINSCENE);


    }
    public void NextSlide()
    {
        // While a tween is still running, the call is ignored. This stops slides from stacking and
        // landing off the 1270-unit page grid.
        if (missionsObject.GetComponent<iTween>())
        {

            return;
        }
        // Moves one page of 1270 local units to the left over 1 second.
        iTween.MoveTo(missionsObject, iTween.Hash("x", missionsObject.transform.localPosition.x - 1270, "time", 1, "islocal", true));
    }
    public void PrevSlide()
    {
        if (missionsObject.GetComponent<iTween>())
        {
            return;

        }
        iTween.MoveTo(missionsObject, iTween.Hash("x", missionsObject.transform.localPosition.x + 1270, "time", 1, "islocal", true));
    }
}
