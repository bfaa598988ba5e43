using System;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.grapheditor.undo
{
	/// <summary>
	/// Several graph editor edits undone and redone as one; the editor brings each of them up
	/// to date in turn.
	/// </summary>
	[Serializable]
	public class MultipleGraphEditorUndoableEdit : MultipleUndoableEdit, GraphEditorUndoableEdit
	{
		public MultipleGraphEditorUndoableEdit()
		{
		}
	}
}
