/// <summary>
/// Four log levels, rising from VERBOSE at zero to ERROR at three.
/// </summary>
public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
