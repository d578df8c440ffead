// Stand-in for the ad networks' plug-in: banners and videos that always have an ad and always play to the end.
using System;
using UnityEngine;

public class AdsMCG : SingletonWPrefeb<AdsMCG> {

	public bool IsBannerAdOnScreen { get; private set; }

	public void ShowBannerAds (GoogleMobileAds.Api.AdPosition position) {
		IsBannerAdOnScreen = true;
		Debug.Log ("[Ads] banner shown at " + position);
	}

	public void HideBannerAds () {
		IsBannerAdOnScreen = false;
		Debug.Log ("[Ads] banner hidden");
	}

	public bool IsAdsAvailable (string placement) {
		return true;
	}

	/// <summary>
	/// A rewarded placement (a FreeContentType name other than None) plays its video to the end
	/// at once and reports the reward.
	/// </summary>
	public void ShowAds (string placement) {
		Debug.Log ("[Ads] showing ad for placement " + placement);
		if (placement != FreeContentType.None.ToString () && Enum.IsDefined (typeof (FreeContentType), placement)) {
			Debug.Log ("[Ads] rewarded video played to its end");
			GUtility.Me.AdsSuccess ("AdsMCG");
		}
	}

}
