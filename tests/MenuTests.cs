/*
 * Starts the game at the menu with a server config and a device, then checks menu behaviour
 * through the log: which ad setups and store links appear, how the sound setting toggles and is
 * stored, and how each menu page leads to the next and back. Each test asserts on the text that Do
 * returns or on the game's full Log.
 */
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuLoadsTheAdsOpensMoreGamesAndRates()
	{
		// The config supplies the publisher id that appears in the more-games store search, and
		// mimg set to false, while rateNow opens the game's store details page.
		var g = Game.AtMenu(Game.Server(new { mimg = "false", lclfrotads = "1234", moregamepubid = "Pub" }), Game.Device);
		g.Do("send BribeviaMoreGames ShowMoreGames\nsend GirlGameConfigs rateNow");
		foreach (var s in new[] { "MainActivity.LOADADMOB()", "ExecuteCloudScript getInternalAds", "Unity Ads Initialize unity-game-id", "Vungle init vungle-app-id", "Google rewarded video LoadAd rewarded-video-unit", "[OpenURL] market://search?q=pub:Pub", "[OpenURL] market://details?id=com.example.carstunts" })
			Assert.Contains(s, g.Log);
	}

	[Fact]
	public void SoundSwitchesOffAndOnAndButtonsClick()
	{
		var g = Game.AtMenu(Game.Server(), Game.Device);
		// After two switches and reopening settings, the stored Sound reads Off with OnBtn hidden;
		// the third switch below stores On and hides OffBtn.
		var log = g.Do("send MenuPage OnSettingClick\nsend SettingsPage SwitchSound\nsend SettingsPage SwitchSound\nsend SettingsPage OnBackClickAtLS\nsend MenuPage OnSettingClick\nshow SettingsPage\nprefs Sound");
		Assert.Contains("OnBtn (off)", log);
		Assert.Contains("Sound = Off", log);
		log = g.Do("send SettingsPage SwitchSound\nshow SettingsPage\nprefs Sound\nsend SettingsPage Sound_Btn\nshow One shot audio");
		Assert.Contains("OffBtn (off)", log);
		Assert.Contains("Sound = On", log);
		Assert.Contains("One shot audio active\n   playing", log);
	}

	[Fact]
	public void PagesLeadToEachOtherAndBack()
	{
		var g = Game.AtMenu(Game.Server(), Game.Device);
		Assert.Contains("SettingsPage active", g.Do("send MenuPage OnSettingClick\nshow SettingsPage"));
		Assert.Contains("MenuPage active", g.Do("send SettingsPage OnBackClickAtLS\nshow MenuPage"));
		Assert.Contains("ShopPage active", g.Do("send MenuPage OnPlayClick\nsend LevelSelectionPage OnShopClick\nshow ShopPage"));
		Assert.Contains("LevelSelectionPage active", g.Do("send ShopPage OnBackClickAtShop\nshow LevelSelectionPage"));
		Assert.Contains("ShopPage active", g.Do("send LevelSelectionPage GotoCarSelection 1\nsend UpgradePage OnShopClick\nshow ShopPage"));
		Assert.Contains("UpgradePage active", g.Do("send ShopPage OnBackClickAtShop\nshow UpgradePage"));
		Assert.Contains("MenuPage active", g.Do("send UpgradePage OnBackClickAtLS\nshow MenuPage"));
		Assert.Contains("LevelSelectionPage active", g.Do("send MenuPage OnPlayClick\nsend LevelSelectionPage OnShopClick\nsend ShopPage OnBackClickAtShop\nshow LevelSelectionPage"));
		// Hovering the board swaps its texture to Hover, and exiting swaps it back to Normal.
		Assert.Contains("texture=Hover", g.Do("send HoverBoard OnMouseOver\nshow HoverBoard"));
		Assert.Contains("texture=Normal", g.Do("send HoverBoard OnMouseExit\nshow HoverBoard"));
	}
}
