/// <summary>
/// Two vertical placements, with TOP as zero and BOTTOM as one.
/// </summary>
public enum iAdGravity {
	TOP = 0,
	BOTTOM = 1
}
