/*
 * Removes the generator held in the inherited eIAgent field from the agent's project generator
 * through an undoable edit.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Serializable]
	public class RemoveEIAgentGeneratorAction : AbstractEIAgentGeneratorAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		public RemoveEIAgentGeneratorAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 52, 247, 69, 102, 136 })]
		protected internal override void doEIAgentAction()
		{
			// The removal is applied by doEdit before the edit reaches addEdit, so the recorded
			// edit is one that has already taken effect.
			RemoveEIAgentGeneratorUndoableEdit undoableEdit = new RemoveEIAgentGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.eIAgent);
			undoableEdit.doEdit();
			this.addEdit(undoableEdit);
		}

		[HideFromJava]
		protected RemoveEIAgentGeneratorAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
