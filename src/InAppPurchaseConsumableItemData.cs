using UnityEngine;

/// <summary>
/// The saved counts of the power-ups, kept under their item ids.
/// </summary>
public static class InAppPurchaseConsumableItemData {

	public static void AddItem (string itemId, int count) {
		PlayerPrefs.SetInt (itemId, PlayerPrefs.GetInt (itemId) + count);
	}
}
