/*
 * Records a change to a NormalNumericValueGenerator's deviation as a pair of doubles. doEdit
 * applies the new deviation, and undo restores the old one after the base undo. Which constructor
 * is used decides whether the model's current deviation is taken as the old value or as the new
 * value; the explicit form takes both.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using NormalNumericValueGenerator = es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator;
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class DeviationNormalUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		protected internal double oldValueDeviation;
		protected internal double newValueDeviation;

		/// <summary>
		/// Use before changing the deviation. The model's current deviation becomes the old value,
		/// or 0 when the model is null.
		/// </summary>
		public DeviationNormalUndoableEdit(NormalNumericValueGenerator model, double newValueDeviation) : base(model)
		{
			if (model != null)
			{
				this.oldValueDeviation = model.getDeviationValue();
			}
			else
			{
				this.oldValueDeviation = 0.0F;
			}

			this.newValueDeviation = newValueDeviation;
		}

		public override void doEdit()
		{
			((NormalNumericValueGenerator)this.model).setDeviationValue(newValueDeviation);
		}

		public DeviationNormalUndoableEdit(double oldValueDeviation, NormalNumericValueGenerator model, double newValueDeviation) : base(model)
		{
			this.oldValueDeviation = oldValueDeviation;
			this.newValueDeviation = newValueDeviation;
		}

		public virtual void setOldValueDeviation(double oldValueDeviation)
		{
			this.oldValueDeviation = oldValueDeviation;
		}

		public virtual void setNewValueDeviation(double newValueDeviation)
		{
			this.newValueDeviation = newValueDeviation;
		}

		/// <summary>
		/// Uses the explicit constructor with no model, so both deviations are 0.
		/// </summary>
		public DeviationNormalUndoableEdit() : this(0.0F,null,0.0F)
		{
		}

		/// <summary>
		/// Use after the change. The caller passes the earlier deviation, and the model's present
		/// deviation becomes the new value (0 without a model).
		/// </summary>
		public DeviationNormalUndoableEdit(double oldValueDeviation, NormalNumericValueGenerator model) : base(model)
		{
			this.oldValueDeviation = oldValueDeviation;
			if (model != null)
			{
				this.newValueDeviation = model.getDeviationValue();
			}
			else
			{
				this.newValueDeviation = 0.0F;
			}
		}

		public virtual double getoldValueDeviation()
		{
			return oldValueDeviation;
		}

		public virtual double getNewValueDeviation()
		{
			return newValueDeviation;
		}

		public override void undo()
		{
			base.undo();
			// When there is no model, nothing is written back.
			if (model != null)
			{
				((NormalNumericValueGenerator)this.model).setDeviationValue(oldValueDeviation);
			}
		}
	}
}
