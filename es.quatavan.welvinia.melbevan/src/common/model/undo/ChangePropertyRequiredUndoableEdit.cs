/*
 * Records a change to whether a Property is required, so that the change can be undone and
 * reapplied. doEdit applies the stored new flag and undo runs the base undo before restoring the
 * old one. The two-argument constructors take one of the two flags from the property's current
 * state, so the edit must be built before or after calling setRequired to match the form used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class ChangePropertyRequiredUndoableEdit : AbstractPropertyUndoableEdit
	{
		
		public virtual bool getOldRequired()
		{
			return this.oldRequired;
		}
		
		public virtual bool getNewRequired()
		{
			return this.newRequired;
		}
		
		[LineNumberTable(new byte[] { 160, 109, 102, 136, 177 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			// Restoring is skipped when no property is attached, and the base undo still runs in
			// that case.
			if (this.model != null)
			{
				this.model.setRequired(this.oldRequired);
			}
		}
		
		[LineNumberTable(new byte[] { 160, 124, 145 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			// Applies the stored flag directly to the attached property.
			this.model.setRequired(this.newRequired);
		}
		
		[LineNumberTable(new byte[] { 159, 115, 166, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyRequiredUndoableEdit(bool oldRequired, Property model, bool newRequired) : base(model)
		{
			this.setOldRequired(oldRequired);
			this.setNewRequired(newRequired);
		}
		
		public virtual void setOldRequired(bool oldRequired)
		{
			this.oldRequired = oldRequired;
		}
		
		public virtual void setNewRequired(bool newRequired)
		{
			this.newRequired = newRequired;
		}
		
		[LineNumberTable(new byte[] { 44, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyRequiredUndoableEdit() : this(false, null, false)
		{
		}
		
		[LineNumberTable(new byte[] { 159, 110, 99, 105, 131, 206, 135, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyRequiredUndoableEdit(Property model, bool newRequired) : base(model)
		{
			if (model != null)
			{
				// The current flag is captured as the old state, so this form is built before the
				// property is changed; with no property it falls back to false.
				this.setOldRequired(model.isRequired());
			}
			else
			{
				this.setOldRequired(false);
			}
			this.setNewRequired(newRequired);
		}
		
		[LineNumberTable(new byte[] { 159, 104, 131, 105, 103, 131, 206, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyRequiredUndoableEdit(bool oldRequired, Property model) : base(model)
		{
			this.setOldRequired(oldRequired);
			if (model != null)
			{
				// The property already holds the new flag here; making an optional property
				// required and passing oldRequired false gives old false and new true.
				this.setNewRequired(model.isRequired());
			}
			else
			{
				this.setNewRequired(false);
			}
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangePropertyRequiredUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The flag undo writes back to the property.
		/// </summary>
		protected internal bool oldRequired;
		
		protected internal bool newRequired;
	}
}
