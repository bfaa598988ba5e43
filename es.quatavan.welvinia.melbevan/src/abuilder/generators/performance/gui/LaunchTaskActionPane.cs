/*
 * Edits the action of a task-action generator as a launch of another task in the same project. A
 * combo box lists the project's tasks. Choosing one, or finishing editing, wraps it in a
 * LaunchTaskAction and applies it to the generator through an undoable edit that is kept in
 * undoableEdits. When the combo is refilled or reselected in code, its listener is detached first,
 * so only user choices reach stopEditingAction. The label and combo exist only after
 * buildComponents has run, and the layout, property and data overrides all use them.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
	using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
	using es.quatavan.welvinia.renvilor.properties;
	using ikvm.@internal;
	using java.awt;
	using java.awt.@event;
	using java.util;
	using javax.swing;
	
	[System.Serializable]
	public class LaunchTaskActionPane : TaskActionGeneratorPane
	{
		protected internal JLabel taskActionsLabel;

		protected internal JComboBox taskActions;

		protected internal virtual void updateTaskActions()
		{
			// Detached so that the selection changes caused by clearing and refilling do not fire
			// actionPerformed and record spurious edits.
			this.removeComponentListeners();
			this.taskActions.removeAllItems();
			// Without a task or a project, the combo is left empty.
			if (this.generator.getTask() != null && this.generator.getTask().getProject() != null)
			{
				java.util.List tasks = this.generator.getTask().getProject().getTasks();
				// Synchronizes on the task list so that the size read and the element reads see
				// the same contents.
				lock (tasks)
				{
					int taskCount = tasks.size();
					for (int i = 0; i < taskCount; i++)
					{
						TaskGenerator item = (TaskGenerator)tasks.get(i);
						this.taskActions.addItem(item);
					}
					// The first task becomes the default choice; for example, with three tasks,
					// item 0 is selected.
					if (this.taskActions.getItemCount() != 0)
					{
						this.taskActions.setSelectedItem(this.taskActions.getItemAt(0));
					}
					else
					{
						this.taskActions.setSelectedItem(null);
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
		/// Turns the current selection into a LaunchTaskAction. An existing action is used as is, a
		/// task is wrapped, and anything else becomes an action with no task. The result is applied
		/// only when it differs from the generator's action, both by reference and by equals.
		/// </summary>
		public virtual void stopEditingAction()
		{
			if (this.generator != null)
			{
				object selected = this.taskActions.getSelectedItem();
				LaunchTaskAction launchTaskAction;
				if (selected is LaunchTaskAction)
				{
					launchTaskAction = (LaunchTaskAction)selected;
				}
				else if (selected is TaskGenerator)
				{
					launchTaskAction = new LaunchTaskAction((TaskGenerator)selected);
				}
				else
				{
					launchTaskAction = new LaunchTaskAction((TaskGenerator)null);
				}
				TaskAction action = this.generator.getAction();
				if (launchTaskAction != action)
				{
					if (launchTaskAction == null || !launchTaskAction.equals(action))
					{
						ChangeTaskActionGeneratorActionUndoableEdit changeTaskActionGeneratorActionUndoableEdit = new ChangeTaskActionGeneratorActionUndoableEdit(this.generator, launchTaskAction);
						// The edit is applied now and then stored, so it can be undone later.
						changeTaskActionGeneratorActionUndoableEdit.doEdit();
						this.undoableEdits.add(changeTaskActionGeneratorActionUndoableEdit);
					}
				}
			}
		}

		public LaunchTaskActionPane(TaskActionGenerator generator) : base(generator, true)
		{
			this.properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<TaskActionGeneratorPane>.Value));
			this.taskActionsLabel = null;
			this.taskActions = null;
			LaunchTaskAction launchTaskAction = (LaunchTaskAction)this.generator.getAction();
		}

		protected internal override void buildComponents()
		{
			base.buildComponents();
			this.locations.setEnabled(false);
			this.taskActionsLabel = new JLabel();
			this.taskActions = new JComboBox();
			this.taskActions.setRenderer(new ActionComboBoxRenderer());
		}

		protected internal override void setLayout()
		{
			base.setLayout();
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.gridx = 0;
			// The label sits in column 0 and the combo spans columns 1–3, both on grid row 5.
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

		protected internal override void updateData()
		{
			base.updateData();
			this.updateTaskActions();
			// The selection is restored only when the current action launches a task; otherwise
			// the default first item stays selected.
			if (this.generator.getAction() is LaunchTaskAction)
			{
				this.removeComponentListeners();
				this.taskActions.setSelectedItem(((LaunchTaskAction)this.generator.getAction()).getGenerator());
				this.addComponentListeners();
			}
		}

		public override void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			// Combo changes commit the chosen action at once; other sources go to the base pane.
			if (source == this.taskActions)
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
			// Without a generator, nothing is committed and false is returned.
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
