/*
 * Records a change to a Property's type as an undoable edit that holds the type before and the
 * type after the change. doEdit sets the new type on the property, and undo runs the base undo and
 * then sets the old type again. The two-argument constructors read one of the two types from the
 * property, so their argument order tells whether the edit is made before or after the change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class ChangePropertyTypeUndoableEdit : AbstractPropertyUndoableEdit
	{
		
		public virtual Type getOldType()
		{
			return this.oldType;
		}
		
		public virtual Type getNewType()
		{
			return this.newType;
		}
		
		[LineNumberTable(new byte[] { 160, 103, 102, 136, 177 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			// Nothing is restored when no property is attached.
			if (this.model != null)
			{
				this.model.setType(this.oldType);
			}
		}
		
		[LineNumberTable(new byte[] { 160, 118, 145 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			this.model.setType(this.newType);
		}
		
		[LineNumberTable(new byte[] { 61, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyTypeUndoableEdit(Type oldType, Property model, Type newType) : base(model)
		{
			this.setOldType(oldType);
			this.setNewType(newType);
		}

		[LineNumberTable(new byte[] { 44, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyTypeUndoableEdit() : this(null, null, null)
		{
		}
		
		[LineNumberTable(new byte[] { 76, 105, 131, 206, 135, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyTypeUndoableEdit(Property model, Type newType) : base(model)
		{
			if (model != null)
			{
				// The type the property holds now becomes the old type, so this form is built
				// before setType is called; without a property the old type is null.
				this.setOldType(model.getType());
			}
			else
			{
				this.setOldType(null);
			}
			this.setNewType(newType);
		}
		
		[LineNumberTable(new byte[] { 98, 105, 103, 131, 206, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyTypeUndoableEdit(Type oldType, Property model) : base(model)
		{
			this.setOldType(oldType);
			if (model != null)
			{
				// The property is read after the change, so its current type becomes the new type.
				this.setNewType(model.getType());
			}
			else
			{
				this.setNewType(null);
			}
		}
		
		public virtual void setOldType(Type oldType)
		{
			this.oldType = oldType;
		}
		
		public virtual void setNewType(Type newType)
		{
			this.newType = newType;
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangePropertyTypeUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The type undo restores; it may be null.
		/// </summary>
		protected internal Type oldType;
		
		protected internal Type newType;
	}
}
