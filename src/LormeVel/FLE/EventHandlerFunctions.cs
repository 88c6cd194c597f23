/*
 * Two delegate shapes: one receives a CEvent and the other takes nothing.
 */
namespace LormeVel.FLE {
	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();
}
