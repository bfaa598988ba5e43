/*
 * Base for actions that work on one experiment of the current project. It is enabled only while a
 * project is open. When it fires from a menu item in a popup opened by a JMenu, a modal dialog
 * lets the user pick an experiment. The experiment field holds that choice until
 * doExperimentAction consumes it, and it is then cleared.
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
	public abstract class AbstractABuilderExperimentAction : AbstractABuilderAction, PropertyChangeListener
	{
		// Instance fields
		protected internal ABuilderExperiment experiment;

		// Instance Methods
		protected internal abstract void doExperimentAction();

		// Calling this before actionPerformed lets a caller supply the experiment directly. Any
		// non-null value left here is acted on by the next firing.
		public virtual void setABuilderExperiment(ABuilderExperiment experiment)
		{
			this.experiment = experiment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 110, 144, 102, 111, 103, 104, 103, 103, 108, 140, 103, 102, 113, 168, 
			103, 108, 104, 137, 15, 232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
			103
		})]
		protected internal virtual bool showSelectExperimentDialog(JMenuItem parent, List experiments)
		{
			// The layout places the prompt label in row 0 and the combo box in row 1, filling
			// horizontally.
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
			jLabel.setText(localizedResources.getValue("SELECT_EXPERIMENT_DIALOG_MESSAGE"));
			jPanel.add(jLabel, gridBagConstraints);
			JComboBox jComboBox = new JComboBox();
			jComboBox.setRenderer(new NamedListCellRenderer());
			// Experiments are added in list order, so the first one is preselected.
			int count = experiments.size();
			int index = 0;
			while (index < count)
			{
				jComboBox.addItem(experiments.get(index));
				index++;
			}
			gridBagConstraints.gridy++;
			jPanel.add(jComboBox, gridBagConstraints);
			// This blocks until the user answers. Only OK keeps a choice; Cancel and closing the
			// window both count as declining.
			int option = JOptionPane.showConfirmDialog(parent, jPanel, localizedResources.getValue("SELECT_EXPERIMENT_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (option == JOptionPane.OK_OPTION)
			{
				// With OK the shown item is stored even if the user never opened the combo box.
				ABuilderExperiment experiment = (ABuilderExperiment)jComboBox.getSelectedItem();
				setABuilderExperiment(experiment);
				return true;
			}
			// Clearing on decline ensures that actionPerformed skips doExperimentAction.
			setABuilderExperiment(null);
			return false;
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			76, 105, 135, 108, 140, 135
		})]
		public AbstractABuilderExperimentAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
			// The action is disabled until a project change event reports an open project.
			setEnabled(false);
			ABuilderProperties aBuilderProperties = this.agentBuilder.getProperties();
			// Only the project property is watched, so the enabled state tracks project open and
			// close.
			aBuilderProperties.addPropertyChangeListener("aBuilder.project", this);
			setABuilderExperiment(null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			112, 108, 141
		})]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			ABuilderProject currentProject = agentBuilder.getCurrentProject();
			// Enabled is recomputed from the current project on each event, so duplicate events
			// change nothing.
			setEnabled(currentProject != null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			124, 103, 139, 103, 141, 108, 173, 145, 139, 203, 231, 70, 136, 
			166, 167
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
					// The dialog path runs only for a submenu item. Other sources fall through to
					// the experiment check.
					if (jPopupMenu.getInvoker() is JMenu)
					{
						// The project is read without a null check; the action's disabled state
						// keeps this from running with no project.
						List experiments = agentBuilder.getCurrentProject().getExperiments();
						if (experiments != null && !experiments.isEmpty())
						{
							showSelectExperimentDialog(jMenuItem, experiments);
						}
						else
						{
							// An empty or null list clears the selection with no message to the
							// user.
							setABuilderExperiment(null);
						}
					}
				}
			}
			// A null experiment means the user declined or there was nothing to pick, so no action
			// runs.
			if (experiment != null)
			{
				doExperimentAction();
				// The selection is cleared after use so that a later firing cannot reuse it.
				setABuilderExperiment(null);
			}
		}

		[HideFromJava]
		protected AbstractABuilderExperimentAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

	}
}
