using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Base for undoable edits whose target is a ClassGenerator (its class name or package). The typed model field mirrors the
	/// base model and is kept in step with it.
	/// </summary>
	[Serializable]
	public abstract class AbstractClassGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		protected internal es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator model;

		protected internal AbstractClassGeneratorUndoableEdit(es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator model) : base(model)
		{
		}

		protected internal AbstractClassGeneratorUndoableEdit() : this(null)
		{
		}

		public override void setModel(object model)
		{
			this.model = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator)model;
			base.setModel(model);
		}

		protected AbstractClassGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
