using System;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	/// <summary>
	/// Marks an edit of the graph editor's node or edge data, so that undoing or redoing it
	/// makes the editor bring the changed nodes and edges up to date.
	/// </summary>
	public interface GraphEditorUndoableEdit : javax.swing.undo.UndoableEdit
	{
	}
}
