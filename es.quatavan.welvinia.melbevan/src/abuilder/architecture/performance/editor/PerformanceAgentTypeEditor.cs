/*
 * Provides a Swing panel for editing a performance agent type's name, electronic institution and
 * text description. The panel builds five child components in a fixed order and later reaches them
 * by index. Edits are committed when Enter is pressed in the name field, when the combo box
 * selection changes, when a text component loses focus, or when stopEditing is called. Each commit
 * that changes the model runs an undoable edit, registers it with addEdit and fires a
 * model-changed event. The institution combo box is refilled from the current project's platforms
 * whenever a model is set.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.editor
{


	using EInstitutionProperties = es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties;
	using FederationProperties = es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties;
	using PlatformProperties = es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties;
	using ABuilderProject = es.quatavan.welvinia.melbevan.abuilder.ABuilderProject;
	using AbstractABuilderPanelEditor = es.quatavan.welvinia.melbevan.abuilder.editor.AbstractABuilderPanelEditor;
	using ChangeNameUndoableEdit = es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit;
	using ChangeTextDescriptionUndoableEdit = es.quatavan.welvinia.melbevan.common.model.undo.ChangeTextDescriptionUndoableEdit;
	using PerformanceAgentType = es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType;
	using ChangeEInstitutionPropertiesUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.architecture.performance.undo.ChangeEInstitutionPropertiesUndoableEdit;
	using EInstitutionListCellRenderer = es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionListCellRenderer;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using Component = java.awt.Component;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using Insets = java.awt.Insets;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;
	using FocusEvent = java.awt.@event.FocusEvent;
	using FocusListener = java.awt.@event.FocusListener;
	using List = java.util.List;
	using BorderFactory = javax.swing.BorderFactory;
	using JComboBox = javax.swing.JComboBox;
	using JLabel = javax.swing.JLabel;
	using JOptionPane = javax.swing.JOptionPane;
	using JScrollPane = javax.swing.JScrollPane;
	using JTextArea = javax.swing.JTextArea;
	using JTextField = javax.swing.JTextField;


	/// <summary>
	/// This class implements the editor of a performance agent type. It allows editing 
	/// the name, the electronic institution and the description of the agent type.
	/// </summary>
	public class PerformanceAgentTypeEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{

		/// <summary>
		/// These values are the child positions passed to add and getComponent, so buildComponents
		/// must add the components in exactly this order for the casts elsewhere to hold.
		/// </summary>
		public const int NAME_LABEL = 0;
		public const int NAME_TEXT_FIELD = 1;
		protected internal const int EINSTITUTION_LABEL = 2;
		protected internal const int EINSTITUTION_COMBO_BOX = 3;
		public const int DESCRIPTION_SCROLL_PANE = 4;

		protected internal PerformanceAgentType model;

		private void actualizeSpecifications()
		{
			// The action listener is detached while the list is rebuilt so that clearing and
			// refilling the box does not run actionPerformed and commit a half-built selection.
			JComboBox eInstitutionsComboBox = (JComboBox) getComponent(EINSTITUTION_COMBO_BOX);
			eInstitutionsComboBox.removeActionListener(this);
			eInstitutionsComboBox.removeAllItems();
			if (agentBuilder != null)
			{
				ABuilderProject currentProject = agentBuilder.getCurrentProject();
				if (currentProject != null)
				{
					List platforms = currentProject.getPlatforms();
					if (platforms != null && !platforms.isEmpty())
					{
						// Every institution of every federation of every platform is added to one
						// flat list; a null federation or institution array is skipped.
						int sizeP = platforms.size();
						for (int i = 0; i < sizeP; i++)
						{
							PlatformProperties platformProperties = (PlatformProperties) platforms.@get(i);
							FederationProperties[] federationProperties = platformProperties.getFederations();
							if (federationProperties != null)
							{
								int sizeF = federationProperties.Length;
								for (int j = 0; j < sizeF; j++)
								{
									EInstitutionProperties[] eInstitutionProperties = federationProperties[j].getEInstitutions();
									if (eInstitutionProperties != null)
									{
										int sizeEI = eInstitutionProperties.Length;
										for (int k = 0; k < sizeEI; k++)
										{
											eInstitutionsComboBox.addItem(eInstitutionProperties[k]);
										}
									}
								}
							}
						}
					}
				}
			}
			// model is dereferenced without a check, so this relies on setModel calling it only
			// for a non-null model.
			EInstitutionProperties selectedProperties = model.getEInstitutionProperties();
			if (selectedProperties != null)
			{
				eInstitutionsComboBox.setSelectedItem(selectedProperties);
				eInstitutionsComboBox.addActionListener(this);
			}
			else
			{
				eInstitutionsComboBox.addActionListener(this);
				// With no institution on the model, whatever the box now selects is committed at
				// once. In standard Swing behaviour, adding items to an empty combo box selects
				// the first one, so that institution becomes the model's choice. An empty box
				// selects null, which matches the null original and records nothing. A rejection
				// here returns false, but no dialog is shown.
				stopEditingEInstitution();
			}
		}

		/// <summary>
		/// Returns false when there is no model or the selected institution is rejected, and true
		/// otherwise, including when nothing changed.
		/// </summary>
		public virtual bool stopEditingEInstitution()
		{
			if (model != null)
			{
				JComboBox eInstitutionJComboBox = (JComboBox) getComponent(EINSTITUTION_COMBO_BOX);
				EInstitutionProperties eInstitutionProperties = (EInstitutionProperties) eInstitutionJComboBox.getSelectedItem();
				EInstitutionProperties original = model.getEInstitutionProperties();
				
				// Si han cambiado las especificaciones personalizamos una 
				// acción undoable 
				if (eInstitutionProperties != original)
				{
					// The identity test catches the common unchanged case cheaply; equals then
					// treats distinct but equal property objects as unchanged, while a null
					// selection always counts as a change.
					if (eInstitutionProperties == null || !(eInstitutionProperties.equals(original)))
					{
						ChangeEInstitutionPropertiesUndoableEdit edit = new ChangeEInstitutionPropertiesUndoableEdit(model, eInstitutionProperties);
						edit.doEdit();
						// The edit is applied first and then checked. If a non-null choice leaves
						// the model without a resolved institution, the edit is undone and the old
						// selection is restored with the listener detached, so no second commit is
						// triggered.
						if (eInstitutionProperties != null && model.getEInstitution() == null)
						{
							edit.undo();
							eInstitutionJComboBox.removeActionListener(this);
							eInstitutionJComboBox.setSelectedItem(original);
							eInstitutionJComboBox.addActionListener(this);
							return false;
						}
						else
						{
							addEdit(edit);
							fireModelChanged("eInstitutionProperties", original, eInstitutionProperties);
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true only when a new undoable name edit was recorded.
		/// </summary>
		public virtual bool stopEditingName()
		{
			if (model != null)
			{
				JTextField nameTextField = (JTextField) getComponent(NAME_TEXT_FIELD);
				string name = nameTextField.getText().Trim();
				// A blank or whitespace-only entry is stored as null, so clearing the field and
				// never naming the agent compare as the same. For example, "  Buyer " becomes
				// "Buyer" and records nothing if the model is already named "Buyer".
				if ("".Equals(name))
				{
					name = null;
				}
				string original = model.getName();
				// Si han cambiado el nombre específico editado entonces lo personalizamos 
				// en una acción undoable. 
				if (name != original)
				{
					if (name == null || !name.Equals(original))
					{
						ChangeNameUndoableEdit edit = new ChangeNameUndoableEdit(model, name);
						edit.doEdit();
						addEdit(edit);
						fireModelChanged("name", original, name);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Follows the same trim, empty-to-null and change-detection rules as stopEditingName,
		/// applied to the text area inside the scroll pane.
		/// </summary>
		public virtual bool stopEditingDescription()
		{
			if (model != null)
			{
				JScrollPane descCmpScrollPane = (JScrollPane) getComponent(DESCRIPTION_SCROLL_PANE);
				JTextArea descriptionTextArea = (JTextArea) descCmpScrollPane.getViewport().getView();
				string description = descriptionTextArea.getText().Trim();
				if ("".Equals(description))
				{
					description = null;
				}
				string original = model.getTextDescription();
				// Si han cambiado la descripción específica editada entonces la 
				// personalizamos en una acción undoable
				if (description != original)
				{
					if (description == null || !description.Equals(original))
					{
						ChangeTextDescriptionUndoableEdit edit = new ChangeTextDescriptionUndoableEdit(model, description);
						edit.doEdit();
						addEdit(edit);
						fireModelChanged("description", original, description);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Constructor of this performance agent type editor. It receives two arguments:
		/// the first one is the agent builder that contains this agent type editor, and the second
		/// one is the agent type that it is edited by this agent type editor.
		/// </summary>
		public PerformanceAgentTypeEditor(AgentBuilder agentBuilder, PerformanceAgentType agentType) : base(agentBuilder, agentType)
		{

		}

		/// <summary>
		/// This method build the component of this agent type editor.
		/// </summary>
		protected internal override void buildComponents()
		{
			// Lays out three rows: name label and field, institution label and combo box, and a
			// description area that takes all remaining space through weighty 1 and REMAINDER in
			// both directions.
			Insets insets = new Insets(5, 5, 5, 5);
			GridBagConstraints gbc = new GridBagConstraints();
			gbc.insets = insets;
			gbc.fill = GridBagConstraints.HORIZONTAL;
			gbc.anchor = GridBagConstraints.WEST;

			//Positioning the cursor to the first row
			gbc.gridy = 0;
			gbc.gridx = 0;
			gbc.weightx = 0;
			gbc.weighty = 0;

			//The name label
			gbc.gridwidth = GridBagConstraints.RELATIVE;
			JLabel nameLabel = new JLabel();
			add(nameLabel, gbc, NAME_LABEL);

			//The name text field
			JTextField nameTextField = new JTextField();
			// The name field commits on Enter through the action listener and on focus loss
			// through the focus listener.
			nameTextField.addActionListener(this);
			nameTextField.addFocusListener(this);
			gbc.gridx++;
			gbc.weightx = 1;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			add(nameTextField, gbc, NAME_TEXT_FIELD);

			//Positioning the cursor to the second row
			gbc.gridy++;
			gbc.gridx = 0;
			gbc.weightx = 0;
			gbc.fill = GridBagConstraints.NONE;
			gbc.gridwidth = 1;

			//The einstitution label
			JLabel eInstitutionLabel = new JLabel();
			add(eInstitutionLabel, gbc, EINSTITUTION_LABEL);

			//The einstitutions combo box
			JComboBox eInstitutionComboBox = new JComboBox();
			eInstitutionComboBox.setEditable(false);
			eInstitutionComboBox.addActionListener(this);
			eInstitutionComboBox.setRenderer(new EInstitutionListCellRenderer());
			gbc.gridx++;
			gbc.weightx = 1;
			gbc.fill = GridBagConstraints.HORIZONTAL;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			add(eInstitutionComboBox, gbc, EINSTITUTION_COMBO_BOX);

			//The description text area is placed on a JScroll pane 
			JTextArea description = new JTextArea();
			// The text area has only a focus listener, so its description is committed on focus
			// loss or through stopEditing.
			description.addFocusListener(this);
			JScrollPane descriptionScrollPane = new JScrollPane(description);

			//Positioning the cursor to the third row
			gbc.gridy++;
			gbc.gridx = 0;
			gbc.weighty = 1;
			gbc.fill = GridBagConstraints.BOTH;
			gbc.gridwidth = GridBagConstraints.REMAINDER;
			gbc.gridheight = GridBagConstraints.REMAINDER;
			add(descriptionScrollPane, gbc, DESCRIPTION_SCROLL_PANE);
		}

		/// <summary>
		/// The name and institution labels receive text and tooltips; the description has no label
		/// and is titled by the scroll pane's etched border.
		/// </summary>
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JLabel nameLabel = (JLabel) getComponent(NAME_LABEL);
			nameLabel.setText(l10n.getValue("NAME_TEXT"));
			nameLabel.setToolTipText(l10n.getValue("NAME_TOOL_TIP_TEXT"));

			JLabel eInstitutionsLabel = (JLabel) getComponent(EINSTITUTION_LABEL);
			eInstitutionsLabel.setText(l10n.getValue("EINSTITUTION_TEXT"));
			eInstitutionsLabel.setToolTipText(l10n.getValue("EINSTITUTION_TOOL_TIP_TEXT"));

			JScrollPane descScrollPane = (JScrollPane) getComponent(DESCRIPTION_SCROLL_PANE);
			descScrollPane.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder(), l10n.getValue("DESCRIPTION_TEXT")));
			descScrollPane.setToolTipText(l10n.getValue("DESCRIPTION_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// This is a concrete implementation of the method declared in super classes. 
		/// Look in superclasses for more documentation.
		/// </summary>
		/// <param name="model"> the performance agent type to be edited. </param>
		public override void setModel(object model)
		{
			// The typed reference is assigned before the base class receives the model, and the
			// remaining code reads from it.
			this.model = (PerformanceAgentType) model;
			base.setModel(model);
			JTextField nameTextField = (JTextField) getComponent(NAME_TEXT_FIELD);
			JScrollPane descScrollPane = (JScrollPane) getComponent(DESCRIPTION_SCROLL_PANE);
			JTextArea descriptionTextArea = (JTextArea) descScrollPane.getViewport().getView();

			if (this.model != null)
			{
				nameTextField.setEditable(true);
				string name = this.model.getName();
				if (name != null)
				{
					nameTextField.setText(name);
				}
				else
				{
					nameTextField.setText("");
				}
				// Refills and selects the institution after the name is shown; this may commit a
				// default institution if the model has none.
				actualizeSpecifications();
				
				descriptionTextArea.setEditable(true);
				string description = this.model.getTextDescription();
				if (description != null)
				{
					descriptionTextArea.setText(description);
				}
				else
				{
					descriptionTextArea.setText("");
				}
			}
			else
			{
				// A null model empties and locks every field. The combo box is cleared with its
				// listener detached so that no commit runs against the missing model.
				nameTextField.setText("");
				nameTextField.setEditable(false);
				JComboBox eInstitutionsComboBox = (JComboBox) getComponent(EINSTITUTION_COMBO_BOX);
				eInstitutionsComboBox.removeActionListener(this);
				eInstitutionsComboBox.removeAllItems();
				eInstitutionsComboBox.setSelectedItem(null);
				eInstitutionsComboBox.addActionListener(this);
				descriptionTextArea.setText("");
				descriptionTextArea.setEditable(false);
			}
		}

		/// <summary>
		/// Commits the name, institution and description in that order. It ignores each step's
		/// result and returns true whenever a model exists.
		/// </summary>
		public override bool stopEditing()
		{
			if (model != null)
			{
				stopEditingName();
				stopEditingEInstitution();
				stopEditingDescription();
				return true;
			}
			return false;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			// Source is compared by identity with the stored children; an action from the combo
			// box that is rejected brings up a localized error dialog.
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				stopEditingName();
			}
			else if (source == getComponent(EINSTITUTION_COMBO_BOX))
			{
				if (!stopEditingEInstitution())
				{
					DoubleResourceBundle l10n = getLocalization();
					JOptionPane.showMessageDialog((Component) source, l10n.getValue("BAD_EINSTITUTION_SPECIFICATION_MESSAGE"), l10n.getValue("BAD_EINSTITUTION_SPECIFICATION_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		/// <summary>
		/// Any source other than the name field is taken to be the description area, since only
		/// these two components register this listener.
		/// </summary>
		public virtual void focusLost(FocusEvent @event)
		{
			Component source = @event.getComponent();
			if (source == getComponent(NAME_TEXT_FIELD))
			{
				stopEditingName();
			}
			else
			{
				stopEditingDescription();
			}
		}

		/// <summary>
		/// This method returns the name text field of this agent type editor.
		/// </summary>
		/// <returns> name text field </returns>
		/// <seealso cref= javax.swing.JTextField  </seealso>
		public virtual JTextField getNameTextField()
		{
			// Exposes the same field that is registered at NAME_TEXT_FIELD, so callers can reach
			// it without knowing the index.
			return (JTextField) getComponent(NAME_TEXT_FIELD);
		}
	}

}
