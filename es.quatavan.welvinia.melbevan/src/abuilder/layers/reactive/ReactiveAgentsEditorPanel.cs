/*
 * Shows reactive agents in a buttoned table panel and adds a launcher button that starts the
 * agents in the selected rows through the panel model, reporting each failed launch in its own
 * error dialog. The constructor that takes a launcher builds the model and then fills it with
 * reactive role rows; the no-argument constructor leaves the model as built. buildComponents lays
 * out the sections in a fixed order and applies the localized texts last, when the launcher button
 * already exists. Every button event stops the table editors before it is handled. toFrame wraps
 * the panel in a window whose close asks for confirmation and exits the process on yes.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    #line 1 "ReactiveAgentsEditorPanel.java"
    [Serializable()]
    public class ReactiveAgentsEditorPanel : es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel {
        
        /// <summary>
        /// Null until buildLauncherComponents runs; upDateLauncherProperties dereferences it, so it
        /// must not run before then.
        /// </summary>
        protected internal javax.swing.JButton launcher;
        
        /// <summary>
        /// Typed copy of the base model reference. setModel casts to this type before calling the
        /// base, so a model of another type throws InvalidCastException and the base model stays
        /// unchanged.
        /// </summary>
        protected internal ReactiveAgentsEditorPanelModel model;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 198, 167, 123, 103, 103, 236, 92})]
        public static javax.swing.JFrame toFrame(DefaultReactiveEIAgentLauncher launcher) {
            ReactiveAgentsEditorPanel panel = new ReactiveAgentsEditorPanel(launcher);
            javax.swing.JFrame frame = new javax.swing.JFrame(panel.getProperties().getValue("FRAME_TITLE"));
            frame.setContentPane(panel);
            // Closing does nothing by itself, so the listener below alone decides whether the
            // window closes.
            frame.setDefaultCloseOperation(javax.swing.WindowConstants.__Fields.DO_NOTHING_ON_CLOSE);
            frame.addWindowListener(new FrameClosingListener(panel));
            return frame;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    91, 136, 135})]
        public ReactiveAgentsEditorPanel(ReactiveAgentsEditorPanelModel model) {
            // The cast and the base registration happen in setModel.
            this.setModel(model);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    112, 105, 108, 167})]
        public override void setModel(es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel model) {
            // Passing the current model again skips the base setModel call.
            if ((!(this.model == model))) {
                this.model = ((ReactiveAgentsEditorPanelModel)(model));
                base.setModel(model);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 97, 107, 110, 108, 146})]
        protected internal virtual void buildLauncherComponents(java.awt.GridBagConstraints constraints) {
            this.launcher = new javax.swing.JButton();
            // Advances the shared constraints for any later builder. The button itself is added to
            // buttonsPanel without them.
            constraints.gridy++;
            // The panel listens to its own button; actionPerformed tells it apart from the base
            // buttons by event source.
            this.launcher.addActionListener(this);
            this.buttonsPanel.add(this.launcher);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 110, 102, 134})]
        protected internal override void upDateProperties() {
            // Base texts first, then the launcher's label and tooltip from the same property
            // bundle.
            base.upDateProperties();
            this.upDateLauncherProperties();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 120, 103, 118, 150})]
        protected internal virtual void upDateLauncherProperties() {
            es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle rb = this.getProperties();
            this.launcher.setText(rb.getValue("LAUNCHER_LABEL"));
            this.launcher.setToolTipText(rb.getValue("LAUNCHER_LABEL_HELP"));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 153, 108, 132, 103, 255, 3, 71, 133, 138, 111,
                    99, 104, 255, 37, 59, 233, 83})]
        protected internal virtual void launchAgents() {
            int[] selectedRows = this.table.getSelectedRows();
            // With no row selected, shows an error dialog and launches nothing.
            if ((selectedRows.Length == 0)) {
                es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle rb = this.getProperties();
                javax.swing.JOptionPane.showMessageDialog(this.table, rb.getValue("UNSELECTED_REMOVE_ROW_MESSAGE"), rb.getValue("ERROR_REMOVE_ROW_DIALOG_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
            }
            else {
                // Each selected row is launched on its own: launch returns the exception or null,
                // and a failure does not stop the rest. With rows 2 and 5 selected, a failure on
                // row 2 shows its dialog, and row 5 is still launched.
                for (int i = 0; (i < selectedRows.Length); i++) {
                    Exception e = this.model.launch(selectedRows[i]);
                    if ((!(e == null))) {
                        es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle rb = this.getProperties();
                        // The message is filled with the agent at that row and the exception that
                        // its launch returned.
                        javax.swing.JOptionPane.showMessageDialog(this.table, rb.getValue("LAUNCH_ERROR", new object[] {
                                        this.model.getAgents().get(selectedRows[i]),
                                        e}), rb.getValue("LAUNCH_ERROR_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
                    }
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    78, 142, 139})]
        public ReactiveAgentsEditorPanel(DefaultReactiveEIAgentLauncher launcher) : 
                this(new ReactiveAgentsEditorPanelModel(launcher)) {
            // Rows are added only after the model is built and registered; the no-argument
            // constructor adds none.
            this.model.addReactiveRoleRows();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    63, 139})]
        public ReactiveAgentsEditorPanel() : 
                this(new ReactiveAgentsEditorPanelModel()) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 68, 167, 167, 103, 167, 103, 103, 103, 103, 167,
                    134})]
        protected internal override void buildComponents() {
            // The order matters: later builders rely on the gridx and gridy values set between
            // calls, and upDateProperties must come last because it sets the launcher button's
            // texts.
            java.awt.GridBagConstraints constraints = this.buildPanel();
            this.buildNameComponents(constraints);
            constraints.gridx = 0;
            this.buildTableComponents(constraints);
            constraints.gridy = 1;
            this.buildEditableComponents(constraints);
            this.buildMovibleComponents(constraints);
            this.buildSortableComponents(constraints);
            this.buildLauncherComponents(constraints);
            this.upDateProperties();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 136, 102, 142, 168, 167})]
        public override void actionPerformed(java.awt.@event.ActionEvent @event) {
            // Runs for every event, including those passed on to the base handler.
            this.stopTableEditors();
            if ((this.launcher == @event.getSource())) {
                this.launchAgents();
            }
            else {
                base.actionPerformed(@event);
            }
        }
        
        [HideFromJava()]
        protected ReactiveAgentsEditorPanel(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
    }
}

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    
    
    #line 319 "ReactiveAgentsEditorPanel.java"
    [InnerClass(null, 0)]
    [EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveAgentsEditorPanel", "toFrame", "(Les.quatavan.welvinia.melbevan.abuilder.layers.reactive.DefaultReactiveEIAgentLauncher;)Ljavax.swing.JFrame;")]
    [SourceFile("ReactiveAgentsEditorPanel.java")]
    internal sealed class FrameClosingListener : java.awt.@event.WindowAdapter {
        
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal ReactiveAgentsEditorPanel panel;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(319)]
        internal FrameClosingListener(ReactiveAgentsEditorPanel panel) {
            this.panel = panel;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 214, 108, 255, 4, 71, 99, 198})]
        public override void windowClosing(java.awt.@event.WindowEvent e) {
            es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle rb = this.panel.getProperties();
            // Dismissing the dialog returns a value other than YES_OPTION, so the window stays
            // open.
            int choice = javax.swing.JOptionPane.showConfirmDialog(this.panel, rb.getValue("EXIT_CONFIRM"), rb.getValue("EXIT_CONFIRM_TITLE"), javax.swing.JOptionPane.YES_NO_OPTION);
            if ((choice == javax.swing.JOptionPane.YES_OPTION)) {
                // Yes ends the whole process with status 0, not just this frame.
                java.lang.System.exit(0);
            }
        }
    }
}
