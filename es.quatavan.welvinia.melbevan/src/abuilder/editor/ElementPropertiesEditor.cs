/*
 * Edits the name of an ElementProperties model in a Swing panel, with a table of its services
 * below. buildComponents adds a label, a name field and the table under index constants, localize
 * sets their texts, and setModel loads the model; the other methods find the widgets by those
 * indices. Pressing Enter in the field, leaving it, or calling stopEditing commits the trimmed
 * name. A commit becomes an undoable edit and a model-change event only when the name really
 * differs.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using System;
	using System.Runtime.Serialization;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using cli = System.Reflection;
	
	[Serializable()]
	[Implements(new string[] {
		"java.awt.event.ActionListener",
		"java.awt.event.FocusListener"
	})]
	public class ElementPropertiesEditor : es.quatavan.welvinia.melbevan.abuilder.editor.AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.awt.@event.FocusListener
	{
		
		// Widget indices, matched to the add order in buildComponents and used with getComponent.
		// The table is index 2 because this panel has no specification row. NAME_LABEL (0) doubles
		// as a plain zero for grid positions and fill.
		protected internal const global::System.Int32 NAME_LABEL = 0;
		
		protected internal const global::System.Int32 NAME_TEXT_FIELD = 1;
		
		protected internal const global::System.Int32 SERVICES_TABLE = 2;
		
		// Set by setModel; null locks the field and makes the commit methods return false.
		protected internal es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties model;
		
		// Deserialization constructor; it only forwards to the base class.
		protected ElementPropertiesEditor(SerializationInfo info, StreamingContext context) : 
				base(info, context)
		{
		}
		
		// Trims the field and turns a blank result into null, so clearing the field removes the
		// name. Returns true only when an edit was applied. Example: name "Gate" and field " Gate
		// " compare equal after trimming, so it returns false; field "" with name "Gate" records a
		// change to null.
		[LineNumberTable(new byte[] {
			160, 197, 139, 141, 108, 141, 162, 108, 208, 141, 
			102, 104, 110, 194, 226, 69})]
		public virtual bool stopEditingElementName()
		{
			if (this.model != null)
			{
				javax.swing.JTextField textField = (javax.swing.JTextField) (global::System.Object) this.getComponent(NAME_TEXT_FIELD);
				string newName = java.lang.String.instancehelper_trim(textField.getText());
				if (java.lang.String.instancehelper_equals("", newName))
				{
					newName = null;
				}
				string name = this.model.getName();
				// Same instance or both null means no change; a null old name then implies a set
				// new name, and equals with null is false, so clearing also counts.
				if (!ReferenceEquals(name, newName))
				{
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
		
		[LineNumberTable(new byte[] { 108, 136 })]
		public ElementPropertiesEditor(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties element) : 
				base(agentBuilder, element)
		{
		}
		
		// One mutated constraints object: row 0 holds the label (fill 0, i.e. NONE) and the name
		// field to the row end. Row 1 holds the table across the full width with both weights 1,
		// so it takes all spare space.
		[LineNumberTable(new byte[] {
			123, 134, 111, 136, 103, 103, 103, 108, 108, 103, 
			141, 102, 103, 103, 110, 108, 103, 103, 137, 188, 110, 
			103, 108, 108, 103, 103, 137})]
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
			// The field commits on Enter (action) and on focus loss.
			rightComponent.addActionListener(this);
			rightComponent.addFocusListener(this);
			constraints.gridx += 1;
			constraints.weightx = 1f;
			constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(rightComponent, constraints, NAME_TEXT_FIELD);
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(new es.quatavan.welvinia.melbevan.abuilder.editor.ServicePropertiesTablePanelModel(this.agentBuilder, this.model));
			constraints.gridy += 1;
			constraints.gridx = NAME_LABEL;
			constraints.weightx = 1f;
			constraints.weighty = 1f;
			constraints.fill = java.awt.GridBagConstraints.BOTH;
			constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			this.add(panel, constraints, SERVICES_TABLE);
		}
		
		// Relies on buildComponents having added the widgets it looks up.
		[LineNumberTable(new byte[] {
			160, 101, 109, 113, 145, 103, 131, 139, 141, 135})]
		protected internal override void  localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			javax.swing.JLabel jLabel = (javax.swing.JLabel) (global::System.Object) this.getComponent(NAME_LABEL);
			jLabel.setText(l10n.getValue("NAME_TEXT"));
			jLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			java.util.Locale locale = l10n.getLocale();
			// A bundle without a locale falls back to the empty-language root locale.
			if (locale == null)
			{
				locale = new java.util.Locale("");
			}
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buttonedTablePanel = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			buttonedTablePanel.setLocale(locale);
		}
		
		// A wrong model type throws at the cast before any widget changes. With null, the field is
		// emptied and made read-only; otherwise it becomes editable and a null name shows as empty
		// text. The table always gets a fresh table model, even for null.
		[LineNumberTable(new byte[] {
			160, 128, 108, 135, 109, 136, 107, 201, 103, 108, 
			131, 205, 231, 69, 141, 215})]
		public override void setModel(System.Object model)
		{
			this.model = (es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties) model;
			base.setModel(model);
			javax.swing.text.JTextComponent component = (javax.swing.JTextField) (global::System.Object) this.getComponent(NAME_TEXT_FIELD);
			if (this.model == null)
			{
				component.setText("");
				component.setEditable(false);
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
			}
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component2 = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			component2.setModel(new es.quatavan.welvinia.melbevan.abuilder.editor.ServicePropertiesTablePanelModel(this.agentBuilder, this.model));
		}
		
		// Commits the name, then the table's own editing. The commit result is ignored, so true
		// only means a model was present.
		[LineNumberTable(new byte[] {
			160, 173, 136, 103, 141, 102, 162})]
		public override bool stopEditing()
		{
			if (this.model != null)
			{
				this.stopEditingElementName();
				es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
				component.stopEditing();
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// Only the name field registers as an action source; anything else is logged when WARN is
		// enabled.
		[LineNumberTable(new byte[] {
			160, 243, 103, 138, 201, 108, 141, 223, 1})]
		public virtual void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			System.Object source = @event.getSource();
			if (ReferenceEquals(source, this.getComponent(NAME_TEXT_FIELD)))
			{
				this.stopEditingElementName();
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
		
		// Leaving the name field commits it as Enter would.
		[LineNumberTable(new byte[] {
			161, 25, 103, 138, 201, 108, 141, 223, 1})]
		public virtual void  focusLost(java.awt.@event.FocusEvent @event)
		{
			System.Object source = @event.getSource();
			if (ReferenceEquals(source, this.getComponent(NAME_TEXT_FIELD)))
			{
				this.stopEditingElementName();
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
		
		// Toggles only the table's visibility.
		[LineNumberTable(new byte[] { 161, 51, 141, 135 })]
		public virtual void  setServicesTableVisible(bool isVisible)
		{
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel component = (es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel) (global::System.Object) this.getComponent(SERVICES_TABLE);
			component.setVisible(isVisible);
		}
	}
}
