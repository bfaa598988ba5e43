namespace es.quatavan.welvinia.renvilor.app
{

	/// <summary>
	/// Defines the possibility to change one value from one edit instance.
	/// </summary>
	[System.Serializable]
	public abstract class AbstractChangeModelValueUndoableEdit : AbstractModelUndoableEdit
	{

		private const long serialVersionUID = 1L;

		/// <summary>
		/// Field previousValue
		/// </summary>
		protected internal object previousValue;

		/// <summary>
		/// Field nextValue
		/// </summary>
		protected internal object nextValue;

		/// <summary>
		/// Holds the values on either side of a change; subclasses decide how doEdit applies them
		/// to the model.
		/// </summary>
		public AbstractChangeModelValueUndoableEdit(object previousValue, object model, object nextValue) : base(model)
		{
			setPreviousValue(previousValue);
			setNextValue(nextValue);
		}

		/// <summary>
		/// Sets the previousValue.
		/// @param previousValue The previousValue to set
		/// </summary>
		public virtual void setPreviousValue(object previousValue)
		{
			this.previousValue = previousValue;
		}

		/// <summary>
		/// Sets the nextValue.
		/// @param nextValue The nextValue to set
		/// </summary>
		public virtual void setNextValue(object nextValue)
		{
			this.nextValue = nextValue;
		}

		/// <summary>
		/// Every value, including the model, is null until set; redo then skips doEdit while the
		/// model stays null.
		/// </summary>
		public AbstractChangeModelValueUndoableEdit() : this(null, null, null)
		{
		}

		/// <summary>
		/// Previous and next values start as null, so callers set them before doing or redoing the
		/// edit.
		/// </summary>
		public AbstractChangeModelValueUndoableEdit(object model) : this(null, model, null)
		{
		}

		public virtual object getPreviousValue()
		{
			return previousValue;
		}

		public virtual object getNextValue()
		{
			return nextValue;
		}

	}
}
