/// <summary>
/// Four resolution outcomes: zero is success, and the other values name kinds of failure.
/// </summary>
public enum GADInAppResolution {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}
