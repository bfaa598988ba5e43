using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Base for undoable edits whose target is an EIAgentGenerator. The typed model field mirrors the
	/// base model and is kept in step with it.
	/// </summary>
	[Serializable]
	public abstract class AbstractEIAgentGeneratorUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		protected internal es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator model;

		protected internal AbstractEIAgentGeneratorUndoableEdit(es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator model) : base(model)
		{
		}

		protected internal AbstractEIAgentGeneratorUndoableEdit() : this(null)
		{
		}

		public override void setModel(object model)
		{
			this.model = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.EIAgentGenerator)model;
			base.setModel(model);
		}

		protected AbstractEIAgentGeneratorUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
