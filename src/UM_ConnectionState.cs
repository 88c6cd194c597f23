/// <summary>
/// Four connection states, with UNDEFINED as the zero default.
/// </summary>
public enum UM_ConnectionState {
	UNDEFINED = 0,
	CONNECTING = 1,
	CONNECTED = 2,
	DISCONNECTED = 3
}
