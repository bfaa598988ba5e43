/*
 * Edits an OMS-backed experiment launcher in a Swing panel. A first row holds a label, a text
 * field for the OMS configuration file path and a button that opens a file chooser, and a nested
 * launcher editor fills the space below. setModel copies the model's file into the text field and
 * passes the same model to the nested editor. Edits flow back through stopEditingOMSConfiguration,
 * which runs on Enter, on focus loss, after a file is chosen, or from stopEditing. With a null
 * model the field is cleared and disabled, and the commit methods return false.
 */
using System;
using org.apache.log4j;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.io;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.text;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	public class OMSABuilderExperimentLauncherEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		
		
		/// <summary>
		/// These four constants are child indices used by both add and getComponent, so their
		/// values must match the order in which buildComponents adds the children.
		/// </summary>
		protected internal const int OMS_CONFIGURATION_LABEL = 0;
		
		protected internal const int OMS_CONFIGURATION_TEXT_FIELD = 1;
		
		protected internal const int OMS_CONFIGURATION_BUTTON = 2;
		
		protected internal const int PROCESS_EDITOR = 3;
		
		/// <summary>
		/// Typed copy of the object passed to setModel; null disables the text field and makes the
		/// commit methods do nothing.
		/// </summary>
		protected internal OMSABuilderExperimentLauncher model;
		
		protected internal virtual AbstractABuilderExperimentLauncherEditor getProcessEditor()
		{
			java.awt.Component component;
			// The child at PROCESS_EDITOR is always the nested editor, because buildComponents adds
			// children at fixed indices. Reordering those add calls breaks every getComponent lookup
			// in this class.
			component = getComponent(PROCESS_EDITOR);
			return (AbstractABuilderExperimentLauncherEditor) component;
		}
		
		/// <summary>
		/// Trims the field text before committing it: blank or whitespace-only text, such as "  ",
		/// clears the configuration to null, while " conf/a.xml " becomes a File for "conf/a.xml".
		/// Returns true whenever a model is set.
		/// </summary>
		public virtual bool stopEditingOMSConfiguration()
		{
			if (model != null)
			{
				JTextField omsConfigurationTextField = (JTextField) (getComponent(OMS_CONFIGURATION_TEXT_FIELD));
				string text = omsConfigurationTextField.getText().Trim();
				if ("".Equals(text))
					model.setOMSConfiguration(null);
				else
					model.setOMSConfiguration(new File(text));
				return true;
			}
			return false;
		}
		
		protected internal virtual void  showOMSConfigurationFileChooser()
		{
			DoubleResourceBundle l10n = getLocalization();
			// The chooser opens in the process working directory, filtered by the localized
			// extension, with the button as the dialog's parent.
			RENVILORFileChooser fileChooser = new RENVILORFileChooser(new File(java.lang.System.getProperty("user.dir")), l10n.getLocale());
			fileChooser.addFilterByExtension(l10n.getValue("OMS_CONFIGURATION_EXTENSION"), l10n.getValue("OMS_CONFIGURATION_EXTENSION_DESCRIPTION"));
			File omsConfiguration = fileChooser.showLoadDialog(getComponent(OMS_CONFIGURATION_BUTTON));
			// A null result leaves the field and model untouched; otherwise the path is written to
			// the field and committed at once, so the model does not wait for focus loss.
			if (omsConfiguration != null)
			{
				JTextField omsConfigurationTextField = (JTextField) (getComponent(OMS_CONFIGURATION_TEXT_FIELD));
				omsConfigurationTextField.setText(omsConfiguration.ToString());
				stopEditingOMSConfiguration();
			}
		}
		
		public OMSABuilderExperimentLauncherEditor(AgentBuilder agentBuilder, OMSABuilderExperimentLauncher launcher) : base(agentBuilder, launcher)
		{
		}

		
		protected internal override void  buildComponents()
		{
			GridBagConstraints c = new GridBagConstraints();
			

			c.insets = new java.awt.Insets(5, 5, 5, 5);
			// The label keeps its natural size at the left.
			c.anchor = GridBagConstraints.WEST;
			c.fill = GridBagConstraints.NONE;
			

			c.gridy = 0;
			
			c.gridx = 0;
			c.weightx = 0.0F;
			c.weighty = 0.0F;
			c.gridwidth = 1;
			// The label starts empty; localize fills in its text and tool tip, and also the
			// button's icon and tool tip.
			add(new JLabel(), c, OMS_CONFIGURATION_LABEL);
			JTextField omsConfigurationTextField = new JTextField();
			omsConfigurationTextField.addActionListener(this);
			omsConfigurationTextField.addFocusListener(this);
			c.gridx += 1;
			c.weightx = 1;
			// With weightx 1 only the text field absorbs extra width. It is the next-to-last cell
			// in the row.
			c.fill = GridBagConstraints.HORIZONTAL;
			c.gridwidth = GridBagConstraints.RELATIVE;
			add(omsConfigurationTextField, c, OMS_CONFIGURATION_TEXT_FIELD);
			JButton omsConfigurationButton = new JButton();
			omsConfigurationButton.addActionListener(this);
			c.gridx += 1;
			c.weightx = 0.0F;
			c.fill = GridBagConstraints.NONE;
			c.gridwidth = 1;
			add(omsConfigurationButton, c, OMS_CONFIGURATION_BUTTON);

			

			c.gridy += 1;
			
			c.gridx = 0;
			c.weightx = 1;
			c.weighty = 1;
			// The nested editor takes all remaining space below the first row.
			c.fill = GridBagConstraints.BOTH;
			c.gridwidth = GridBagConstraints.REMAINDER;
			c.gridheight = GridBagConstraints.REMAINDER;
			// The nested editor is created without a model; setModel later hands it this editor's
			// launcher.
			add(new AbstractABuilderExperimentLauncherEditor(agentBuilder, null), c, PROCESS_EDITOR);
		}
		
		protected internal override void  localize()
		{
			base.localize();
			// The nested editor is a separate child panel, so it gets its own localize call here.
			AbstractABuilderExperimentLauncherEditor processEditor = getProcessEditor();
			processEditor.localize();
		}
		
		protected internal override void  localize(DoubleResourceBundle l10n)
		{
			JLabel label = (JLabel) getComponent(OMS_CONFIGURATION_LABEL);
			label.setText(l10n.getValue("OMS_CONFIGURATION_TEXT"));
			label.setToolTipText(l10n.getValue("OMS_CONFIGURATION_TOOL_TIP_TEXT"));
			JButton button = (JButton) getComponent(OMS_CONFIGURATION_BUTTON);
			button.setIcon(new ImageIcon(l10n.getResource("OMS_CONFIGURATION_BUTTON_ICON")));
			button.setToolTipText(l10n.getValue("OMS_CONFIGURATION_BUTTON_TOOL_TIP_TEXT"));
		}

		public override void setModel(object model)
		{
			this.model = (OMSABuilderExperimentLauncher)model;
			// The typed field is assigned before base.setModel, and the same object is later given
			// to the nested editor, so both editors work on one launcher.
			base.setModel(model);
			JTextField omsConfigurationTextField = (JTextField)(this.getComponent(OMS_CONFIGURATION_TEXT_FIELD));
			if (this.model != null)
			{
				omsConfigurationTextField.setEnabled(true);
				omsConfigurationTextField.setEditable(true);
				File omsConfiguration = this.model.getOMSConfiguration();
				if (omsConfiguration == null)
					omsConfigurationTextField.setText("");
				else
					omsConfigurationTextField.setText(omsConfiguration.ToString());
			}
			else
			{
				omsConfigurationTextField.setText("");
				omsConfigurationTextField.setEnabled(false);
				omsConfigurationTextField.setEditable(false);
			}
			AbstractABuilderExperimentLauncherEditor processEditor = this.getProcessEditor();
			processEditor.setModel(this.model);
		}
		
		/// <summary>
		/// Commits the OMS path first and then the nested editor's edits; the nested result is
		/// ignored, so true comes back whenever a model is set.
		/// </summary>
		public override bool stopEditing()
		{
			if (model != null)
			{
				stopEditingOMSConfiguration();
				AbstractABuilderExperimentLauncherEditor processEditor = getProcessEditor();
				processEditor.stopEditing();
				return true;
			}
			return false;
		}
		
		public virtual void  actionPerformed(ActionEvent @event)
		{
			object eventSource = @event.getSource();

            // Enter in the text field commits the path, and a button click opens the chooser; any
            // other source is only logged at WARN.
            if (eventSource == getComponent(OMS_CONFIGURATION_TEXT_FIELD))
                stopEditingOMSConfiguration();
            else if (eventSource == getComponent(OMS_CONFIGURATION_BUTTON))
                showOMSConfigurationFileChooser();
            else
            {
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (logger.isEnabledFor(Level.WARN))
                    logger.warn("Unexpected event :" + @event);
            }
		}

		/// <summary>
		/// Gaining focus needs no action; only losing it commits the path.
		/// </summary>
		public virtual void  focusGained(FocusEvent @event)
		{
		}
		
		public virtual void  focusLost(FocusEvent @event)
		{
			object eventSource = @event.getSource();

            // Leaving the text field commits it, so a typed path is kept even if Enter is never
            // pressed.
            if (eventSource == getComponent(OMS_CONFIGURATION_TEXT_FIELD))
                stopEditingOMSConfiguration();
            else
            {
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (logger.isEnabledFor(Level.WARN))
                    logger.warn("Unexpected event :" + @event);
            }
		}
	}
}
