using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo
{
	/// <summary>
	/// Base for undoable edits whose target is a GoScenesAction of a task action. The typed model field mirrors the
	/// base model and is kept in step with it.
	/// </summary>
	[Serializable]
	public abstract class AbstractGoScenesActionUndoableEdit : es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit
	{
		protected internal es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction model;

		protected internal AbstractGoScenesActionUndoableEdit(es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction model) : base(model)
		{
		}

		protected internal AbstractGoScenesActionUndoableEdit() : this(null)
		{
		}

		public override void setModel(object model)
		{
			this.model = (es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction)model;
			base.setModel(model);
		}

		protected AbstractGoScenesActionUndoableEdit(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
