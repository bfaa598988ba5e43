/*
 * Edits a task action that moves to a transition. The pane lists the transitions reachable from
 * the scene chosen in the inherited scene list, and stores the chosen one as the generator's
 * action. Choosing a scene goes through actionPerformed to updateTaskActions, which rebuilds
 * taskActions from the main performative structure's arcs. Choosing an entry goes to
 * stopEditingAction, which records the change as an undoable edit. Each programmatic change to the
 * combo boxes is bracketed by removeComponentListeners and addComponentListeners, so filling or
 * selecting items does not fire actionPerformed and commit edits the user did not make.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.generators;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class GoTransitionActionPane : TaskActionGeneratorPane
	{
		protected internal JLabel taskActionsLabel;

		protected internal JComboBox taskActions;

		/// <summary>
		/// Rebuilds taskActions from the arcs that leave the selected scene node, then selects the
		/// first entry, or none if the list is empty. Each arc's target transition name is matched
		/// against every project TransitionGenerator name. A name missing from the project adds
		/// nothing, and a name held by several generators adds each match. For example, arcs from
		/// S1 to T1 and T2, with project transitions T1 and T3, leave only T1, which becomes
		/// selected.
		/// </summary>
		protected internal virtual void updateTaskActions()
		{
			this.removeComponentListeners();
			string text = (string)this.sceneNames.getSelectedItem();
			this.taskActions.removeAllItems();
			TaskGenerator task = this.generator.getTask();
			if (text != null && task != null)
			{
				ProjectGenerator project = task.getProject();
				if (project != null && project.getEInstitution() != null && project.getEInstitution().getMainPerformativeStructure() != null)
				{
					PerformativeStructure mainPerformativeStructure = project.getEInstitution().getMainPerformativeStructure();
					List arcsBySource = mainPerformativeStructure.getArcsBySource(mainPerformativeStructure.getNode(text));
					if (arcsBySource != null && !arcsBySource.isEmpty())
					{
						List transitions = this.generator.getTask().getProject().getTransitions();
						// Holds the monitor of the project's transition list for the whole scan,
						// since the list is read by size and index.
						lock (transitions)
						{
							int arcCount = arcsBySource.size();
							for (int i = 0; i < arcCount; i++)
							{
								ProtocolToTransitionArc protocolToTransitionArc = (ProtocolToTransitionArc)arcsBySource.get(i);
								string name = protocolToTransitionArc.getTargetTransition().getName();
								if (name != null)
								{
									int transitionCount = transitions.size();
									for (int j = 0; j < transitionCount; j++)
									{
										TransitionGenerator transitionGenerator = (TransitionGenerator)transitions.get(j);
										if (java.lang.String.instancehelper_equals(name, transitionGenerator.getName()))
										{
											this.taskActions.addItem(transitionGenerator);
										}
									}
								}
							}
							this.taskActions.setSelectedItem((this.taskActions.getItemCount() == 0) ? null : this.taskActions.getItemAt(0));
						}
					}
				}
			}
			this.addComponentListeners();
		}

		protected internal override void removeComponentListeners()
		{
			base.removeComponentListeners();
			this.taskActions.removeActionListener(this);
		}

		protected internal override void addComponentListeners()
		{
			base.addComponentListeners();
			this.taskActions.addActionListener(this);
		}

		/// <summary>
		/// Turns the selection into a GoTransitionAction, wrapping a TransitionGenerator together
		/// with its name. Any other selection, including none, leaves it null.
		/// </summary>
		public virtual void stopEditingAction()
		{
			if (this.generator != null)
			{
				GoTransitionAction goTransitionAction = null;
				object selectedItem = this.taskActions.getSelectedItem();
				if (selectedItem is GoTransitionAction)
				{
					goTransitionAction = (GoTransitionAction)selectedItem;
				}
				else if (selectedItem is TransitionGenerator)
				{
					TransitionGenerator transitionGenerator = (TransitionGenerator)selectedItem;
					goTransitionAction = new GoTransitionAction(transitionGenerator.getName(), transitionGenerator);
				}
				TaskAction action = this.generator.getAction();
				// The edit is applied and recorded only when the new action differs from the
				// current one both by reference and by equals. Reselecting the same transition
				// therefore adds nothing to undoableEdits.
				if (goTransitionAction != action && (goTransitionAction == null || !goTransitionAction.equals(action)))
				{
					ChangeTaskActionGeneratorActionUndoableEdit changeTaskActionGeneratorActionUndoableEdit = new ChangeTaskActionGeneratorActionUndoableEdit(this.generator, goTransitionAction);
					changeTaskActionGeneratorActionUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionGeneratorActionUndoableEdit);
				}
			}
		}

		/// <summary>
		/// The action must already be a GoTransitionAction. The cast fails for any other type, and
		/// a null action, which the cast lets through, is rejected with ClassCastException.
		/// </summary>
		public GoTransitionActionPane(TaskActionGenerator generator) : base(generator, true)
		{
			this.properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<TaskActionGeneratorPane>.Value));
			this.taskActionsLabel = null;
			this.taskActions = null;
			GoTransitionAction action = (GoTransitionAction)this.generator.getAction();
			if (action == null)
			{
				string text = "A 'null' is not a GoTransitionAction.";
				throw new ClassCastException(text);
			}
		}

		protected internal override void buildComponents()
		{
			base.buildComponents();
			this.locations.setEnabled(false);
			this.taskActionsLabel = new JLabel("");
			this.taskActions = new JComboBox();
			this.taskActions.setRenderer(new ActionComboBoxRenderer());
		}

		protected internal override void setLayout()
		{
			base.setLayout();
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			// The label and combo box sit in row 5, below the rows the base pane lays out.
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 5;
			gridBagConstraints.gridwidth = 1;
			this.add(this.taskActionsLabel, gridBagConstraints);
			// The combo box spans columns 1 to 3, beside the label in column 0.
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 5;
			gridBagConstraints.gridwidth = 3;
			this.add(this.taskActions, gridBagConstraints);
		}

		protected internal override void updateProperties()
		{
			base.updateProperties();
			this.taskActionsLabel.setText(this.properties.getValue("TASK_ACTION"));
			this.taskActionsLabel.setToolTipText(this.properties.getValue("TASK_ACTION_HELP"));
			this.taskActions.setToolTipText(this.properties.getValue("TASK_ACTION_HELP"));
		}

		protected internal override void updateData()
		{
			// The list is rebuilt first so the current action can be selected among the new items.
			// Listeners are removed again here because updateTaskActions has already restored
			// them.
			base.updateData();
			this.updateTaskActions();
			this.removeComponentListeners();
			this.taskActions.setSelectedItem(this.generator.getAction());
			this.addComponentListeners();
		}

		/// <summary>
		/// After the base fills sceneNames, the names of final nodes are removed, leaving only
		/// non-final nodes to pick from. The first remaining name is then selected, or none if the
		/// list is empty.
		/// </summary>
		protected internal override void updateSceneNames()
		{
			base.updateSceneNames();
			this.removeComponentListeners();
			TaskGenerator task = this.generator.getTask();
			if (task != null && task.getProject() != null && task.getProject().getEInstitution() != null)
			{
				PerformativeStructure mainPerformativeStructure = task.getProject().getEInstitution().getMainPerformativeStructure();
				if (mainPerformativeStructure != null)
				{
					List nodes = mainPerformativeStructure.getNodes();
					if (nodes != null)
					{
						int nodeCount = nodes.size();
						for (int i = 0; i < nodeCount; i++)
						{
							PerformativeStructureNode performativeStructureNode = (PerformativeStructureNode)nodes.get(i);
							if (performativeStructureNode is FinalNode)
							{
								this.sceneNames.removeItem(performativeStructureNode.getName());
							}
						}
					}
					this.sceneNames.setSelectedItem((this.sceneNames.getItemCount() == 0) ? null : this.sceneNames.getItemAt(0));
				}
			}
			this.addComponentListeners();
		}

		/// <summary>
		/// A scene change commits the scene and then refills the actions for it. An action change
		/// commits only the action, and any other source goes to the base pane.
		/// </summary>
		public override void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			if (source == this.sceneNames)
			{
				this.stopEditingSceneNames();
				this.updateTaskActions();
				return;
			}
			if (source == this.taskActions)
			{
				this.stopEditingAction();
				return;
			}
			base.actionPerformed(@event);
		}

		/// <summary>
		/// Returns false without committing anything when there is no generator. Otherwise it
		/// commits the base fields before the action.
		/// </summary>
		public override bool stopEditing()
		{
			if (this.generator != null)
			{
				base.stopEditing();
				this.stopEditingAction();
				return true;
			}
			return false;
		}
	}
}
