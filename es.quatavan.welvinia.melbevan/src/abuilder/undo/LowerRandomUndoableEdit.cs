using es.quatavan.welvinia.renvilor.app;
using java.io;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for changes in lower value 
	/// </summary>
	public class LowerRandomUndoableEdit : AbstractModelUndoableEdit<RandomNumericValueGenerator>
	{

		private const long serialVersionUID = 1L;

		protected internal double oldValueLower;
		protected internal double newValueLower;

		/// <summary>
		/// Constructor
		/// </summary>
		public LowerRandomUndoableEdit(RandomNumericValueGenerator model, double newValueLower) : base(model)
		{

			// The old value is read now, so build this before the generator changes. A null model
			// records 0.
			if (model != null)
				this.setOldValueLower(model.getLowerValue());
			else
				this.setOldValueLower(0);
			this.setNewValueLower(newValueLower);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			// Needs a model; undo checks for null but this does not.
			model.setLowerValue(newValueLower);
		} // doEdit

		/// <summary>
		/// Constructor with both values
		/// </summary>
		public LowerRandomUndoableEdit(double oldValueLower, RandomNumericValueGenerator model, double newValueLower) : base(model)
		{

			this.setOldValueLower(oldValueLower);
			this.setNewValueLower(newValueLower);
		} // constructor

		// ACCESSORS

		/// <summary>
		/// Set value before editing
		/// </summary>
		public virtual void setOldValueLower(double oldValueLower)
		{
			this.oldValueLower = oldValueLower;
		} // setOldValueLower

		/// <summary>
		/// Set value after editing
		/// </summary>
		public virtual void setNewValueLower(double newValueLower)
		{
			this.newValueLower = newValueLower;
		} // setNewValueLower




		/// <summary>
		/// Leaves the model null and both values 0.
		/// </summary>
		public LowerRandomUndoableEdit() : this(0, null, 0)
		{
		}

		/// <summary>
		/// Use this after the change: the new value is read from the model. Example: passing 2.0
		/// when the generator now holds 5.0 makes undo restore 2.0 and redo set 5.0.
		/// </summary>
		public LowerRandomUndoableEdit(double oldValueLower, RandomNumericValueGenerator model) : base(model)
		{

			this.setOldValueLower(oldValueLower);
			if (model != null)
				this.setNewValueLower(model.getLowerValue());
			else
				this.setNewValueLower(0);
		} // constructor

		public virtual double getoldValueLower()
		{
			return oldValueLower;
		} // getOldValueLower

		/// <summary>
		/// Get value after editing
		/// </summary>
		public virtual double getNewValueLower()
		{
			return newValueLower;
		} // getNewValueLower

		/// <summary>
		/// Undo
		/// </summary>
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				model.setLowerValue(oldValueLower);
			}
		} // undo

	} // class LowerRandomUndoableEdit

} // namespace
