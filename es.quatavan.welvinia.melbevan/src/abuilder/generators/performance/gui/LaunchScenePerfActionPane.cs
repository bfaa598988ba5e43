/*
 * Edits a task action that launches a scene. The pane lists the project's scene generators that
 * match the scene types of the node chosen in the inherited scene list, and stores the chosen or
 * typed scene as the generator's action. Choosing a node goes through actionPerformed to
 * updateTaskActions, which refills taskActions. Choosing or typing an entry goes to
 * stopEditingAction, which may first create and add a new SceneGenerator and then replaces the
 * action, recording each step in undoableEdits. Programmatic changes to the combo boxes run with
 * the listeners removed, so they do not fire actionPerformed.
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
	public class LaunchScenePerfActionPane : TaskActionGeneratorPane
	{
		protected internal JLabel taskActionsLabel;

		protected internal JComboBox taskActions;

		/// <summary>
		/// Refills taskActions only when the selected node is a MultipleProtocolNode; any other
		/// node leaves the list empty. For each named SceneType among the node's types, every
		/// project SceneGenerator with that name is added, and the first item is reselected after
		/// each type. For example, a node with scene types Auction and Vote, checked against
		/// project scenes Auction and Market, yields just the Auction generator.
		/// </summary>
		protected internal virtual void updateTaskActions()
		{
			this.removeComponentListeners();
			string text = (string)this.sceneNames.getSelectedItem();
			this.taskActions.removeAllItems();
			TaskGenerator task = this.generator.getTask();
			if (task != null && task.getProject() != null && task.getProject().getEInstitution() != null && text != null)
			{
				PerformativeStructure mainPerformativeStructure = task.getProject().getEInstitution().getMainPerformativeStructure();
				if (mainPerformativeStructure != null)
				{
					PerformativeStructureNode node = mainPerformativeStructure.getNode(text);
					if (node is MultipleProtocolNode)
					{
						MultipleProtocolNode multipleProtocolNode = (MultipleProtocolNode)node;
						List nodeTypes = multipleProtocolNode.getNodeTypes();
						if (nodeTypes != null)
						{
							int nodeTypeCount = nodeTypes.size();
							for (int i = 0; i < nodeTypeCount; i++)
							{
								ProtocolNodeType protocolNodeType = (ProtocolNodeType)nodeTypes.get(i);
								if (protocolNodeType is SceneType)
								{
									string name = ((SceneType)protocolNodeType).getName();
									if (name != null)
									{
										List scenes = this.generator.getTask().getProject().getScenes();
										// Holds the monitor of the project's scene list while it
										// is read by size and index.
										lock (scenes)
										{
											int sceneCount = scenes.size();
											for (int j = 0; j < sceneCount; j++)
											{
												SceneGenerator sceneGenerator = (SceneGenerator)scenes.get(j);
												if (java.lang.String.instancehelper_equals(name, sceneGenerator.getName()))
												{
													this.taskActions.addItem(sceneGenerator);
												}
											}
											this.taskActions.setSelectedItem((this.taskActions.getItemCount() == 0) ? null : this.taskActions.getItemAt(0));
										}
									}
								}
							}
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
		/// The selection can be an action, a SceneGenerator from the list, text typed into the
		/// editable box, or nothing. Each case becomes a LaunchScenePerfAction, and no selection
		/// gives an action with a null scene.
		/// </summary>
		public virtual void stopEditingAction()
		{
			if (this.generator != null)
			{
				object selectedItem = this.taskActions.getSelectedItem();
				LaunchScenePerfAction launchScenePerfAction;
				if (selectedItem is LaunchScenePerfAction)
				{
					launchScenePerfAction = (LaunchScenePerfAction)selectedItem;
				}
				else if (selectedItem is SceneGenerator)
				{
					launchScenePerfAction = new LaunchScenePerfAction((SceneGenerator)selectedItem);
				}
				else if (selectedItem is string)
				{
					// Typed text is trimmed and matched against class names, not scene names, and
					// the first match wins. For example, "  Auction " finds the scene whose class
					// name is Auction.
					string text = java.lang.String.instancehelper_trim((string)selectedItem);
					SceneGenerator sceneGenerator = null;
					List scenes = this.generator.getTask().getProject().getScenes();
					lock (scenes)
					{
						int sceneCount = scenes.size();
						for (int i = 0; i < sceneCount; i++)
						{
							SceneGenerator sceneGenerator2 = (SceneGenerator)scenes.get(i);
							if (java.lang.String.instancehelper_equals(text, sceneGenerator2.getClassName()))
							{
								sceneGenerator = sceneGenerator2;
								break;
							}
						}
					}
					// With no match, a new SceneGenerator is created in the task's package with
					// the typed class name. It is named after the first named SceneType of the
					// selected node, if there is one.
					if (sceneGenerator == null)
					{
						TaskGenerator task = this.generator.getTask();
						ProjectGenerator project = task.getProject();
						sceneGenerator = new SceneGenerator();
						sceneGenerator.setProject(project);
						sceneGenerator.setClassName(text);
						sceneGenerator.setClassPackage(task.getClassPackage());
						PerformativeStructure mainPerformativeStructure = project.getEInstitution().getMainPerformativeStructure();
						if (mainPerformativeStructure != null)
						{
							PerformativeStructureNode node = mainPerformativeStructure.getNode((string)this.sceneNames.getSelectedItem());
							if (node is MultipleProtocolNode)
							{
								MultipleProtocolNode multipleProtocolNode = (MultipleProtocolNode)node;
								List nodeTypes = multipleProtocolNode.getNodeTypes();
								if (nodeTypes != null)
								{
									int nodeTypeCount = nodeTypes.size();
									int j = 0;
									while (j < nodeTypeCount)
									{
										ProtocolNodeType protocolNodeType = (ProtocolNodeType)nodeTypes.get(j);
										if (protocolNodeType is SceneType)
										{
											string name = ((SceneType)protocolNodeType).getName();
											if (name != null)
											{
												sceneGenerator.setName(name);
												break;
											}
										}
										j++;
									}
								}
							}
						}
						// Adding the scene is applied and recorded before the action change below,
						// so the new action refers to a scene already added to the project.
						AddSceneGeneratorUndoableEdit addSceneGeneratorUndoableEdit = new AddSceneGeneratorUndoableEdit(project, sceneGenerator);
						addSceneGeneratorUndoableEdit.doEdit();
						this.undoableEdits.add(addSceneGeneratorUndoableEdit);
					}
					launchScenePerfAction = new LaunchScenePerfAction(sceneGenerator);
				}
				else
				{
					launchScenePerfAction = new LaunchScenePerfAction((SceneGenerator)null);
				}
				TaskAction action = this.generator.getAction();
				// The change is applied and recorded only when the new action differs from the
				// current one both by reference and by equals.
				if (launchScenePerfAction != action && (launchScenePerfAction == null || !launchScenePerfAction.equals(action)))
				{
					ChangeTaskActionGeneratorActionUndoableEdit changeTaskActionGeneratorActionUndoableEdit = new ChangeTaskActionGeneratorActionUndoableEdit(this.generator, launchScenePerfAction);
					changeTaskActionGeneratorActionUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionGeneratorActionUndoableEdit);
				}
			}
		}

		public LaunchScenePerfActionPane(TaskActionGenerator generator) : base(generator, true)
		{
			this.properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<TaskActionGeneratorPane>.Value));
			this.taskActionsLabel = null;
			this.taskActions = null;
			LaunchScenePerfAction launchScenePerfAction = (LaunchScenePerfAction)this.generator.getAction();
		}

		protected internal override void buildComponents()
		{
			base.buildComponents();
			this.locations.setEnabled(false);
			this.taskActionsLabel = new JLabel("");
			this.taskActions = new JComboBox();
			// The box is editable so a class name can be typed, which stopEditingAction then
			// receives as a string.
			this.taskActions.setEditable(true);
			this.taskActions.setRenderer(new ActionComboBoxRenderer());
		}

		protected internal override void setLayout()
		{
			base.setLayout();
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 5;
			gridBagConstraints.gridwidth = 1;
			this.add(this.taskActionsLabel, gridBagConstraints);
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

		/// <summary>
		/// Selects the current action's scene generator among the freshly built items with
		/// listeners off, so showing existing data records no edit. Any other action type keeps the
		/// selection made by updateTaskActions.
		/// </summary>
		protected internal override void updateData()
		{
			base.updateData();
			this.updateTaskActions();
			if (this.generator != null)
			{
				TaskAction action = this.generator.getAction();
				if (action is LaunchScenePerfAction)
				{
					this.removeComponentListeners();
					this.taskActions.setSelectedItem(((LaunchScenePerfAction)action).getGenerator());
					this.addComponentListeners();
				}
			}
		}

		/// <summary>
		/// No node names are removed here. When a main performative structure exists, the first
		/// scene name is selected, or none if the list is empty.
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
					if (this.sceneNames.getItemCount() == 0)
					{
						this.sceneNames.setSelectedItem(null);
					}
					else
					{
						this.sceneNames.setSelectedIndex(0);
					}
				}
			}
			this.addComponentListeners();
		}

		/// <summary>
		/// A scene change commits the scene and then refills the scene list for it. An action
		/// change commits only the action, and any other source goes to the base pane.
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
		/// Returns false when there is no generator. Otherwise it commits the base fields before
		/// the action.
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
