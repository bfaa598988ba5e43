/*
 * Base for undoable edits on one element of a java.util.List. The list is stored as the edit's
 * model, and the element is kept for the subclass's doEdit and undo.
 */
namespace es.quatavan.welvinia.renvilor.app
{

	using List   = java.util.List;


	[System.Serializable]
	public abstract class AbstractListElementUndoableEdit : AbstractModelUndoableEdit
	{

		private const long serialVersionUID = 1L;

		protected internal object element;

		protected internal AbstractListElementUndoableEdit(List list, object element) : base(list)
		{
			setElement(element);
		}

		public virtual void setElement(object element)
		{
			this.element = element;
		}

		protected internal AbstractListElementUndoableEdit() : this(null, null)
		{
		}

		public virtual object getElement()
		{
			return element;
		}
	}
}
