/*
 * Removes the scene chosen through AbstractSceneGeneratorAction's dialogs from the agent's project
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
	public class RemoveSceneGeneratorAction : AbstractSceneGeneratorAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		public RemoveSceneGeneratorAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 52, 247, 69, 102, 136 })]
		protected internal override void doSceneAction()
		{
			// Runs only with a non-null scene, because the base doAgentAction skips this step
			// otherwise; the edit is applied before addEdit receives it.
			RemoveSceneGeneratorUndoableEdit undoableEdit = new RemoveSceneGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.scene);
			undoableEdit.doEdit();
			this.addEdit(undoableEdit);
		}

		[HideFromJava]
		protected RemoveSceneGeneratorAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
