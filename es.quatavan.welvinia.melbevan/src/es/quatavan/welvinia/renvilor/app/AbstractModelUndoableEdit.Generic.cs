/*
 * Gives subclasses a T-typed view of the base edit's model, which stays stored in the base field
 * alone.
 */
namespace es.quatavan.welvinia.renvilor.app
{
	/// <summary>
	/// AbstractModelUndoableEdit whose model is typed T.
	/// </summary>
	[System.Serializable]
	public abstract class AbstractModelUndoableEdit<T> : AbstractModelUndoableEdit
	{
		private const long serialVersionUID = 1L;

		public new T model
		{
			// The cast runs on each read, so a model of another type set through the base fails
			// here.
			get { return (T) base.model; }
			set { base.model = value; }
		}

		protected internal AbstractModelUndoableEdit(T model) : base(model)
		{
		}

		protected internal AbstractModelUndoableEdit() : base()
		{
		}

		protected AbstractModelUndoableEdit(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
