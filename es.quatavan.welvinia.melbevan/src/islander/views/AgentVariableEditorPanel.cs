/*
 * A Swing panel that edits one agent variable through a name text field and a role combo box, laid
 * out on a two-row grid. The constructor builds the four child components and fills the label
 * texts from a locale-specific resource bundle. It then passes the controller to the combo box and
 * loads the variable into the fields. Components are looked up by child index, so the order in
 * which buildComponents adds them must match the index constants. getAgentVariable writes the
 * field contents back into the same object that setAgentVariable stored, rather than building a
 * new one.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.controllers;
using ikvm.@internal;
using java.awt;
using java.lang;
using java.util;
using javax.swing;


namespace es.quatavan.welvinia.melbevan.islander.views
{
	[Serializable]
	public class AgentVariableEditorPanel : JPanel
	{
		/// <summary>
		/// Child indexes used with getComponent; each value must equal the position passed to add
		/// in buildComponents, or the casts elsewhere fail.
		/// </summary>
		public const int NAME_LABEL = 0;

		public const int NAME_TEXT_FIELD = 1;

		public const int ROLE_LABEL = 2;

		public const int ROLE_COMBO_BOX = 3;

		/// <summary>
		/// The variable being edited; getAgentVariable changes and returns this same instance, and
		/// returns null while it is null.
		/// </summary>
		protected internal AgentVariable agentVariable;

		public AgentVariableEditorPanel(AgentVariable agentVariable, es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController controller) : base(new java.awt.GridBagLayout())
		{
			// Calls the base setLocale directly so the override, which relabels and reaches for
			// the role combo box, does not run before any component exists.
			base.setLocale(java.util.Locale.getDefault());
			buildComponents();
			// Must follow buildComponents, because it casts the labels found at their indexes.
			upDatedLocale();
			setDialogicalFrameworkController(controller);
			setAgentVariable(agentVariable);
		}

		public virtual AgentVariable getAgentVariable()
		{
			if (this.agentVariable == null)
			{
				return null;
			}
			JTextField jTextField = (JTextField)getComponent(NAME_TEXT_FIELD);
			// Blank or whitespace-only input is stored as a null name; for example "  " trims to
			// "" and clears the name.
			string text = jTextField.getText().Trim();
			if ("".Equals(text))
			{
				this.agentVariable.setName(null);
			}
			else
			{
				this.agentVariable.setName(text);
			}
			RoleComboBox roleComboBox = (RoleComboBox)getComponent(ROLE_COMBO_BOX);
			// The role is read from the combo box selection only when this getter is called, so
			// the variable is not updated while the user edits.
			this.agentVariable.setRole(roleComboBox.getSelectedRole());
			return this.agentVariable;
		}

		protected internal virtual void buildComponents()
		{
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			// Row 0 holds the name label and field, and row 1 holds the role label and combo box.
			// Labels get no spare width (weightx 0), while the editors in column 1 stretch
			// (weightx 1) and close their row with REMAINDER.
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
			add(new JLabel(), gridBagConstraints, NAME_LABEL);
			gridBagConstraints.gridx = gridBagConstraints.gridx + 1;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			add(new JTextField(), gridBagConstraints, NAME_TEXT_FIELD);
			gridBagConstraints.gridy = gridBagConstraints.gridy + 1;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
			add(new JLabel(), gridBagConstraints, ROLE_LABEL);
			gridBagConstraints.gridx = gridBagConstraints.gridx + 1;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
			add(new RoleComboBox(null), gridBagConstraints, ROLE_COMBO_BOX);
		}

		protected internal virtual void upDatedLocale()
		{
			// Label and tooltip texts are read by key from the bundle for the panel's current
			// locale.
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localizationProperties = getLocalizationProperties();
			JLabel jLabel = (JLabel)getComponent(NAME_LABEL);
			jLabel.setText(localizationProperties.getValue("NAME_LABEL_TEXT"));
			jLabel.setToolTipText(localizationProperties.getValue("NAME_LABEL_TOOL_TIP_TEXT"));
			JLabel jLabel2 = (JLabel)getComponent(ROLE_LABEL);
			jLabel2.setText(localizationProperties.getValue("ROLE_LABEL_TEXT"));
			jLabel2.setToolTipText(localizationProperties.getValue("ROLE_LABEL_TOOL_TIP_TEXT"));
		}

		public virtual void setDialogicalFrameworkController(DialogicalFrameworkController controller)
		{
			RoleComboBox roleComboBox = (RoleComboBox)getComponent(ROLE_COMBO_BOX);
			roleComboBox.setDialogicalFrameworkController(controller);
		}

		public virtual void setAgentVariable(AgentVariable agentVariable)
		{
			this.agentVariable = agentVariable;
			JTextField jTextField = (JTextField)getComponent(NAME_TEXT_FIELD);
			// A missing variable or a null name both show as an empty field.
			if (this.agentVariable == null)
			{
				jTextField.setText("");
			}
			else
			{
				string name = this.agentVariable.getName();
				if (name == null)
				{
					jTextField.setText("");
				}
				else
				{
					jTextField.setText(name);
				}
			}
			RoleComboBox roleComboBox = (RoleComboBox)getComponent(ROLE_COMBO_BOX);
			if (this.agentVariable == null)
			{
				// With no variable, the combo box selection is cleared.
				roleComboBox.setSelectedItem(null);
			}
			else
			{
				roleComboBox.setSelectedItem(this.agentVariable.getRole());
			}
		}

		protected internal virtual es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocalizationProperties()
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle result;
			try
			{
				// Falls back to the bundle without a locale when no resources exist for the
				// current one.
				result = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<AgentVariableEditorPanel>.Value, getLocale());
			}
			catch (MissingResourceException)
			{
				result = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<AgentVariableEditorPanel>.Value);
			}
			return result;
		}

		public override void setLocale(Locale newLocale)
		{
			// Relabels only on a real change: the reference test skips equals for the same object,
			// and the null test avoids calling equals on a null current locale.
			if (getLocale() != newLocale && (getLocale() == null || !getLocale().equals(newLocale)))
			{
				base.setLocale(newLocale);
				upDatedLocale();
			}
			// The combo box receives the locale on every call, even when this panel's own locale
			// is unchanged.
			RoleComboBox roleComboBox = (RoleComboBox)getComponent(ROLE_COMBO_BOX);
			roleComboBox.setLocale(newLocale);
		}
	}
}
