/*
 * Replaces a service's argument array with a new one and puts the old array back on undo. The
 * constructors capture the old array from the model before the change, capture the new one after
 * it, or take both arrays. doEdit calls setArgs with the new array. undo calls the base undo and
 * then setArgs with the old array when a model is present.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/ameli/configuration/ServiceProperties;>;")]
	public class ChangeServiceArgumentsUndoableEdit : global::es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(67, 105, 103, 135)]
		public ChangeServiceArgumentsUndoableEdit(string[] oldServiceArguments, global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model, string[] newServiceArguments) : base(model)
		{
			// The arrays are kept by reference, not copied. If the caller changes their elements
			// after this call, doEdit or undo will apply the changed contents.
			this.setOldServiceArguments(oldServiceArguments);
			this.setNewServiceArguments(newServiceArguments);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 135, 150)]
		public override void doEdit()
		{
			((global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) this.model).setArgs(this.newServiceArguments);
		}
		
		public virtual void setOldServiceArguments(string[] oldServiceArguments)
		{
			this.oldServiceArguments = oldServiceArguments;
		}
		
		public virtual void setNewServiceArguments(string[] newServiceArguments)
		{
			this.newServiceArguments = newServiceArguments;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(50, 137)]
		public ChangeServiceArgumentsUndoableEdit() : this(null, null, null)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(87, 105, 131, 206, 135, 135)]
		public ChangeServiceArgumentsUndoableEdit(global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model, string[] newServiceArguments) : base(model)
		{
			// The model's current arguments become the old value. This constructor therefore has
			// to run before the new arguments are set on the service, or undo would reapply the
			// new ones.
			if (model != null)
			{
				this.setOldServiceArguments(model.getArgs());
			}
			else
			{
				this.setOldServiceArguments(null);
			}
			this.setNewServiceArguments(newServiceArguments);
		}
		
		/// <summary>
		/// This is the after-the-fact form. The model already holds the new arguments, so they are
		/// read back as the new value, while the caller provides the array they replaced.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(114, 105, 103, 131, 206, 167)]
		public ChangeServiceArgumentsUndoableEdit(string[] oldServiceArguments, global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model) : base(model)
		{
			this.setOldServiceArguments(oldServiceArguments);
			if (model != null)
			{
				this.setNewServiceArguments(model.getArgs());
			}
			else
			{
				// A null model leaves both stored arrays as whatever was passed plus null, so both
				// doEdit and undo would write null arguments.
				this.setNewServiceArguments(null);
			}
		}
		
		public virtual string[] getOldServiceArguments()
		{
			return this.oldServiceArguments;
		}
		
		public virtual string[] getNewServiceArguments()
		{
			return this.newServiceArguments;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 121, 102, 136, 182)]
		public override void undo()
		{
			base.undo();
			// Without a model, undo returns after the base undo and leaves the service untouched.
			if (this.model != null)
			{
				((global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) this.model).setArgs(this.oldServiceArguments);
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ChangeServiceArgumentsUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// This is restored by undo. It is the same array object that was captured or passed in.
		/// </summary>
		protected internal string[] oldServiceArguments;
		
		protected internal string[] newServiceArguments;
	}
}
