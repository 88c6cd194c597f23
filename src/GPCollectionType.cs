/// <summary>
/// Two scopes with GLOBAL at zero, the reverse of GCCollectionType's numbering.
/// </summary>
public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}
