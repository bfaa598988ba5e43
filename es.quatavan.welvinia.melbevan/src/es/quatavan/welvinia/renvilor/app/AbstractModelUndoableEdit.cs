/*
 * Base for Swing undoable edits that act on a model object. Subclasses put the change itself in
 * doEdit, and redo replays it after the Swing base class has updated its own state.
 */
namespace es.quatavan.welvinia.renvilor.app
{

	using AbstractUndoableEdit = javax.swing.undo.AbstractUndoableEdit;

	[System.Serializable]
	public abstract class AbstractModelUndoableEdit : AbstractUndoableEdit, ModelUndoableEdit
	{

		private const long serialVersionUID = 1L;
		public object model;

		public abstract void doEdit();

		protected internal AbstractModelUndoableEdit(object model)
		{
			setModel(model);
		}

		public virtual void setModel(object model)
		{
			this.model = model;
		}

		protected internal AbstractModelUndoableEdit() : this(null)
		{
		}

		protected AbstractModelUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public virtual object getModel()
		{
			return model;
		}

		/// <summary>
		/// Redoes the edit.
		/// </summary>
		public override void redo()
		{
			base.redo();
			// base.redo runs first, so an edit that cannot be redone throws before doEdit touches
			// the model. When the model is null, doEdit is skipped.
			if (model != null)
			{
				doEdit();
			}
		}
	}
}
