namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Told after the undo manager has undone an edit.
	/// </summary>
	public interface UndoActionListener : ApplicationUndoManagerListener, java.util.EventListener
	{
		void undoActionDone(ApplicationUndoManagerEvent aume);
	}
}
