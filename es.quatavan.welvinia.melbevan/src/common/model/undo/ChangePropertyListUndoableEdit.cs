/*
 * Records a flip of a Property's list flag so that it can be undone and reapplied. doEdit sets the
 * new flag on the property, and undo runs the base undo and then restores the old flag. The
 * two-argument constructors read one side from the property's current state, so their argument
 * order decides whether the edit is built before or after the change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class ChangePropertyListUndoableEdit : AbstractPropertyUndoableEdit
	{
		
		public virtual bool getOldList()
		{
			return this.oldList;
		}
		
		public virtual bool getNewList()
		{
			return this.newList;
		}
		
		[LineNumberTable(new byte[] { 160, 109, 102, 136, 177 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			// The flag is restored only when a property is attached; otherwise only the base undo
			// has run.
			if (this.model != null)
			{
				this.model.setList(this.oldList);
			}
		}
		
		[LineNumberTable(new byte[] { 160, 124, 145 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			this.model.setList(this.newList);
		}
		
		[LineNumberTable(new byte[] { 159, 115, 166, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyListUndoableEdit(bool oldList, Property model, bool newList) : base(model)
		{
			this.setOldList(oldList);
			this.setNewList(newList);
		}
		
		public virtual void setOldList(bool oldList)
		{
			this.oldList = oldList;
		}
		
		public virtual void setNewList(bool newList)
		{
			this.newList = newList;
		}
		
		[LineNumberTable(new byte[] { 44, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyListUndoableEdit() : this(false, null, false)
		{
		}
		
		[LineNumberTable(new byte[] { 159, 110, 99, 105, 131, 206, 135, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyListUndoableEdit(Property model, bool newList) : base(model)
		{
			if (model != null)
			{
				// The old flag comes from the property as it is now, so this form is built before
				// calling setList; with no property the old flag falls back to false.
				this.setOldList(model.isList());
			}
			else
			{
				this.setOldList(false);
			}
			this.setNewList(newList);
		}
		
		[LineNumberTable(new byte[] { 159, 104, 131, 105, 103, 131, 206, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangePropertyListUndoableEdit(bool oldList, Property model) : base(model)
		{
			this.setOldList(oldList);
			if (model != null)
			{
				// The new flag is read back from the property after the change; turning a property
				// into a list and passing oldList false gives old false and new true.
				this.setNewList(model.isList());
			}
			else
			{
				this.setNewList(false);
			}
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangePropertyListUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The flag written back by undo; both flags start false when the parameterless constructor
		/// is used.
		/// </summary>
		protected internal bool oldList;
		
		protected internal bool newList;
	}
}
