namespace LormeVel.FLE {
	/// <summary>
	/// The event that a DataEventHandlerFunction is handed; nothing reads a member of it yet.
	/// </summary>
	public class CEvent {
	}
}
