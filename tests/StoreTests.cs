/*
 * Checks store purchases, which change the game only when a purchase-succeeded event is raised.
 * Pay raises that event, then the prefs and pages show which cars, levels or ads each product id
 * unlocks.
 */
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Builds a purchase object whose productId is the given SKU and raises it as a succeeded
	/// purchase.
	/// </summary>
	static void Pay(Game g, string sku) => g.Raise("Prime31.GoogleIABManager", "purchaseSucceededEvent", g.New("Prime31.GooglePurchase", "productId", sku));

	[Fact]
	public void BuyingIsUnpaidAndAPaidPurchaseUnlocksTheCars()
	{
		var g = Game.AtMenu(Game.Server(), Game.Device);
		var log = g.Do("send UpgradePage UnlockCars_BuyBtn\nprefs TotalUnlocked_Cars");
		Assert.Contains("purchaseProduct unlockcars: not paid", log);
		Assert.Contains("TotalUnlocked_Cars = (none)", log);
		Pay(g, "unlockcars");
		log = g.Do("prefs TotalUnlocked_Cars\nsend MenuPage OnPlayClick\nsend LevelSelectionPage GotoCarSelection 1\nwait 0.1\nsend UpgradePage NextCar\nshow UpgradePage");
		Assert.Contains("TotalUnlocked_Cars = 1111111111", log);
		Assert.Contains("Btn_2Video (off)", log);
		Assert.DoesNotContain("NextToGamePlay_Btn (off)", log);
	}

	/// <summary>
	/// Both level SKUs clear level 10's video count and every LOCKED label, but only unlockall also
	/// sets the cars value.
	/// </summary>
	[Theory]
	[InlineData("unlocklevels", "TotalUnlocked_Cars = (none)")]
	[InlineData("unlockall", "TotalUnlocked_Cars = 1111111111")]
	public void LevelSkusOpenEveryLevel(string sku, string cars)
	{
		var g = new Game();
		Pay(g, sku);
		var log = g.Do("prefs TotalUnlocked_Cars\nprefs noadsdata\nprefs levelvideo10\nwait 1\nscene LevelSelection\nwait 0.1\nshow Missions");
		Assert.Contains("levelvideo10 = 0", log);
		Assert.Contains(cars, log);
		Assert.Contains("noadsdata = (none)", log);
		Assert.DoesNotContain("LOCKED", log);
	}

	[Fact]
	public void NoAdsOnceNoAdsIsBought()
	{
		var g = new Game(Game.Server(new { mimg = "false", istester = "true" }));
		Pay(g, "noads");
		// After noads, a rotation-ad request logs Noads=true and no AdMob call.
		var log = g.Do("wait 2\nsend GirlGameConfigs showRotationAds 2 lc\nprefs prefs_Lvls");
		Assert.Contains("Noads=true", log);
		Assert.Contains("prefs_Lvls = (none)", log);
		Assert.DoesNotContain("ADMOB", log);
	}
}
