/*
 * Runs the inherited agent selection and then asks the user to pick one of the project's scene
 * generators, which is stored in scene for the subclass. showSelectAgentDialog chains the two
 * dialogs, showSelectSceneDialog fills the field through setSceneGenerator, and doAgentAction
 * calls doSceneAction only when a scene was stored. Any cancel, or a project without scenes,
 * clears scene. Failures after the first dialog also clear the automate agent type, so the action
 * never runs on a partial choice.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action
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
    public abstract class AbstractSceneGeneratorAction : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AbstractAutomateAgentTypeAction
    {
        /// <summary>
        /// The scene generator chosen in the second dialog. Null means there is nothing to act on,
        /// and doAgentAction then skips doSceneAction.
        /// </summary>
        protected internal SceneGenerator scene;
        
        [LineNumberTable(new byte[] { 65, 135 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractSceneGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
        {
        }
        
        /// <summary>
        /// Called by doAgentAction only when scene is non-null, so overrides can use the field
        /// directly.
        /// </summary>
        protected internal abstract void doSceneAction();
        
        [LineNumberTable(new byte[] {
            160, 93, 144, 102, 111, 103, 104, 103, 103, 108, 
            140, 103, 102, 113, 168, 103, 108, 104, 137, 15, 
            232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
            103
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool showSelectSceneDialog(JMenuItem parent, java.util.List scenes)
        {
            // One-column form: label in row 0, combo box in row 1, stretched horizontally and
            // anchored to the left edge.
            JPanel panel = new JPanel(new GridBagLayout());
            GridBagConstraints gridBagConstraints = new GridBagConstraints();
            gridBagConstraints.insets = new Insets(5, 5, 5, 5);
            gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
            gridBagConstraints.anchor = GridBagConstraints.WEST;
            gridBagConstraints.gridy = 0;
            gridBagConstraints.gridx = 0;
            // Weights of 1.0 make the single column and its rows absorb extra space when the
            // dialog is resized.
            gridBagConstraints.weightx = 1.0;
            gridBagConstraints.weighty = 1.0;
            DoubleResourceBundle localizedResources = this.getLocalizedResources();
            JLabel jLabel = new JLabel();
            jLabel.setText(localizedResources.getValue("SELECT_SCENE_DIALOG_MESSAGE"));
            panel.add(jLabel, gridBagConstraints);
            JComboBox jComboBox = new JComboBox();
            // The combo box holds the generator objects themselves, so getSelectedItem returns a
            // scene generator rather than text. The renderer only affects how each item is
            // displayed.
            jComboBox.setRenderer(new ClassGeneratorListCellRenderer());
            int size = scenes.size();
            for (int i = 0; i < size; i++)
            {
                jComboBox.addItem(scenes.@get(i));
            }
            // One constraints object serves both components. GridBagLayout copies it on each add,
            // so raising gridy to 1 moves only the combo box.
            gridBagConstraints.gridy++;
            panel.add(jComboBox, gridBagConstraints);
            // Only OK takes the selected item, while closing the window counts as a cancel.
            if (JOptionPane.showConfirmDialog(parent, panel, localizedResources.getValue("SELECT_SCENE_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE) == JOptionPane.OK_OPTION)
            {
                // The cast depends on the scenes list holding only SceneGenerator objects.
                this.setSceneGenerator((SceneGenerator)jComboBox.getSelectedItem());
                return true;
            }
            // Cancel or close wipes any earlier pick, which keeps doAgentAction from acting.
            this.setSceneGenerator(null);
            return false;
        }

        public virtual void setSceneGenerator(SceneGenerator scene)
        {
            this.scene = scene;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            102, 141, 113, 139, 138, 194, 103, 226, 69, 103, 
            254, 72, 103, 103, 226, 69, 103
        })]
        protected internal override bool showSelectAgentDialog(JMenuItem parent, java.util.List agents)
        {
            // The scene dialog appears only if the inherited agent dialog returns true.
            if (base.showSelectAgentDialog(parent, agents))
            {
                java.util.List scenes = this.agent.getProjectGenerator().getScenes();
                // Null and empty lists both count as a project without scenes.
                if (scenes != null && !scenes.isEmpty())
                {
                    if (this.showSelectSceneDialog(parent, scenes))
                    {
                        return true;
                    }
                    // Backing out of the scene dialog also discards the agent type picked first.
                    base.setAutomateAgentType(null);
                    return false;
                }
                DoubleResourceBundle localizedResources = this.getLocalizedResources();
                // With nothing to choose from, the user is told, and both selections are cleared
                // so no action follows.
                JOptionPane.showMessageDialog(parent, localizedResources.getValue("AGENT_WITHOUT_SCENES_DIALOG_MESSAGE"), localizedResources.getValue("AGENT_WITHOUT_SCENES_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE);
                this.setSceneGenerator(null);
                base.setAutomateAgentType(null);
                return false;
            }
            // The agent dialog itself was declined, so only the scene field is reset.
            this.setSceneGenerator(null);
            return false;
        }

        [LineNumberTable(new byte[] {
            160, 154, 136, 166
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void doAgentAction()
        {
            if (this.scene != null)
            {
                this.doSceneAction();
            }
        }
        
        protected AbstractSceneGeneratorAction(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
