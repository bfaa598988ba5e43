/*
 * Deletes the task generator the user picked in the inherited agent and task dialogs from the
 * agent's project, recording it as an undoable edit. When a dialog is cancelled, task stays null
 * and the base class skips this method.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
    using ikvm.@internal;
    using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    
    [Serializable]
    public class RemoveTaskGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractTaskGeneratorAction
    {
        [LineNumberTable(new byte[] {
            34, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoveTaskGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            52, 215, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doTaskAction()
        {
            // task is non-null at this point, because the base doAgentAction checks it before
            // calling doTaskAction.
            RemoveTaskGeneratorUndoableEdit removeTaskGeneratorUndoableEdit = new RemoveTaskGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.task);
            // The task is removed before addEdit records the edit, so what is recorded has already
            // taken effect.
            removeTaskGeneratorUndoableEdit.doEdit();
            this.addEdit(removeTaskGeneratorUndoableEdit);
        }
        
        protected RemoveTaskGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
