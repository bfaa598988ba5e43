using es.quatavan.welvinia.renvilor.app;
using java.io;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for changes in mean normal distribution 
	/// </summary>
	public class MeanNormalRandomUndoableEdit : AbstractModelUndoableEdit<NormalNumericValueGenerator>
	{

		private const long serialVersionUID = 1L;

		protected internal double oldValueMean;
		protected internal double newValueMean;

		/// <summary>
		/// Constructor
		/// </summary>
		public MeanNormalRandomUndoableEdit(NormalNumericValueGenerator model, double newValueMean) : base(model)
		{

			// The old mean is read now, so build this before the generator changes. A null model
			// records 0.
			if (model != null)
				this.setOldValueMean(model.getMeanValue());
			else
				this.setOldValueMean(0);
			this.setNewValueMean(newValueMean);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			// Needs a model; undo checks for null but this does not.
			model.setMeanValue(newValueMean);
		} // doEdit

		/// <summary>
		/// Constructor with both values
		/// </summary>
		public MeanNormalRandomUndoableEdit(double oldValueMean, NormalNumericValueGenerator model, double newValueMean) : base(model)
		{
			this.setOldValueMean(oldValueMean);
			this.setNewValueMean(newValueMean);
		} // constructor

		// ACCESSORS

		/// <summary>
		/// Set value before editing
		/// </summary>
		public virtual void setOldValueMean(double oldValueMean)
		{
			this.oldValueMean = oldValueMean;
		} // setOldValueMean

		/// <summary>
		/// Set value after editing
		/// </summary>
		public virtual void setNewValueMean(double newValueMean)
		{
			this.newValueMean = newValueMean;
		} // setNewValueMean




		/// <summary>
		/// Leaves the model null and both values 0.
		/// </summary>
		public MeanNormalRandomUndoableEdit() : this(0, null, 0)
		{
		}

		/// <summary>
		/// Use this after the change: the new mean is read from the model. Example: passing 10.0
		/// when the generator now holds 12.5 makes undo restore 10.0 and redo set 12.5.
		/// </summary>
		public MeanNormalRandomUndoableEdit(double oldValueMean, NormalNumericValueGenerator model) : base(model)
		{
			this.setOldValueMean(oldValueMean);
			if (model != null)
				this.setNewValueMean(model.getMeanValue());
			else
				this.setNewValueMean(0);
		} // constructor

		public virtual double getoldValueMean()
		{
			return oldValueMean;
		} // getOldValueMean

		/// <summary>
		/// Get value after editing
		/// </summary>
		public virtual double getNewValueMean()
		{
			return newValueMean;
		} // getNewValueMean

		/// <summary>
		/// Undo
		/// </summary>
		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				model.setMeanValue(oldValueMean);
			}
		} // undo

	} // class MeanNormalRandomUndoableEdit

} // namespace
