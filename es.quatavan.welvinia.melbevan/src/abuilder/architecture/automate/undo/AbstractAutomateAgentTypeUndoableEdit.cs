/*
 * Base for undoable edits whose model is an AutomateAgentType. It keeps a typed copy of the model
 * reference next to the one the base edit holds, so subclasses can call agent-type methods without
 * casting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.undo
{
	[Serializable]
	public abstract class AbstractAutomateAgentTypeUndoableEdit : AbstractModelUndoableEdit
	{
		public AutomateAgentType model;
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractAutomateAgentTypeUndoableEdit() : this(null)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractAutomateAgentTypeUndoableEdit(AutomateAgentType model) : base(model)
		{
		}
		[global::IKVM.Attributes.HideFromJava]
		protected AbstractAutomateAgentTypeUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setModel(object model)
		{
			// The cast runs before the base call, so a model that is not an AutomateAgentType
			// throws before the base edit's model changes. A null model passes through to both.
			this.model = (AutomateAgentType)model;
			base.setModel(model);
		}
	}
}
