/// <summary>
/// Five dialog outcomes numbered zero to four, with DECLINED last.
/// </summary>
public enum IOSDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4
}
