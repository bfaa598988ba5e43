/*
 * Adds a brand-new, empty EI agent generator to the agent's project as an undoable edit. No
 * selection dialog is involved, because the base class's doAgentAction is overridden directly.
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
    public class AddEIAgentAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractAutomateAgentTypeAction
    {
        [LineNumberTable(new byte[] {
            35, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddEIAgentAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            52, 214, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doAgentAction()
        {
            // A fresh generator is created on each run, so repeated runs add separate objects to
            // the project.
            AddEIAgentGeneratorUndoableEdit addEIAgentGeneratorUndoableEdit = new AddEIAgentGeneratorUndoableEdit(this.agent.getProjectGenerator(), new EIAgentGenerator());
            // The edit is applied here first and then handed to addEdit, so what gets recorded is
            // a change that has already taken effect.
            addEIAgentGeneratorUndoableEdit.doEdit();
            this.addEdit(addEIAgentGeneratorUndoableEdit);
        }
        
        protected AddEIAgentAction(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
