using UnityEngine;

/// <summary>
/// Shows AdBuddiz interstitials, unless Remove Ads is owned.
/// </summary>
public class AdBuddizInitManager : MonoBehaviour {

	public void ShowAd () {
		if (!GetComponent<PurchaseManager> ().IsNoAdsPurchased ()) {
			AdBuddiz.ShowAd ();
		}
	}
}
