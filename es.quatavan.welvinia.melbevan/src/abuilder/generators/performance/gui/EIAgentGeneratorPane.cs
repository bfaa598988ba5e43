/*
 * A form for an agent generator that adds an initial-role combo, a main-task combo, a monitor
 * checkbox and a property table to the class generator form inherited from the base pane.
 * updateData fills the combos from the project's task list and from the roles on the arcs leaving
 * the main performative structure's initial node, then shows the generator's current values. When
 * a widget fires an action event, actionPerformed calls the matching stopEditing method. That
 * method compares the widget with the generator and, if they differ, applies an undoable edit,
 * registers it and fires a model change. Listeners are detached around every refill so that
 * programmatic selection changes record no edits.
 */
using System;

using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.views;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable()]
	public class EIAgentGeneratorPane : ClassGeneratorPane
	{
		/// <summary>
		/// Stays null when the pane is built from preferences alone, until setEditElement supplies
		/// one; the stopEditing methods do nothing while it is null.
		/// </summary>
		protected internal EIAgentGenerator generator;
		
		protected internal javax.swing.JLabel mainTasksLabel;
		protected internal javax.swing.JComboBox mainTasks;
		protected internal javax.swing.JLabel agentRolesLabel;
		protected internal javax.swing.JComboBox agentRoles;
		protected internal javax.swing.JCheckBox monitor;
		/// <summary>
		/// Created on the first updatePropertiesTable call and reused afterwards, with only its
		/// model replaced.
		/// </summary>
		protected internal es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel propertiesTable;

		public EIAgentGeneratorPane(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences
		                            userPreferences) : base(userPreferences)
		{
			// The label and help texts read in updateProperties and the table title come from
			// paneProperties, which is given a bundle tied to ClassGeneratorPane as its
			// grandparent here.
			this.paneProperties.setGrandParent(new DoubleResourceBundle(typeof(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane)));
			this.generator = null;
			this.propertiesTable = null;
		}

		public EIAgentGeneratorPane(EIAgentGenerator generator,
		                            es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences
		                            userPreferences) : base(generator, userPreferences)
		{
			this.paneProperties.setGrandParent(new DoubleResourceBundle(typeof(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane)));
			this.generator = generator;
			this.propertiesTable = null;
		}

		public virtual void setMainTasksVisible(bool isVisible)
		{
			// Label and combo always get the same visibility, so the row shows or hides as a
			// whole.
			int n = isVisible ? 1 : 0;
			this.mainTasksLabel.setVisible(n != 0);
			this.mainTasks.setVisible(n != 0);
		}

		/// <summary>
		/// Builds a fresh editor model on each call; the ontology is passed only when project,
		/// institution, main performative structure and dialogical framework are all non-null,
		/// otherwise null.
		/// </summary>
		protected internal virtual void updatePropertiesTable(EIAgentGenerator generator)
		{
			Ontology ontology = null;
			if (null != generator && null != generator.getProject() && null != generator.getProject().getEInstitution())
			{
				ElectronicInstitution eInstitution = generator.getProject().getEInstitution();
				PerformativeStructure mainPerformativeStructure = eInstitution.getMainPerformativeStructure();
				if (null != mainPerformativeStructure && null != mainPerformativeStructure.getDialogicalFramework())
				{
					ontology = mainPerformativeStructure.getDialogicalFramework().getOntology();
				}
			}
			PropertyableEditorPanelModel propertyableEditorPanelModel = new PropertyableEditorPanelModel(new EditorsFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()), generator, ontology);
			// Sharing the pane's undo manager puts property edits into the same undo history as
			// the combo and checkbox edits.
			propertyableEditorPanelModel.setUndoManager(this.undoManager);
			// The first call creates the table with its titled border; later calls swap only the
			// model, so the component placed by setLayout stays in the layout.
			if (null == this.propertiesTable)
			{
				this.propertiesTable = new ButtonedTablePanel(propertyableEditorPanelModel);
				this.propertiesTable.setBorder(new javax.swing.border.TitledBorder(this.paneProperties.getValue("AGENT_PROPERTIES")));
			}
			else
			{
				this.propertiesTable.setModel(propertyableEditorPanelModel);
			}
		}

		/// <summary>
		/// Mirror of addChangeListeners; calls should stay paired, because Swing keeps duplicate
		/// listeners and an unmatched add would deliver each event twice.
		/// </summary>
		protected internal override void removeChangeListeners()
		{
			base.removeChangeListeners();
			if (null != this.changeListener)
			{
				this.mainTasks.removeActionListener(this.changeListener);
				this.agentRoles.removeActionListener(this.changeListener);
				this.monitor.removeActionListener(this.changeListener);
			}
			this.mainTasks.removeActionListener(this);
			this.agentRoles.removeActionListener(this);
			this.monitor.removeActionListener(this);
		}

		protected internal override void addChangeListeners()
		{
			base.addChangeListeners();
			if (null != this.changeListener)
			{
				this.mainTasks.addActionListener(this.changeListener);
				this.agentRoles.addActionListener(this.changeListener);
				this.monitor.addActionListener(this.changeListener);
			}
			this.mainTasks.addActionListener(this);
			this.agentRoles.addActionListener(this);
			this.monitor.addActionListener(this);
		}

		/// <summary>
		/// Null conjunction or variable lists and variables without a role are skipped; the TreeSet
		/// keeps one sorted copy of each role name.
		/// </summary>
		protected internal virtual void extractRoleNamesFrom(PerformativeStructureArc arc, java.util.TreeSet roles)
		{
			java.util.List agentConjunctions = arc.getAgentConjunctions();
			if (null != agentConjunctions)
			{
				int conjunctionCount = agentConjunctions.size();
				for (int i = 0; i < conjunctionCount; i++)
				{
					AgentConjunction agentConjunction = (AgentConjunction)agentConjunctions.get(i);
					java.util.List agentVariables = agentConjunction.getAgentVariables();
					if (null != agentVariables)
					{
						int variableCount = agentVariables.size();
						for (int j = 0; j < variableCount; j++)
						{
							AgentVariable agentVariable = (AgentVariable)agentVariables.get(j);
							Role role = agentVariable.getRole();
							if (null != role)
							{
								roles.add(role.getName());
							}
						}
					}
				}
			}
		}

		public virtual void stopEditingMainTask()
		{
			if (null != this.generator)
			{
				// The reference test covers both-null and same-object cases; equals then catches
				// distinct but equal tasks, so only a real change creates an edit.
				TaskGenerator taskGenerator = (TaskGenerator)this.mainTasks.getSelectedItem();
				TaskGenerator mainTask = this.generator.getMainTask();
				if (taskGenerator != mainTask)
				{
					if (null == taskGenerator || !taskGenerator.equals(mainTask))
					{
						// The edit is applied at once and then registered so undo can reverse it;
						// listeners get the old and new task.
						ChangeEIAgentMainTaskUndoableEdit changeEIAgentMainTaskUndoableEdit = new ChangeEIAgentMainTaskUndoableEdit(this.generator, taskGenerator);
						changeEIAgentMainTaskUndoableEdit.doEdit();
						this.addEdit(changeEIAgentMainTaskUndoableEdit);
						this.fireModelChanged("mainTask", mainTask, taskGenerator);
					}
				}
			}
		}

		public virtual void stopEditingInitRole()
		{
			if (null != this.generator)
			{
				// Same pattern as stopEditingMainTask, with role names as strings.
				string text = (string)this.agentRoles.getSelectedItem();
				string initRole = this.generator.getInitRole();
				if (text != initRole)
				{
					if (null == text || !text.Equals(initRole))
					{
						ChangeEIAgentInitRoleUndoableEdit changeEIAgentInitRoleUndoableEdit = new ChangeEIAgentInitRoleUndoableEdit(this.generator, text);
						changeEIAgentInitRoleUndoableEdit.doEdit();
						this.addEdit(changeEIAgentInitRoleUndoableEdit);
						this.fireModelChanged("initial", initRole, text);
						if (null != text)
						{
							// Fills an empty class name from the role, for example role "buyer"
							// gives "buyerAgent" and then "BuyerAgent", and commits it through
							// stopEditingClassName so it is recorded like a typed name.
							string classNameText = this.className.getText().Trim();
							if ("".Equals(classNameText))
							{
								classNameText = new java.lang.StringBuilder().append(text).append("Agent").toString();
								classNameText = new java.lang.StringBuilder().append(java.lang.Character.toUpperCase(classNameText[0])).append(classNameText.Substring(1)).toString();
								this.className.setText(classNameText);
								this.stopEditingClassName();
							}
						}
					}
				}
			}
		}

		public virtual void stopEditingMonitor()
		{
			if (null != this.generator)
			{
				// Booleans are compared as 0 or 1; the edit carries the checkbox state and the
				// event reports old then new as Boolean objects.
				int n = this.monitor.isSelected() ? 1 : 0;
				int n2 = this.generator.getMonitor() ? 1 : 0;
				if (n != n2)
				{
					ChangeEIAgentMonitorStatusUndoableEdit changeEIAgentMonitorStatusUndoableEdit = new ChangeEIAgentMonitorStatusUndoableEdit(this.generator, n != 0);
					changeEIAgentMonitorStatusUndoableEdit.doEdit();
					this.addEdit(changeEIAgentMonitorStatusUndoableEdit);
					this.fireModelChanged("monitor", new java.lang.Boolean(n2 != 0), new java.lang.Boolean(n != 0));
				}
			}
		}

		protected internal virtual void updateMainTasks()
		{
			// Listeners are detached so that clearing and refilling the combo cannot reach
			// actionPerformed and record main-task edits.
			this.removeChangeListeners();
			this.mainTasks.removeAllItems();
			// The pane's own projectGenerator is used first; the generator's project is used only
			// when that field is null.
			ProjectGenerator projectGenerator = null;
			if (null != this.projectGenerator)
			{
				projectGenerator = this.projectGenerator;
			}
			else if (null != this.generator)
			{
				projectGenerator = this.generator.getProject();
			}
			
			if (null != projectGenerator)
			{
				java.util.List tasks = projectGenerator.getTasks();
				// The task list's size and items are read under a lock on the list, keeping count
				// and indices consistent with code that locks the same list.
				lock (tasks)
				{
					int size = tasks.size();
					for (int i = 0; i < size; i++)
					{
						this.mainTasks.addItem(tasks.get(i));
					}
					// Selects the first task, or nothing when the list is empty; updateData then
					// replaces this with the generator's main task.
					if (size != 0)
					{
						this.mainTasks.setSelectedItem(tasks.get(0));
					}
					else
					{
						this.mainTasks.setSelectedItem(null);
					}
				}
			}
			this.addChangeListeners();
		}

		protected internal virtual void updateAgentRoles()
		{
			this.removeChangeListeners();
			this.agentRoles.removeAllItems();
			// Roles come only from the institution's main performative structure; without a
			// generator or structure the combo stays empty.
			PerformativeStructure performativeStructure = null;
			if (null != this.generator)
			{
				ElectronicInstitution eInstitution = this.generator.getEInstitution();
				if (null != eInstitution)
				{
					performativeStructure = eInstitution.getMainPerformativeStructure();
				}
			}
			if (null != performativeStructure)
			{
				java.util.TreeSet treeSet = new java.util.TreeSet();
				java.util.List nodes = performativeStructure.getNodes();
				int nodeCount = nodes.size();
				for (int i = 0; i < nodeCount; i++)
				{
					PerformativeStructureNode performativeStructureNode = (PerformativeStructureNode)nodes.get(i);
					// Only the first InitialNode is used, because the loop breaks after it; roles
					// from arcs leaving any other node are ignored. For example, arcs carrying
					// roles seller, buyer and seller show buyer and seller.
					if (performativeStructureNode is InitialNode)
					{
						java.util.List arcsBySource = performativeStructure.getArcsBySource(performativeStructureNode);
						int arcCount = arcsBySource.size();
						for (int j = 0; j < arcCount; j++)
						{
							PerformativeStructureArc arc = (PerformativeStructureArc)arcsBySource.get(j);
							this.extractRoleNamesFrom(arc, treeSet);
						}
						break;
					}
				}
				java.util.Iterator iterator = treeSet.iterator();
				while (iterator.hasNext())
				{
					this.agentRoles.addItem(iterator.next());
				}
			}
			// Re-selects the generator's current role after the refill, while listeners are still
			// detached, so no edit is recorded.
			if (null != this.generator)
			{
				this.agentRoles.setSelectedItem(this.generator.getInitRole());
			}
			this.addChangeListeners();
		}

		protected internal override void setEditElement(object @object)
		{
			base.setEditElement(@object);
			// The base class is updated first; an object that is not an EIAgentGenerator makes the
			// cast throw.
			this.generator = (EIAgentGenerator)@object;
		}

		protected internal override void buildComponents()
		{
			base.buildComponents();
			// Widgets start with empty texts that updateProperties fills in; propertiesTable is
			// created at the end of this method, so setLayout has to run after it.
			this.mainTasksLabel = new javax.swing.JLabel("");
			this.mainTasks = new javax.swing.JComboBox();
			this.mainTasks.setRenderer(new ActionComboBoxRenderer());
			this.agentRolesLabel = new javax.swing.JLabel("");
			this.agentRoles = new javax.swing.JComboBox();
			this.monitor = new javax.swing.JCheckBox("");
			this.updatePropertiesTable(this.generator);
		}

		protected internal override void setLayout()
		{
			base.setLayout();
			java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 2;
			// Rows 0 and 1 are left to the base layout.
			gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			this.add(this.agentRolesLabel, gridBagConstraints);
			gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 2;
			gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
			gridBagConstraints.fill = java.awt.GridBagConstraints.VERTICAL;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			this.add(this.agentRoles, gridBagConstraints);
			gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 3;
			gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			this.add(this.mainTasksLabel, gridBagConstraints);
			gridBagConstraints = new java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 3;
			gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			this.add(this.mainTasks, gridBagConstraints);
			// Reuses the row-3 constraints object, so the checkbox keeps its west anchor and
			// insets.
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 4;
			gridBagConstraints.gridwidth = 1;
			this.add(this.monitor, gridBagConstraints);
			gridBagConstraints.gridx = 0;
			// Same object again; the table fills the rest of the grid in both directions and gets
			// all extra space through its weights.
			gridBagConstraints.gridy = 5;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			// The table takes all leftover space.
			gridBagConstraints.fill = java.awt.GridBagConstraints.BOTH;
			gridBagConstraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
			gridBagConstraints.gridheight = java.awt.GridBagConstraints.REMAINDER;
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			this.add(this.propertiesTable, gridBagConstraints);
		}

		protected internal override void updateProperties()
		{
			base.updateProperties();
			// Each combo shares the tooltip of its label.
			this.mainTasksLabel.setText(this.paneProperties.getValue("MAIN_TASK"));
			this.mainTasksLabel.setToolTipText(this.paneProperties.getValue("MAIN_TASK_HELP"));
			this.mainTasks.setToolTipText(this.paneProperties.getValue("MAIN_TASK_HELP"));
			this.agentRolesLabel.setText(this.paneProperties.getValue("AGENT_ROLE"));
			this.agentRolesLabel.setToolTipText(this.paneProperties.getValue("AGENT_ROLE_HELP"));
			this.agentRoles.setToolTipText(this.paneProperties.getValue("AGENT_ROLE_HELP"));
			this.monitor.setText(this.paneProperties.getValue("MONITOR"));
			this.monitor.setToolTipText(this.paneProperties.getValue("MONITOR_HELP"));
		}

		/// <summary>
		/// Commits nothing and returns false when no generator is set; otherwise the base fields
		/// are committed first, then main task, initial role and monitor, in that order.
		/// </summary>
		public override bool stopEditing()
		{
			if (null != this.generator)
			{
				base.stopEditing();
				this.stopEditingMainTask();
				this.stopEditingInitRole();
				this.stopEditingMonitor();
				return true;
			}
			return false;
		}

		protected internal override void updateData()
		{
			// Needs a non-null generator, because later lines call it directly; the combos are
			// refilled first so that the generator's values can then be selected among the
			// refilled items.
			base.updateData();
			this.updateMainTasks();
			this.updateAgentRoles();
			// The selections below come from the model, so listeners are detached to keep them
			// from coming back as undoable edits.
			this.removeChangeListeners();
			this.monitor.setSelected(this.generator.getMonitor());
			this.mainTasks.setSelectedItem(this.generator.getMainTask());
			this.agentRoles.setSelectedItem(this.generator.getInitRole());
			this.addChangeListeners();
			// Rebuilt last, so the table edits the current generator.
			this.updatePropertiesTable(this.generator);
		}

		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// Events are dispatched by comparing the source reference with each widget; any other
			// source, such as the base pane's widgets, is passed to the base handler.
			object source = @event.getSource();
			if (source == this.mainTasks)
			{
				this.stopEditingMainTask();
			}
			else if (source == this.agentRoles)
			{
				this.stopEditingInitRole();
			}
			else if (source == this.monitor)
			{
				this.stopEditingMonitor();
			}
			else
			{
				base.actionPerformed(@event);
			}
		}
	}
}
