/// <summary>
/// Two delivery modes, with Reliable as zero and Unreliable as one.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable = 0,
	Unreliable = 1
}
