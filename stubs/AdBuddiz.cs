// Stand-in for the AdBuddiz SDK: no ad is fetched; an interstitial prints that it is shown.
using UnityEngine;

public static class AdBuddiz {
	public static void ShowAd() {
		Debug.Log("AdBuddiz: interstitial shown");
	}
}
