using Xunit;

public class AdsTests
{
	const string Lc = "send GirlGameConfigs showRotationAds ";

	[Fact]
	public void RewardedVideosTakeTurnsAndPayCoins()
	{
		var g = Game.AtMenu(Game.Server(), Game.Device);
		var w = "send ShopPage WatchVidCoins_Pressed\n";
		var log = g.Do(w + w + w + w + "prefs TotalCash\nscene DummyMenu\nwait 0.1\nprefs TotalCash\nscene MenuFBS\nwait 0.1\n" + w + "prefs TotalCash");
		foreach (var s in new[] { "Video=Google type=coins", "Video=Unity type=coins", "Video=Vungle type=coins", "Vungle Also Not availble", "TotalCash = 600\n> scene DummyMenu", "Done Watching VideoTrue", "TotalCash = 600\n> scene MenuFBS", "TotalCash = 800" })
			Assert.Contains(s, log);
		Assert.Equal(2, log.Split("Done Watching Video").Length);
	}

	[Fact]
	public void EndOfLevelAdsRotateAfterTheDelayWithRateAndSharePopups()
	{
		var png = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllBytes(png, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2 });
		var ad = new { internalad = "g==" + new System.Uri(png).AbsoluteUri + "==https://x.test/ad", popupad = "false", adCounter = "0" };
		var g = Game.AtMenu(Game.Server(new { addelay = "30", needRotation = "true", mimg = "false", lclfrotads = "1234", rate = "2,4_50_Rate us", share = "3,5_25_Share us", istester = "true" }, ad), Game.Device);
		var log = g.Do(Lc + "1 lc\nshow RatePopup");
		Assert.Contains("SHOWADMOB()", log);
		Assert.Contains("RatePopup inactive", log);
		log = g.Do(Lc + "2 lc\nshow RatePopup");
		Assert.Contains("No Ads now=", log);
		Assert.Contains("RatePopup active\n  Message text=\"Rate us\"", log);
		log = g.Do("send RatePopup SetActive false\nwait 31\n" + Lc + "3 lc\nshow SharePopup");
		Assert.Contains("Unity Ads Show normal: Finished", log);
		Assert.Contains("SharePopup active\n  Message text=\"Share us\"", log);
		log = g.Do("wait 31\n" + Lc + "4 lf\nshow RatePopup");
		Assert.Contains("Vungle ad played", log);
		Assert.Contains("RatePopup inactive", log);
		log = g.Do("wait 31\n" + Lc + "5 lf\nshow MenuAdPopup\nsend MenuAdPopup AdImageClick");
		Assert.Contains("AdImage image fill=1 sprite=3x2", log);
		Assert.Contains("[OpenURL] https://x.test/ad", log);
	}

	[Fact]
	public void RatePlansGoByLevelOrByTimeAndRejectTheWrongForm()
	{
		var g = new Game(Game.Server(new { mimg = "false", rate = "5_50_Later", share = "5_0_S" }), Game.Device);
		var log = g.Do("wait 16\n" + Lc + "5 lc\nshow RatePopup\nshow SharePopup");
		Assert.Contains("showUnityMsg(R should be Levels Based.)", log);
		Assert.Contains("RatePopup inactive", log);
		Assert.Contains("SharePopup inactive", log);
		g = new Game(Game.Server(new { mimg = "false", rate = "5_50_Later", istester = "true" }), Game.Device);
		Assert.Contains("SHOWRATING(Later)", g.Do("set GirlGameConfigs GirlGameConfigs isLevelBased false\nwait 16\n" + Lc + "1 lf\nsend GirlGameConfigs OnRateClicked yes"));
		log = g.Do("wait 6\n" + Lc + "1 lf");
		Assert.DoesNotContain("SHOWRATING", log);
		Assert.Contains("Already rated..!", log);
		g = new Game(Game.Server(new { mimg = "false", rate = "2,4_50_Later" }), Game.Device);
		log = g.Do("set GirlGameConfigs GirlGameConfigs isLevelBased false\nwait 16\n" + Lc + "2 lc\nshow RatePopup");
		Assert.Contains("showUnityMsg(R should be time based..!)", log);
		Assert.DoesNotContain("SHOWRATING", log);
		Assert.Contains("RatePopup inactive", log);
	}

	[Fact]
	public void RotationSkipsAnAdThatIsNotReady()
	{
		var device = new { getPackageID = "com.example.carstunts", SHOWADMOB = "" };
		var log = Game.AtMenu(Game.Server(new { mimg = "false", needRotation = "true", lclfrotads = "412", istester = "true" }), device).Do(Lc + "1 lc");
		Assert.Contains("skipped internalAd=1", log);
		Assert.Contains("Old Jar file", log);
		Assert.Contains("Unity Ads Show normal: Finished", log);
		log = Game.AtMenu(Game.Server(new { mimg = "false", needRotation = "true", lclfrotads = "41", istester = "true" }), device).Do(Lc + "1 lc");
		Assert.Contains("No ads, All Ads are not ready...!", log);
		Assert.DoesNotContain("Unity Ads Show", log);
	}

	[Fact]
	public void EachRewardReachesItsOwnUnlock()
	{
		var g = Game.AtMenu(Game.Server(), Game.Device);
		var log = g.Do("send MenuPage OnPlayClick\nwait 0.1\nsend LevelSelectionPage WatchVideolevelOn 2\nprefs levelvideo2\nsend LevelSelectionPage GotoCarSelection 1\nwait 0.1\nsend UpgradePage NextCar\nsend UpgradePage WatchVideoSecCar 0\nsend UpgradePage WatchVideoSecCar 0\nprefs TotalUnlocked_Cars\nprefs TotalCash");
		Assert.Contains("levelvideo2 = 1", log);
		Assert.Contains("TotalUnlocked_Cars = 1100000000", log);
		Assert.Contains("TotalCash = 10", log);
	}
}
