using UnityEngine;

/// <summary>
/// Loads the store's products at start and grants what a paid purchase buys: Remove Ads and
/// Increase Bonus Duration set their flags to 1, a power-up pack adds 10.
/// </summary>
public class PurchaseManager : MonoBehaviour {

	private bool isStoreLoaded;

	void Start () {
		string[] productIds = {
			InAppPurchaseStoreItems.noads.ItemID,
			InAppPurchaseStoreItems.increase_bonus_duration.ItemID,
			InAppPurchaseStoreItems.freeze_sky.ItemID,
			InAppPurchaseStoreItems.freeze_ground.ItemID,
			InAppPurchaseStoreItems.decrease_gravity.ItemID,
			InAppPurchaseStoreItems.cannon.ItemID
		};
		AndroidInAppPurchaseManager.instance.LoadStore (productIds, OnStoreLoaded);
	}

	void OnStoreLoaded () {
		isStoreLoaded = true;
	}

	public bool isInited () {
		return isStoreLoaded;
	}

	public void Purchase (InAppPurchaseStoreItems item) {
		AndroidInAppPurchaseManager.instance.Purchase (item.ItemID, OnPurchaseAnswered);
	}

	public bool IsProductPurchased (InAppPurchaseStoreItems item) {
		return AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased (item.ItemID);
	}

	/// <summary>
	/// Remove Ads counts as owned by its saved flag or by the store, as in the market.
	/// </summary>
	public bool IsNoAdsPurchased () {
		return PlayerPrefs.GetInt (PlayerPrefItems.noads) == 1 || IsProductPurchased (InAppPurchaseStoreItems.noads);
	}

	void OnPurchaseAnswered (string itemId, bool isPaid) {
		if (!isPaid) {
			return;
		}
		if (itemId == PlayerPrefItems.noads || itemId == PlayerPrefItems.increase_bonus_duration) {
			PlayerPrefs.SetInt (itemId, 1);
		}
		else {
			// The same pack of 10 as the gold purchase.
			InAppPurchaseConsumableItemData.AddItem (itemId, 10);
		}
	}
}
