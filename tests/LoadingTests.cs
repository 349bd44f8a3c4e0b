/*
 * Checks the loading pages by timing show commands: entering a level shows the menu canvas loading
 * bar, and pressing Next after a level slides a piece in and shows the in-game loading page before
 * the menu scene loads.
 */
using Xunit;

public class LoadingTests
{
	const string Play = "send MenuPage OnPlayClick\nwait 1\nshow LS_BGS\nsend LevelSelectionPage GotoCarSelection 1\nwait 1\nsend UpgradePage NextButtonPressedAtCarSelect\n";

	[Fact]
	public void LoadingPagesHideOnLoadAndLevelsGoBackToTheMenu()
	{
		var g = Game.AtMenu();
		// The short waits catch the canvas bar part-filled at 0.6 while the in-game page is still
		// hidden.
		var log = g.Do(Play + "wait 0.05\nshow Canvas/LoadingPage\nwait 0.1\nshow GameUI/LoadingPage");
		Assert.Contains("Canvas/LoadingPage active\n  Bar image fill=0.6", log);
		Assert.Contains("GameUI/LoadingPage inactive", log);
		log = g.Do("send GameUI PauseBtn_Pressed\nsend GameUI Home_Pressed\nwait 0.1\nshow MenuPage\n" + Play + "wait 1\nsend GameManager Disabel_Missions\nhit Car1 Level1/Box1\nhit Car1 Level1/Box2\nenter Car1 Level1/Grass\nwait 3\nsend GameUI Next_LC_Pressed\nshow Piece1");
		Assert.Contains("Canvas/MenuPage active", log);
		Assert.Contains("LS_BGS active\n   playing", log);
		Assert.Contains("[Log] LC", log);
		// Piece1 starts hidden at y 1200 and a second later is shown at y 200.
		Assert.Contains("Piece1 inactive\n  at (0.00, 1200.00, 0.00)", log);
		log = g.Do("wait 1\nshow GameUI/LoadingPage\nshow Piece1");
		Assert.Contains("Piece1 active\n  at (0.00, 200.00, 0.00)", log);
		Assert.Contains("GameUI/LoadingPage active", log);
		Assert.Contains("LoadingBG image fill", log);
		log = g.Do("wait 0.35\nshow GameUI/LoadingPage\nwait 0.1\nshow LevelSelectionPage");
		Assert.Contains("Bar image fill=0.6", log);
		Assert.Contains("[Scene] MenuFBS loaded", log);
		Assert.Contains("Canvas/LevelSelectionPage active", log);
	}
}
