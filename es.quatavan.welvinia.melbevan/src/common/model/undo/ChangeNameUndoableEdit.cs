using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	/// <summary>
	/// Undoable change of an element's name, working on any Named model.
	/// </summary>
	[Serializable]
	public class ChangeNameUndoableEdit : AbstractModelUndoableEdit
	{
		
		public override void undo()
		{
			// The base undo runs first; the old name is written back only when a model is present.
			base.undo();
			if (this.model != null)
			{
				this.model.setName(this.oldName);
			}
		}
		
		public override void doEdit()
		{
			this.model.setName(this.newName);
		}
		
		/// <summary>
		/// Keeps this class's own model field in step with the base one; the cast throws if the
		/// object is not Named.
		/// </summary>
		public override void setModel(Object model)
		{
			this.model = (Named)model;
			base.setModel(model);
		}
		
		/// <summary>
		/// The old name is read from the model here, so build this before setName.
		/// </summary>
		public ChangeNameUndoableEdit(Named model, String newName) : base(model)
		{
			if (model != null)
			{
				this.setOldName(model.getName());
			}
			else
			{
				this.setOldName(null);
			}
			this.setNewName(newName);
		}
		
		public ChangeNameUndoableEdit(String oldName, Named model, String newName) : base(model)
		{
			this.setOldName(oldName);
			this.setNewName(newName);
		}
		
		public virtual void setOldName(String oldName)
		{
			this.oldName = oldName;
		}
		
		public virtual void setNewName(String newName)
		{
			this.newName = newName;
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangeNameUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// This field hides the base model with a Named-typed one and is filled by setModel.
		/// </summary>
		public Named model;
		
		protected internal String oldName;
		
		protected internal String newName;
	}
}
