/*
 * Removes the task picked in AbstractTaskGeneratorAction's dialogs from the agent's project
 * generator as an undoable edit.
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
	public class RemoveTaskGeneratorAction : AbstractTaskGeneratorAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		public RemoveTaskGeneratorAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 52, 215, 102, 136 })]
		protected internal override void doTaskAction()
		{
			// The base doAgentAction reaches this only when task is non-null; doEdit removes it,
			// and then addEdit receives the finished edit.
			RemoveTaskGeneratorUndoableEdit undoableEdit = new RemoveTaskGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.task);
			undoableEdit.doEdit();
			this.addEdit(undoableEdit);
		}

		[HideFromJava]
		protected RemoveTaskGeneratorAction(SerializationInfo info, StreamingContext context)
		: base(info, context)
		{
		}
	}
}
