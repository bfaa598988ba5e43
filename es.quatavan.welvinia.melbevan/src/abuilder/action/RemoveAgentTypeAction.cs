/*
 * Removes the current agent type from the current project through an undoable edit, applied
 * immediately and then recorded for undo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.Internal;
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	[Serializable]
	public class RemoveAgentTypeAction : AbstractABuilderAgentTypeAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveAgentTypeAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 247, 69, 102, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doAgentTypeAction()
		{
			// The project is read from agentBuilder at the moment of the action, and the agent
			// type comes from the base class; doEdit performs the removal before addEdit records
			// it.
			es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit removeABuilderAgentTypeUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderAgentTypeUndoableEdit(agentBuilder.getCurrentProject(), agentType);
			removeABuilderAgentTypeUndoableEdit.doEdit();
			this.addEdit(removeABuilderAgentTypeUndoableEdit);
		}

		[HideFromJava]
		protected RemoveAgentTypeAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
