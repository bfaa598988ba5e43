/*
 * Abstract menu action that works on one performance agent type, held in the agent field. It is
 * enabled only while the builder has a current project, and it re-checks this on every
 * "aBuilder.project" property change. When it is fired from an item of a submenu, it collects the
 * project's performance agent types and lets the user pick one in a dialog, or reports that there
 * are none. Then, if an agent type is set, it runs the subclass's doAgentAction and clears the
 * field. Fired from any other source, it uses whatever agent type was set beforehand through
 * setPerformanceAgentType.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.awt;
using java.awt.@event;
using java.beans;
using java.util;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.renvilor.properties;
using List = java.util.List;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.action
{
	[Serializable]
	[Implements(new string[] { "java.beans.PropertyChangeListener" })]
	public abstract class AbstractPerformanceAgentTypeAction : AbstractABuilderAction, PropertyChangeListener, java.util.EventListener
	{
		protected internal abstract void doAgentAction();

		public virtual void setPerformanceAgentType(PerformanceAgentType agent)
		{
			this.agent = agent;
		}

		// Returns a new list holding only the PerformanceAgentType entries of the current
		// project's agent types, in project order; a project with a null agent type list yields an
		// empty list.
		protected internal virtual List getPerformanceAgentTypes()
		{
			ArrayList arrayList = new ArrayList();
			List agentTypes = this.agentBuilder.getCurrentProject().getAgentTypes();
			if (agentTypes != null)
			{
				int count = agentTypes.size();
				for (int i = 0; i < count; i++)
				{
					object agentType = agentTypes.get(i);
					if (agentType is PerformanceAgentType)
					{
						arrayList.add(agentType);
					}
				}
			}
			return arrayList;
		}

		// Shows a label and a combo box of the given agents in an OK/Cancel dialog; OK stores the
		// selected item as the agent and returns true, while Cancel or closing the dialog clears
		// the agent and returns false.
		protected internal virtual bool showSelectAgentDialog(JMenuItem parent, List agents)
		{
			JPanel jpanel = new JPanel(new GridBagLayout());
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.insets = new Insets(5, 5, 5, 5);
			gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			DoubleResourceBundle localizedResources = this.getLocalizedResources();
			javax.swing.JLabel label = new javax.swing.JLabel();
			label.setText(localizedResources.getValue("SELECT_AGENT_DIALOG_MESSAGE"));
			jpanel.add(label, gridBagConstraints);
			JComboBox jcomboBox = new JComboBox();
			jcomboBox.setRenderer(new NamedListCellRenderer());
			int count = agents.size();
			for (int i = 0; i < count; i++)
			{
				jcomboBox.addItem(agents.get(i));
			}
			gridBagConstraints.gridy++;
			jpanel.add(jcomboBox, gridBagConstraints);
			int option = JOptionPane.showConfirmDialog(parent, jpanel, localizedResources.getValue("SELECT_AGENT_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (option == JOptionPane.OK_OPTION)
			{
				PerformanceAgentType performanceAgentType = (PerformanceAgentType)jcomboBox.getSelectedItem();
				this.setPerformanceAgentType(performanceAgentType);
				return true;
			}
			this.setPerformanceAgentType(null);
			return false;
		}

		// Starts disabled and registers for "aBuilder.project" changes, so propertyChange can
		// enable it once a project is open.
		public AbstractPerformanceAgentTypeAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
			this.setPerformanceAgentType(null);
		}

		// Enablement is read from the builder's current project, not from the event's new value.
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			ABuilderProject currentProject
				= this.agentBuilder.getCurrentProject();
			this.setEnabled(currentProject != null);
		}

		public override void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			if (source is JMenuItem)
			{
				JMenuItem jmenuItem = (JMenuItem)source;
				if (jmenuItem.getParent() is JPopupMenu)
				{
					JPopupMenu jpopupMenu = (JPopupMenu)jmenuItem.getParent();
					// Only an item of a popup invoked by a JMenu, that is, an item of a submenu,
					// prompts for the agent type; any other source keeps the agent already set.
					if (jpopupMenu.getInvoker() is JMenu)
					{
						List performanceAgentTypes = this.getPerformanceAgentTypes();
						if (!performanceAgentTypes.isEmpty())
						{
							this.showSelectAgentDialog(jmenuItem, performanceAgentTypes);
						}
						else
						{
							DoubleResourceBundle localizedResources = this.getLocalizedResources();
							JOptionPane.showMessageDialog(jpopupMenu, localizedResources.getValue("PROJECT_WITHOUT_AGENTS_DIALOG_MESSAGE"), localizedResources.getValue("PROJECT_WITHOUT_AGENTS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
							this.setPerformanceAgentType(null);
						}
					}
				}
			}
			// Runs the subclass action only when an agent type was chosen or preset, and clears it
			// afterwards so the next invocation does not reuse it.
			if (this.agent != null)
			{
				this.doAgentAction();
				this.setPerformanceAgentType(null);
			}
		}

		protected AbstractPerformanceAgentTypeAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		// Agent type the next doAgentAction works on; null means none is chosen.
		protected internal PerformanceAgentType agent;
	}
}
