using System.IO;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void BannerShowsOnThePlayScreenOnly()
	{
		Game.Start();
		Assert.False(AdmobManager.Instance.isBannerVisible);
		Game.PlayUntilLit();
		Assert.True(AdmobManager.Instance.isBannerVisible);
		Assert.NotNull(GameObject.Find("bannerback"));

		Game.Run("tap Pause", "tap PauseMenu", "wait 1.2");
		Assert.False(AdmobManager.Instance.isBannerVisible);
		Assert.Null(GameObject.Find("bannerback"));

		AdmobManager.Instance.DestroyBanner();
		AdmobManager.Instance.LoadBanner();
		Game.Run("wait 0.1");
		Assert.True(AdmobManager.Instance.isBannerReady);
	}

	[Fact]
	public void InterstitialLoadsShowsClosesAndLoadsAgain()
	{
		Game.Start();
		AdmobManager ads = AdmobManager.Instance;
		Assert.True(ads.isInterstitialReady);
		Assert.True(ads.ShowInterstitial());
		Game.Run("wait 0.1", "press ad", "wait 0.1");
		Assert.True(ads.isInterstitialVisible);
		Assert.False(ads.isInterstitialReady);
		Assert.Contains("Interstitial clicked", Game.Output.ToString());

		Game.Run("wait 3");
		Assert.False(ads.isInterstitialVisible);
		Assert.True(ads.isInterstitialReady);

		Assert.True(ads.ShowInterstitial());
		Game.Run("wait 0.1");
		Assert.False(ads.ShowInterstitial());
		Game.Run("wait 3.1");
		Assert.True(ads.isInterstitialVisible);
	}

	[Fact]
	public void OnlyAPaidPurchaseTurnsTheAdsOffForGood()
	{
		string prefs = Game.Start();
		Game.Run("press PurchaseButton", "tap Purchase", "wait 0.5");
		Assert.False(AdmobManager.Instance.isAdvertsDisabled);
		Assert.NotNull(GameObject.Find("PurchaseButton"));

		BillingManager.Instance.answerPaid = true;
		Game.Run("tap Purchase", "wait 0.5");
		Assert.True(AdmobManager.Instance.isAdvertsDisabled);
		Assert.Null(GameObject.Find("PurchaseButton"));
		Assert.Contains("AdmobDisabled=1", File.ReadAllText(prefs));

		Game.Start(prefs);
		Game.PlayUntilLit();
		Assert.DoesNotContain("loaded", Game.Output.ToString());
		Assert.False(AdmobManager.Instance.isBannerVisible);
		Assert.Null(GameObject.Find("PurchaseButton"));
	}
}
