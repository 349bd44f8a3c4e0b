/*
 * Toggles game audio between full volume and mute, shows whichever of the two buttons matches, and
 * stores the choice in the Sound preference.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public GameObject OnBtn;
	public GameObject OffBtn;

	void OnEnable (){
		if (AudioListener.volume == 0.0f)
		{
			OffBtn.SetActive(true);
			OnBtn.SetActive(false);
		}
		else
		{
			OffBtn.SetActive(false);
			OnBtn.SetActive(true);
		}
	}

	public void SwitchSound()
	{
		// Any value other than On counts as off, including an unset key, so this press turns sound
		// on.
		if (PlayerPrefs.GetString("Sound") != "On")
		{
			OffBtn.SetActive(false);
			OnBtn.SetActive(true);
			PlayerPrefs.SetString("Sound", "On");
			AudioListener.volume = 1.0f;
	        
		}
		else
		{
			OffBtn.SetActive(true);
			OnBtn.SetActive(false);
			AudioListener.volume = 0.0f;
			PlayerPrefs.SetString("Sound", "Off");
		}
	}
	}
