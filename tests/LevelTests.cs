/*
 * Drives the game from its menu into chosen levels with text scripts and checks the log that Do
 * returns for how a level sets up, completes, fails, pauses, resumes at a save point and hands
 * back to the menus. Into builds the script that reaches a level, and Play runs it on a new game
 * at the menu. Each test keeps sending lines to that same game, so later steps depend on the state
 * earlier ones left.
 */
using System.Linq;
using Xunit;

public class LevelTests
{
	// From the menu into the level with the car, as the level and car pages do; the missions page is up.
	internal static string Into(int level, int car = 1) =>
		$"send MenuPage OnPlayClick\nwait 1\nsend LevelSelectionPage GotoCarSelection {level}\nwait 1\n"
		+ string.Concat(Enumerable.Repeat("send UpgradePage NextCar\n", car - 1)) + "send UpgradePage NextButtonPressedAtCarSelect\nwait 2\n";

	/// <summary>
	/// Every call starts a new game, so a second level in the same test is reached through
	/// Home_Pressed and Into instead.
	/// </summary>
	internal static Game Play(int level, int car = 1)
	{
		var g = Game.AtMenu();
		g.Do(Into(level, car));
		return g;
	}

	/// <summary>
	/// Repeats one script line n times, each ending in a newline, so a count of zero adds nothing.
	/// </summary>
	static string Times(int n, string line) => string.Concat(Enumerable.Repeat(line + "\n", n));

	[Fact]
	public void ALevelStartsWithItsCarTasksAndPages()
	{
		var g = Play(1);
		var first = g.Do("show MissionsPage_UI\nshow HelpPage\nsend GameManager Disabel_Missions\nshow GameUI");
		Assert.Contains("GameUI/MissionsPage_UI active", first);
		Assert.Contains("GameUI/HelpPage inactive", first);
		Assert.Contains("  MissionsPage_UI (off)", first);
		// Splitting on the echoed command keeps only the output after show GameUI, so the level 1
		// dump must not list the help page as off, while the level 4 dump below must.
		Assert.DoesNotContain("HelpPage (off)", first.Split("> show GameUI")[1]);
		Assert.Contains("Task_Boxes text=\"Boxes: 0/2\"", first);
		Assert.Contains("TaskRingBg (off)", first);
		// Reusing the game, Home and Into enter level 4 with car 3, which must swap the active car
		// and level and load three task counters.
		var log = g.Do("send GameUI Home_Pressed\nwait 1\n" + Into(4, 3) + "send GameManager Disabel_Missions\nshow Car3\nshow Car1\nshow Level4\nshow Level1\nshow GameUI");
		Assert.Contains("Car3 active", log);
		Assert.Contains("Car1 inactive", log);
		Assert.Contains("Level4 active", log);
		Assert.Contains("Level1 inactive", log);
		Assert.Contains("text=\"Boxes: 0/3\"", log);
		Assert.Contains("text=\"Stars: 0/2\"", log);
		Assert.Contains("text=\"Shooters: 0/1\"", log);
		Assert.DoesNotContain("TaskRingBg (off)", log);
		Assert.Contains("HelpPage (off)", log);
	}

	[Fact]
	public void CollectingEveryTargetAndLandingCompletesTheLevel()
	{
		var g = Play(4);
		// The full level 4 run takes all three boxes, both stars and the shooter before landing on
		// Grass; it is kept in a string so the replay repeats it exactly.
		var all = "send GameManager Disabel_Missions\nhit Car1 Level4/Box1\nhit Car1 Level4/Box2\nhit Car1 Level4/Box3\nenter Car1 Level4/Star1\nenter Car1 Level4/Star2\nhit Car1 Level4/Shooter1\nshow TaskDisplay_UI\nshow Level4\nenter Car1 Level4/Grass\nwait 1\nshow LevelComplete_UI\nprefs TotalCash\n";
		var log = g.Do(all + "prefs levelvideo5");
		Assert.Contains("text=\"Boxes: 3/3\"", log);
		// Updated counters are spaced differently from the initial ones, so the exact strings
		// matter.
		Assert.Contains("text=\"Stars : 2/2\"", log);
		Assert.Contains("text=\"Shooters : 1/1\"", log);
		Assert.Contains("Star2 (off)", log);
		Assert.Contains("GameUI/LevelComplete_UI active", log);
		Assert.Contains("LevelScore_V text=\"100\"", log);
		Assert.Contains("HealthBonus text=\" 50\"", log);
		Assert.Contains("StarBonus text=\" 20\"", log);
		Assert.Contains("LevelNumber text=\"LEVEL 4\"", log);
		Assert.Contains("TotalCash = 180", log);
		Assert.Contains("Cash_Avail text=\"Cash : 180\"", log);
		Assert.Contains("levelvideo5 = 0", log);
		// The replay raises TotalCash by 170, from 180 to 350, which equals the 100 level score
		// plus the 50 health and 20 star bonuses.
		log = g.Do("send GameUI Replay_Pressed\nwait 1\n" + all);
		Assert.Contains("StarBonus text=\" 20\"", log);
		Assert.Contains("TotalCash = 350", log);
		// Level 10 needs six boxes, four stars and two shooters; the lambda adds a star only while
		// i is at most 4 and a shooter only while i is at most 2, so i = 3 yields Box3 and Star3
		// alone.
		g.Do("send GameUI Home_Pressed\nwait 1\n" + Into(10) + "send GameManager Disabel_Missions\n" + string.Concat(Enumerable.Range(1, 6).Select(i => $"hit Car1 Level10/Box{i}\n" + (i <= 4 ? $"enter Car1 Level10/Star{i}\n" : "") + (i <= 2 ? $"hit Car1 Level10/Shooter{i}\n" : ""))));
		log = g.Do("enter Car1 Level10/Grass\nwait 1.5\nshow LC_BGS");
		Assert.DoesNotContain("Exception", log);
		Assert.Contains("LC_BGS active\n   playing", log);
		Assert.Contains("SHOWADMOB", log);
		Assert.Contains("AppsFlyer event 10_LevelStatus_Won", log);
		Assert.DoesNotContain("You are Tester", log);
	}

	[Fact]
	public void DamageAndFallsFailTheLevel()
	{
		var g = Play(1);
		// Each obstacle or bullet hit removes 0.05: one obstacle leaves 0.95, the bullet 0.9 (and
		// removes the bullet), and seventeen more obstacles leave 0.9 - 17 × 0.05 = 0.05 with the
		// fail page still hidden.
		var log = g.Do("send GameManager Disabel_Missions\nhit Car1 Level1/Obstacle\nshow HealthBar\nhit Car1 Level1/Bullet\nshow HealthBar\nshow Level1/Bullet\n" + Times(17, "hit Car1 Level1/Obstacle") + "show HealthBar\nshow LevelFail_UI");
		Assert.Contains("Bar image fill=0.95", log);
		// The newline keeps this from matching the earlier fill=0.95.
		Assert.Contains("Bar image fill=0.9\n", log);
		Assert.Contains("? cannot: show Level1/Bullet", log);
		Assert.Contains("Bar image fill=0.05", log);
		Assert.Contains("GameUI/LevelFail_UI inactive", log);
		// The last hit empties the bar, and the fail page is checked only after a 2.1 second wait.
		log = g.Do("hit Car1 Level1/Obstacle\nwait 2.1\nshow LevelFail_UI\nshow LF_BGS");
		Assert.Contains("GameUI/LevelFail_UI active\n  YourDead_Png (off)", log);
		Assert.Contains("LevelNumber text=\"LEVEL 1\"", log);
		Assert.Contains("StarsCount text=\" 0\"", log);
		Assert.Contains("LF_BGS active\n   playing", log);
		log = g.Do("send GameUI Replay_Pressed\nwait 1\nsend GameManager Disabel_Missions\nhit Car1/Roof Level1/COLLIDER\nshow LevelFail_UI");
		Assert.Contains("GameUI/LevelFail_UI active", log);
		log = g.Do("send GameUI Replay_Pressed\nwait 1\nsend GameManager Disabel_Missions\nenter Car1 Level1/OutOfBounds\nwait 4.9\nshow LevelFail_UI\nwait 0.2\nshow LevelFail_UI");
		// The regex allows no other echoed command between the two checks, so the page is hidden
		// 4.9 seconds after leaving bounds and shown by 5.1.
		Assert.Matches("LevelFail_UI inactive[^>]*> wait 0.2[^>]*> show LevelFail_UI\nGameUI/LevelFail_UI active", log);
		log = g.Do("send GameUI Replay_Pressed\nwait 1\nsend GameManager Disabel_Missions\nhit Level1/Stone Level1/Ground\nshow LevelFail_UI");
		Assert.Contains("GameUI/LevelFail_UI active", log);
		var roof = "hit Car1/Roof Level2/COLLIDER\nwait 0.1\nshow LevelFail_UI\n";
		// A collected star shows as 10 on the fail page, and after a replay without it the page
		// shows 0, so star credit does not carry over.
		log = g.Do("send GameUI Home_Pressed\nwait 1\n" + Into(2) + "send GameManager Disabel_Missions\nenter Car1 Level2/Star1\n" + roof + "send GameUI Replay_Pressed\nwait 1\nsend GameManager Disabel_Missions\n" + roof);
		Assert.Matches("StarsCount text=\" 10\"(.|\n)*StarsCount text=\" 0\"", log);
	}

	[Fact]
	public void PauseSavePointHomeReplayAndNext()
	{
		var g = Play(1);
		// Pausing right after leaving bounds keeps the fail page away through six paused seconds;
		// after the pause closes, it appears within 5.1 seconds.
		var log = g.Do("send GameManager Disabel_Missions\nenter Car1 Level1/OutOfBounds\nsend GameUI PauseBtn_Pressed\nwait 6\nshow Pause_UI\nshow TaskDisplay_UI\nshow LevelFail_UI");
		Assert.Contains("GameUI/Pause_UI active", log);
		Assert.Contains("GameUI/TaskDisplay_UI inactive", log);
		Assert.Contains("GameUI/LevelFail_UI inactive", log);
		log = g.Do("send GameUI ClosePauseBtn_Pressed\nshow Pause_UI\nshow TaskDisplay_UI\nwait 5.1\nshow LevelFail_UI");
		Assert.Contains("GameUI/Pause_UI inactive", log);
		Assert.Contains("GameUI/TaskDisplay_UI active", log);
		Assert.Contains("GameUI/LevelFail_UI active", log);
		// Continuing at the save point reloads the game scene but keeps the box already hit, so
		// Box1 stays off while Box2 does not.
		log = g.Do("send GameUI Replay_Pressed\nwait 1\nsend GameManager Disabel_Missions\nshow LevelFail_UI\nhit Car1 Level1/Box1\nsend GameUI ContinueBtnAtSavePoint_Pressed\nwait 1\nshow Level1");
		Assert.Contains("GameUI/LevelFail_UI inactive", log);
		Assert.Contains("[Scene] GameFBS loaded", log);
		Assert.Contains("  Box1 (off)", log);
		Assert.DoesNotContain("Box2 (off)", log);
		log = g.Do("send GameUI CloseBtnAtSavePoint_Pressed\nshow LevelFail_UI\nsend GameUI PauseBtn_Pressed\nsend GameUI Home_Pressed\nwait 1\nshow MenuPage");
		Assert.Contains("GameUI/LevelFail_UI active", log);
		Assert.Contains("Canvas/MenuPage active", log);
		// Counts survive the save-point reload: two boxes and the first star before it, the second
		// star after, and level 2 completes.
		log = g.Do(Into(2) + "send GameManager Disabel_Missions\nhit Car1 Level2/Box1\nhit Car1 Level2/Box2\nenter Car1 Level2/Star1\nsend GameUI ContinueBtnAtSavePoint_Pressed\nwait 1\nsend GameManager Disabel_Missions\nenter Car1 Level2/Star2\nenter Car1 Level2/Grass\nshow TaskDisplay_UI\nshow LevelComplete_UI\nsend GameUI Home_Pressed\nwait 1");
		Assert.Contains("text=\"Boxes: 2/2\"", log);
		Assert.Contains("text=\"Stars : 2/2\"", log);
		Assert.Contains("GameUI/LevelComplete_UI active", log);
		log = g.Do(Into(1) + "send GameManager Disabel_Missions\nhit Car1 Level1/Box1\nhit Car1 Level1/Box2\nenter Car1 Level1/Grass\nsend GameUI Next_LC_Pressed\nwait 3\nshow LevelSelectionPage");
		Assert.Contains("Canvas/LevelSelectionPage active", log);
		Assert.Contains("Level2/Lock (off)", log);
		Assert.Contains("Level2/PlayCond_Btn/Text text=\"Play Level\"", log);
	}

	[Fact]
	public void ALevelCompletesOnlyWithEveryKindCollectedEachOnce()
	{
		var g = Play(4);
		// Landing early, hitting Box1 twice and letting the ground strike Box2 before the car does
		// still leave Boxes at 3/3, and without the shooter the landing does not complete the
		// level.
		var log = g.Do("send GameManager Disabel_Missions\nenter Car1 Level4/Grass\nhit Car1 Level4/Box1\nhit Car1 Level4/Box1\nhit Level4/Box2 Level4/Ground\nhit Car1 Level4/Box2\nhit Car1 Level4/Box3\nenter Car1 Level4/Star1\nenter Car1 Level4/Star2\nhit Car1 Level4/Ground\nenter Car1 Level4/Grass\nshow GameUI");
		Assert.Contains("text=\"Boxes: 3/3\"", log);
		Assert.Contains("LevelComplete_UI (off)", log);
		// A shooter striking the ground counts, and the next landing then completes the level.
		log = g.Do("hit Level4/Shooter1 Level4/Ground\nshow TaskDisplay_UI\nenter Car1 Level4/Grass\nshow LevelComplete_UI");
		Assert.Contains("text=\"Shooters : 1/1\"", log);
		Assert.Contains("GameUI/LevelComplete_UI active", log);
	}

	[Fact]
	public void OnlyAFailShowsTheFailPage()
	{
		var g = Play(1);
		// Car hits on COLLIDER, Stone and Ground, a box on the ground, six seconds of waiting and
		// a direct LevelFail_M message all leave the fail page hidden.
		var log = g.Do("send GameManager Disabel_Missions\nhit Car1 Level1/COLLIDER\nhit Car1 Level1/Stone\nhit Level1/Box1 Level1/Ground\nhit Car1 Level1/Ground\nwait 6\nshow LevelFail_UI\nsend GameManager LevelFail_M\nshow LevelFail_UI");
		Assert.Contains("GameUI/LevelFail_UI inactive", log);
		Assert.DoesNotContain("GameUI/LevelFail_UI active", log);
	}
}
