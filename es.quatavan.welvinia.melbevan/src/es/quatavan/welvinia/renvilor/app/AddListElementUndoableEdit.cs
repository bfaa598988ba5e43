/*
 * An undoable edit that appends an element to a list in doEdit and removes it again on undo.
 */
namespace es.quatavan.welvinia.renvilor.app
{

	using List   = java.util.List;


	[System.Serializable]
	public class AddListElementUndoableEdit : AbstractListElementUndoableEdit
	{

		private const long serialVersionUID = 1L;

		protected internal AddListElementUndoableEdit() : base()
		{
		}

		public AddListElementUndoableEdit(List list, object element) : base(list, element)
		{
		}

		public override void doEdit()
		{
			((List)model).add(element);
		}

		public override void undo()
		{
			// List.remove(Object) takes out the first element that is equal to this one.
			base.undo();
			((List)model).remove(element);
		}
	}
}
