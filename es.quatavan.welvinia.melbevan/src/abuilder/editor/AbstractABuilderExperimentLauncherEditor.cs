/*
 * Edits an experiment launcher model: a working directory typed into a text field or picked with a
 * directory chooser, plus class path and environment property tables in two tabs. buildComponents
 * adds the widgets in a fixed order, and every other method finds them again by child position
 * through getComponent, so those positions must stay in step. setModel wraps the launcher in fresh
 * table models and enables or locks the widgets. Pressing Enter, leaving the field, approving the
 * chooser and stopEditing each write the typed directory back into the launcher.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	[Implements(new string[] { "java.awt.event.ActionListener", "java.awt.event.FocusListener" })]
	[Serializable]
	public class AbstractABuilderExperimentLauncherEditor : AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.util.EventListener, java.awt.@event.FocusListener
	{
		// Child positions of the panel, set by the order of adds in buildComponents; every
		// getComponent cast relies on them, so reordering the adds breaks each lookup.
		protected internal const int WORK_DIR_LABEL = 0;
		protected internal const int WORK_DIR_TEXT_FIELD = 1;
		protected internal const int WORK_DIR_BUTTON = 2;
		protected internal const int TABBED_PANE = 3;
		// Tab positions inside the tabbed pane, matching the order of the addTab calls.
		protected internal const int CLASS_PATH_TABLE = 0;
		protected internal const int ENVIRONMENT_PROPERTIES_TABLE = 1;
		// Typed copy of the model given to setModel; while it is null, stopEditing and
		// stopEditingWorkDirectory return false and change nothing.
		protected internal AbstractABuilderExperimentLauncher model;
		
		[LineNumberTable(new byte[] { 160, 64, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderExperimentLauncherEditor(AgentBuilder agentBuilder, AbstractABuilderExperimentLauncher launcher) : base(agentBuilder, launcher)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 134, 134, 141, 113, 141, 135, 205, 135 })]
		protected internal override void localize()
		{
			// After the base localization, both tables get the user locale; the literal 3, 0 and 1
			// are TABBED_PANE, CLASS_PATH_TABLE and ENVIRONMENT_PROPERTIES_TABLE.
			base.localize();
			javax.swing.JTabbedPane jTabbedPane = (javax.swing.JTabbedPane) this.getComponent(3);
			java.util.Locale locale = this.agentBuilder.getUserPreferences().getUserLocale();
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel classPathTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(0);
			classPathTable.setLocale(locale);
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel environmentPropertiesTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(1);
			environmentPropertiesTable.setLocale(locale);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 203, 108, 135, 141, 109, 141, 145, 205, 209, 136, 103, 103, 109, 132, 205, 173, 103, 135, 130, 107, 103, 135, 103, 167 })]
		public override void  setModel(object model)
		{
			// A model of another type fails this cast, while null passes through and leads to the
			// disabled branch below.
			this.model = (AbstractABuilderExperimentLauncher) model;
			base.setModel(model);
			javax.swing.JTextField workDirTextField = (javax.swing.JTextField) this.getComponent(1);
			javax.swing.JTabbedPane jTabbedPane = (javax.swing.JTabbedPane) this.getComponent(3);
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel classPathTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(0);
			// Both tables get new table models on every call, null launcher included, so neither
			// keeps a model bound to the previous launcher.
			classPathTable.setModel(new ClassPathTableModel(this.model));
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel environmentPropertiesTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(1);
			environmentPropertiesTable.setModel(new EnvironmentPropertiesTableModel(this.model));
			if (this.model != null)
			{
				workDirTextField.setEnabled(true);
				workDirTextField.setEditable(true);
				// A launcher with no working directory shows an empty field, which
				// stopEditingWorkDirectory turns back into null, so null survives the round trip.
				java.io.File workDir = this.model.getWorkDir();
				if (workDir== null)
					workDirTextField.setText("");
				else
					workDirTextField.setText(workDir.ToString());
				classPathTable.setEnabled(true);
				environmentPropertiesTable.setEnabled(true);
			}
			else
			{
				workDirTextField.setText("");
				workDirTextField.setEnabled(false);
				workDirTextField.setEditable(false);
				classPathTable.setEnabled(false);
				environmentPropertiesTable.setEnabled(false);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 6, 136, 135, 109, 141, 134, 205, 134, 162 })]
		public override bool stopEditing()
		{
			// Commits the working directory text first, then any open cell edit in each table.
			if (this.model!= null)
			{
				stopEditingWorkDirectory();
				javax.swing.JTabbedPane jTabbedPane = (javax.swing.JTabbedPane) this.getComponent(3);
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel classPathTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(0);
				classPathTable.stopEditing();
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel environmentPropertiesTable = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) jTabbedPane.getComponent(1);
				environmentPropertiesTable.stopEditing();
				return true;
			}
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 39, 136, 141, 108, 141, 206, 177, 194 })]
		public virtual bool stopEditingWorkDirectory()
		{
			// Reads what the field shows and trims it, so " /tmp/run " is stored as /tmp/run, and
			// a field holding only spaces clears the working directory to null; the path is not
			// checked against the file system.
			if (this.model!= null)
			{
				javax.swing.JTextField workDirTextField = (javax.swing.JTextField) this.getComponent(1);
				System.String workDir = java.lang.String.instancehelper_trim(workDirTextField.getText());
				if ("".Equals(workDir))
					this.model.setWorkDir(null);
				else
					this.model.setWorkDir(new java.io.File(workDir));
				return true;
			}
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 67, 103, 118, 103, 145, 217, 132, 141, 113, 199 })]
		protected internal virtual void  showWorkDirectoryFileChooser()
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = getLocalization();
			// Does nothing when no model is set. The browse button is only reached through
			// actionPerformed, and setModel disables just the text field, not this button. A null
			// working directory opens the chooser at its default location.
			if (this.model== null)
				return;
			// Opens at the current working directory and allows only directories; the title and
			// approve button text come from the localization bundle.
			javax.swing.JFileChooser fileChooser = new javax.swing.JFileChooser(this.model.getWorkDir());
			fileChooser.setFileSelectionMode(javax.swing.JFileChooser.DIRECTORIES_ONLY);
			fileChooser.setDialogTitle(l10n.getValue("WORK_DIR_SELECTION_TITLE"));
			int result = fileChooser.showDialog(this.getComponent(2), l10n.getValue("WORK_DIR_SELECTION_APPROVE_BUTTON_TEXT"));
			// Only on approve is the chosen path written into the field and committed at once, so
			// field and launcher agree; cancelling leaves both unchanged.
			if (javax.swing.JFileChooser.APPROVE_OPTION == result)
			{
				javax.swing.JTextField workDirTextField = (javax.swing.JTextField) this.getComponent(1);
				workDirTextField.setText(fileChooser.getSelectedFile().ToString());
				stopEditingWorkDirectory();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 79, 134, 111, 136, 103, 103, 103, 108, 108, 103, 141, 102, 103, 103, 110, 108, 103, 103, 137, 102, 103, 110, 108, 103, 103, 137, 110, 103, 108, 108, 103, 103, 103, 102, 122, 218, 137 })]
		protected internal override void  buildComponents()
		{
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			// One constraints object serves every add, so each widget inherits the earlier
			// settings unless they are reset, which is why fill, weightx and gridwidth are set
			// back before the button.
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.anchor = java.awt.GridBagConstraints.WEST;
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.gridwidth = 1;
			// The third argument to add is the child position: label 0, text field 1, browse
			// button 2 on row 0.
			this.add(new javax.swing.JLabel(), constraints, WORK_DIR_LABEL);
			javax.swing.JTextField workDirTextField = new javax.swing.JTextField();
			workDirTextField.addActionListener(this);
			workDirTextField.addFocusListener(this);
			constraints.gridx++;
			// Only the text field takes extra width, and RELATIVE makes it the next-to-last cell,
			// leaving the button at the row's end.
			constraints.weightx = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(workDirTextField, constraints, WORK_DIR_TEXT_FIELD);
			javax.swing.JButton browseButton = new javax.swing.JButton();
			browseButton.addActionListener(this);
			constraints.gridx++;
			constraints.weightx = 0.0f;
			constraints.fill = java.awt.GridBagConstraints.NONE;
			constraints.gridwidth = 1;
			this.add(browseButton, constraints, WORK_DIR_BUTTON);
			// Row 1 holds the tabbed pane, spanning the rest of the grid and taking all spare
			// space both ways.
			constraints.gridy++;
			constraints.gridx = 0;
			constraints.weightx = 1.0f;
			constraints.weighty = 1.0f;
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			constraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			javax.swing.JTabbedPane jTabbedPane = new javax.swing.JTabbedPane();
			javax.swing.JTabbedPane jTabbedPane2 = jTabbedPane;
			System.String title = "";
			// Tabs start with empty titles and table models built without a launcher;
			// localize(l10n) fills the titles by tab position, and setModel replaces the models.
			jTabbedPane2.addTab(title, new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new ClassPathTableModel()));
			javax.swing.JTabbedPane jTabbedPane3 = jTabbedPane;
			System.String title2 = "";
			jTabbedPane3.addTab(title2, new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new EnvironmentPropertiesTableModel()));
			this.add(jTabbedPane, constraints, TABBED_PANE);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 158, 109, 113, 209, 141, 187, 209, 109, 114, 242, 69, 210, 242, 69 })]
		protected internal override void  localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// Label, icon and tooltip texts come from the bundle by widget position; the text
			// field gets none here.
			javax.swing.JLabel workDirLabel = (javax.swing.JLabel) this.getComponent(WORK_DIR_LABEL);
			workDirLabel.setText(l10n.getValue("WORK_DIR_TEXT"));
			workDirLabel.setToolTipText(l10n.getValue("WORK_DIR_TOOL_TIP_TEXT"));
			javax.swing.JButton workDirButton = (javax.swing.JButton) this.getComponent(WORK_DIR_BUTTON);
			javax.swing.JButton jButton = workDirButton;
			jButton.setIcon(new javax.swing.ImageIcon(l10n.getResource("WORK_DIR_BUTTON_ICON")));
			workDirButton.setToolTipText(l10n.getValue("WORK_DIR_BUTTON_TOOL_TIP_TEXT"));
			javax.swing.JTabbedPane jTabbedPane = (javax.swing.JTabbedPane) this.getComponent(TABBED_PANE);
			jTabbedPane.setTitleAt(0, l10n.getValue("CLASS_PATH_TITLE"));
			jTabbedPane.setToolTipTextAt(0, l10n.getValue("CLASS_PATH_TOOL_TIP_TEXT"));
			jTabbedPane.setTitleAt(1, l10n.getValue("ENVIRONMENT_PROPERTIES_TITLE"));
			jTabbedPane.setToolTipTextAt(1, l10n.getValue("ENVIRONMENT_PROPERTIES_TOOL_TIP_TEXT"));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 99, 103, 138, 137, 138, 200, 108, 141, 223, 1 })]
		public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// This listener is registered only on the text field and the browse button, so any
			// other source is just logged at WARN.
			System.Object source = @event.getSource();
			if (source == this.getComponent(WORK_DIR_TEXT_FIELD))
			{
				stopEditingWorkDirectory();
			}
			else if (source == this.getComponent(WORK_DIR_BUTTON))
			{
				showWorkDirectoryFileChooser();
			}
			else
			{
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					logger.warn(new System.Text.StringBuilder().Append("Unexpected event :").Append(@event).ToString());
			}
		}
		
		public virtual void  focusGained(java.awt.@event.FocusEvent @event)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 141, 103, 138, 201, 108, 141, 223, 1 })]
		public virtual void  focusLost(java.awt.@event.FocusEvent @event)
		{
			// Leaving the field commits its text, so a path typed without pressing Enter still
			// reaches the launcher.
			System.Object source = @event.getSource();
			if (source == this.getComponent(WORK_DIR_TEXT_FIELD))
			{
				stopEditingWorkDirectory();
			}
			else
			{
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					logger.warn(new System.Text.StringBuilder().Append("Unexpected event :").Append(@event).ToString());
			}
		}
		
		// Serialization constructor that only passes through to the base.
		[HideFromJava]
		protected AbstractABuilderExperimentLauncherEditor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
