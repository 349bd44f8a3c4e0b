using Xunit;

public class DeviceTests
{
	[Fact]
	public void SharesToastWebViewBackButtonPromoAndMail()
	{
		var g = Game.AtMenu(Game.Server(new { mimg = "false", exit = "https://x.test/exit", uponlink = "https://x.test/up", web1 = "https://x.test/news", rate = "2,4_50_R" }), Game.Device);
		var log = g.Do("send GirlGameConfigs shareWhatsapp hi\nsend GirlGameConfigs shareTwitter\nsend GirlGameConfigs OnRateClicked yes\nprefs rated\nsend BribeviaMoreGames ShowToast hello\nsend GirlGameConfigs showWebViewAt 1\nkey Escape");
		foreach (var s in new[] { "shareWhatsapp(hi)", "shareTwitter(https://x.test/up)", "showUnityMsg(Coins 50 added..!)", "rated = true", "webViewClass.showToastMessage(hello)", "showWebView(https://x.test/news, com.example.carstunts)\n", "hideWebView()" })
			Assert.Contains(s, log);
		log = g.Do("key Escape\nkey Escape\nsend GirlGameConfigs onPromoCode yes\nprefs GAMEKEY4COINS\nsend GirlGameConfigs onPromoCode yes\nsend GirlGameConfigs onPromoCode no\nsend GirlGameConfigs OnEmail a@b.c\nsend GirlGameConfigs sendGmailFeebBack Hi Text");
		foreach (var s in new[] { "showWebView(https://x.test/exit, com.example.carstunts)\n", "setCounter", "hideWebView()", "Promo Code activated", "GAMEKEY4COINS = 275", "Promo Code already used", "Promo Code Invalid", "sending =a@b.c", "sendGmail(Hi, Text, support@example.com)" })
			Assert.Contains(s, log);
		Assert.DoesNotContain("[Quit]", g.Log);
		Assert.Contains("[Quit]", new Game().Do("key Escape"));
	}
}
