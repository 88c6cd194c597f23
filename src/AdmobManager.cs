using UnityEngine;

/// <summary>
/// Shows the AdMob banner and interstitials, unless Remove Ads is owned.
/// </summary>
public class AdmobManager : MonoBehaviour {

	// The banner's id, 0 while there is none.
	[HideInInspector]public int banner;

	/// <summary>
	/// Makes the banner once, hidden until ShowBanner.
	/// </summary>
	public void InitializeAdmobManager () {
		if (banner == 0) {
			banner = AdMob.CreateBanner ();
		}
	}

	public void ShowBanner () {
		if (banner != 0 && !GetComponent<PurchaseManager> ().IsNoAdsPurchased ()) {
			AdMob.ShowBanner (banner);
		}
	}

	public void HideBanner () {
		AdMob.HideBanner (banner);
	}

	public void ShowInterstitial () {
		if (!GetComponent<PurchaseManager> ().IsNoAdsPurchased ()) {
			AdMob.ShowInterstitial ();
		}
	}
}
