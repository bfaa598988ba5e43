/*
 * Adds a new, empty task generator to the agent's project as an undoable edit. It overrides
 * doAgentAction directly, with no selection dialog in between.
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
    public class AddTaskGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractAutomateAgentTypeAction
    {
        [LineNumberTable(new byte[] {
            34, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddTaskGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            51, 214, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doAgentAction()
        {
            // A new TaskGenerator is built every time, so each run adds a separate task.
            AddTaskGeneratorUndoableEdit addTaskGeneratorUndoableEdit = new AddTaskGeneratorUndoableEdit(this.agent.getProjectGenerator(), new TaskGenerator());
            // The change is applied by doEdit before addEdit records the edit, so the recorded
            // edit matches the project's current state.
            addTaskGeneratorUndoableEdit.doEdit();
            this.addEdit(addTaskGeneratorUndoableEdit);
        }
        
        protected AddTaskGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
