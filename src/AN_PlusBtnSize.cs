/// <summary>
/// Four size values numbered from zero, with SIZE_STANDARD declared after SIZE_TALL.
/// </summary>
public enum AN_PlusBtnSize {
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3
}
