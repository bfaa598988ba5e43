/*
 * Removes the EI agent generator chosen through the inherited agent and EI agent dialogs from the
 * agent's project, and records the removal as an undoable edit. Nothing happens if either dialog
 * was cancelled, because the base class then leaves eIAgent null.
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
    public class RemoveEIAgentGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractEIAgentGeneratorAction
    {
        [LineNumberTable(new byte[] {
            34, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoveEIAgentGeneratorAction(AgentBuilder agentBuilder)
            : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            52, 247, 69, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doEIAgentAction()
        {
            // eIAgent is non-null here, because the base doAgentAction calls this method only
            // after checking it.
            RemoveEIAgentGeneratorUndoableEdit removeEIAgentGeneratorUndoableEdit = new RemoveEIAgentGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.eIAgent);
            // The removal is carried out before the edit is handed to addEdit, so the recorded
            // edit reflects a change that has already been made.
            removeEIAgentGeneratorUndoableEdit.doEdit();
            this.addEdit(removeEIAgentGeneratorUndoableEdit);
        }
        
        protected RemoveEIAgentGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
