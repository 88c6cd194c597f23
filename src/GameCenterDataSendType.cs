/// <summary>
/// Two send modes, with RELIABLE as zero and UNRELIABLE as one.
/// </summary>
public enum GameCenterDataSendType {
	RELIABLE = 0,
	UNRELIABLE = 1
}
