/*
 * Swing pane that creates a task action generator for a given task. It adds a combo box of action
 * labels whose choices depend on the selected location. actionPerformed chains the edits: a scene
 * name change refreshes locations and then actions, a location change refreshes actions, and an
 * action change is committed at once. stopEditingAction turns the selected label into a new
 * TaskAction and records an undoable edit when it differs from the generator's. updateData runs
 * the reverse mapping, from the generator's action back to a label.
 */
using System;
using System.Runtime.Serialization;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable()]
	public class CreateTaskActionGeneratorPane : es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane
	{
		protected internal javax.swing.JLabel taskActionsLabel;
		
		/// <summary>
		/// Holds localized label strings, not action objects; getSelectedTaskAction maps the
		/// selected label back to an action by string comparison.
		/// </summary>
		protected internal javax.swing.JComboBox taskActions;
		
		protected internal virtual void updateTaskActions()
		{
			string text = (string)this.locations.getSelectedItem();
			this.taskActions.removeAllItems();
			// An entered-scene location offers three actions and an exited-scene location offers
			// five. Any other location leaves the list empty.
			if (global::java.lang.String.instancehelper_equals(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.TaskActionGeneratorXML.ENTERED_SCENE, text))
			{
				this.taskActions.addItem(this.properties.getValue("LAUNCH_SCENE_ACTION"));
				this.taskActions.addItem(this.properties.getValue("LAUNCH_TASK_ACTION"));
				this.taskActions.addItem(this.properties.getValue("SHUT_DOWN_TASK_ACTION"));
			}
			else
			{
				if (global::java.lang.String.instancehelper_equals(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.TaskActionGeneratorXML.EXITED_SCENE, text))
				{
					this.taskActions.addItem(this.properties.getValue("GO_SCENES_ACTION"));
					this.taskActions.addItem(this.properties.getValue("GO_ACCESS_SCENES_ACTION"));
					this.taskActions.addItem(this.properties.getValue("GO_TRANSITION_ACTION"));
					this.taskActions.addItem(this.properties.getValue("LAUNCH_TASK_ACTION"));
					this.taskActions.addItem(this.properties.getValue("SHUT_DOWN_TASK_ACTION"));
				}
			}
			// For example, an entered-scene location fills three items and selects the
			// LAUNCH_SCENE_ACTION label. An empty list clears the selection, so
			// getSelectedTaskAction then returns null.
			if (this.taskActions.getItemCount() != 0)
			{
				this.taskActions.setSelectedItem(this.taskActions.getItemAt(0));
			}
			else
			{
				this.taskActions.setSelectedItem(null);
			}
		}
		
		public virtual void stopEditingAction()
		{
			// Without a generator there is nothing to change, so the call does nothing.
			if (this.generator != null)
			{
				TaskAction taskAction = this.getSelectedTaskAction();
				TaskAction action = this.generator.getAction();
				// The reference check comes first, then equals. A null selection against a
				// non-null action still records an edit whose new action is null.
				if (taskAction != action && (taskAction == null || !global::java.lang.Object.instancehelper_equals(taskAction, action)))
				{
					es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeTaskActionGeneratorActionUndoableEdit changeTaskActionGeneratorActionUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeTaskActionGeneratorActionUndoableEdit(this.generator, taskAction);
					// The edit is applied immediately and then kept in undoableEdits so it can be
					// reverted later.
					changeTaskActionGeneratorActionUndoableEdit.doEdit();
					this.undoableEdits.add(changeTaskActionGeneratorActionUndoableEdit);
				}
			}
		}
		
		/// <summary>
		/// Returns a fresh instance on each call. Both GO labels produce a GoScenesAction that
		/// differs only in its access-scenes flag. An empty selection or an unmatched label yields
		/// null.
		/// </summary>
		protected internal virtual TaskAction getSelectedTaskAction()
		{
			object selectedItem = this.taskActions.getSelectedItem();
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction goScenesAction;
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("GO_ACCESS_SCENES_ACTION"), selectedItem))
			{
				goScenesAction = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction();
				goScenesAction.setAccessScenes(true);
				return goScenesAction;
			}
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("GO_SCENES_ACTION"), selectedItem))
			{
				goScenesAction = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction();
				goScenesAction.setAccessScenes(false);
				return goScenesAction;
			}
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("GO_TRANSITION_ACTION"), selectedItem))
			{
				return new GoTransitionAction();
			}
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("LAUNCH_SCENE_ACTION"), selectedItem))
			{
				return new LaunchScenePerfAction();
			}
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("LAUNCH_TASK_ACTION"), selectedItem))
			{
				return new LaunchTaskAction();
			}
			if (global::java.lang.String.instancehelper_equals(this.properties.getValue("SHUT_DOWN_TASK_ACTION"), selectedItem))
			{
				return new ShutDownTaskAction();
			}
			return null;
		}
		
		public CreateTaskActionGeneratorPane(TaskGenerator task) : base(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator())
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle value = this.properties;
			value.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane>.Value));
			// The task is set on the generator that was just created for the base constructor.
			this.generator.setTask(task);
			this.taskActionsLabel = null;
			this.taskActions = null;
		}
		
		protected internal override void buildComponents()
		{
			base.buildComponents();
			this.taskActionsLabel = new global::javax.swing.JLabel("");
			this.taskActions = new global::javax.swing.JComboBox();
		}
		
		protected internal override void addComponentListeners()
		{
			base.addComponentListeners();
			// The pane itself listens, so combo changes reach actionPerformed.
			this.taskActions.addActionListener(this);
		}
		
		protected internal override void removeComponentListeners()
		{
			base.removeComponentListeners();
			this.taskActions.removeActionListener(this);
		}
		
		protected internal override void setLayout()
		{
			base.setLayout();
			global::java.awt.GridBagConstraints gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			// The label sits in column 0 of row 2 and the combo box spans columns 1 to 3. Reusing
			// one constraints object is possible because GridBagLayout copies the constraints on
			// each add.
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 2;
			gridBagConstraints.gridwidth = 1;
			this.add(this.taskActionsLabel, gridBagConstraints);
			gridBagConstraints.gridx = 1;
			gridBagConstraints.gridy = 2;
			gridBagConstraints.gridwidth = 3;
			this.add(this.taskActions, gridBagConstraints);
		}
		
		protected internal override void updateProperties()
		{
			base.updateProperties();
			// The label and the combo box share the same help tooltip.
			this.taskActionsLabel.setText(this.properties.getValue("TASK_ACTION"));
			this.taskActionsLabel.setToolTipText(this.properties.getValue("TASK_ACTION_HELP"));
			this.taskActions.setToolTipText(this.properties.getValue("TASK_ACTION_HELP"));
		}
		
		protected internal override void updateData()
		{
			base.updateData();
			// The list is rebuilt for the current location before selecting, so only labels valid
			// there can be chosen. A non-editable JComboBox ignores setSelectedItem for a value
			// not in its list, so an action that does not fit the location, a null action or an
			// unknown type leaves the first item selected.
			this.updateTaskActions();
			TaskAction action = this.generator.getAction();
			if (action is GoScenesAction)
			{
				// GoScenesAction covers two labels, and its access-scenes flag decides which one
				// is selected.
				if (((GoScenesAction)action).getAccessScenes())
				{
					this.taskActions.setSelectedItem(this.properties.getValue("GO_ACCESS_SCENES_ACTION"));
				}
				else
				{
					this.taskActions.setSelectedItem(this.properties.getValue("GO_SCENES_ACTION"));
				}
			}
			else if (action is GoTransitionAction)
			{
				this.taskActions.setSelectedItem(this.properties.getValue("GO_TRANSITION_ACTION"));
			}
			else if (action is LaunchScenePerfAction)
			{
				this.taskActions.setSelectedItem(this.properties.getValue("LAUNCH_SCENE_ACTION"));
			}
			else if (action is LaunchTaskAction)
			{
				this.taskActions.setSelectedItem(this.properties.getValue("LAUNCH_TASK_ACTION"));
			}
			else if (action is ShutDownTaskAction)
			{
				this.taskActions.setSelectedItem(this.properties.getValue("SHUT_DOWN_TASK_ACTION"));
			}
		}
		
		public override void actionPerformed(global::java.awt.@event.ActionEvent @event)
		{
			object source = @event.getSource();
			// The order matters: the scene name is saved before locations are rebuilt, and
			// locations are rebuilt before the actions that depend on them. Events from any other
			// source go to the base pane.
			if (source == this.sceneNames)
			{
				this.stopEditingSceneNames();
				this.updateLocations();
				this.updateTaskActions();
			}
			else if (source == this.locations)
			{
				this.stopEditingLocations();
				this.updateTaskActions();
			}
			else if (source == this.taskActions)
			{
				this.stopEditingAction();
			}
			else
			{
				base.actionPerformed(@event);
			}
		}
		
		public override bool stopEditing()
		{
			// With no generator, nothing is saved and false is returned. Otherwise the base fields
			// are saved before the action.
			if (this.generator == null)
			{
				return false;
			}
			base.stopEditing();
			this.stopEditingAction();
			return true;
		}
		
		protected CreateTaskActionGeneratorPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
