/*
 * Records a sort of a Propertyable's property list so that the original order can be brought back.
 * doEdit copies the list and then sorts the live list in place; undo runs the base undo and then
 * refills the live list from that copy. The copy is taken only in doEdit, so undo before any
 * doEdit restores nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class SortPropertyableUndoableEdit : AbstractPropertyableUndoableEdit
	{
		
		[LineNumberTable(new byte[] { 75, 102, 144, 108, 131, 102, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			if (this.model != null && this.propertiesBeforeSort != null)
			{
				List properties = this.model.getProperties();
				if (properties != null)
				{
					// The list is cleared and refilled rather than replaced, so anyone holding a
					// reference to it sees the restored order.
					properties.clear();
					properties.addAll(this.propertiesBeforeSort);
				}
			}
		}
		
		[LineNumberTable(new byte[] { 97, 108, 131, 108, 200, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			List properties = this.model.getProperties();
			if (properties != null)
			{
				// The snapshot must be taken before sorting, because Collections.sort reorders the
				// same list in place.
				this.propertiesBeforeSort = new ArrayList(properties);
				// Natural ordering is used, so the elements must be mutually Comparable or
				// Collections.sort throws ClassCastException.
				Collections.sort(properties);
			}
			else
			{
				this.propertiesBeforeSort = null;
			}
		}
		
		[LineNumberTable(new byte[] { 58, 105, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public SortPropertyableUndoableEdit(Propertyable model) : base(model)
		{
			this.propertiesBeforeSort = null;
		}
		
		[LineNumberTable(new byte[] { 47, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public SortPropertyableUndoableEdit() : this(null)
		{
		}

		[IKVM.Attributes.HideFromJava]
		protected SortPropertyableUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		protected internal List propertiesBeforeSort;
	}
}
