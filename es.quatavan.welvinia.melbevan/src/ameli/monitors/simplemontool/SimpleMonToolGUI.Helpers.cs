/*
 * Provides three helpers for SimpleMonToolGUI, each keeping a reference to the GUI. A table model
 * refuses every cell edit. A window listener asks the user to confirm before closing ends the
 * process. A Runnable carries one MonitorEvent to the GUI's upDateViewThreadSave, so a view update
 * can be built in one place and run later by whatever executes it.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors;
using IKVM.Attributes;
using java.awt.@event;
using java.lang;
using javax.swing;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleMonToolGUI", "<init>", "()V")]
    [InnerClass(null, default(Modifiers))]
    [global::System.Serializable]
    [SourceFile("SimpleMonToolGUI.java")]
    [Modifiers(Modifiers.Super)]
    internal sealed class NonEditableTableModel : DefaultTableModel
    {
        /// <summary>
        /// Fixed serialization version so saved instances stay compatible with this class.
        /// </summary>
        private const long serialVersionUID = 1L;

        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal SimpleMonToolGUI gui;

        /// <summary>
        /// Passes the column headers and the starting row count straight to DefaultTableModel, so
        /// only editability differs from the standard model.
        /// </summary>
        [LineNumberTable(266)]
        internal NonEditableTableModel(SimpleMonToolGUI gui, object[] array, int i)
            : base(array, i)
        {
            this.gui = gui;
        }

        /// <summary>
        /// Every cell reports non-editable, whatever the row or column, which keeps the event table
        /// read-only.
        /// </summary>
        public override bool isCellEditable(int i, int j)
        {
            return false;
        }

        /// <summary>
        /// Lets .NET serialization rebuild the model, with the base class restoring all of its
        /// state.
        /// </summary>
        [HideFromJava]
        protected NonEditableTableModel(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleMonToolGUI", "<init>", "()V")]
    [InnerClass(null, default(Modifiers))]
    [SourceFile("SimpleMonToolGUI.java")]
    [Modifiers(Modifiers.Super)]
    internal sealed class ExitConfirmationListener : WindowAdapter
    {
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal SimpleMonToolGUI gui;

        [LineNumberTable(284)]
        internal ExitConfirmationListener(SimpleMonToolGUI gui)
            : base()
        {
            this.gui = gui;
        }

        [LineNumberTable(new byte[] { 160, 178, 255, 29, 70, 100, 166 })]
        public override void windowClosing(WindowEvent windowevent)
        {
            // Only a yes exits; any other answer, including dismissing the dialog, leaves the
            // process running.
            int answer = JOptionPane.showConfirmDialog((java.awt.Component)windowevent.getSource(), SimpleMonToolGUI.propertiesOf(this.gui).getValue("CONFIRM_EXIT_MESSAGE_TEXT"), SimpleMonToolGUI.propertiesOf(this.gui).getValue("CONFIRM_EXIT_MESSAGE_TITLE"), JOptionPane.YES_NO_OPTION);
            // The dialog is placed relative to the window that raised the event, and its message
            // and title are read from the GUI's properties under the two CONFIRM_EXIT keys.
            if (JOptionPane.YES_OPTION == answer)
            {
                // Ends the whole process with status zero, not just this window.
                java.lang.System.exit(0);
            }
        }
    }

    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleMonToolGUI", "received", "(Les.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent;)V")]
    [InnerClass(null, default(Modifiers))]
    [Implements(new string[] { "java.lang.Runnable" })]
    [SourceFile("SimpleMonToolGUI.java")]
    [Modifiers(Modifiers.Super)]
    internal sealed class ViewUpdater : java.lang.Object, Runnable
    {
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal MonitorEvent monitorEvent;

        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal SimpleMonToolGUI gui;

        [LineNumberTable(851)]
        internal ViewUpdater(SimpleMonToolGUI gui, MonitorEvent monitorevent)
            : base()
        {
            this.gui = gui;
            // The event is captured when the updater is built, so each queued update shows exactly
            // the event it was created for.
            this.monitorEvent = monitorevent;
        }

        [LineNumberTable(new byte[] { 162, 231, 113 })]
        public void run()
        {
            // Does no work of its own and hands the captured event to the GUI's update method.
            this.gui.upDateViewThreadSave(this.monitorEvent);
        }
    }
}
