/*
 * Removes one population generator from an experiment as an undoable edit, in two steps. First
 * showSelectExperimentDialog lets the base class pick the experiment, then asks the user to choose
 * one of that experiment's generators and keeps the choice in the generator field. Later
 * doExperimentAction wraps that generator in an undo edit, applies it and records it. When the
 * experiment has no generators or the user cancels, both the experiment and the generator are
 * cleared and the dialog returns false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using IKVM.Internal;
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	[Serializable]
	public class RemoveAgentPopulationGeneratorAction : AbstractABuilderExperimentAction
	{
		/// <summary>
		/// The generator chosen in the dialog; null means there is nothing to remove, which
		/// doExperimentAction checks before doing anything.
		/// </summary>
		protected internal AgentPopulationGenerator generator;

		[LineNumberTable(new byte[] { 69, 137, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveAgentPopulationGeneratorAction(AgentBuilder agentBuilder) : base(agentBuilder)
		{
			// Starts with no generator, so running the action before a selection is made changes
			// nothing.
			setAgentPopulationGenerator(null);
		}

		public virtual void setAgentPopulationGenerator(AgentPopulationGenerator generator)
		{
			this.generator = generator;
		}

		[LineNumberTable(new byte[] { 99, 136, 242, 69, 102, 168 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void doExperimentAction()
		{
			// Null after a cancelled or empty dialog, in which case no edit is created or
			// recorded.
			if (generator != null)
			{
				es.quatavan.welvinia.melbevan.abuilder.undo.RemoveAgentPopulationGeneratorUndoableEdit removeAgentPopulationGeneratorUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveAgentPopulationGeneratorUndoableEdit(base.experiment, generator);
				// doEdit applies the removal now; addEdit then keeps the same edit object so it
				// can be undone later.
				removeAgentPopulationGeneratorUndoableEdit.doEdit();
				this.addEdit(removeAgentPopulationGeneratorUndoableEdit);
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 66, 141, 103, 108, 139, 254, 71, 103, 103,
			194, 144, 102, 111, 103, 104, 103, 103, 108, 140,
			103, 114, 169, 103, 172, 104, 137, 15, 232, 70,
			110, 137, 247, 73, 132, 142, 104, 194, 103, 103,
			226, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool showSelectExperimentDialog(javax.swing.JMenuItem parent, java.util.List experiments)
		{
			// The code after this reads base.experiment, so it relies on the base dialog having
			// returned true with an experiment set.
			if (base.showSelectExperimentDialog(parent, experiments))
			{
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localizedResources = getLocalizedResources();
				java.util.List generators = base.experiment.getGenerators();
				// A null list and an empty list are treated the same: a message is shown and both
				// selections are cleared, so a later doExperimentAction removes nothing.
				if (generators == null || generators.isEmpty())
				{
					javax.swing.JOptionPane.showMessageDialog(parent,
						localizedResources.getValue("EXPERIMENT_WITHOUT_GENERATOR_DIALOG_MESSAGE"),
						localizedResources.getValue("EXPERIMENT_WITHOUT_GENERATOR_DIALOG_TITLE"), javax.swing.JOptionPane.PLAIN_MESSAGE);
					setABuilderExperiment(null);
					setAgentPopulationGenerator(null);
					return false;
				}
				else
				{
					// One-column form: the label goes in row 0, and the combo box goes in row 1
					// after gridy is incremented below.
					javax.swing.JPanel jPanel = new javax.swing.JPanel(new java.awt.GridBagLayout());
					java.awt.GridBagConstraints gridBagConstraints = new java.awt.GridBagConstraints();
					gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
					gridBagConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
					gridBagConstraints.anchor = java.awt.GridBagConstraints.WEST;
					gridBagConstraints.gridy = 0;
					gridBagConstraints.gridx = 0;
					gridBagConstraints.weightx = 1.0f;
					gridBagConstraints.weighty = 1.0f;
					javax.swing.JLabel jLabel = new javax.swing.JLabel();
					jLabel.setText(localizedResources.getValue("SELECT_GENERATOR_DIALOG_MESSAGE"));
					jPanel.add(jLabel, gridBagConstraints);
					javax.swing.JComboBox jComboBox = new javax.swing.JComboBox();
					jComboBox.setRenderer(new es.quatavan.welvinia.melbevan.abuilder.formatter.AgentPopulationGeneratorListCellRenderer());
					// Adds every generator in list order; the renderer decides how each one is
					// displayed.
					int i = 0;
					int size = generators.size();
					while (i < size)
					{
						jComboBox.addItem(generators.get(i));
						i++;
					}
					gridBagConstraints.gridy++;
					jPanel.add(jComboBox, gridBagConstraints);
					int answer = javax.swing.JOptionPane.showConfirmDialog(parent,
						jPanel, localizedResources.getValue("SELECT_GENERATOR_DIALOG_TITLE"),
						javax.swing.JOptionPane.OK_CANCEL_OPTION, javax.swing.JOptionPane.PLAIN_MESSAGE, null);
					switch (answer)
					{
					case javax.swing.JOptionPane.OK_OPTION:
					{
						// The combo box holds only items from generators, so the cast holds, and
						// because the list is non-empty the first added item is selected by
						// default.
						AgentPopulationGenerator agentPopulationGenerator = (AgentPopulationGenerator)jComboBox.getSelectedItem();
						setAgentPopulationGenerator(agentPopulationGenerator);
						return true;
					}
					// Cancel, or closing the dialog, clears both selections and falls through to
					// return false.
					default:
						setABuilderExperiment(null);
						setAgentPopulationGenerator(null);
						break;
					}
				}
				return false;
			}
			return false;
		}

		[HideFromJava]
		protected RemoveAgentPopulationGeneratorAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
