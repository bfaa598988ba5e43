/*
 * Takes the scene generator picked through the inherited two-step dialog out of the agent's
 * project as an undoable edit. If either dialog is cancelled, the base class leaves scene null and
 * this removal never runs.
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
    public class RemoveSceneGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractSceneGeneratorAction
    {
        [LineNumberTable(new byte[] {
            34, 135
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RemoveSceneGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        [LineNumberTable(new byte[] {
            52, 247, 69, 102, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doSceneAction()
        {
            // scene cannot be null here, since the base doAgentAction checks it before calling
            // doSceneAction.
            RemoveSceneGeneratorUndoableEdit removeSceneGeneratorUndoableEdit = new RemoveSceneGeneratorUndoableEdit(this.agent.getProjectGenerator(), this.scene);
            // doEdit removes the scene first, and only then does addEdit record the edit, so the
            // recorded step matches the project's state.
            removeSceneGeneratorUndoableEdit.doEdit();
            this.addEdit(removeSceneGeneratorUndoableEdit);
        }
        
        protected RemoveSceneGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
