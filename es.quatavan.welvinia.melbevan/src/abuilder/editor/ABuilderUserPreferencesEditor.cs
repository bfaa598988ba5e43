/*
 * Builds its three rows once, from the preferences current at construction, so later preference
 * changes are not shown in an open editor. stopEditing copies the fields back into the same
 * preferences object and always returns true.
 */
using System;
using java.awt;
using java.io;
using javax.swing;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// Editor of the agent builder's user preferences: language, exit confirmation and working
	/// directory. stopEditing puts the values into the preferences (a new language is announced
	/// to the listeners of "aBuilder.user.language").
	/// </summary>
	[Serializable]
	public class ABuilderUserPreferencesEditor : JPanel, es.quatavan.welvinia.renvilor.app.Editor
	{
		/// <summary>
		/// Offered language codes; the combo model starts with "en" selected, and setSelectedItem
		/// ignores a stored language not in this list, so stopEditing would then save "en".
		/// </summary>
		protected internal static readonly string[] LANGUAGES = new string[] { "en", "es", "ca" };

		protected internal AgentBuilder agentBuilder;

		protected internal JComboBox languageComboBox;

		protected internal JCheckBox confirmExitCheckBox;

		protected internal JTextField workingDirectoryTextField;

		public ABuilderUserPreferencesEditor(AgentBuilder agentBuilder) : base(new GridBagLayout())
		{
			this.agentBuilder = agentBuilder;
			ABuilderUserPreferences preferences = agentBuilder.getUserPreferences();
			DoubleResourceBundle l10n = preferences.getLocalizationFor(ikvm.@internal.ClassLiteral<ABuilderUserPreferencesEditor>.Value);
			// Layout: row 0 holds a label and the combo, row 1 a label and the text field, and row
			// 2 the checkbox spanning both columns.
			GridBagConstraints c = new GridBagConstraints();
			c.insets = new java.awt.Insets(5, 5, 5, 5);
			c.anchor = GridBagConstraints.WEST;
			c.gridx = 0;
			c.gridy = 0;
			add(new JLabel(l10n.getValue("LANGUAGE_TEXT")), c);
			languageComboBox = new JComboBox(LANGUAGES);
			languageComboBox.setSelectedItem(preferences.getUserLocale().getLanguage());
			c.gridx = 1;
			c.fill = GridBagConstraints.HORIZONTAL;
			c.weightx = 1.0;
			add(languageComboBox, c);
			c.gridx = 0;
			c.gridy = 1;
			// Fill and weight are reset for the label so only the right-hand column stretches.
			c.fill = GridBagConstraints.NONE;
			c.weightx = 0.0;
			add(new JLabel(l10n.getValue("WORKING_DIRECTORY_TEXT")), c);
			workingDirectoryTextField = new JTextField(preferences.getWorkingDirectory().getPath());
			c.gridx = 1;
			c.fill = GridBagConstraints.HORIZONTAL;
			c.weightx = 1.0;
			add(workingDirectoryTextField, c);
			confirmExitCheckBox = new JCheckBox(l10n.getValue("CONFIRM_EXIT_TEXT"), preferences.getBoolean(ABuilderUserPreferences.CONFIRM_EXIT));
			c.gridx = 0;
			c.gridy = 2;
			// REMAINDER stretches the checkbox across the rest of the row, over both columns.
			c.gridwidth = GridBagConstraints.REMAINDER;
			add(confirmExitCheckBox, c);
		}

		public virtual bool stopEditing()
		{
			ABuilderUserPreferences preferences = agentBuilder.getUserPreferences();
			object language = languageComboBox.getSelectedItem();
			// With no selected item the stored language is left as it was.
			if (language != null)
			{
				preferences.put(ABuilderUserPreferences.USER_LANGUAGE, language.ToString());
			}
			preferences.put(ABuilderUserPreferences.CONFIRM_EXIT, confirmExitCheckBox.isSelected());
			// A blank or whitespace-only entry keeps the previous working directory instead of
			// setting an empty path.
			string directory = workingDirectoryTextField.getText().Trim();
			if (directory.Length > 0)
			{
				preferences.setWorkingDirectory(new File(directory));
			}
			return true;
		}

		protected ABuilderUserPreferencesEditor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
