/// <summary>
/// Three time spans, declared widest first but with TODAY numbered zero.
/// </summary>
public enum GCBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
