namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// Chooses the undoable edits a filtered listener of the undo manager is told about.
	/// </summary>
	public interface UndoableEditFilter
	{
		bool apply(javax.swing.undo.UndoableEdit edit);
	}
}
