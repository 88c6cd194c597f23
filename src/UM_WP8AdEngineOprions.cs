/// <summary>
/// Holds the single option GoogleMobileAd, so zero is its only value.
/// </summary>
public enum UM_WP8AdEngineOprions {
	GoogleMobileAd = 0
}
