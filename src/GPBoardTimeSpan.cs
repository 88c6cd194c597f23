/// <summary>
/// Three time spans, with TODAY at zero, WEEK at one and ALL_TIME at two.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
