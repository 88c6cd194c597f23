/// <summary>
/// Five dialog outcomes numbered zero to four, ending with DECLINED.
/// </summary>
public enum WP8DialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4
}
