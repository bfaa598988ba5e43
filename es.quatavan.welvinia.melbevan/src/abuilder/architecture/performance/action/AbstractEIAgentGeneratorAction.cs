/*
 * Two-stage selection for actions on an EI agent. The base class first picks a performance agent
 * type. This class then offers the EI agents of that type's project generator and keeps the chosen
 * one in eIAgent. doAgentAction runs the subclass's doEIAgentAction only when a generator was
 * chosen. When a dialog is cancelled or the type has no EI agents, both selections are cleared.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
    using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui;
    using es.quatavan.welvinia.renvilor.properties;
    using ikvm.@internal;
    using java.awt;
    using javax.swing;
    using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;

    [Serializable]
    public abstract class AbstractEIAgentGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action.AbstractPerformanceAgentTypeAction
    {
        /// <summary>
        /// The generator chosen in the second dialog; null when none was chosen.
        /// </summary>
        protected internal EIAgentGenerator eIAgent;
        
        [LineNumberTable(new byte[] { 65, 135 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractEIAgentGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        /// <summary>
        /// Subclass hook, called only after an EI agent generator has been chosen.
        /// </summary>
        protected internal abstract void doEIAgentAction();
        
        [LineNumberTable(new byte[] {
            160, 93, 144, 102, 111, 103, 104, 103, 103, 108, 
            140, 103, 102, 113, 168, 103, 108, 104, 137, 15, 
            232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
            103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool showSelectEIAgentDialog(JMenuItem parent, java.util.List eIAgents)
        {
            // Builds a one-column form: the label in row 0 and the combo box in row 1, both
            // stretched horizontally and anchored to the left edge.
            JPanel panel = new JPanel(new GridBagLayout());
            GridBagConstraints gridBagConstraints = new GridBagConstraints();
            gridBagConstraints.insets = new Insets(5, 5, 5, 5);
            gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
            gridBagConstraints.anchor = GridBagConstraints.WEST;
            gridBagConstraints.gridy = 0;
            gridBagConstraints.gridx = 0;
            gridBagConstraints.weightx = 1.0;
            gridBagConstraints.weighty = 1.0;
            DoubleResourceBundle localizedResources = this.getLocalizedResources();
            JLabel jLabel = new JLabel();
            jLabel.setText(localizedResources.getValue("SELECT_EIAGENT_DIALOG_MESSAGE"));
            panel.add(jLabel, gridBagConstraints);
            JComboBox jComboBox = new JComboBox();
            jComboBox.setRenderer(new ClassGeneratorListCellRenderer());
            int size = eIAgents.size();
            // Items keep the list's order. The combo box selects the first added item, so pressing
            // OK without changing the choice picks the first EI agent.
            for (int i = 0; i < size; i++)
            {
                jComboBox.addItem(eIAgents.@get(i));
            }
            // Moves the combo box to row 1, under the label.
            gridBagConstraints.gridy++;
            panel.add(jComboBox, gridBagConstraints);
            // Only OK counts as a choice, so closing the window counts as a cancel.
            if (JOptionPane.showConfirmDialog(parent, panel, localizedResources.getValue("SELECT_EIAGENT_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE) == JOptionPane.OK_OPTION)
            {
                // The list is non-empty, as showSelectAgentDialog checks, so an item is always
                // selected here.
                this.setEIAgentGenerator((EIAgentGenerator)jComboBox.getSelectedItem());
                return true;
            }
            // Cancelling leaves no generator set, so doAgentAction does nothing.
            this.setEIAgentGenerator(null);
            return false;
        }
        
        public virtual void setEIAgentGenerator(EIAgentGenerator eIAgent)
        {
            this.eIAgent = eIAgent;
        }
        
        [LineNumberTable(new byte[] {
            102, 141, 113, 139, 138, 194, 103, 226, 69, 103, 
            254, 72, 103, 103, 226, 69, 103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override bool showSelectAgentDialog(JMenuItem parent, java.util.List agents)
        {
            if (base.showSelectAgentDialog(parent, agents))
            {
                // Reads the EI agents of the agent type in agent once the base dialog has
                // succeeded. A null or empty list is handled below.
                java.util.List eIAgents = this.agent.getProjectGenerator().getAgents();
                if (eIAgents != null && !eIAgents.isEmpty())
                {
                    if (this.showSelectEIAgentDialog(parent, eIAgents))
                    {
                        return true;
                    }
                    // The second dialog already cleared eIAgent; clearing the agent type as well
                    // leaves no half-made selection.
                    base.setPerformanceAgentType(null);
                    return false;
                }
                DoubleResourceBundle localizedResources = this.getLocalizedResources();
                // Tells the user the chosen type has no EI agents, then clears both selections.
                JOptionPane.showMessageDialog(parent, localizedResources.getValue("AGENT_WITHOUT_EIAGENTS_DIALOG_MESSAGE"), localizedResources.getValue("AGENT_WITHOUT_EIAGENTS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE);
                this.setEIAgentGenerator(null);
                base.setPerformanceAgentType(null);
                return false;
            }
            // The base dialog was refused, so only the EI agent part is cleared here.
            this.setEIAgentGenerator(null);
            return false;
        }
        
        [LineNumberTable(new byte[] {
            160, 154, 136, 166
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doAgentAction()
        {
            // Skips the action when no generator was chosen, for example after any dialog was
            // cancelled.
            if (this.eIAgent != null)
            {
                this.doEIAgentAction();
            }
        }
        
        /// <summary>
        /// Serialization constructor; eIAgent is not restored.
        /// </summary>
        protected AbstractEIAgentGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
