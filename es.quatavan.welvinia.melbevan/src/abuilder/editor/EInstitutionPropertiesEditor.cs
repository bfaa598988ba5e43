/*
 * Edits the name and specification of an EInstitutionProperties model in a Swing panel, with a
 * services table below them. buildComponents adds six widgets under fixed index constants,
 * localize sets their texts, and setModel loads a model into them; every later method reaches the
 * widgets only through getComponent with those constants. Text is committed when a field fires an
 * action or loses focus, when stopEditing runs, or right after the file chooser picks a file. Only
 * a real difference from the model becomes an undoable edit, which is applied, passed to addEdit
 * and announced as a model change.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using System;
	using System.Runtime.Serialization;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using cli = System.Reflection;
	
	[Implements(new string[] {
		"java.awt.event.ActionListener",
		"java.awt.event.FocusListener"
	})]
	[Serializable()]
	public class EInstitutionPropertiesEditor : es.quatavan.welvinia.melbevan.abuilder.editor.AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.awt.@event.FocusListener
	{
		
		// Widget indices: each widget is added under one of these values and fetched back with
		// getComponent by the same value, so they must keep matching the add order in
		// buildComponents. NAME_LABEL (0) is also reused there as a plain zero for grid positions
		// and fill.
		protected internal const global::System.Int32 NAME_LABEL = 0;
		
		protected internal const global::System.Int32 NAME_TEXT_FIELD = 1;
		
		protected internal const global::System.Int32 SPECIFICATION_LABEL = 2;
		
		protected internal const global::System.Int32 SPECIFICATION_TEXT_FIELD = 3;
		
		protected internal const global::System.Int32 SPECIFICATION_BUTTON = 4;
		
		protected internal const global::System.Int32 SERVICES_TABLE = 5;
		
		// Typed copy of the object given to setModel; null means nothing is being edited, which
		// locks the fields and makes each stopEditing method return false.
		protected internal es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties model;
		
		// Deserialization constructor; it only forwards to the base class.
		protected EInstitutionPropertiesEditor(SerializationInfo info, StreamingContext context) : 
				base(info, context)
		{
		}
		
		// Commits the name field. The text is trimmed and a blank result becomes null, so clearing
		// the field removes the name. Returns true only when an edit was applied. Example: model
		// name "Bank" and field "  Bank " trim to equal strings, so it returns false; field "   "
		// with name "Bank" gives null and records a change to null.
		[LineNumberTable(new byte[] {
			161, 38, 139, 141, 108, 141, 162, 108, 208, 141, 
			102, 104, 110, 194, 226, 69})]
		public virtual bool stopEditingEInstitutionName()
		{
			if (this.model != null)
			{
				javax.swing.JTextField textField = (javax.swing.JTextField) (global::System.Object) this.getComponent(1);
				string newName = java.lang.String.instancehelper_trim(textField.getText());
				if (java.lang.String.instancehelper_equals("", newName))
				{
					newName = null;
				}
				string name = this.model.getName();
				if (!ReferenceEquals(name, newName))
				{
					// Both null was excluded just above, so a null old name means newName is set;
					// equals with a null argument is false, so clearing a set name also counts as
					// a change.
					if (name == null || !java.lang.String.instancehelper_equals(name, newName))
					{
						es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit changeNameUndoableEdit = new es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit(this.model, newName);
						changeNameUndoableEdit.doEdit();
						this.addEdit(changeNameUndoableEdit);
						this.fireModelChanged("name", name, newName);
						return true;
					}
				}
				return false;
			}
			else
			{
				return false;
			}
		}
		
		// Commits the specification field. Unlike the name, a blank field is stored as an empty
		// string, not null. With no model there is nothing to change, so it reports no change.
		[LineNumberTable(new byte[] {
			161, 82, 140, 205, 108, 240, 69, 237, 69, 102, 
			104, 249, 70, 194})]
		public virtual bool stopEditingEInstitutionSpecification()
		{
			if (this.model == null)
			{
				return false;
			}
			string specification = this.model.getSpecification();
			javax.swing.JTextField textField = (javax.swing.JTextField) (global::System.Object) this.getComponent(3);
			string newSpecification = java.lang.String.instancehelper_trim(textField.getText());
			// With a null specification in the model, even an empty field differs from it, so
			// committing an empty field records a change from null to "".
			if (!ReferenceEquals(specification, newSpecification))
			{
				if (specification == null || !java.lang.String.instancehelper_equals(specification, newSpecification))
				{
					es.quatavan.welvinia.melbevan.abuilder.undo.ChangeEInstitutionSpecificationUndoableEdit ed = new es.quatavan.welvinia.melbevan.abuilder.undo.ChangeEInstitutionSpecificationUndoableEdit(this.model, newSpecification);
					ed.doEdit();
					this.addEdit(ed);
					// Unlike the name path, the change goes straight to listeners with the model
					// as the source.
					this.listeners.fireModelChanged(this.model, "specification", specification, newSpecification);
					return true;
				}
			}
			return false;
		}
		
		// The dialog opens in the directory stored under the working-directory preference key,
		// filters by the localized extension and is parented on the button. A null file (cancel)
		// changes nothing. Otherwise the parent folder becomes the next starting directory and the
		// full path is written into the field and committed at once, so the pick becomes an
		// undoable edit without waiting for focus to leave the field.
		[LineNumberTable(new byte[] {
			161, 122, 103, 140, 252, 70, 253, 69, 174, 131, 
			210, 174, 109, 199})]
		protected internal virtual void  showEInstitutionSpecificationFileChooser()
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = this.getLocalization();
			es.quatavan.welvinia.melbevan.abuilder.ABuilderUserPreferences agentBuilderUserPreferences = this.agentBuilder.getUserPreferences();
			es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser eInstitutionSpecificationFileChooser = new es.quatavan.welvinia.renvilor.gui.RENVILORFileChooser(agentBuilderUserPreferences.getWorkingDirectoryOf("aBuilder.platform.eInstitution.working.directory"), l10n.getLocale());
			eInstitutionSpecificationFileChooser.addFilterByExtension(l10n.getValue("SPECIFICATION_EXTENSION"), l10n.getValue("SPECIFICATION_EXTENSION_DESCRIPTION"));
			java.io.File selectedFile = eInstitutionSpecificationFileChooser.showLoadDialog(this.getComponent(4));
			if (selectedFile != null)
			{
				agentBuilderUserPreferences.put("aBuilder.platform.eInstitution.working.directory", selectedFile.getParentFile());
				javax.swing.JTextField textField = (javax.swing.JTextField) (global::System.Object) this.getComponent(3);
				textField.setText(selectedFile.ToString());
				this.stopEditingEInstitutionSpecification();
			}
		}
		
		[LineNumberTable(new byte[] { 160, 67, 136 })]
		public EInstitutionPropertiesEditor(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties platform) : 
				base(agentBuilder, platform)
		{
		}
		
		// One constraints object is mutated between adds, so each step builds on the values the
		// previous one left. Row 0 holds the label and a name field to the row end. Row 1 holds a
		// label, a field that stops one cell short (RELATIVE) and the button in the last cell. Row
		// 2 holds the table across the full width with both weights 1, so it takes all spare
		// space. Fill 0 is GridBagConstraints.NONE, which keeps labels and the button at their
		// preferred size.
		[LineNumberTable(new byte[] {
			160, 82, 134, 111, 136, 103, 103, 103, 108, 108, 
			103, 141, 102, 103, 103, 110, 108, 103, 103, 137, 
			110, 103, 108, 103, 103, 141, 102, 103, 103, 110, 
			108, 103, 103, 233, 70, 102, 103, 110, 108, 103, 
			103, 233, 70, 189, 110, 103, 108, 108, 103, 103, 
			138})]
		protected internal override void  buildComponents()
		{
			java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
			constraints.insets = new java.awt.Insets(5, 5, 5, 5);
			constraints.anchor = java.awt.GridBagConstraints.WEST;
			constraints.fill = NAME_LABEL;
			constraints.gridy = NAME_LABEL;
			constraints.gridx = NAME_LABEL;
			constraints.weightx = 0f;
			constraints.weighty = 0f;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, NAME_LABEL);
			javax.swing.JTextField rightComponent = new javax.swing.JTextField();
			// Text fields listen for Enter (action) and for focus loss, the two points where their
			// text is committed; the button only needs actions.
			rightComponent.addActionListener(this);
			rightComponent.addFocusListener(this);
			constraints.gridx += 1;
			constraints.weightx = 1f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(rightComponent, constraints, NAME_TEXT_FIELD);
			constraints.gridy += 1;
			constraints.gridx = NAME_LABEL;
			constraints.weightx = 0f;
			constraints.fill = NAME_LABEL;
			constraints.gridwidth = 1;
			this.add(new javax.swing.JLabel(), constraints, SPECIFICATION_LABEL);
			javax.swing.JTextField textField = new javax.swing.JTextField();
			textField.addActionListener(this);
			textField.addFocusListener(this);
			constraints.gridx += 1;
			constraints.weightx = 1f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			this.add(textField, constraints, SPECIFICATION_TEXT_FIELD);
			javax.swing.JButton button = new javax.swing.JButton();
			button.addActionListener(this);
			constraints.gridx += 1;
			constraints.weightx = 0f;
			constraints.fill = NAME_LABEL;
			constraints.gridwidth = 1;
			this.add(button, constraints, SPECIFICATION_BUTTON);
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new es.quatavan.welvinia.melbevan.abuilder.editor.ServicePropertiesTablePanelModel(this.agentBuilder, this.model));
			constraints.gridy += 1;
			constraints.gridx = NAME_LABEL;
			constraints.weightx = 1f;
			constraints.weighty = 1f;
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(panel, constraints, SERVICES_TABLE);
		}
		
		// Looks widgets up by index, so it relies on buildComponents having added them.
		[LineNumberTable(new byte[] {
			160, 156, 109, 113, 145, 141, 177, 209, 141, 251, 
			69, 209, 103, 131, 139, 142, 136})]
		protected internal override void  localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			javax.swing.JLabel jLabel = (javax.swing.JLabel) (global::System.Object) this.getComponent(NAME_LABEL);
			jLabel.setText(l10n.getValue("NAME_TEXT"));
			javax.swing.JComponent jLabel2 = jLabel;
			jLabel2.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			javax.swing.JLabel label = (javax.swing.JLabel) (global::System.Object) this.getComponent(SPECIFICATION_LABEL);
			label.setText(l10n.getValue("SPECIFICATION_TEXT"));
			javax.swing.JComponent label2 = label;
			label2.setToolTipText(l10n.getValue("SPECIFICATION_TOOL_TIP_TEXT"));
			javax.swing.JButton jButton = (javax.swing.JButton) (global::System.Object) this.getComponent(SPECIFICATION_BUTTON);
			javax.swing.JButton jButton2 = jButton;
			jButton2.setIcon(new javax.swing.ImageIcon(l10n.getResource("SPECIFICATION_BUTTON_ICON")));
			javax.swing.JComponent jButton3 = jButton;
			jButton3.setToolTipText(l10n.getValue("SPECIFICATION_BUTTON_TOOL_TIP_TEXT"));
			java.util.Locale locale = l10n.getLocale();
			// A bundle without a locale falls back to the empty-language root locale, so the table
			// never gets null.
			if (locale == null)
			{
				locale = new java.util.Locale("");
			}
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			buttonedTablePanel.setLocale(locale);
		}
		
		// A wrong model type throws at the cast before any widget changes. With null, both fields
		// are emptied and made read-only and the button is hidden. Otherwise the fields become
		// editable and show the model's values, with null values shown as empty text. The table
		// always gets a fresh table model, even for null.
		[LineNumberTable(new byte[] {
			160, 203, 108, 135, 109, 141, 141, 136, 107, 103, 
			107, 103, 204, 103, 108, 131, 205, 167, 103, 109, 
			132, 205, 173, 199, 142, 216})]
		public override void setModel(System.Object model)
		{
			this.model = (es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties) model;
			base.setModel(model);
			javax.swing.text.JTextComponent component = (javax.swing.JTextField) (global::System.Object) this.getComponent(NAME_TEXT_FIELD);
			javax.swing.text.JTextComponent textField = (javax.swing.JTextField) (global::System.Object) this.getComponent(SPECIFICATION_TEXT_FIELD);
			javax.swing.JComponent component2 = (javax.swing.JButton) (global::System.Object) this.getComponent(SPECIFICATION_BUTTON);
			if (this.model == null)
			{
				component.setText("");
				component.setEditable(false);
				textField.setText("");
				textField.setEditable(false);
				component2.setVisible(false);
			}
			else
			{
				component.setEditable(true);
				string name = this.model.getName();
				if (name == null)
				{
					component.setText("");
				}
				else
				{
					component.setText(name);
				}
				textField.setEditable(true);
				string specification = this.model.getSpecification();
				if (specification == null)
				{
					textField.setText("");
				}
				else
				{
					textField.setText(specification);
				}
				component2.setVisible(true);
			}
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component3 = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			component3.setModel(new es.quatavan.welvinia.melbevan.abuilder.editor.ServicePropertiesTablePanelModel(this.agentBuilder, this.model));
		}
		
		// Commits the name, then the specification, then the table's own editing. The two commit
		// results are ignored, so true only means a model was present.
		[LineNumberTable(new byte[] {
			161, 13, 136, 103, 103, 141, 102, 162})]
		public override bool stopEditing()
		{
			if (this.model != null)
			{
				this.stopEditingEInstitutionName();
				this.stopEditingEInstitutionSpecification();
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
				component.stopEditing();
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// Dispatches by source identity. Any other source is only logged, and the message is built
		// only when WARN is enabled.
		[LineNumberTable(new byte[] {
			161, 167, 103, 138, 137, 138, 137, 138, 200, 108, 
			141, 223, 1})]
		public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			System.Object source = @event.getSource();
			if (ReferenceEquals(source, this.getComponent(NAME_TEXT_FIELD)))
			{
				this.stopEditingEInstitutionName();
			}
			else if (ReferenceEquals(source, this.getComponent(SPECIFICATION_TEXT_FIELD)))
			{
				this.stopEditingEInstitutionSpecification();
			}
			else if (ReferenceEquals(source, this.getComponent(SPECIFICATION_BUTTON)))
			{
				this.showEInstitutionSpecificationFileChooser();
			}
			else
			{
				org.apache.log4j.Logger log = org.apache.log4j.Logger.getLogger(this.getClass());
				if (log.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					log.warn("Unexpected event :"+@event);
				}
			}
		}
		
		// Nothing to do here; text is committed on focus loss.
		public virtual void  focusGained(java.awt.@event.FocusEvent @event)
		{
		}
		
		// Only the two text fields register for focus; leaving one commits it as Enter would.
		[LineNumberTable(new byte[] {
			161, 213, 103, 138, 137, 138, 201, 108, 141, 223, 
			1})]
		public virtual void  focusLost(java.awt.@event.FocusEvent @event)
		{
			System.Object source = @event.getSource();
			if (ReferenceEquals(source, this.getComponent(NAME_TEXT_FIELD)))
			{
				this.stopEditingEInstitutionName();
			}
			else if (ReferenceEquals(source, this.getComponent(SPECIFICATION_TEXT_FIELD)))
			{
				this.stopEditingEInstitutionSpecification();
			}
			else
			{
				org.apache.log4j.Logger log = org.apache.log4j.Logger.getLogger(this.getClass());
				if (log.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					log.warn("Unexpected event :"+@event);
				}
			}
		}
		
		// Toggles only the table's visibility; the model and fields are untouched.
		[LineNumberTable(new byte[] { 161, 243, 141, 135 })]
		public virtual void  setServicesTableVisible(bool isVisible)
		{
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			component.setVisible(isVisible);
		}
	}
}
