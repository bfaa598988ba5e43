/*
 * Records a change to a ConstantNumericValueGenerator's constant as a pair of old and new doubles.
 * doEdit writes the new value into the model, and undo writes the old value back after the base
 * undo runs. The constructors differ in which side they read from the model. One reads the current
 * value as the old value before the change, one reads it as the new value after the change, and
 * one takes both values from the caller.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using ConstantNumericValueGenerator = es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator;
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class ConstantUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		protected internal double oldValueConstant;
		protected internal double newValueConstant;

		/// <summary>
		/// Use before changing the model. The current constant becomes the old value; with a null
		/// model it is 0.
		/// </summary>
		public ConstantUndoableEdit(ConstantNumericValueGenerator model, double newServiceClass) : base(model)
		{
			if (model != null)
			{
				this.oldValueConstant = model.getConstantValue();
			}
			else
			{
				this.oldValueConstant = 0.0F;
			}

			this.newValueConstant = newServiceClass;
		}

		public override void doEdit()
		{
			((ConstantNumericValueGenerator)this.model).setConstantValue(newValueConstant);
		}

		/// <summary>
		/// Use after the model has already changed. The caller passes the previous value, and the
		/// current constant becomes the new value.
		/// </summary>
		public ConstantUndoableEdit(double oldValueUpper, ConstantNumericValueGenerator model) : base(model)
		{
			this.oldValueConstant = oldValueUpper;
			if (model != null)
			{
				this.newValueConstant = model.getConstantValue();
			}
			else
			{
				this.newValueConstant = 0.0F;
			}
		}

		public virtual void setOldValueConstant(double oldValueConstant)
		{
			this.oldValueConstant = oldValueConstant;
		}

		public virtual void setNewValueConstant(double newValueConstant)
		{
			this.newValueConstant = newValueConstant;
		}

		/// <summary>
		/// Goes through the after-change constructor with a null model, so both values start at 0.
		/// </summary>
		public ConstantUndoableEdit() : this(0.0F,null)
		{
		}

		public ConstantUndoableEdit(double oldValueUpper, ConstantNumericValueGenerator model, double newValueUpper) : base(model)
		{
			this.oldValueConstant = oldValueUpper;
			this.newValueConstant = newValueUpper;
		}

		public virtual double getoldValueConstant()
		{
			return oldValueConstant;
		}

		public virtual double getNewValueConstant()
		{
			return newValueConstant;
		}

		public override void undo()
		{
			base.undo();
			// The restore is skipped when the edit has no model.
			if (model != null)
			{
				((ConstantNumericValueGenerator)this.model).setConstantValue(oldValueConstant);
			}
		}
	}
}
