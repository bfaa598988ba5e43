/*
 * Lets the user pick one of the current agent's task generators and then runs a subclass step on
 * it. showSelectAgentDialog defers to the base agent dialog, then reads the tasks from the agent's
 * project generator and offers them through showSelectTaskDialog, which stores the pick in the
 * task field. doAgentAction calls the abstract doTaskAction only when task is non-null, so the
 * selection must happen before it. Each false return leaves task null, so a stale choice from a
 * previous run never reaches doTaskAction.
 */
using System;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;
using java.awt;
using java.awt.@event;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Serializable]
	public abstract class AbstractTaskGeneratorAction : AbstractPerformanceAgentTypeAction
	{
		/// <summary>
		/// Shows the localized label above a combo box of the given tasks in an OK/Cancel dialog.
		/// OK stores the selected item as task and returns true; anything else stores null. An
		/// empty list gives no selection, so OK then returns true with task null.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 93, 144, 102, 111, 103, 104, 103, 103, 108, 140, 103, 102, 113, 168, 103, 108, 104, 137, 15, 232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 103 })]
		protected internal virtual bool showSelectTaskDialog(JMenuItem parent, java.util.List tasks)
		{
			JPanel jPanel = new JPanel(new GridBagLayout());
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			// Padding of 5 on all sides; both weights are 1 so the rows take spare space, and
			// horizontal fill makes them span the width.
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			DoubleResourceBundle localizedResources = this.getLocalizedResources();
			JLabel jLabel = new JLabel();
			jLabel.setText(localizedResources.getValue("SELECT_TASK_DIALOG_MESSAGE"));
			jPanel.add(jLabel, gridBagConstraints);
			JComboBox jComboBox = new JComboBox();
			jComboBox.setRenderer(new ClassGeneratorListCellRenderer());
			int count = tasks.size();
			for (int i = 0; i < count; i++)
			{
				// Tasks appear in list order, and the first added becomes the initial selection.
				jComboBox.addItem(tasks.get(i));
			}
			gridBagConstraints.gridy++;
			jPanel.add(jComboBox, gridBagConstraints);
			// Cancel or closing the dialog does not count as OK.
			int answer = JOptionPane.showConfirmDialog(parent, jPanel, localizedResources.getValue("SELECT_TASK_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (answer == JOptionPane.OK_OPTION)
			{
				TaskGenerator tasksGenerator = (TaskGenerator)jComboBox.getSelectedItem();
				setTaskGenerator(tasksGenerator);
				return true;
			}
			setTaskGenerator(null);
			return false;
		}

		/// <summary>
		/// True only if an agent and then a task were both chosen. A failed base dialog clears task
		/// alone. A cancelled task dialog also clears the agent type, so no half-finished selection
		/// remains. A null or empty task list shows a notice and clears both.
		/// </summary>
		[LineNumberTable(new byte[] { 102, 141, 113, 139, 138, 194, 103, 226, 69, 103, 254, 72, 103, 103, 226, 69, 103 })]
		protected internal override bool showSelectAgentDialog(JMenuItem parent, java.util.List agents)
		{
			if (base.showSelectAgentDialog(parent, agents))
			{
				java.util.List tasks = this.agent.getProjectGenerator().getTasks();
				if (tasks != null && !tasks.isEmpty())
				{
					if (this.showSelectTaskDialog(parent, tasks))
					{
						return true;
					}
					this.setPerformanceAgentType(null);
					return false;
				}
				else
				{
					DoubleResourceBundle localizedResources = this.getLocalizedResources();
					JOptionPane.showMessageDialog(parent, localizedResources.getValue("AGENT_WITHOUT_TASKS_DIALOG_MESSAGE"), localizedResources.getValue("AGENT_WITHOUT_TASKS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
					this.setTaskGenerator(null);
					this.setPerformanceAgentType(null);
					return false;
				}
			}
			else
			{
				this.setTaskGenerator(null);
				return false;
			}
		}

		public virtual void setTaskGenerator(TaskGenerator task)
		{
			this.task = task;
		}

		[LineNumberTable(new byte[] { 65, 135 })]
		public AbstractTaskGeneratorAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[LineNumberTable(new byte[] { 160, 154, 136, 166 })]
		protected internal override void doAgentAction()
		{
			if (this.task != null)
			{
				this.doTaskAction();
			}
		}

		protected internal abstract void doTaskAction();

		[HideFromJava]
		protected AbstractTaskGeneratorAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		protected internal TaskGenerator task;
	}
}
