/*
 * Adds a new, empty scene generator to the agent's project as an undoable edit. It overrides
 * doAgentAction directly, without asking the user to pick anything.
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
    public class AddSceneGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractAutomateAgentTypeAction
    {
        [LineNumberTable(new byte[] {
            34, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddSceneGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            51, 214, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doAgentAction()
        {
            // Each run builds its own SceneGenerator, so invoking the action twice adds two
            // distinct scenes.
            AddSceneGeneratorUndoableEdit addSceneGeneratorUndoableEdit = new AddSceneGeneratorUndoableEdit(this.agent.getProjectGenerator(), new SceneGenerator());
            // doEdit performs the change before addEdit records it, so the recorded edit describes
            // something that has already happened.
            addSceneGeneratorUndoableEdit.doEdit();
            this.addEdit(addSceneGeneratorUndoableEdit);
        }
        
        protected AddSceneGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
