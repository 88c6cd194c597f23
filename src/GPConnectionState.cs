/// <summary>
/// Four connection states, from STATE_UNCONFIGURED at zero to STATE_CONNECTED at three.
/// </summary>
public enum GPConnectionState {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}
