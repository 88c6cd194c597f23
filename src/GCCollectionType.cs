/// <summary>
/// Two collection scopes, with FRIENDS at zero as the default value.
/// </summary>
public enum GCCollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}
