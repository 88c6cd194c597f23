/// <summary>
/// Four purchase states, from Purchased at zero through Restored at three.
/// </summary>
public enum InAppPurchaseState {
	Purchased = 0,
	Failed = 1,
	Deferred = 2,
	Restored = 3
}
