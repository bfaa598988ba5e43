/*
 * Edits a scene generator. One combo box picks the scene name from the scene types of the
 * generator's institution, another picks an agent role gathered from that scene's actions, and a
 * table edits the generator's properties against the scene's ontology. Combo selections reach
 * actionPerformed, which commits them at once through undoable edits that also fire a model
 * change. Refreshing the combos detaches the listeners first, so filling them in code records no
 * edit. The constructors leave the components null, so buildComponents must create them before
 * setLayout, updateProperties, updateData or the listener methods touch them.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    using System;
    using ChangeSceneNameUndoableEdit       = es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeSceneNameUndoableEdit;
    using ChangeSceneAgentRoleUndoableEdit  = es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeSceneAgentRoleUndoableEdit;
    using UserPreferences                   = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences;
    using DoubleResourceBundle              = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle; 

    using ButtonedTablePanel                = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel;
    using PropertyableEditorPanelModel      = es.quatavan.welvinia.melbevan.islander.views.PropertyableEditorPanelModel;
    using EditorsFactory                    = es.quatavan.welvinia.melbevan.islander.views.EditorsFactory;
    using MELBEVANModelFactoriesImpl            = es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl;
    using JComboBox                         = javax.swing.JComboBox;
    using JLabel                            = javax.swing.JLabel;
    using TitledBorder                      = javax.swing.border.TitledBorder;
    using GridBagConstraints                = java.awt.GridBagConstraints;
    using Insets                            = java.awt.Insets;
    using ActionListener                    = java.awt.@event.ActionListener;
    using ActionEvent                       = java.awt.@event.ActionEvent;

	[System.Serializable]
	public class SceneGeneratorPane:ClassGeneratorPane
	{
		/// <summary>
		/// The element being edited, also set by setEditElement; while it is null, stopEditing
		/// returns false and the two commit methods do nothing.
		/// </summary>
		protected internal SceneGenerator generator;
		
		protected internal JLabel sceneNamesLabel;
		protected internal JComboBox sceneNames;
		protected internal JLabel agentRolesLabel;
		protected internal JComboBox agentRoles;
		protected internal ButtonedTablePanel propertiesTable;
		
		public SceneGeneratorPane(UserPreferences userPreferences):base(userPreferences)
		{
            paneProperties.setGrandParent(new DoubleResourceBundle(typeof(ClassGeneratorPane)));
			generator = null;
			sceneNamesLabel = null;
			sceneNames      = null;
			agentRolesLabel = null;
			agentRoles      = null;
		}
		
		/// <summary>
		/// Commits the base fields, then the name, then the role, then the table. The name goes
		/// before the role because a name change rebuilds the role list and selects its first
		/// entry, which the role step then stores.
		/// </summary>
		public override bool stopEditing()
		{
			if (generator != null)
			{
				base.stopEditing();
				stopEditingSceneName();
				stopEditingAgentRole();
				propertiesTable.stopEditing();
				return true;
			}
			return false;
		}
		
		public virtual SceneGenerator getGenerator()
		{
			return generator;
		}
		
		/// <summary>
		/// The ontology is looked up only when the pane's generator field is set, while the scene
		/// type is read from the argument. With no scene type or dialogical framework, the model
		/// gets a null ontology. The table is built once with its titled border and later only
		/// receives the new model, so the component that setLayout added stays in place.
		/// </summary>
		protected internal virtual void  updatePropertiesTable(SceneGenerator generator)
		{
			es.quatavan.welvinia.melbevan.common.model.Ontology ontology = null;
			es.quatavan.welvinia.melbevan.common.model.SceneType sceneType;
			
			if (this.generator != null)
			{
				sceneType = generator.getSceneType();
				if (sceneType != null && sceneType.getDialogicalFramework() != null)
				{
					ontology = sceneType.getDialogicalFramework().getOntology();
				}
			}
			PropertyableEditorPanelModel propertiesModel = 
                new PropertyableEditorPanelModel(new EditorsFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()) 
                , generator
                , ontology);
			propertiesModel.setUndoManager(undoManager);
			if (propertiesTable == null)
			{
				propertiesTable = new ButtonedTablePanel(propertiesModel);
				propertiesTable.setBorder(new TitledBorder(paneProperties.getValue("SCENE_PROPERTIES")));
			}
			else
			{
				propertiesTable.setModel(propertiesModel);
			}
		}
		
		/// <summary>
		/// Removes both the shared changeListener and the pane itself from each combo, and assumes
		/// buildComponents has already created the combos.
		/// </summary>
		protected internal override void  removeChangeListeners()
		{
			base.removeChangeListeners();
			if (changeListener != null)
			{
				sceneNames.removeActionListener(changeListener);
				agentRoles.removeActionListener(changeListener);
			}
			sceneNames.removeActionListener(this);
			agentRoles.removeActionListener(this);
		}
		
		/// <summary>
		/// Swing keeps duplicate listeners, so callers pair each call with a removal first;
		/// otherwise each selection would be committed twice.
		/// </summary>
		protected internal override void  addChangeListeners()
		{
			base.addChangeListeners();
			if (changeListener != null)
			{
                sceneNames.addActionListener(changeListener);
                agentRoles.addActionListener(changeListener);
            }
            sceneNames.addActionListener(this);
            agentRoles.addActionListener(this);
		}
		
		/// <summary>
		/// Lists scene type names sorted by the types' natural order, sorts the returned list in
		/// place, and selects the first name. An empty list clears the selection, and a missing
		/// generator or institution leaves the combo empty.
		/// </summary>
		protected internal virtual void  updateSceneNames()
		{
			removeChangeListeners();
			sceneNames.removeAllItems();
			java.util.List sceneTypeList = null;
			if (generator != null)
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution = generator.getEInstitution();
				
				if (eInstitution != null)
				{
					sceneTypeList = eInstitution.getSceneTypes();
				}
			}
			if (sceneTypeList != null)
			{
				java.util.Collections.sort(sceneTypeList);
                int sceneTypeListSize = sceneTypeList.size();
				for (int i = 0; i < sceneTypeListSize; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.SceneType sceneType = (es.quatavan.welvinia.melbevan.common.model.SceneType) sceneTypeList.get(i);
					sceneNames.addItem(sceneType.getName());
				}
				if (sceneTypeListSize > 0)
				{
					sceneNames.setSelectedIndex(0);
                }
                else
                {
                    sceneNames.setSelectedItem(null);
                }
            }
			addChangeListeners();
		}
		
		/// <summary>
		/// Fills the role combo from the scene currently selected in sceneNames. Every IO action of
		/// every state with action type 1 contributes its agent variable's role name. The TreeSet
		/// drops duplicates and sorts, so roles seller, buyer, seller give buyer, seller, with
		/// buyer selected.
		/// </summary>
		protected internal virtual void  updateAgentRoles()
		{
			removeChangeListeners();
			agentRoles.removeAllItems();
            String sceneName = (String) sceneNames.getSelectedItem();
			es.quatavan.welvinia.melbevan.common.model.SceneType sceneType = null;
			
			if (generator != null)
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution = generator.getEInstitution();
				
				if (eInstitution != null)
				{
					sceneType = eInstitution.getSceneType(sceneName);
				}
			}
			if (sceneType != null)
			{
                java.util.TreeSet agentRolesTree = new java.util.TreeSet();
				java.util.List stateList = sceneType.getStates();
			    int stateListSize = stateList.size();

				for (int i = 0; i < stateListSize; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.SceneState state = (es.quatavan.welvinia.melbevan.common.model.SceneState) stateList.get(i);
					java.util.List ioActionList = state.getIOActions();
                    var ioActionListSize = ioActionList.size();

					for (int j = 0; j < ioActionListSize; j++)
					{
						es.quatavan.welvinia.melbevan.common.model.SceneIOAction ioAction = (es.quatavan.welvinia.melbevan.common.model.SceneIOAction) ioActionList.get(j);

						if (ioAction.getActionType() == 1)
						{
							es.quatavan.welvinia.melbevan.common.model.AgentVariable agentVariable = ioAction.getAgentVariable();
							
							if (agentVariable != null && agentVariable.getRole() != null)
							{
								agentRolesTree.add(agentVariable.getRole().getName());
							}
						}
					}
				}
                java.util.Iterator it = agentRolesTree.iterator();
                while (it.hasNext())
                {
                    agentRoles.addItem(it.next());
                }
				if (agentRolesTree.size() > 0)
				{
                    agentRoles.setSelectedIndex(0);
                }
                else
                {
                    agentRoles.setSelectedItem(null);
                }
            }
			addChangeListeners();
		}
		
		/// <summary>
		/// Empty text counts as null. The reference check skips an unchanged null or the identical
		/// string, and the second test skips an equal string held in another instance, so an edit
		/// is recorded only when the value really differs. The role list is then rebuilt for the
		/// new scene.
		/// </summary>
		public virtual void  stopEditingSceneName()
		{
			if (generator != null)
			{
                String name = (String) sceneNames.getSelectedItem();
				if (("".Equals(name)))
				{
					name = null;
				}
				String oldName = generator.getName();
				
				if (name != (object) oldName)
				{
					if (name == null || !(name == oldName))
					{
						ChangeSceneNameUndoableEdit undoableEdit = new ChangeSceneNameUndoableEdit(generator, name);
						undoableEdit.doEdit();
						addEdit(undoableEdit);
						fireModelChanged("name" , oldName , name );
						updateAgentRoles();
					}
				}
			}
		}
		
		/// <summary>
		/// Same rule as the scene name, with value comparison through Equals; unlike the name, it
		/// triggers no further refresh.
		/// </summary>
		public virtual void  stopEditingAgentRole()
		{
			if (generator != null)
			{
				String role = (String) agentRoles.getSelectedItem();
				if (("".Equals(role)))
				{
					role = null;
				}
				String oldRole = generator.getRole();
				
				if (role != (object)oldRole)
				{
					if (role == null || !(role.Equals(oldRole)))
					{
                        ChangeSceneAgentRoleUndoableEdit undoableEdit = new ChangeSceneAgentRoleUndoableEdit(generator, role);
						undoableEdit.doEdit();
						addEdit(undoableEdit);
						fireModelChanged("role" , oldRole , role );
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the other constructor, this one binds the generator at once; the components are
		/// still created later by buildComponents.
		/// </summary>
		public SceneGeneratorPane(SceneGenerator generator, UserPreferences userPreferences):base(generator, userPreferences)
		{
            paneProperties.setGrandParent(new DoubleResourceBundle(typeof(ClassGeneratorPane)));
			this.generator = generator;
			sceneNamesLabel = null;
			sceneNames      = null;
			agentRolesLabel = null;
			agentRoles      = null;
			propertiesTable = null;
		}
		
		/// <summary>
		/// The cast throws for any element that is not a SceneGenerator, after the base call has
		/// already run.
		/// </summary>
		protected internal override void  setEditElement(Object @object)
		{
			base.setEditElement(@object);
			generator = (SceneGenerator) @object;
		}
		
		/// <summary>
		/// The labels start empty and get their text in updateProperties; the table is built here
		/// so that setLayout can place it.
		/// </summary>
		protected internal override void  buildComponents()
		{
			base.buildComponents();
			sceneNamesLabel = new JLabel("");
			sceneNames = new JComboBox();
			agentRolesLabel = new JLabel("");
			agentRoles = new JComboBox();
			updatePropertiesTable(generator);
		}
		
		/// <summary>
		/// Rows 2 and 3 hold label and combo pairs in columns 0 and 1. Row 4 holds the table across
		/// all remaining columns, with weights of 1.0 so it takes all extra space and fills it both
		/// ways.
		/// </summary>
		protected internal override void  setLayout()
		{
			base.setLayout();

            GridBagConstraints gc;
            gc = new GridBagConstraints();
            gc.gridx = 0;
            gc.gridy = 2;
            gc.anchor = GridBagConstraints.WEST;
            gc.insets = new Insets(5, 5, 5, 5);
            add(sceneNamesLabel, gc);

            gc = new GridBagConstraints();
            gc.gridx = 1;
            gc.gridy = 2;
            gc.anchor = GridBagConstraints.WEST;
            gc.fill = GridBagConstraints.VERTICAL;
            gc.insets = new Insets(5, 5, 5, 5);
            add(sceneNames, gc);

            gc = new GridBagConstraints();
            gc.gridx = 0;
            gc.gridy = 3;
            gc.anchor = GridBagConstraints.WEST;
            gc.insets = new Insets(5, 5, 5, 5);
            add(agentRolesLabel, gc);

            gc = new GridBagConstraints();
            gc.gridx = 1;
            gc.gridy = 3;
            gc.anchor = GridBagConstraints.WEST;
            gc.fill = GridBagConstraints.VERTICAL;
            gc.insets = new Insets(5, 5, 5, 5);
            add(agentRoles, gc);

            gc = new GridBagConstraints();
            gc.gridx = 0;
            gc.gridy = 4;
            gc.weightx = 1.0;
            gc.weighty = 1.0;
            gc.fill = GridBagConstraints.BOTH;
            gc.gridwidth = GridBagConstraints.REMAINDER;
            gc.gridheight = GridBagConstraints.RELATIVE;
            gc.insets = new Insets(5, 5, 5, 5);
            add(propertiesTable, gc);
		}
		
		/// <summary>
		/// Text and tooltips come from pane resource keys; the help text goes on both the label and
		/// its combo.
		/// </summary>
		protected internal override void  updateProperties()
		{
			base.updateProperties();
            sceneNamesLabel.setText(paneProperties.getValue("SCENE_NAME"));
            sceneNamesLabel.setToolTipText(paneProperties.getValue("SCENE_NAME_HELP"));
            sceneNames.setToolTipText(paneProperties.getValue("SCENE_NAME_HELP"));
            agentRolesLabel.setText(paneProperties.getValue("AGENT_ROLE"));
            agentRolesLabel.setToolTipText(paneProperties.getValue("AGENT_ROLE_HELP"));
            agentRoles.setToolTipText(paneProperties.getValue("AGENT_ROLE_HELP"));
		}
		
		/// <summary>
		/// Fills the scene list and selects the stored name, then fills that scene's roles and selects
		/// the stored role. Listeners are detached meanwhile, so loading the data creates no undo edits.
		/// </summary>
		protected internal override void  updateData()
		{
			base.updateData();
			updateSceneNames();
			removeChangeListeners();
            // The scene must be selected before updateAgentRoles runs, because that method takes
            // its roles from the current selection.
            sceneNames.setSelectedItem(generator.getName());
			addChangeListeners();
			updateAgentRoles();
			removeChangeListeners();
            agentRoles.setSelectedItem(generator.getRole());
			addChangeListeners();
			updatePropertiesTable(generator);
		}
		
		/// <summary>
		/// Combo events commit at once, so picking a scene records its edit and refreshes the roles
		/// straight away; events from other sources go to the base pane.
		/// </summary>
		public override void  actionPerformed(ActionEvent evt)
		{
			System.Object source = evt.getSource();
			if (source == sceneNames)
			{
				stopEditingSceneName();
			}
			else if (source == agentRoles)
			{
				stopEditingAgentRole();
			}
			else
			{
				base.actionPerformed(evt);
			}
		}
	}
}
