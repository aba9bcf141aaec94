// Stand-in for the AdMob plug-in (AdmobAd, AdmobAdAgent): no network and no ad is drawn. Each call
// prints what it does; the plug-in's callbacks come on a later frame, as the plug-in's do: an ad
// loads unless ads are disabled, a shown interstitial closes three seconds later, and a tap on the
// ad on show (Tap, the host's `press ad`) leaves the application for it. Written from its callers.
using System;
using DG.Tweening;
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { Universal_Banner_320x50 }

	public enum AdLayout { Top_Centered, Top_Left, Top_Right, Middle_Centered, Middle_Left, Middle_Right, Bottom_Centered, Bottom_Left, Bottom_Right }

	internal static AdmobAd instance;
	bool disabled, bannerReady, bannerShown, interstitialReady, interstitialShown;

	public static AdmobAd Instance()
	{
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	static void Later(float delay, Func<Action> callback)
	{
		DOVirtual.DelayedCall(delay, () => { Action a = callback(); if (a != null) a(); }, true);
	}

	public void Init(string bannerId, string interstitialId) { Debug.Log("AdMob: init " + bannerId + " " + interstitialId); }

	public void LoadBannerAd(BannerAdType type, AdLayout layout, bool isForChildDirectedTreatment = false) { LoadBanner(); }

	public void LoadBannerAd(BannerAdType type, int yPos, int xPos, bool isForChildDirectedTreatment = false) { LoadBanner(); }

	void LoadBanner()
	{
		Later(0, () =>
		{
			if (disabled) return null;
			bannerReady = true;
			Debug.Log("AdMob: banner loaded");
			return AdmobAdAgent.OnReceiveAd;
		});
	}

	public Vector2 GetAdSizeInPixels(BannerAdType type) { return new Vector2(320, 50); }

	public void ShowBannerAd()
	{
		if (disabled || !bannerReady) return;
		bannerShown = true;
		Debug.Log("AdMob: banner shown");
		Later(0, () => AdmobAdAgent.OnAdShown);
	}

	public void HideBannerAd()
	{
		bannerShown = false;
		Debug.Log("AdMob: banner hidden");
		Later(0, () => AdmobAdAgent.OnAdHidden);
	}

	public void RefreshBannerAd() { Debug.Log("AdMob: banner refreshed"); }

	public void DestroyBannerAd()
	{
		bannerReady = bannerShown = false;
		Debug.Log("AdMob: banner destroyed");
	}

	public void LoadInterstitialAd(bool isForChildDirectedTreatment = false)
	{
		Later(0, () =>
		{
			if (disabled) return null;
			interstitialReady = true;
			Debug.Log("AdMob: interstitial loaded");
			return AdmobAdAgent.OnReceiveAdInterstitial;
		});
	}

	public void ShowInterstitialAd()
	{
		if (disabled || !interstitialReady) return;
		interstitialReady = false;
		interstitialShown = true;
		Debug.Log("AdMob: interstitial shown");
		Later(0, () => AdmobAdAgent.OnPresentScreenInterstitial);
		Later(3, () =>
		{
			interstitialShown = false;
			Debug.Log("AdMob: interstitial closed");
			return AdmobAdAgent.OnDismissScreenInterstitial;
		});
	}

	public void DisableAd()
	{
		disabled = true;
		Debug.Log("AdMob: ads disabled");
	}

	public void EnableAd() { disabled = false; }

	public void Tap()
	{
		if (interstitialShown)
		{
			Debug.Log("AdMob: interstitial tapped");
			Later(0, () => AdmobAdAgent.OnLeaveApplicationInterstitial);
		}
		else if (bannerShown)
		{
			Debug.Log("AdMob: banner tapped");
			Later(0, () => AdmobAdAgent.OnLeaveApplication);
		}
	}
}

public static class AdmobAdAgent
{
	public static Action OnReceiveAd, OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial;
	public static Action OnAdShown, OnAdHidden, OnLeaveApplication, OnLeaveApplicationInterstitial;
	public static Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	// The plug-in starts afresh with each manager that retains it, as with each run of the game.
	public static void RetainGameObject(ref bool instanceFound, GameObject manager)
	{
		instanceFound = true;
		AdmobAd.instance = null;
	}
}
