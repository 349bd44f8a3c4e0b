/*
 * Animates the main menu in and out. Start asks the ad helper to load its menu ad. Each time the
 * menu is enabled, MenuCome tweens the title, bottom strip and buttons into place with delays of
 * up to one second, and TitleTilt on the title is switched on five seconds later. Each time the
 * menu is disabled, MenuGo tweens the same objects away within about 0.6 seconds: the title scales
 * to zero and the other elements move down or to the right.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{
	public static MenuPage Instance;
	public GameObject GameTitle,PlayBtn,SoundBtn,RateBtn,MoregamesBtn,DownStrip;
	void Start ()
	{
		GirlGameConfigs.mee.loadAdmobForMenu ();
	}
	
	void OnEnable()
	{
		
		MenuCome ();
		// TiltingTitle runs five seconds later, after every MenuCome tween, which ends within two
		// seconds, has finished.
		Invoke("TiltingTitle",5.0f);
	}
	void OnDisable()
	{
		
		MenuGo ();
		
	}
	public void MenuCome()
	{
		
		iTween.MoveTo(GameTitle.gameObject,iTween.Hash("x",250,"y",170,"time", .5f,"delay",0.0f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo (GameTitle.gameObject, iTween.Hash ("x", 0.9f, "y",0.9f, "time", 1, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(DownStrip.gameObject,iTween.Hash("x",0,"y",-326,"time", 1,"delay",0.3f, "islocal", true,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(PlayBtn.gameObject,iTween.Hash("x", 460 ,"y",-120,"time", 1,"delay",0.5f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(RateBtn.gameObject,iTween.Hash("x", -315,"y",-321,"time", 1,"delay",0.7f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("x", -10,"y", -325,"time", 1,"delay",1,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(MoregamesBtn.gameObject,iTween.Hash("x",375,"y", -321,"time", 1,"delay",1,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		
	}
	/// <summary>
	/// Needs a TitleTilt component on GameTitle, or GetComponent finds nothing to enable.
	/// </summary>
	public void TiltingTitle()
	{
		GameTitle.GetComponent<TitleTilt>().enabled=true;
	}
	public void MenuGo()
	{
		iTween.MoveTo(GameTitle.gameObject,iTween.Hash("x",280,"y",200,"time", .5f,"delay",0.0f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo (GameTitle.gameObject, iTween.Hash ("x", 0, "y",0, "time", .5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(DownStrip.gameObject,iTween.Hash("x",0,"y",-500,"time", .5f,"delay",0.1f, "islocal", true,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(PlayBtn.gameObject,iTween.Hash("x", 700 ,"y",-120,"time", .5f,"delay",.1f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(RateBtn.gameObject,iTween.Hash("x", -450,"y",-500,"time", .5f,"delay",.1f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("x", -140,"y",-500,"time", .5f,"delay",.1f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		iTween.MoveTo(MoregamesBtn.gameObject,iTween.Hash("x",375,"y", -500,"time", .5f,"delay",.1f,"islocal", true ,"easetype",iTween.EaseType.easeInBack));
		
	}
}
