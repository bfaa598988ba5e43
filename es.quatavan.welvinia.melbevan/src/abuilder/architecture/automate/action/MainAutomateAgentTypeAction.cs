/*
 * An action that does nothing when fired; it only tracks whether a project is open. It starts
 * disabled and listens for changes to the "aBuilder.project" property on the builder's properties.
 * On each change, it enables itself exactly when getCurrentProject returns a non-null project.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
    using ikvm.@internal;
    using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    
    [IKVM.Attributes.Implements(new string[] { "java.beans.PropertyChangeListener" })]
    [Serializable]
    public class MainAutomateAgentTypeAction : es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction, java.beans.PropertyChangeListener
    {
        [LineNumberTable(new byte[] {
            44, 105, 135, 108, 140
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainAutomateAgentTypeAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
            ((javax.swing.Action)this).setEnabled(false);
            // Listening only to this property name means changes to other properties never reach
            // propertyChange.
            this.agentBuilder.getProperties().addPropertyChangeListener("aBuilder.project", this);
        }
        
        [LineNumberTable(new byte[] {
            67, 108, 141
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void propertyChange(java.beans.PropertyChangeEvent @event)
        {
            // The current project is read from the builder rather than from the event, so the
            // enabled state follows whatever the builder reports at that moment.
            ABuilderProject currentProject = this.agentBuilder.getCurrentProject();
            ((javax.swing.Action)this).setEnabled(currentProject != null);
        }
        
        // Firing this action does nothing; only its enabled state is maintained.
        public override void actionPerformed(java.awt.@event.ActionEvent @event)
        {
        }
        
        protected MainAutomateAgentTypeAction(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
