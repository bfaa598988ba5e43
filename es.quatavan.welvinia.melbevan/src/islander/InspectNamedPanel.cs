/*
 * Edits the name of any Named model object through a label and a text field on a grid bag layout.
 * Components are found by their add position (0 label, 1 field), so buildComponents must run
 * before setLocale, the listener methods or updatePane touch them. updatePane loads an object with
 * the change listener detached, and updateData writes the trimmed name back and refreshes the tree
 * view.
 */
using java.awt;
using java.awt.@event;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing;
using javax.swing.@event;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class InspectNamedPanel : AbstractInspectPane {
		
		/// <summary>
		/// These indexes match the add order in buildComponents, which getComponent(0) and
		/// getComponent(1) rely on.
		/// </summary>
		protected internal const int NAME_LABEL = 0;
		
		protected internal const int NAME_TEXT_FIELD = 1;

		protected internal Named named;
		
		protected internal void buildComponents() {
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.weightx = 0.0f;
			constraints.weighty = 0.0f;
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridx = 0;
			constraints.gridy = 0;
			// The label text stays empty until setLocale fills it from the resource bundle.
			this.add(new JLabel(), constraints);
			constraints.gridx++;
			constraints.weightx = 1f;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			this.add(new JTextField(), constraints);
		}
		
		public override void setLocale(Locale locale) {
			base.setLocale(locale);
			DoubleResourceBundle bundle = this.getLocaleProperties();
			JLabel nameLabel = (JLabel) this.getComponent(0);
			nameLabel.setText(bundle.getValue("NAME_LABEL_TEXT"));
			nameLabel.setToolTipText(bundle.getValue("NAME_LABEL_TOOL_TIP_TEXT"));
		}
		
		/// <summary>
		/// Uses the panel's locale, or the JVM default if none is set, and falls back to the base
		/// bundle when none exists for that locale.
		/// </summary>
		protected internal DoubleResourceBundle getLocaleProperties() {
			Locale locale = this.getLocale();
			if (locale == null) {
				locale = Locale.getDefault();
			}
			try {
				return new DoubleResourceBundle(ClassLiteral<InspectNamedPanel>.Value, locale);
			}
			catch (MissingResourceException) {
			}
			return new DoubleResourceBundle(ClassLiteral<InspectNamedPanel>.Value);
		}
		
		private void removeListenersToComponents() {
			JTextField nameField = (JTextField) this.getComponent(1);
			nameField.removeActionListener(this.changeListener);
			nameField.getDocument().removeDocumentListener(this.changeListener);
		}
		
		private void addListenersToComponents() {
			JTextField nameField = (JTextField) this.getComponent(1);
			nameField.addActionListener(this.changeListener);
			nameField.getDocument().addDocumentListener(this.changeListener);
		}
		
		public void updateMasData() {
			if (this.named != null) {
				JTextField nameField = (JTextField) this.getComponent(1);
				// Text is trimmed, so a blank or whitespace-only name is stored as null.
				string name = nameField.getText().Trim();
				if ("".Equals(name)) {
					this.named.setName(null);
				}
				else {
					this.named.setName(name);
				}
				this.islander.getTreeModelView().updated(this.named);
			}
		}
		
		public InspectNamedPanel(Islander islander, InspectPane parentInspectPane) : base(islander, parentInspectPane) {
			this.setBorder(GUIConstants.thickEmptyBorder);
			this.setLayout(new GridBagLayout());
			this.buildComponents();
			// Runs after buildComponents, since setLocale casts component 0 to a JLabel.
			this.setLocale(islander.getLocale());
		}
		
		public void updatePane(Named named) {
			this.named = named;
			this.removeListenersToComponents();
			// A null object clears the field; updateMasData then skips writing.
			if (this.named == null) {
				JTextField nameField = (JTextField) this.getComponent(1);
				nameField.setText(null);
			}
			else {
				JTextField nameField = (JTextField) this.getComponent(1);
				nameField.setText(named.getName());
			}
			this.addListenersToComponents();
		}
		
		public override void updateData() {
			this.updateMasData();
			this.dataUpdated();
		}
	}
}
