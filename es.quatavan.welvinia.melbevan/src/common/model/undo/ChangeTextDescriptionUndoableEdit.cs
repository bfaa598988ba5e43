/*
 * Records a change to the text description of a Describable model, so that the change can be
 * undone and reapplied. The class keeps its own typed model field: setModel casts the incoming
 * object to Describable, stores it, and then passes the same object on to the base class. doEdit
 * writes the new description into that field's model, and undo runs the base undo before writing
 * the old one back. The two-argument constructors read one of the two descriptions from the model,
 * so the argument order decides whether the edit is built before or after the change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.undo
{
	
	[Serializable]
	public class ChangeTextDescriptionUndoableEdit : AbstractModelUndoableEdit
	{
		
		[LineNumberTable(new byte[] { 160, 136, 102, 136, 177 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			base.undo();
			// The description is restored only while a model is attached.
			if (this.model != null)
			{
				this.model.setTextDescription(this.oldDescription);
			}
		}
		
		[LineNumberTable(new byte[] { 160, 149, 145 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			this.model.setTextDescription(this.newDescription);
		}
		
		[LineNumberTable(new byte[] { 160, 82, 108, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void setModel(Object model)
		{
			// The cast throws InvalidCastException when the object is not a Describable; a null
			// passes through and leaves the typed field null.
			this.model = (Describable)model;
			base.setModel(model);
		}
		
		[LineNumberTable(new byte[] { 91, 105, 131, 206, 135, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeTextDescriptionUndoableEdit(Describable model, String newDescription) : base(model)
		{
			if (model != null)
			{
				// The current description is captured as the old one, so this form is built before
				// setTextDescription is called; with no model the old description is null.
				this.setOldDescription(model.getTextDescription());
			}
			else
			{
				this.setOldDescription(null);
			}
			this.setNewDescription(newDescription);
		}
		
		[LineNumberTable(new byte[] { 72, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeTextDescriptionUndoableEdit(String oldDescription, Describable model, String newDescription) : base(model)
		{
			this.setOldDescription(oldDescription);
			this.setNewDescription(newDescription);
		}
		
		public virtual void setOldDescription(String oldDescription)
		{
			this.oldDescription = oldDescription;
		}
		
		public virtual void setNewDescription(String newDescription)
		{
			this.newDescription = newDescription;
		}
		
		[LineNumberTable(new byte[] { 55, 137 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeTextDescriptionUndoableEdit() : this(null, null, null)
		{
		}
		
		[LineNumberTable(new byte[] { 117, 105, 103, 131, 206, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ChangeTextDescriptionUndoableEdit(String oldDescription, Describable model) : base(model)
		{
			this.setOldDescription(oldDescription);
			if (model != null)
			{
				// The model already carries the changed text, so its current description becomes
				// the new one.
				this.setNewDescription(model.getTextDescription());
			}
			else
			{
				this.setNewDescription(null);
			}
		}

		public virtual String getOldDescription()
		{
			return this.oldDescription;
		}
		
		public virtual String getNewDescription()
		{
			return this.newDescription;
		}
		
		[IKVM.Attributes.HideFromJava]
		protected ChangeTextDescriptionUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// A typed reference to the model, kept so that the description accessors can be called
		/// without a cast.
		/// </summary>
		public Describable model;
		
		protected internal String oldDescription;
		
		protected internal String newDescription;
	}
}
