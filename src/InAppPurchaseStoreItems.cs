/// <summary>
/// The store's products. Each id is also the PlayerPrefItems key that holds the item.
/// </summary>
public class InAppPurchaseStoreItems {
	/// <summary>
	/// PurchaseManager sends these ids to LoadStore and checks its purchase answers against the
	/// matching PlayerPrefItems keys.
	/// </summary>
	public static InAppPurchaseStoreItems noads = new InAppPurchaseStoreItems (PlayerPrefItems.noads);
	public static InAppPurchaseStoreItems increase_bonus_duration = new InAppPurchaseStoreItems (PlayerPrefItems.increase_bonus_duration);
	public static InAppPurchaseStoreItems freeze_sky = new InAppPurchaseStoreItems (PlayerPrefItems.freeze_sky);
	public static InAppPurchaseStoreItems freeze_ground = new InAppPurchaseStoreItems (PlayerPrefItems.freeze_ground);
	public static InAppPurchaseStoreItems decrease_gravity = new InAppPurchaseStoreItems (PlayerPrefItems.decrease_gravity);
	public static InAppPurchaseStoreItems cannon = new InAppPurchaseStoreItems (PlayerPrefItems.cannon);

	/// <summary>
	/// When a paid answer comes back with this id, it is used as the PlayerPrefs key that is set to
	/// 1 or raised by 10.
	/// </summary>
	public string ItemID;

	/// <summary>
	/// The constructor is private, so code elsewhere gets items only through the fields above.
	/// </summary>
	private InAppPurchaseStoreItems (string itemID) {
		ItemID = itemID;
	}
}
