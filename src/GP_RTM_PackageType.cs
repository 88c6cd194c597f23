/// <summary>
/// Two package types, with RELIABLE as zero and UNRELIABLE as one, written in upper case.
/// </summary>
public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}
