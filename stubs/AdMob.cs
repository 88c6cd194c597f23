// Stand-in for the AdMob SDK: no ad is fetched; banners and interstitials print what they show and
// hide.
using UnityEngine;

public static class AdMob {
	private static int lastBannerId;

	/// <summary>
	/// Makes a hidden banner and returns its id, counted from 1.
	/// </summary>
	public static int CreateBanner() {
		lastBannerId++;
		return lastBannerId;
	}

	public static void ShowBanner(int bannerId) {
		Debug.Log("AdMob: banner " + bannerId + " shown");
	}

	public static void HideBanner(int bannerId) {
		Debug.Log("AdMob: banner " + bannerId + " hidden");
	}

	public static void ShowInterstitial() {
		Debug.Log("AdMob: interstitial shown");
	}
}
