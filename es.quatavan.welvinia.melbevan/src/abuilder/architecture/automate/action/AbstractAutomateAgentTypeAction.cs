/*
 * Base for menu actions that act on one automate agent type chosen from the current project. The
 * action stays disabled until a project property change reports a current project. When fired from
 * a menu item inside a popup invoked by a JMenu, it asks the user to pick an automate agent type.
 * From any other source it uses whatever agent was set earlier through setAutomateAgentType. If an
 * agent is set, doAgentAction runs and the field is then cleared, so each selection serves one
 * invocation.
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

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action
{
	[Serializable]
	[Implements(new string[] { "java.beans.PropertyChangeListener" })]
	public abstract class AbstractAutomateAgentTypeAction : AbstractABuilderAction, PropertyChangeListener, java.util.EventListener
	{
		protected internal abstract void doAgentAction();

		public virtual void setAutomateAgentType(AutomateAgentType agent)
		{
			this.agent = agent;
		}

		// Keeps only the AutomateAgentType entries of the project's agent types, in list order; a
		// null list gives an empty result.
		protected internal virtual List getAutomateAgentTypes()
		{
			ArrayList arrayList = new ArrayList();
			List agentTypes = this.agentBuilder.getCurrentProject().getAgentTypes();
			if (agentTypes != null)
			{
				int count = agentTypes.size();
				for (int i = 0; i < count; i++)
				{
					object agentType = agentTypes.get(i);
					if (agentType is AutomateAgentType)
					{
						arrayList.add(agentType);
					}
				}
			}
			return arrayList;
		}

		// Shows the given agents in a combo box inside a confirm dialog. OK stores the selected
		// item as the agent; any other answer clears it. actionPerformed ignores the boolean
		// result and checks the agent field instead.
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
				AutomateAgentType automateAgentType = (AutomateAgentType)jcomboBox.getSelectedItem();
				this.setAutomateAgentType(automateAgentType);
				return true;
			}
			this.setAutomateAgentType(null);
			return false;
		}

		// Starts disabled and listens to the project property so that propertyChange can enable
		// it.
		public AbstractAutomateAgentTypeAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
			this.setEnabled(false);
			ABuilderProperties properties = this.agentBuilder.getProperties();
			properties.addPropertyChangeListener("aBuilder.project", this);
			this.setAutomateAgentType(null);
		}

		// Ignores the event's values and rereads the current project, enabling the action only
		// while a project is open.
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
					if (jpopupMenu.getInvoker() is JMenu)
					{
						List automateAgentTypes = this.getAutomateAgentTypes();
						if (!automateAgentTypes.isEmpty())
						{
							this.showSelectAgentDialog(jmenuItem, automateAgentTypes);
						}
						else
						{
							DoubleResourceBundle localizedResources = this.getLocalizedResources();
							JOptionPane.showMessageDialog(jpopupMenu, localizedResources.getValue("PROJECT_WITHOUT_AGENTS_DIALOG_MESSAGE"), localizedResources.getValue("PROJECT_WITHOUT_AGENTS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
							this.setAutomateAgentType(null);
						}
					}
				}
			}
			// Reached from every event source, so an agent set before the event still runs.
			// Clearing it afterwards keeps it from carrying into the next call.
			if (this.agent != null)
			{
				this.doAgentAction();
				this.setAutomateAgentType(null);
			}
		}

		protected AbstractAutomateAgentTypeAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		protected internal AutomateAgentType agent;
	}
}
