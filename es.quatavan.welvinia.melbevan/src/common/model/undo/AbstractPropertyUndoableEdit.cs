using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	/// <summary>
	/// Base of the undoable changes of one property (type, list, required, default value).
	/// </summary>
	[Serializable]
	public abstract class AbstractPropertyUndoableEdit : AbstractModelUndoableEdit
	{
		
		protected internal AbstractPropertyUndoableEdit(Property model) : base(model)
		{
		}
		
		/// <summary>
		/// Keeps this class's own model field in step with the base one; the cast throws if the
		/// object is not a Property.
		/// </summary>
		public override void setModel(Object model)
		{
			this.model = (Property)model;
			base.setModel(model);
		}
		
		[IKVM.Attributes.HideFromJava]
		protected AbstractPropertyUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// This field hides the base model with a Property-typed one and is filled by setModel.
		/// </summary>
		public Property model;
	}
}
