namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Told after the undo manager has redone an edit.
	/// </summary>
	public interface RedoActionListener : ApplicationUndoManagerListener, java.util.EventListener
	{
		void redoActionDone(ApplicationUndoManagerEvent aume);
	}
}
