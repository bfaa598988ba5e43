/*
 * Records the removal of one property from a Propertyable's property list. doEdit searches the
 * live list for the stored property and removes it, and undo runs the base undo and then adds the
 * property back. Both steps do nothing when getProperties returns null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.util;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class RemovePropertyUndoableEdit : AbstractPropertyableUndoableEdit
	{
		
		public virtual Property getProperty()
		{
			return this.property;
		}
		
		[LineNumberTable(new byte[] { 94, 102, 136, 108, 131, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			if (this.model != null)
			{
				List properties = this.model.getProperties();
				if (properties != null)
				{
					// The property is appended at the end of the list, so after undo it is last
					// whatever position it held before the removal.
					properties.add(this.property);
				}
			}
		}
		
		[LineNumberTable(new byte[] { 111, 108, 131, 103, 134, 109, 137, 104, 226, 58, 230, 76 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			List properties = this.model.getProperties();
			if (properties != null)
			{
				int count = properties.size();
				for (int index = 0; index < count; index++)
				{
					Property candidate = (Property)properties.get(index);
					// The match is by reference, not equals, so an equal but distinct Property is
					// skipped; if no entry matches, the list is left unchanged.
					if (candidate == this.property)
					{
						properties.remove(index);
						// Only the first matching entry is removed, even if the same object
						// appears more than once.
						break;
					}
				}
			}
		}
		
		[LineNumberTable(new byte[] { 57, 105, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public RemovePropertyUndoableEdit(Propertyable model, Property property) : base(model)
		{
			this.setProperty(property);
		}
		
		public virtual void setProperty(Property property)
		{
			this.property = property;
		}
		
		[LineNumberTable(new byte[] { 45, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
		public RemovePropertyUndoableEdit() : this(null, null)
		{
		}
		
		[IKVM.Attributes.HideFromJava]
		protected RemovePropertyUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// The exact instance to remove and later re-add.
		/// </summary>
		protected internal Property property;
	}
}
