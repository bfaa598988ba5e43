/*
 * Records a change to a Property's default value as an undoable edit that holds both the value
 * before and the value after the change. doEdit writes the new value into the property, and undo
 * runs the base undo and then writes the old value back. The constructors differ in which value
 * they read from the property itself. The two-argument forms take the property's current default
 * as the old value or as the new value, depending on argument order, so they must be built before
 * or after the change accordingly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class ChangePropertyDefaultValueUndoableEdit : AbstractPropertyUndoableEdit
	{
		
		public virtual object getOldDefaultValue()
		{
			return this.oldDefaultValue;
		}
		
		public virtual object getNewDefaultValue()
		{
			return this.newDefaultValue;
		}
		
		[LineNumberTable(new byte[] { 160, 125, 145 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			this.model.setDefaultValue(this.newDefaultValue);
		}
		
		[LineNumberTable(new byte[] { 160, 110, 102, 136, 177 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			// With no property attached, undo runs only the base undo and leaves every value
			// untouched.
			if (this.model != null)
			{
				this.model.setDefaultValue(this.oldDefaultValue);
			}
		}
		
		[LineNumberTable(new byte[] { 60, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyDefaultValueUndoableEdit(object oldDefaultValue, Property model, object newDefaultValue) : base(model)
		{
			this.setOldDefaultValue(oldDefaultValue);
			this.setNewDefaultValue(newDefaultValue);
		}
		
		[LineNumberTable(new byte[] { 43, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyDefaultValueUndoableEdit() : this(null, null, null)
		{
		}
		
		[LineNumberTable(new byte[] { 79, 105, 131, 206, 135, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyDefaultValueUndoableEdit(Property model, object newDefaultValue) : base(model)
		{
			if (model != null)
			{
				// The current default is read as the old value, so build this form before applying
				// the change; a default of 5 changing to 7 gives old 5 and new 7.
				this.setOldDefaultValue(model.getDefaultValue());
			}
			else
			{
				this.setOldDefaultValue(null);
			}
			this.setNewDefaultValue(newDefaultValue);
		}
		
		[LineNumberTable(new byte[] { 105, 105, 103, 131, 206, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyDefaultValueUndoableEdit(object oldDefaultValue, Property model) : base(model)
		{
			this.setOldDefaultValue(oldDefaultValue);
			if (model != null)
			{
				// The property is read as the new value, so this form is built after the change
				// has already been applied to the property.
				this.setNewDefaultValue(model.getDefaultValue());
			}
			else
			{
				this.setNewDefaultValue(null);
			}
		}
		
		public virtual void setOldDefaultValue(object oldDefaultValue)
		{
			this.oldDefaultValue = oldDefaultValue;
		}
		
		public virtual void setNewDefaultValue(object newDefaultValue)
		{
			this.newDefaultValue = newDefaultValue;
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangePropertyDefaultValueUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The value undo writes back; it is null when the edit was built with no property and no
		/// explicit old value.
		/// </summary>
		protected internal object oldDefaultValue;
		
		protected internal object newDefaultValue;
	}
}
