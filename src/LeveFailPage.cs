/*
 * Fills the level-fail screen when it starts, with the level number, the star bonus and stored
 * cash. It shows one image, then swaps to the other after two seconds. The star bonus is read from
 * GameManager.STARBONUS, which LevelFail_M sets before showing its fail UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeveFailPage : MonoBehaviour
{
    public static LeveFailPage Instance;

    public GameObject YourDead_Png;
    public GameObject LvlFail_Png;
    public Text LevelNumber;
    public Text StarsCount;
    public Text Cash_Avail;





    void Start()
    {

        LevelNumber.text = "LEVEL " + StaticVariables.my_levelSelected.ToString();

        StarsCount.text = " " + GameManager.STARBONUS;


        Cash_Avail.text = "Cash : " + PlayerPrefs.GetInt(StaticVariables.TotalCash).ToString();

        YourDead_Png.SetActive(true);
        LvlFail_Png.SetActive(false);
        // Invoke counts scaled time, so the swap waits longer if the game is slowed.
        Invoke("LvlFail_Come", 2f);
    }

    void LvlFail_Come()
    {

        YourDead_Png.SetActive(false);
        LvlFail_Png.SetActive(true);
    }


}
