/// <summary>
/// Four purchase outcome codes, numbered zero through three as declared.
/// </summary>
public enum WP8PurchaseCodes {
	SUCCSES = 0,
	CANCELED = 1,
	ERROR = 2,
	PURCHASED = 3
}
