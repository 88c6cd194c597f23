/// <summary>
/// Two product kinds, with Consumable as zero and Durable as one.
/// </summary>
public enum WP8PurchaseProductType {
	Consumable = 0,
	Durable = 1
}
