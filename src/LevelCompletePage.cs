/*
 * Fills the level-complete screen when it starts. It shows the selected level number, the saved
 * cash from PlayerPrefs and the bonus and score values read from GameManager's static fields, then
 * activates the LvlSetup panel. The Instance field lets other scripts call LvlComp_Come.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour
{
	public static LevelCompletePage Instance;


	public GameObject LvlSetup;
	
	public Text LevelScore_V;
	public Text TotalScore_V;
	public Text HealthBonus;
	public Text StarBonus;
	public Text LevelNumber;
	public Text Cash_Avail;


	void Start ()
	{
		Instance = this;
		LevelNumber.text = "LEVEL "+StaticVariables.my_levelSelected;
		// The log only runs when the level is flagged complete and the game-start flag is off; the
		// labels are filled either way.
		if (StaticVariables.Is_LevelComplete) {
			if (!StaticVariables.Is_GameStart) {
				Debug.Log ("mycash" + PlayerPrefs.GetInt (StaticVariables.TotalCash));
			}
		}
		
		Cash_Avail.text = "Cash : " + PlayerPrefs.GetInt (StaticVariables.TotalCash);
		
		HealthBonus.text = " " + GameManager.HEALTHBONUS;
		StarBonus.text = " " + GameManager.STARBONUS;
		LevelScore_V.text = "" + GameManager.LEVELSCORE;
		TotalScore_V.text = "" + GameManager.TOTALSCORE;		

		LvlComp_Come ();
		
	}

public void LvlComp_Come()
{
		LvlSetup.SetActive (true);
}

}
