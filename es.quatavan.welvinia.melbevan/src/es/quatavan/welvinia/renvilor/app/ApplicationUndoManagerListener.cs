namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Marker of the listeners of an ApplicationUndoManager.
	/// </summary>
	public interface ApplicationUndoManagerListener : java.util.EventListener
	{
	}
}
