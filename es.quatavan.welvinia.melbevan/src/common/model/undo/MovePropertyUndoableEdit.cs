/*
 * Records the move of one property from one position to another within a Propertyable's property
 * list. doEdit removes the element at oldIndex and inserts it at newIndex, and undo does the
 * reverse after running the base undo. Both steps work on the live list returned by getProperties
 * and do nothing when that list is null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class MovePropertyUndoableEdit : AbstractPropertyableUndoableEdit
	{
		
		public virtual int getOldIndex()
		{
			return this.oldIndex;
		}
		
		public virtual int getNewIndex()
		{
			return this.newIndex;
		}
		
		[LineNumberTable(new byte[] { 160, 64, 102, 136, 108, 131, 114, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			if (this.model != null)
			{
				List properties = this.model.getProperties();
				if (properties != null)
				{
					// Undo mirrors doEdit: for [A,B,C] with old 0 and new 2, doEdit gives [B,C,A],
					// and here A is taken from index 2 and put back at 0, giving [A,B,C].
					Property property = (Property)properties.remove(this.newIndex);
					properties.add(this.oldIndex, property);
				}
			}
		}
		
		[LineNumberTable(new byte[] { 160, 83, 108, 131, 114, 173 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			List properties = this.model.getProperties();
			if (properties != null)
			{
				// newIndex counts positions after the removal; an index outside the list makes
				// java.util.List throw IndexOutOfBoundsException.
				Property property = (Property)properties.remove(this.oldIndex);
				properties.add(this.newIndex, property);
			}
		}
		
		[LineNumberTable(new byte[] { 67, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MovePropertyUndoableEdit(Propertyable model, int oldIndex, int newIndex) : base(model)
		{
			this.setOldIndex(oldIndex);
			this.setNewIndex(newIndex);
		}
		
		public virtual void setOldIndex(int oldIndex)
		{
			this.oldIndex = oldIndex;
		}
		
		public virtual void setNewIndex(int newIndex)
		{
			this.newIndex = newIndex;
		}
		
		[LineNumberTable(new byte[] { 50, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MovePropertyUndoableEdit() : this(null, 0, 0)
		{
		}

		[IKVM.Attributes.HideFromJava]
		protected MovePropertyUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The position the property held before the move.
		/// </summary>
		protected internal int oldIndex;
		
		protected internal int newIndex;
	}
}
