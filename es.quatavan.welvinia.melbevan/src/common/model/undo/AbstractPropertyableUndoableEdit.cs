using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	/// <summary>
	/// Base of the undoable changes of the property list of a propertyable element (move, remove, sort).
	/// </summary>
	[Serializable]
	public abstract class AbstractPropertyableUndoableEdit : AbstractModelUndoableEdit
	{
		
		protected internal AbstractPropertyableUndoableEdit(Propertyable model) : base(model)
		{
		}
		
		/// <summary>
		/// Keeps this class's own model field in step with the base one; the cast throws if the
		/// object is not a Propertyable.
		/// </summary>
		public override void setModel(Object model)
		{
			this.model = (Propertyable)model;
			base.setModel(model);
		}
		
		[IKVM.Attributes.HideFromJava]
		protected AbstractPropertyableUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// This field hides the base model with a Propertyable-typed one and is filled by setModel.
		/// </summary>
		public Propertyable model;
	}
}
