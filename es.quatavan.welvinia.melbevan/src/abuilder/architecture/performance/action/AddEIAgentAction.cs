/*
 * Adds a newly created EIAgentGenerator to the agent's project generator as an undoable edit.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Serializable]
	public class AddEIAgentAction : AbstractPerformanceAgentTypeAction
	{
		[LineNumberTable(new byte[] { 35, 135 })]
		public AddEIAgentAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 52, 214, 102, 136 })]
		protected internal override void doAgentAction()
		{
			// doEdit applies the change before addEdit receives it, so the edit handed on is one
			// already carried out; each run adds one new generator.
			AddEIAgentGeneratorUndoableEdit undoableEdit = new AddEIAgentGeneratorUndoableEdit(this.agent.getProjectGenerator(), new EIAgentGenerator());
			undoableEdit.doEdit();
			this.addEdit(undoableEdit);
		}

		[HideFromJava]
		protected AddEIAgentAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
