// Stand-in for the OneSignal push-notification SDK: only the two types that OneSignalPlatform names.
// Nothing calls that interface, so nothing here sends or receives a notification.
public class OneSignal {
	public enum LOG_LEVEL { NONE, ERROR, WARN, INFO, DEBUG }

	public delegate void NotificationReceived(string message);
}
