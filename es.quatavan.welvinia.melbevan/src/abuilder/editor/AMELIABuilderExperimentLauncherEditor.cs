/*
 * Edits an AMELI launcher's communication layer, chosen from two fixed values, and its log4j
 * configuration file, and embeds a process editor under them. Every widget is added at a fixed
 * index and read back with getComponent, so the index constants must follow the order of the add
 * calls. Changes reach the model as they happen: a combo box selection, Enter or focus loss in the
 * text field, or a file picked in the chooser. stopEditing commits all three parts together.
 * setModel fills the widgets from the launcher and passes the same launcher to the nested process
 * editor.
 */
using System;
using org.apache.log4j;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.io;
using java.lang;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// Editor of an AMELI experiment launcher: the communication layer (event or jade), the
	/// log4j configuration file and, below, the process settings shared by all launchers.
	/// </summary>
	[Serializable]
	public class AMELIABuilderExperimentLauncherEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		/// <summary>
		/// These are child positions, not ids: buildComponents passes each one as the insertion
		/// index, and every lookup casts getComponent of that index. Changing a value or the order
		/// of the adds makes those casts hit the wrong child.
		/// </summary>
		protected internal const int LAYER_LABEL = 0;
		protected internal const int LAYER_COMBO_BOX = 1;
		protected internal const int LOG4J_CONFIGURATION_LABEL = 2;
		protected internal const int LOG4J_CONFIGURATION_TEXT_FIELD = 3;
		protected internal const int LOG4J_CONFIGURATION_BUTTON = 4;
		protected internal const int PROCESS_EDITOR = 5;

		/// <summary>
		/// Assigned in setModel. While it is null, the stopEditing methods write nothing and return
		/// false.
		/// </summary>
		protected internal AMELIABuilderExperimentLauncher model;

		public AMELIABuilderExperimentLauncherEditor(AgentBuilder agentBuilder, AMELIABuilderExperimentLauncher launcher) : base(agentBuilder, launcher)
		{
		}

		/// <summary>
		/// The child added last in buildComponents. localize, setModel and stopEditing forward to
		/// it.
		/// </summary>
		protected internal virtual AbstractABuilderExperimentLauncherEditor getProcessEditor()
		{
			return (AbstractABuilderExperimentLauncherEditor)getComponent(PROCESS_EDITOR);
		}

		public virtual bool stopEditingLayer()
		{
			if (model != null)
			{
				// A missing selection is stored as EVENT_LAYER, the same default setModel shows
				// when the launcher has no layer.
				object layer = ((JComboBox)getComponent(LAYER_COMBO_BOX)).getSelectedItem();
				model.setComunicationLayerType(layer == null ? AMELIABuilderExperimentLauncher.EVENT_LAYER : layer.ToString());
				return true;
			}
			return false;
		}

		public virtual bool stopEditingLog4jConfiguration()
		{
			if (model != null)
			{
				// Trimmed first, and a blank field is stored as null rather than as a File for "".
				// For example, "  " gives null and " conf/log4j.xml " gives
				// File("conf/log4j.xml").
				string text = ((JTextField)getComponent(LOG4J_CONFIGURATION_TEXT_FIELD)).getText().Trim();
				model.setLog4jConfiguration("".Equals(text) ? null : new File(text));
				return true;
			}
			return false;
		}

		protected internal virtual void showLog4jConfigurationFileChooser()
		{
			DoubleResourceBundle l10n = getLocalization();
			// The chooser opens in the JVM working directory, filtered by the localized extension.
			// The button is the dialog's parent component.
			RENVILORFileChooser fileChooser = new RENVILORFileChooser(new File(java.lang.System.getProperty("user.dir")), l10n.getLocale());
			fileChooser.addFilterByExtension(l10n.getValue("LOG4J_CONFIGURATION_EXTENSION"), l10n.getValue("LOG4J_CONFIGURATION_EXTENSION_DESCRIPTION"));
			File file = fileChooser.showLoadDialog(getComponent(LOG4J_CONFIGURATION_BUTTON));
			// With no file chosen, the field and the model stay as they were. Otherwise the path
			// is written to the field and committed at once, without waiting for focus loss.
			if (file != null)
			{
				((JTextField)getComponent(LOG4J_CONFIGURATION_TEXT_FIELD)).setText(file.ToString());
				stopEditingLog4jConfiguration();
			}
		}

		protected internal override void buildComponents()
		{
			// Three grid rows. Row 0 holds the label and the combo box, which runs to the row's
			// end. Row 1 holds the label, the text field (RELATIVE, which leaves the last cell for
			// the button) and the button. Row 2 holds the process editor, which fills what is left
			// and takes all extra space through its weights of 1.
			GridBagConstraints c = new GridBagConstraints();
			c.insets = new java.awt.Insets(5, 5, 5, 5);
			c.anchor = GridBagConstraints.WEST;
			c.fill = GridBagConstraints.NONE;
			c.gridy = 0;
			c.gridx = 0;
			c.weightx = 0.0F;
			c.weighty = 0.0F;
			c.gridwidth = 1;
			add(new JLabel(), c, LAYER_LABEL);
			JComboBox layerComboBox = new JComboBox(new object[] { AMELIABuilderExperimentLauncher.EVENT_LAYER, AMELIABuilderExperimentLauncher.JADE_LAYER });
			layerComboBox.addActionListener(this);
			c.gridx += 1;
			c.weightx = 1;
			c.fill = GridBagConstraints.HORIZONTAL;
			c.gridwidth = GridBagConstraints.REMAINDER;
			add(layerComboBox, c, LAYER_COMBO_BOX);
			c.gridy += 1;
			c.gridx = 0;
			c.weightx = 0.0F;
			c.fill = GridBagConstraints.NONE;
			c.gridwidth = 1;
			add(new JLabel(), c, LOG4J_CONFIGURATION_LABEL);
			JTextField log4jTextField = new JTextField();
			log4jTextField.addActionListener(this);
			log4jTextField.addFocusListener(this);
			c.gridx += 1;
			c.weightx = 1;
			c.fill = GridBagConstraints.HORIZONTAL;
			c.gridwidth = GridBagConstraints.RELATIVE;
			add(log4jTextField, c, LOG4J_CONFIGURATION_TEXT_FIELD);
			JButton log4jButton = new JButton();
			log4jButton.addActionListener(this);
			c.gridx += 1;
			c.weightx = 0.0F;
			c.fill = GridBagConstraints.NONE;
			c.gridwidth = 1;
			add(log4jButton, c, LOG4J_CONFIGURATION_BUTTON);
			c.gridy += 1;
			c.gridx = 0;
			c.weightx = 1;
			c.weighty = 1;
			c.fill = GridBagConstraints.BOTH;
			c.gridwidth = GridBagConstraints.REMAINDER;
			c.gridheight = GridBagConstraints.REMAINDER;
			// Built without a model; setModel hands it the launcher later.
			add(new AbstractABuilderExperimentLauncherEditor(agentBuilder, null), c, PROCESS_EDITOR);
		}

		protected internal override void localize()
		{
			base.localize();
			// The nested editor's texts are set after this panel's own.
			getProcessEditor().localize();
		}

		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JLabel layerLabel = (JLabel)getComponent(LAYER_LABEL);
			layerLabel.setText(l10n.getValue("LAYER_TEXT"));
			layerLabel.setToolTipText(l10n.getValue("LAYER_TOOL_TIP_TEXT"));
			JLabel log4jLabel = (JLabel)getComponent(LOG4J_CONFIGURATION_LABEL);
			log4jLabel.setText(l10n.getValue("LOG4J_CONFIGURATION_TEXT"));
			log4jLabel.setToolTipText(l10n.getValue("LOG4J_CONFIGURATION_TOOL_TIP_TEXT"));
			JButton button = (JButton)getComponent(LOG4J_CONFIGURATION_BUTTON);
			// The button shows only an icon and a tooltip and has no text.
			button.setIcon(new ImageIcon(l10n.getResource("LOG4J_CONFIGURATION_BUTTON_ICON")));
			button.setToolTipText(l10n.getValue("LOG4J_CONFIGURATION_BUTTON_TOOL_TIP_TEXT"));
		}

		public override void setModel(object model)
		{
			// The field is set before the widgets are filled, so any listener callback those
			// setters trigger commits to the new launcher and not to the previous one.
			this.model = (AMELIABuilderExperimentLauncher)model;
			base.setModel(model);
			JComboBox layerComboBox = (JComboBox)getComponent(LAYER_COMBO_BOX);
			JTextField log4jTextField = (JTextField)getComponent(LOG4J_CONFIGURATION_TEXT_FIELD);
			if (this.model != null)
			{
				layerComboBox.setEnabled(true);
				string layer = this.model.getComunicationLayerType();
				layerComboBox.setSelectedItem(layer == null ? AMELIABuilderExperimentLauncher.EVENT_LAYER : layer);
				log4jTextField.setEnabled(true);
				log4jTextField.setEditable(true);
				File log4j = this.model.getLog4jConfiguration();
				log4jTextField.setText(log4j == null ? "" : log4j.ToString());
			}
			else
			{
				// With no launcher, both widgets are disabled and the path is cleared, so no stale
				// value can be edited.
				layerComboBox.setEnabled(false);
				log4jTextField.setText("");
				log4jTextField.setEnabled(false);
				log4jTextField.setEditable(false);
			}
			// Forwarded even when null, so the nested editor always follows this panel's model.
			getProcessEditor().setModel(this.model);
		}

		public override bool stopEditing()
		{
			if (model != null)
			{
				// The layer, the log4j file and the nested editor are committed in that order. The
				// result is true whenever a launcher is set, whatever the nested editor returns.
				stopEditingLayer();
				stopEditingLog4jConfiguration();
				getProcessEditor().stopEditing();
				return true;
			}
			return false;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			object eventSource = @event.getSource();
			// The source is matched by identity against the stored children.
			if (eventSource == getComponent(LAYER_COMBO_BOX))
				stopEditingLayer();
			else if (eventSource == getComponent(LOG4J_CONFIGURATION_TEXT_FIELD))
				stopEditingLog4jConfiguration();
			else if (eventSource == getComponent(LOG4J_CONFIGURATION_BUTTON))
				showLog4jConfigurationFileChooser();
			else
				Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this)).warn("Unexpected event :" + @event);
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		/// <summary>
		/// Only the text field registered for focus events. Committing here keeps a typed path when
		/// the user leaves the field without pressing Enter.
		/// </summary>
		public virtual void focusLost(FocusEvent @event)
		{
			if (@event.getSource() == getComponent(LOG4J_CONFIGURATION_TEXT_FIELD))
				stopEditingLog4jConfiguration();
		}

	}
}
