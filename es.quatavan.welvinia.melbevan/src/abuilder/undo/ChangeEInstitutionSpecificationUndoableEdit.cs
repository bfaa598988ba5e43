/*
 * Changes an institution's specification string between a stored old value and a stored new value,
 * and restores it on undo. The constructors either read the old value from the model before the
 * change, read the new value from the model after it, or take both values. doEdit applies the new
 * specification. undo calls the base undo and then reapplies the old one when a model exists.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/ameli/configuration/EInstitutionProperties;>;")]
	public class ChangeEInstitutionSpecificationUndoableEdit : global::es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(79, 105, 131, 206, 135, 135)]
		public ChangeEInstitutionSpecificationUndoableEdit(global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties model, string newSpecification) : base(model)
		{
			// Reading the current specification here means the edit must be built before
			// setSpecification is called with the new text. Built afterwards, old and new would
			// match and undo would change nothing.
			if (model != null)
			{
				this.setOldSpecification(model.getSpecification());
			}
			else
			{
				this.setOldSpecification(null);
			}
			this.setNewSpecification(newSpecification);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 127, 150)]
		public override void doEdit()
		{
			((global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties) this.model).setSpecification(this.newSpecification);
		}
		
		/// <summary>
		/// Both strings are stored exactly as given. Null is accepted for either, and the model is
		/// not consulted.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(59, 105, 103, 135)]
		public ChangeEInstitutionSpecificationUndoableEdit(string oldSpecification, global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties model, string newSpecification) : base(model)
		{
			this.setOldSpecification(oldSpecification);
			this.setNewSpecification(newSpecification);
		}
		
		public virtual void setOldSpecification(string oldSpecification)
		{
			this.oldSpecification = oldSpecification;
		}
		
		public virtual void setNewSpecification(string newSpecification)
		{
			this.newSpecification = newSpecification;
		}
		
		/// <summary>
		/// This delegates with three nulls, so undo does nothing until a model is supplied, and
		/// doEdit has no model to write to.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(42, 137)]
		public ChangeEInstitutionSpecificationUndoableEdit() : this(null, null, null)
		{
		}
		
		/// <summary>
		/// This is meant for a change already made to the model. The model's current specification
		/// becomes the new value, and the caller's argument is the one undo restores.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(106, 105, 103, 131, 206, 167)]
		public ChangeEInstitutionSpecificationUndoableEdit(string oldSpecification, global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties model) : base(model)
		{
			this.setOldSpecification(oldSpecification);
			if (model != null)
			{
				this.setNewSpecification(model.getSpecification());
			}
			else
			{
				this.setNewSpecification(null);
			}
		}
		
		public virtual string getOldSpecification()
		{
			return this.oldSpecification;
		}
		
		public virtual string getNewSpecification()
		{
			return this.newSpecification;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 113, 102, 136, 182)]
		public override void undo()
		{
			base.undo();
			// The null check guards only undo. doEdit casts and calls the model without one.
			if (this.model != null)
			{
				((global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties) this.model).setSpecification(this.oldSpecification);
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ChangeEInstitutionSpecificationUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// This is restored by undo. It is null when the edit was built from a null model.
		/// </summary>
		protected internal string oldSpecification;
		
		/// <summary>
		/// This is applied by doEdit. A null here sets the institution's specification to null.
		/// </summary>
		protected internal string newSpecification;
	}
}
