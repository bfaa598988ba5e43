namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// An undoable edit made on a model: it keeps the model and applies its change to it.
	/// </summary>
	public interface ModelUndoableEdit
	{
		object getModel();

		void setModel(object model);

		void doEdit();
	}
}
