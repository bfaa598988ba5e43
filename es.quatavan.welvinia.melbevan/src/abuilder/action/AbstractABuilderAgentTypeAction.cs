/*
 * Base for actions that work on one agent type of the current project. The action stays disabled
 * until the builder reports a current project. When it fires from a menu item inside a popup
 * invoked by a JMenu, it asks the user to pick an agent type in a dialog. If a type is then set,
 * the subclass's doAgentTypeAction runs and the selection is cleared. The agentType field carries
 * the selection from the dialog to doAgentTypeAction.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using IKVM.Attributes;
	using global::java.awt.@event;
	using global::java.beans;
	using global::java.lang;
	using global::java.util;
	using global::javax.swing;

	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	using NamedListCellRenderer = es.quatavan.welvinia.melbevan.common.gui.NamedListCellRenderer;

	[Serializable, Implements(new string[] { "java.beans.PropertyChangeListener" })]
	public abstract class AbstractABuilderAgentTypeAction : AbstractABuilderAction, PropertyChangeListener
	{
		// Instance fields
		protected internal ABuilderAgentType agentType;

		// Instance Methods
		protected internal abstract void doAgentTypeAction();

		// The action can also be driven without the dialog by calling this before actionPerformed.
		// Any non-null type set here will be acted on by the next actionPerformed.
		public virtual void setABuilderAgentType(ABuilderAgentType agentType)
		{
			this.agentType = agentType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 118, 144, 102, 111, 103, 104, 103, 103, 108, 140, 103, 102, 113, 168, 
			103, 108, 104, 137, 15, 232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
			103
		})]
		protected internal virtual bool showSelectAgentTypeDialog(JMenuItem parent, List agentTypes)
		{
			// The panel stacks a label and a combo box in one column, and gridy moves down one row
			// between the two.
			JPanel jPanel = new JPanel(new global::java.awt.GridBagLayout());
			global::java.awt.GridBagConstraints gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = global::java.awt.GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 1.0;
			gridBagConstraints.weighty = 1.0;
			DoubleResourceBundle localizedResources = getLocalizedResources();
			JLabel jLabel = new JLabel();
			jLabel.setText(localizedResources.getValue("SELECT_AGENT_TYPE_DIALOG_MESSAGE"));
			jPanel.add(jLabel, gridBagConstraints);
			JComboBox jComboBox = new JComboBox();
			jComboBox.setRenderer(new NamedListCellRenderer());
			// The list is copied in order, so the first agent type is shown as selected when the
			// dialog opens.
			int count = agentTypes.size();
			int index = 0;
			while (index < count)
			{
				jComboBox.addItem(agentTypes.get(index));
				index++;
			}
			gridBagConstraints.gridy++;
			jPanel.add(jComboBox, gridBagConstraints);
			// The dialog is modal and blocks until the user presses OK, presses Cancel or closes
			// the window.
			int option = JOptionPane.showConfirmDialog(parent, jPanel, localizedResources.getValue("SELECT_AGENT_TYPE_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (option == JOptionPane.OK_OPTION)
			{
				// Pressing OK always commits the shown item, which is the first entry unless the
				// user changed it.
				ABuilderAgentType agentType = (ABuilderAgentType)jComboBox.getSelectedItem();
				setABuilderAgentType(agentType);
				return true;
			}
			// Cancel and closing the window both fall here, and clearing the field keeps
			// doAgentTypeAction from running.
			setABuilderAgentType(null);
			return false;
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			76, 105, 135, 108, 140, 135
		})]
		public AbstractABuilderAgentTypeAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			// The action starts disabled. propertyChange turns it on only when the project changes
			// to a non-null one.
			setEnabled(false);
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			// The action listens only to the project property, so the enabled state follows
			// project open and close.
			aBuilderProperties.addPropertyChangeListener("aBuilder.project", this);
			setABuilderAgentType(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			112, 108, 141
		})]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			ABuilderProject currentProject = agentBuilder.getCurrentProject();
			// Enabled is set anew from the current project on each change rather than toggled, so
			// repeated events are harmless.
			setEnabled(currentProject != null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			124, 103, 139, 103, 144, 108, 173, 145, 139, 203, 104, 255, 1, 
			71, 231, 70, 136, 166, 167
		})]
		public override void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();
			if (source is JMenuItem)
			{
				JMenuItem jMenuItem = (JMenuItem)source;
				if (jMenuItem.getParent() is JPopupMenu)
				{
					JPopupMenu jPopupMenu = (JPopupMenu)jMenuItem.getParent();
					// The dialog appears only when the action sits in a submenu. From other
					// sources the method goes straight to the agentType check below.
					if (jPopupMenu.getInvoker() is JMenu)
					{
						// No null check is made on the current project here; the disabled state is
						// relied on to block firing without one.
						List agentTypes = agentBuilder.getCurrentProject().getAgentTypes();
						if (agentTypes != null && !agentTypes.isEmpty())
						{
							showSelectAgentTypeDialog(jMenuItem, agentTypes);
						}
						else
						{
							DoubleResourceBundle localizedResources = getLocalizedResources();
							JOptionPane.showMessageDialog(jPopupMenu, localizedResources.getValue("PROJECT_WITHOUT_AGENT_TYPES_DIALOG_MESSAGE"), localizedResources.getValue("PROJECT_WITHOUT_AGENT_TYPES_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
							// The user is told the project has no agent types, and the selection
							// is cleared, so nothing runs.
							setABuilderAgentType(null);
						}
					}
				}
			}
			if (agentType != null)
			{
				doAgentTypeAction();
				// The selection is cleared after the action runs, so each firing needs a fresh
				// choice.
				setABuilderAgentType(null);
			}
		}

		[HideFromJava]
		protected AbstractABuilderAgentTypeAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

	}
}
