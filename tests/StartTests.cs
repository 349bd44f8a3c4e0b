/*
 * Starts a game without skipping to the menu and checks that it signs in, reads the server config
 * and loads the menu scene. A network error or a menu ad image that cannot be loaded still ends at
 * the menu.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void SignsInReadsTheServerAndGoesToTheMenu()
	{
		var g = new Game(Game.Server(new { addelay = "40", needRotation = "true", mimg = "false", lclfrotads = "21", exit = "https://example.com/exit", istester = "false" }), Game.Device);
		var log = g.Do("wait 16\nshow MenuPage");
		Assert.Contains("Cloud AdmobTimer=40", log);
		Assert.Contains("Cloud needRotation=True", log);
		Assert.Contains("showWebView(https://example.com/exit, com.example.carstunts, justload)", log);
		Assert.Contains("[Scene] MenuFBS loaded", log);
		Assert.Contains("Canvas/MenuPage active", log);
		Assert.DoesNotContain("forcefully Menu", log);
	}

	[Fact]
	public void ANetworkErrorOrAMenuAdImageThatCannotLoadStillGoesToTheMenu()
	{
		var g = new Game();
		var log = g.Do("wait 1\nshow MenuPage");
		Assert.Contains("Network Connection Error!", log);
		Assert.Contains("Canvas/MenuPage active", log);
		// This mimg value points at an image file that cannot be loaded, which is reported as a
		// message instead of stopping the start.
		g = new Game(Game.Server(new { mimg = "7==file:///nonexistent/ad.png==https://x.test/ad", istester = "true" }), Game.Device);
		log = g.Do("wait 1\nshow MenuPage");
		Assert.Contains("showUnityMsg(mimg:", log);
		Assert.Contains("Canvas/MenuPage active", log);
	}
}
