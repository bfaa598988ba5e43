/*
 * Adds a new, empty SceneGenerator to the current agent's project generator through an undoable
 * edit.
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
	public class AddSceneGeneratorAction : AbstractPerformanceAgentTypeAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		public AddSceneGeneratorAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 214, 102, 136 })]
		protected internal override void doAgentAction()
		{
			// The edit is carried out with doEdit first and then given to addEdit, so what is
			// passed on already describes an applied change; every call creates a fresh scene.
			AddSceneGeneratorUndoableEdit undoableEdit = new AddSceneGeneratorUndoableEdit(this.agent.getProjectGenerator(), new SceneGenerator());
			undoableEdit.doEdit();
			this.addEdit(undoableEdit);
		}

		[HideFromJava]
		protected AddSceneGeneratorAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
