/*
 * Removes the selected experiment from the current project as an undoable edit, applied right away
 * and then recorded.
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
	public class RemoveExperimentAction : AbstractABuilderExperimentAction
	{
		[LineNumberTable(new byte[] { 34, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveExperimentAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 51, 247, 69, 102, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doExperimentAction()
		{
			// The project is fetched from agentBuilder when the action runs, and the experiment
			// comes from the base class; doEdit changes the project before addEdit stores the
			// edit.
			es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit removeABuilderExperimentUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveABuilderExperimentUndoableEdit(agentBuilder.getCurrentProject(), base.experiment);
			removeABuilderExperimentUndoableEdit.doEdit();
			this.addEdit(removeABuilderExperimentUndoableEdit);
		}

		[HideFromJava]
		protected RemoveExperimentAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
