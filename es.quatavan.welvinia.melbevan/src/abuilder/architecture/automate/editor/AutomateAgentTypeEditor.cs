/*
 * A Swing panel that edits an AutomateAgentType's name, EInstitution and text description.
 * buildComponents registers each component under an index constant, and the other methods fetch
 * and cast components by those indices. setModel copies model values into the fields; edits are
 * committed on Enter, on focus loss or through stopEditing, each by a stopEditing method that
 * compares the field with the model, applies an undoable edit, records it with addEdit and fires
 * fireModelChanged. The combo box's action listener is detached around programmatic changes so
 * that filling or resetting it does not trigger a commit.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor
{
	[Implements(new string[]
	{
		"java.awt.event.ActionListener",
		"java.awt.event.FocusListener"
	})]
	[Serializable]
	public class AutomateAgentTypeEditor : es.quatavan.welvinia.melbevan.abuilder.editor.AbstractABuilderPanelEditor, java.awt.@event.ActionListener, java.util.EventListener, java.awt.@event.FocusListener
	{
		// Keys under which buildComponents adds each component; readers cast the fetched
		// component, so a key must keep mapping to the same component type.
		public const int NAME_LABEL = 0;

		public const int NAME_TEXT_FIELD = 1;

		protected internal const int EINSTITUTION_LABEL = 2;

		protected internal const int EINSTITUTION_COMBO_BOX = 3;

		public const int DESCRIPTION_SCROLL_PANE = 4;

		// Typed copy of the model set in setModel; while null, the fields are disabled and every
		// stopEditing method returns false.
		protected internal AutomateAgentType model;

		// Rebuilds the combo from each EInstitution of each federation of each platform in the
		// current project, in that nested order.
		[LineNumberTable(new byte[]
		{
			160, 244, 173, 135, 134, 139, 108, 134, 
			103, 145, 103, 139, 111, 105, 135, 101, 
			137, 140, 132, 101, 137, 11, 232, 57, 
			232, 57, 235, 93, 141, 132, 104, 201, 
			103, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void actualizeEInstitutions()
		{
			JComboBox comboBox = (JComboBox)getComponent(EINSTITUTION_COMBO_BOX);
			// Detached first so that removeAllItems and addItem do not fire actionPerformed and
			// commit a half-built selection.
			comboBox.removeActionListener(this);
			comboBox.removeAllItems();
			if (agentBuilder != null)
			{
				ABuilderProject project = agentBuilder.getCurrentProject();
				if (project != null)
				{
					java.util.List platforms = project.getPlatforms();
					if (platforms != null && !platforms.isEmpty())
					{
						int size = platforms.size();
						for (int i = 0; i < size; i++)
						{
							es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties platformProperties = (es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties)platforms.get(i);
							es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties[] federations = platformProperties.getFederations();
							if (federations != null)
							{
								int j = federations.Length;
								for (int k = 0; k < j; k++)
								{
									es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties[] aEInstitution = federations[k].getEInstitutions();
									if (aEInstitution != null)
									{
										int l = aEInstitution.Length;
										for (int m = 0; m < l; m++)
										{
											comboBox.addItem(aEInstitution[m]);
										}
									}
								}
							}
						}
					}
				}
			}
			// With no stored properties, stopEditingEInstitution commits whatever the combo now
			// shows; since Swing selects the first item added to an empty combo, the first listed
			// institution becomes the model's choice, while an empty list leaves null on both
			// sides and commits nothing.
			es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties properties = model.getEInstitutionProperties();
			if (properties != null)
			{
				comboBox.setSelectedItem(properties);
				comboBox.addActionListener(this);
			}
			else
			{
				comboBox.addActionListener(this);
				stopEditingEInstitution();
			}
		}

		// Returns true whenever a model is present, even if nothing changed, and false only
		// without a model or when the chosen institution is rejected.
		[LineNumberTable(new byte[]
		{
			161, 124, 171, 141, 172, 140, 246, 70, 
			237, 69, 102, 208, 102, 103, 103, 103, 
			194, 104, 238, 69, 226, 69, 226, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool stopEditingEInstitution()
		{
			if (model != null)
			{
				JComboBox comboBox = (JComboBox)getComponent(EINSTITUTION_COMBO_BOX);
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties properties = (es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties)comboBox.getSelectedItem();
				es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties properties2 = model.getEInstitutionProperties();
				// Compared by reference, then with equals, so two null values count as unchanged.
				if (properties != properties2 && (properties == null || !properties.equals(properties2)))
				{
					es.quatavan.welvinia.melbevan.abuilder.architecture.automate.undo.ChangeEInstitutionPropertiesUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.architecture.automate.undo.ChangeEInstitutionPropertiesUndoableEdit(model, properties);
					edit.doEdit();
					// A non-null choice that still leaves the model's EInstitution null after the
					// edit is rejected: the edit is undone and the combo is quietly set back to
					// the previous value, and actionPerformed then shows the error dialog.
					if (properties != null && model.getEInstitution() == null)
					{
						edit.undo();
						comboBox.removeActionListener(this);
						comboBox.setSelectedItem(properties2);
						comboBox.addActionListener(this);
						return false;
					}
					addEdit(edit);
					fireModelChanged("eInstitutionProperties", properties2, properties);
				}
				return true;
			}
			return false;
		}

		// Returns true only when the name actually changed.
		[LineNumberTable(new byte[]
		{
			161, 82, 139, 141, 108, 141, 130, 108, 
			208, 141, 102, 104, 110, 194, 226, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool stopEditingName()
		{
			if (model != null)
			{
				JTextField textField = (JTextField)getComponent(NAME_TEXT_FIELD);
				string text = textField.getText().Trim();
				// Blank input becomes null, so clearing the field stores null rather than an empty
				// string; input "  agent  " is compared and stored as "agent".
				if ("".Equals(text))
				{
					text = null;
				}
				string name = model.getName();
				if (text != name && (text == null || !text.Equals(name)))
				{
					es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit edit = new es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit(model, text);
					edit.doEdit();
					addEdit(edit);
					fireModelChanged("name", name, text);
					return true;
				}
				return false;
			}
			return false;
		}

		// Works like stopEditingName on the text area inside the scroll pane, firing the change
		// under the name "description".
		[LineNumberTable(new byte[]
		{
			161, 187, 139, 173, 145, 108, 141, 130, 
			108, 240, 70, 238, 69, 103, 105, 110, 
			194, 226, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool stopEditingDescription()
		{
			if (model != null)
			{
				JScrollPane scrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
				JTextArea textArea = (JTextArea)scrollPane.getViewport().getView();
				string text = textArea.getText().Trim();
				if ("".Equals(text))
				{
					text = null;
				}
				string textDescription = model.getTextDescription();
				if (text != textDescription && (text == null || !text.Equals(textDescription)))
				{
					es.quatavan.welvinia.melbevan.common.model.undo.ChangeTextDescriptionUndoableEdit edit = new es.quatavan.welvinia.melbevan.common.model.undo.ChangeTextDescriptionUndoableEdit(model, text);
					edit.doEdit();
					addEdit(edit);
					fireModelChanged("description", textDescription, text);
					return true;
				}
				return false;
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 69, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AutomateAgentTypeEditor(AgentBuilder agentBuilder, AutomateAgentType agentType)
			: base(agentBuilder, agentType)
		{
		}

		// Lays out three rows: name label and field, EInstitution label and combo, then the
		// description scroll pane spanning the full width.
		[LineNumberTable(new byte[]
		{
			160, 84, 134, 111, 103, 104, 103, 103, 
			108, 108, 103, 141, 102, 103, 103, 110, 
			108, 103, 137, 110, 103, 108, 103, 103, 
			141, 102, 103, 103, 107, 110, 108, 103, 
			103, 233, 70, 102, 103, 104, 110, 103, 
			108, 103, 103, 103, 138
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void buildComponents()
		{
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			// One constraints object is reused and mutated between add calls, so each component
			// inherits every value an earlier step left unchanged, such as these 5-pixel insets.
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			// The label sits next to the last cell of the row.
			gridBagConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			gridBagConstraints.weighty = 0f;
			gridBagConstraints.gridwidth = java.awt.GridBagConstraints.RELATIVE;
			add(new JLabel(), gridBagConstraints, NAME_LABEL);
			JTextField component = new JTextField();
			// The name field commits on Enter and on focus loss, the combo on selection, and the
			// text area only on focus loss.
			component.addActionListener(this);
			component.addFocusListener(this);
			gridBagConstraints.gridx++;
			gridBagConstraints.weightx = 1f;
			// The field fills the rest of the row.
			gridBagConstraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			add(component, gridBagConstraints, NAME_TEXT_FIELD);
			gridBagConstraints.gridy++;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 0f;
			// The label keeps its natural size.
			gridBagConstraints.fill = java.awt.GridBagConstraints.NONE;
			gridBagConstraints.gridwidth = 1;
			add(new JLabel(), gridBagConstraints, EINSTITUTION_LABEL);
			JComboBox component2 = new JComboBox();
			component2.setEditable(false);
			component2.addActionListener(this);
			component2.setRenderer(new es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionListCellRenderer());
			gridBagConstraints.gridx++;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			add(component2, gridBagConstraints, EINSTITUTION_COMBO_BOX);
			JTextArea textArea = new JTextArea();
			textArea.addFocusListener(this);
			JScrollPane component3 = new JScrollPane(textArea);
			gridBagConstraints.gridy++;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weighty = 1f;
			// With weighty 1 the description area takes all leftover space; gridheight
			// REMAINDER puts it on the last row.
			gridBagConstraints.fill = java.awt.GridBagConstraints.BOTH;
			gridBagConstraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			gridBagConstraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			add(component3, gridBagConstraints, DESCRIPTION_SCROLL_PANE);
		}

		// Sets label texts and tooltips from the bundle; the description has no label and takes
		// its caption from a titled etched border.
		[LineNumberTable(new byte[]
		{
			160, 145, 109, 113, 145, 141, 177, 209, 
			173, 251, 70, 209
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			JLabel nameLabel = (JLabel)getComponent(NAME_LABEL);
			nameLabel.setText(l10n.getValue("NAME_TEXT"));
			nameLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));
			JLabel eInstitutionLabel = (JLabel)getComponent(EINSTITUTION_LABEL);
			eInstitutionLabel.setText(l10n.getValue("EINSTITUTION_TEXT"));
			eInstitutionLabel.setToolTipText(l10n.getValue("EINSTITUTION_TOOL_TIP_TEXT"));
			JScrollPane scrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
			scrollPane.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder(), l10n.getValue("DESCRIPTION_TEXT")));
			scrollPane.setToolTipText(l10n.getValue("DESCRIPTION_TOOL_TIP_TEXT"));
		}

		[LineNumberTable(new byte[]
		{
			160, 185, 108, 135, 109, 173, 145, 139, 
			103, 108, 131, 201, 171, 134, 103, 109, 
			132, 202, 171, 130, 107, 135, 142, 104, 
			103, 104, 136, 107, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setModel(object model)
		{
			// The cast throws for a non-null model of another type; the typed field is set before
			// base.setModel runs.
			this.model = (AutomateAgentType)model;
			base.setModel(model);
			JTextField nameField = (JTextField)getComponent(NAME_TEXT_FIELD);
			JScrollPane scrollPane = (JScrollPane)getComponent(DESCRIPTION_SCROLL_PANE);
			JTextArea descriptionArea = (JTextArea)scrollPane.getViewport().getView();
			if (this.model != null)
			{
				nameField.setEditable(true);
				string name = this.model.getName();
				if (name != null)
				{
					nameField.setText(name);
				}
				else
				{
					nameField.setText("");
				}
				// May itself commit a default institution when the model has none.
				actualizeEInstitutions();
				descriptionArea.setEditable(true);
				string textDescription = this.model.getTextDescription();
				if (textDescription != null)
				{
					descriptionArea.setText(textDescription);
				}
				else
				{
					descriptionArea.setText("");
				}
			}
			else
			{
				// A null model clears and locks every field; the combo is emptied with its
				// listener detached so clearing does not commit anything.
				nameField.setText("");
				nameField.setEditable(false);
				JComboBox component = (JComboBox)getComponent(EINSTITUTION_COMBO_BOX);
				component.removeActionListener(this);
				component.removeAllItems();
				component.setSelectedItem(null);
				component.addActionListener(this);
				descriptionArea.setText("");
				descriptionArea.setEditable(false);
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 61, 136, 103, 103, 103, 162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool stopEditing()
		{
			// Commits name, EInstitution and description in that order; their results are ignored,
			// so a rejected institution still yields true.
			if (model != null)
			{
				stopEditingName();
				stopEditingEInstitution();
				stopEditingDescription();
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			161, 240, 103, 138, 137, 138, 136, 103, 
			255, 3, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			object source = @event.getSource();
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				// Enter in the name field commits the name.
				stopEditingName();
			}
			else if (source == getComponent(EINSTITUTION_COMBO_BOX))
			{
				// A rejected institution reports the error in a dialog.
				if (!stopEditingEInstitution())
				{
					es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization = getLocalization();
					JOptionPane.showMessageDialog((java.awt.Component)source, localization.getValue("BAD_EINSTITUTION_SPECIFICATION_MESSAGE"), localization.getValue("BAD_EINSTITUTION_SPECIFICATION_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
		}

		public virtual void focusGained(java.awt.@event.FocusEvent @event)
		{
		}

		[LineNumberTable(new byte[]
		{
			162, 27, 103, 138, 201, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void focusLost(java.awt.@event.FocusEvent @event)
		{
			// Only the name field and the description area register this listener, so any source
			// other than the name field is the description area.
			object source = @event.getSource();
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				stopEditingName();
				return;
			}
			stopEditingDescription();
		}

		[LineNumberTable(670)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual JTextField getNameTextField()
		{
			return (JTextField)getComponent(NAME_TEXT_FIELD);
		}

		// Serialization constructor that passes its arguments to the base class.
		[HideFromJava]
		protected AutomateAgentTypeEditor(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
