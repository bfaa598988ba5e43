/*
 * Records a replacement of a DefaultPropertyValueGenerator's ValueGenerator as an old and a new
 * reference. doEdit installs the new one through setProperties, and undo reinstalls the old one
 * after the base undo. Like the numeric edits, one constructor reads the model's current
 * properties as the old side and another reads them as the new side.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class DefaultPropertyUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		private ValueGenerator newProperties;

		private ValueGenerator oldProperties;

		/// <summary>
		/// Use before replacing the properties. The model's current ValueGenerator is kept as the
		/// old side, or null when there is no model.
		/// </summary>
		public DefaultPropertyUndoableEdit(DefaultPropertyValueGenerator model, ValueGenerator newProperties) : base(model)
		{
			if (model != null)
			{
				this.oldProperties = model.getProperties();
			}
			else
			{
				this.oldProperties = null;
			}
			this.newProperties = newProperties;
		}

		public override void doEdit()
		{
			((DefaultPropertyValueGenerator)this.model).setProperties(newProperties);
		}

		public DefaultPropertyUndoableEdit(ValueGenerator oldValueLower, DefaultPropertyValueGenerator model, ValueGenerator newValueLower) : base(model)
		{
			this.oldProperties = oldValueLower;
			this.newProperties = newValueLower;
		}

		public virtual void setOldProperties(ValueGenerator oldProperties)
		{
			this.oldProperties = oldProperties;
		}

		public virtual void setNewProperties(ValueGenerator newProperties)
		{
			this.newProperties = newProperties;
		}

		/// <summary>
		/// All three arguments are null, so both sides and the model start empty.
		/// </summary>
		public DefaultPropertyUndoableEdit() : this(null,null,null)
		{
		}

		/// <summary>
		/// Use after the model already holds the new properties. They are read back as the new
		/// side, which is null when there is no model.
		/// </summary>
		public DefaultPropertyUndoableEdit(ValueGenerator oldProperties, DefaultPropertyValueGenerator model) : base(model)
		{
			this.oldProperties = oldProperties;
			if (model != null)
			{
				this.newProperties = model.getProperties();
			}
			else
			{
				this.newProperties = null;
			}
		}

		public virtual ValueGenerator getOldProperties()
		{
			return oldProperties;
		}

		public virtual ValueGenerator getNewProperties()
		{
			return newProperties;
		}

		public override void undo()
		{
			base.undo();
			// Restoring is skipped without a model; a null old side is passed to setProperties as
			// it is.
			if (model != null)
			{
				((DefaultPropertyValueGenerator)this.model).setProperties(oldProperties);
			}
		}
	}
}
