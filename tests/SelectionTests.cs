/*
 * Covers the level and car selection pages and the separate LevelSelection scene. Levels and cars
 * unlock by counted rewarded videos, purchases with cash, or an unlock-all call. Progress made on
 * one page is checked on the next: video counts from the menu show in the scene, and the chosen
 * level and car decide what loads. Videos builds the watch-and-wait script that most steps reuse.
 */
using System.Linq;
using Xunit;

public class SelectionTests
{
	/// <summary>
	/// Each send is followed by a 0.1 second wait, so Videos(send, 2) gives two send and wait
	/// pairs.
	/// </summary>
	static string Videos(string send, int n) => string.Concat(Enumerable.Repeat(send + "\nwait 0.1\n", n));

	[Fact]
	public void LevelsUnlockByVideosOrAllAndOpenTheCarPage()
	{
		var g = Game.AtMenu();
		var log = g.Do("send MenuPage OnPlayClick\nwait 1\nsend LevelSelectionPage CheckLocksLevels\nshow Levels/Level2");
		Assert.Contains("Level2 active\n   button(disabled)", log);
		Assert.DoesNotContain("Lock (off)", log);
		Assert.Contains("Level1 active\n   button\n  Levelnumber text=\"LEVEL 1\"\n  Lock (off)", g.Do("show Levels/Level1"));
		log = g.Do("show LevelSelectionPage");
		// Level n starts needing n videos, as the button text for levels 2 to 10 shows.
		for (int n = 2; n <= 10; n++) Assert.Contains($"Level{n}/PlayCond_Btn/Text text=\"Watch {n} videos to Unlock\"", log);
		log = g.Do(Videos("send LevelSelectionPage WatchVideolevelOn 2", 1) + "show Levels/Level2/PlayCond_Btn");
		Assert.Contains("\"Watch 1 Videos to Unlock\"", log);
		// The second video for level 2 enables its button, hides the lock and changes the label to
		// Play Level.
		log = g.Do(Videos("send LevelSelectionPage WatchVideolevelOn 2", 1) + "show Levels/Level2");
		Assert.Contains("Level2 active\n   button\n", log);
		Assert.Contains("Lock (off)", log);
		Assert.Contains("Play Level", log);
		log = g.Do("send LevelSelectionPage UnLockAllLevelsVisually\nshow Levels/Level10\nprefs levelvideo10\nsend LevelSelectionPage GotoCarSelection 2\nshow UpgradePage");
		Assert.Contains("Lock (off)", log);
		Assert.Contains("PlayCond_Btn/Text (off)", log);
		Assert.Contains("levelvideo10 = 0", log);
		Assert.Contains("selected level::2", log);
		Assert.Contains("Canvas/UpgradePage active", log);
	}

	[Fact]
	public void CarPageBuysUnlocksByVideosAndPlays()
	{
		var g = Game.AtMenu();
		// With level 3 chosen, car 2 is locked, so the play button is hidden, it costs 500 or two
		// videos, and CheckCarBuy opens the shop.
		var log = g.Do("send MenuPage OnPlayClick\nwait 1\nsend LevelSelectionPage GotoCarSelection 3\nwait 1\nsend UpgradePage NextCar\nshow UpgradePage\nsend UpgradePage CheckCarBuy\nshow ShopPage\nsend ShopPage OnBackClickAtShop\nshow UpgradePage");
		Assert.Contains("NextToGamePlay_Btn (off)", log);
		Assert.Contains("Btn_Buy/Text text=\"$ 500\"", log);
		Assert.Contains("Btn_2Video/Text text=\" 2 \"", log);
		Assert.Contains("Canvas/ShopPage active", log);
		Assert.Contains("Canvas/UpgradePage active", log);
		// One video drops the count to 1 but leaves the unlocked-cars value unchanged; it changes
		// only after the second video.
		log = g.Do(Videos("send UpgradePage WatchVideoSecCar 2", 1) + "show UpgradePage/Btn_2Video\nprefs TotalUnlocked_Cars");
		Assert.Contains("text=\" 1 \"", log);
		Assert.Contains("= 1000000000", log);
		log = g.Do(Videos("send UpgradePage WatchVideoSecCar 2", 1) + "prefs TotalUnlocked_Cars\nshow UpgradePage/NextToGamePlay_Btn");
		Assert.Contains("= 1100000000", log);
		Assert.Contains("NextToGamePlay_Btn active", log);
		// Five coin videos followed by CheckCarBuy buy car 3 for 1000 and leave 10 cash, and
		// playing loads level 3 with Car3.
		log = g.Do("send UpgradePage NextCar\nshow UpgradePage/Btn_Buy\n" + Videos("send UpgradePage WatchVidCoins_Pressed", 5) + "send UpgradePage CheckCarBuy\nprefs TotalCash\nprefs TotalUnlocked_Cars\nsend UpgradePage NextButtonPressedAtCarSelect\nwait 1\nshow Car3");
		Assert.Contains("text=\"$ 1000\"", log);
		Assert.Contains("TotalCash = 10\n", log);
		Assert.Contains("= 1110000000", log);
		Assert.Contains("curnt lvl=3", log);
		Assert.Contains("Car3 active", log);
	}

	[Fact]
	public void EachCarsVideosCreditThatCarAndBrowsingStopsAtTheEnds()
	{
		var g = Game.AtMenu();
		// The test steps through cars 2 to 10 and watches one video for each with argument 0; each
		// car n then shows n - 1 left, so none unlocks.
		var log = g.Do("send MenuPage OnPlayClick\nwait 1\nsend LevelSelectionPage GotoCarSelection 1\nwait 1\nshow UpgradePage/Btn_Prev\nprefs TotalUnlocked_Cars\n" + string.Concat(new[] { "Sec", "Third", "Fourth", "Fifth", "Sixth", "Seventh", "Eighth", "Ninth", "Tenth" }.Select(n => "send UpgradePage NextCar\n" + Videos("send UpgradePage WatchVideo" + n + "Car 0", 1))) + "show UpgradePage\nprefs TotalUnlocked_Cars\nsend UpgradePage PrevCar\nshow UpgradePage/Btn_9Video\nshow UpgradePage/Btn_Next");
		Assert.Contains("Btn_Prev inactive", log);
		Assert.Contains("Btn_Next (off)", log);
		for (int n = 2; n <= 10; n++) Assert.Contains($"Btn_{n}Video/Text text=\" {n - 1} \"", log);
		// The unlocked-cars value must read the same before and after all nine videos.
		Assert.Equal(2, log.Split("TotalUnlocked_Cars = 1000000000").Length - 1);
		Assert.Contains("Btn_9Video active", log);
		Assert.Contains("Btn_Next active", log);
	}

	[Fact]
	public void LevelSelectionSceneShowsBalanceOpensWeaponsSlidesAndLeaves()
	{
		var g = Game.AtMenu();
		// Two NextSlide calls move the missions strip to x -1270, and one PrevSlide returns it to
		// 0; one video lowers Mission2's count from 3 to 2, and clicking it is refused.
		var log = g.Do("send MenuPage WatchVidCoins_Pressed\nscene LevelSelection\nwait 0.1\nshow Canvas\n" + Videos("send LevelSelectionHandler WatchVideolevelOn 2", 1) + "show Mission2\nsend LevelSelectionHandler ClickedOnLevel 2\nsend LevelSelectionHandler NextSlide\nwait 0.5\nsend LevelSelectionHandler NextSlide\nwait 1\nshow Missions");
		Assert.Contains("  at (-1270.00, 0.00, 0.00)", log);
		Assert.Contains("  at (0.00, 0.00, 0.00)", g.Do("send LevelSelectionHandler PrevSlide\nwait 1.1\nshow Missions"));
		// The log is appended so the assertions below cover both calls; Back closes the weapon
		// panel first, and only the later Back loads the menu scene.
		log += g.Do("send LevelSelectionHandler LevelOpener 3\nshow WeaponSelection\nsend LevelSelectionHandler Back\nshow WeaponSelection\nsend LevelSelectionHandler OpenStore\nwait 0.1\nshow StorePopup");
		Assert.Contains("CurrentBalance text=\"200\"", log);
		Assert.Contains("Mission1/Label text=\"LEVEL 1\"", log);
		Assert.Contains("Mission2 button(not interactable)", log);
		Assert.Contains("Mission10/Label text=\"LOCKED\"", log);
		Assert.Contains("Mission2/Count text=\"3\"", log);
		Assert.Contains("Count text=\"2\"", log);
		Assert.Contains("Locked this level2", log);
		Assert.Contains("WeaponSelection active", log);
		Assert.Contains("WeaponSelection inactive", log);
		Assert.Contains("StorePopup active", log);
		Assert.DoesNotContain("MenuFBS loaded", log);
		Assert.Contains("[Scene] MenuFBS loaded", g.Do("send LevelSelectionHandler Back\nwait 0.1"));
		log = g.Do("scene LevelSelection\nsend LevelSelectionHandler LevelOpener 4\nsend LevelSelectionHandler GoToPlayArea\nwait 0.1");
		Assert.Contains("curnt lvl=4", log);
		Assert.Contains("[Scene] GameFBS loaded", log);
	}

	[Fact]
	public void LevelSelectionVideoLocksFollowTheMenusVideos()
	{
		var g = Game.AtMenu();
		// Both menu videos for level 2 carry over to the scene, where Mission2 loses its lock and
		// video icons and can be played.
		g.Do("send MenuPage OnPlayClick\nwait 1\n" + Videos("send LevelSelectionPage WatchVideolevelOn 2", 2));
		var log = g.Do("scene LevelSelection\nwait 0.1\nshow Missions\nsend LevelSelectionHandler ClickedOnLevel 2");
		Assert.Contains("Mission2/Lock image(disabled)", log);
		Assert.Contains("Mission2/Video (off)", log);
		Assert.Contains("Mission3/Count text=\"3\"", log);
		Assert.Contains("UnLocked play level", log);
	}
}
