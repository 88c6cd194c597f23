/// <summary>
/// Three achievement states numbered zero to two, with STATE_UNLOCKED at zero.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}
