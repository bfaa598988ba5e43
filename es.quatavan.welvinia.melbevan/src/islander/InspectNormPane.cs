/*
 * Edits a norm's name, language and code through a grid bag form: two labelled text fields on rows
 * 0 and 1 and a titled, scrolling text area below them. Every component is fetched by its add
 * position, fixed by buildComponents and mirrored by the index constants, so that order must stay
 * in step with setLocale, the listener methods, updatePane and updateMasData. updatePane fills the
 * fields with the change listener detached, so loading a norm raises no change events. updateData
 * copies the trimmed text back into the norm, notifies the tree view, then calls dataUpdated.
 */
using java.awt;
using java.awt.@event;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing;
using javax.swing.border;
using javax.swing.@event;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class InspectNormPane : AbstractInspectPane {
		
		/// <summary>
		/// Component indexes: 0 name label, 1 name field, 2 language label, 3 language field, 4
		/// code scroll pane, matching the add order in buildComponents.
		/// </summary>
		protected internal const int NAME_LABEL = 0;
		
		protected internal const int NAME_TEXT_FIELD = 1;
		
		protected internal const int LANGUAGE_LABEL = 2;
		
		protected internal const int LANGUAGE_TEXT_FIELD = 3;
		
		protected internal const int CODE_SCROLL_PANE = 4;
		
		protected internal Norm norm;
		
		protected internal void buildComponents() {
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridx = 0;
			constraints.gridy = 0;
			this.add(new JLabel(), constraints);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			this.add(new JTextField(), constraints);
			// Resets gridx and the weights to start the language row under the name row.
			constraints.gridx = 0;
			constraints.gridy++;
			constraints.weightx = 0.0f;
			constraints.fill = GridBagConstraints.NONE;
			this.add(new JLabel(), constraints);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			this.add(new JTextField(), constraints);
			JScrollPane codeScrollPane = new JScrollPane(new JTextArea());
			// The titled border starts with no title; setLocale later casts it back to
			// TitledBorder and sets the localized text.
			codeScrollPane.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
			constraints.gridx = 0;
			constraints.gridy++;
			// Fill both ways with REMAINDER gridwidth and gridheight and weighty 1, so the
			// code area takes the rest of the panel and all extra height.
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			constraints.gridheight = GridBagConstraints.REMAINDER;
			constraints.weighty = 1f;
			this.add(codeScrollPane, constraints);
		}
		
		public override void setLocale(Locale locale) {
			base.setLocale(locale);
			DoubleResourceBundle bundle = this.getLocaleProperties();
			JLabel nameLabel = (JLabel) this.getComponent(0);
			nameLabel.setText(bundle.getValue("NAME_LABEL_TEXT"));
			nameLabel.setToolTipText(bundle.getValue("NAME_LABEL_TOOL_TIP_TEXT"));
			JLabel languageLabel = (JLabel) this.getComponent(2);
			languageLabel.setText(bundle.getValue("LANGUAGE_LABEL_TEXT"));
			languageLabel.setToolTipText(bundle.getValue("LANGUAGE_LABEL_TOOL_TIP_TEXT"));
			// The code area has no label of its own, so its localized title goes on the scroll
			// pane's border.
			JScrollPane codeScrollPane = (JScrollPane) this.getComponent(4);
			TitledBorder codeBorder = (TitledBorder) codeScrollPane.getBorder();
			codeBorder.setTitle(bundle.getValue("CODE_SCROLL_PANE_TITLE"));
			codeScrollPane.setToolTipText(bundle.getValue("CODE_SCROLL_PANE_TOOL_TIP_TEXT"));
		}
		
		/// <summary>
		/// Looks up the bundle for the panel's locale, or the JVM default when none is set; if no
		/// bundle exists for that locale, the base bundle is used.
		/// </summary>
		protected internal DoubleResourceBundle getLocaleProperties() {
			Locale locale = this.getLocale();
			if (locale == null) {
				locale = Locale.getDefault();
			}
			try {
				return new DoubleResourceBundle(ClassLiteral<InspectNormPane>.Value, locale);
			}
			catch (MissingResourceException) {
			}
			return new DoubleResourceBundle(ClassLiteral<InspectNormPane>.Value);
		}
		
		private void removeListenersToComponents() {
			JTextField nameField = (JTextField) this.getComponent(1);
			nameField.removeActionListener(this.changeListener);
			nameField.getDocument().removeDocumentListener(this.changeListener);
			JTextField languageField = (JTextField) this.getComponent(3);
			languageField.removeActionListener(this.changeListener);
			languageField.getDocument().removeDocumentListener(this.changeListener);
			// The text area sits in the scroll pane's viewport, so it is reached through getView
			// rather than getComponent.
			JViewport viewport = ((JScrollPane) this.getComponent(4)).getViewport();
			((JTextArea) viewport.getView()).getDocument().removeDocumentListener(this.changeListener);
		}
		
		private void addListenersToComponents() {
			JTextField nameField = (JTextField) this.getComponent(1);
			nameField.addActionListener(this.changeListener);
			nameField.getDocument().addDocumentListener(this.changeListener);
			JTextField languageField = (JTextField) this.getComponent(3);
			languageField.addActionListener(this.changeListener);
			languageField.getDocument().addDocumentListener(this.changeListener);
			JViewport viewport = ((JScrollPane) this.getComponent(4)).getViewport();
			((JTextArea) viewport.getView()).getDocument().addDocumentListener(this.changeListener);
		}
		
		public void updateMasData() {
			if (this.norm != null) {
				JTextField nameField = (JTextField) this.getComponent(1);
				// Each field is trimmed and a blank result stored as null, so for example a name
				// of "   " clears the norm's name.
				string name = nameField.getText().Trim();
				if ("".Equals(name)) {
					this.norm.setName(null);
				}
				else {
					this.norm.setName(name);
				}
				JTextField languageField = (JTextField) this.getComponent(3);
				string language = languageField.getText().Trim();
				if ("".Equals(language)) {
					this.norm.setLanguage(null);
				}
				else {
					this.norm.setLanguage(language);
				}
				JScrollPane codeScrollPane = (JScrollPane) this.getComponent(4);
				JViewport viewport = codeScrollPane.getViewport();
				// Code is trimmed too, so blank lines at its start and end are not kept.
				string code = ((JTextArea) viewport.getView()).getText().Trim();
				if ("".Equals(code)) {
					this.norm.setCode(null);
				}
				else {
					this.norm.setCode(code);
				}
				this.islander.getTreeModelView().updated(this.norm);
			}
		}
		
		public InspectNormPane(Islander islander, InspectPane parentInspectPane) : base(islander, parentInspectPane) {
			this.setBorder(GUIConstants.thickEmptyBorder);
			this.setLayout(new GridBagLayout());
			this.buildComponents();
			// setLocale must follow buildComponents, since it casts the components by index.
			this.setLocale(islander.getLocale());
		}
		
		public void updatePane(Norm norm) {
			this.norm = norm;
			this.removeListenersToComponents();
			// A null norm empties all three fields so no values from an earlier norm remain;
			// updateMasData then writes nothing.
			if (this.norm == null) {
				JTextField nameField = (JTextField) this.getComponent(1);
				nameField.setText(null);
				JTextField languageField = (JTextField) this.getComponent(3);
				languageField.setText(null);
				JScrollPane codeScrollPane = (JScrollPane) this.getComponent(4);
				JViewport viewport = codeScrollPane.getViewport();
				((JTextArea) viewport.getView()).setText(null);
				((JTextArea) viewport.getView()).setCaretPosition(0);
			}
			else {
				JTextField nameField = (JTextField) this.getComponent(1);
				nameField.setText(norm.getName());
				JTextField languageField = (JTextField) this.getComponent(3);
				languageField.setText(norm.getLanguage());
				JScrollPane codeScrollPane = (JScrollPane) this.getComponent(4);
				// The caret is set to 0 after the code is loaded so the area shows the start of
				// the code.
				JViewport viewport = codeScrollPane.getViewport();
				((JTextArea) viewport.getView()).setText(norm.getCode());
				((JTextArea) viewport.getView()).setCaretPosition(0);
			}
			// Listeners are reattached only after every field is filled, so these writes do not
			// count as user edits.
			this.addListenersToComponents();
		}
		
		public override void updateData() {
			this.updateMasData();
			this.dataUpdated();
		}
	}
}
