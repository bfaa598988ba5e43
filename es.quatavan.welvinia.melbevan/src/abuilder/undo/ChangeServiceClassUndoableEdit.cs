/*
 * Switches the class name recorded for a service between an old name and a new name, and switches
 * it back on undo. As with the other property edits, the constructors either capture the old name
 * from the model before the change, capture the new name after it, or take both names. doEdit
 * calls setServiceClassName with the new name. undo runs the base undo and then restores the old
 * name if there is a model.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/ameli/configuration/ServiceProperties;>;")]
	public class ChangeServiceClassUndoableEdit : global::es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		/// <summary>
		/// Both names are taken as given, so the caller is responsible for passing the name that
		/// was actually in place before the change.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(67, 105, 103, 135)]
		public ChangeServiceClassUndoableEdit(string oldServiceClass, global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model, string newServiceClass) : base(model)
		{
			this.setOldServiceClass(oldServiceClass);
			this.setNewServiceClass(newServiceClass);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 129, 150)]
		public override void doEdit()
		{
			((global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) this.model).setServiceClassName(this.newServiceClass);
		}
		
		public virtual void setOldServiceClass(string oldServiceClass)
		{
			this.oldServiceClass = oldServiceClass;
		}
		
		public virtual void setNewServiceClass(string newServiceClass)
		{
			this.newServiceClass = newServiceClass;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(50, 137)]
		public ChangeServiceClassUndoableEdit() : this(null, null, null)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(87, 105, 131, 206, 135, 135)]
		public ChangeServiceClassUndoableEdit(global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model, string newServiceClass) : base(model)
		{
			// The name the service has right now is saved as the old value, so build this edit
			// before renaming the service. A null model saves null.
			if (model != null)
			{
				this.setOldServiceClass(model.getServiceClassName());
			}
			else
			{
				this.setOldServiceClass(null);
			}
			this.setNewServiceClass(newServiceClass);
		}
		
		/// <summary>
		/// Use this form once the service has already been renamed. Its current class name is
		/// stored as the new value, beside the old name the caller passes.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(112, 105, 103, 131, 206, 167)]
		public ChangeServiceClassUndoableEdit(string oldServiceClass, global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties model) : base(model)
		{
			this.setOldServiceClass(oldServiceClass);
			if (model != null)
			{
				this.setNewServiceClass(model.getServiceClassName());
			}
			else
			{
				this.setNewServiceClass(null);
			}
		}
		
		public virtual string getOldServiceClass()
		{
			return this.oldServiceClass;
		}
		
		public virtual string getNewServiceClass()
		{
			return this.newServiceClass;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(160, 116, 102, 136, 182)]
		public override void undo()
		{
			base.undo();
			// The base undo runs first in every case, and the name is restored only when a model
			// is held.
			if (this.model != null)
			{
				((global::es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) this.model).setServiceClassName(this.oldServiceClass);
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		protected ChangeServiceClassUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		private const long serialVersionUID = 1L;
		
		/// <summary>
		/// This is written back by undo and may be null.
		/// </summary>
		protected internal string oldServiceClass;
		
		/// <summary>
		/// This is written by doEdit and may be null.
		/// </summary>
		protected internal string newServiceClass;
	}
}
