/*
 * Lets the user pick a TransitionGenerator's name from a combo box filled with the names of the
 * transition nodes in the main performative structure of the generator's electronic institution.
 * updateData refills the combo through updateTransitionNames and then selects the generator's
 * current name. Both steps detach the change listeners first, so these programmatic changes never
 * reach actionPerformed. When the user picks an entry, actionPerformed routes the event to
 * stopEditingTransitionName, which applies the new name as an undoable edit, records it and fires
 * a model change. buildComponents has to run before the listener, layout and property methods,
 * because they all use the label and combo it creates.
 */
using System;
using ClassGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator;
using UserPreferences = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences;
using ChangeTransitionNameUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.ChangeTransitionNameUndoableEdit;
using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;
using ActionEvent = java.awt.@event.ActionEvent;
using ActionListener = java.awt.@event.ActionListener;
using EventObject = java.util.EventObject;
using List = java.util.List;
using Collections = java.util.Collections;
using String = java.lang.String;
using JComboBox = javax.swing.JComboBox;
using JLabel = javax.swing.JLabel;
using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class TransitionGeneratorPane : ClassGeneratorPane
	{
		/// <summary>
		/// The generator being edited. It is null until the second constructor or setEditElement
		/// sets it, and stopEditingTransitionName does nothing while it is null.
		/// </summary>
		protected internal TransitionGenerator generator;
		protected internal JLabel transitionNamesLabel;
		protected internal JComboBox transitionNames;
		public TransitionGeneratorPane(UserPreferences userPreferences):base(userPreferences)
		{
			paneProperties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGeneratorPane>.Value));
			generator = null;
		}
		
		protected internal override void  removeChangeListeners()
		{
			base.removeChangeListeners();
			// changeListener may be null, so the pane itself is the only listener that is always
			// detached.
			if (changeListener != null)
			{
				transitionNames.removeActionListener(changeListener);
			}
			// The pane removes itself as well, so that refilling or reselecting the combo cannot
			// call stopEditingTransitionName.
			transitionNames.removeActionListener(this);
		}
		
		protected internal override void  addChangeListeners()
		{
			base.addChangeListeners();
			if (changeListener != null)
			{
				transitionNames.addActionListener(changeListener);
			}
			transitionNames.addActionListener(this);
		}
		
		/// <summary>
		/// Collections.sort reorders the list returned by getNodes in place, and its elements must
		/// be mutually comparable or the sort throws.
		/// </summary>
		protected internal virtual void  updateTransitionNames()
		{
			// Listeners stay detached for the whole rebuild and are re-attached on every path,
			// including when the generator, institution, structure or node list is null.
			removeChangeListeners();
			// The combo is cleared before any null check, so a missing generator, institution or
			// structure leaves it empty.
			transitionNames.removeAllItems();
			PerformativeStructure ps = null;
			if (generator != null)
			{
				ElectronicInstitution ei = generator.getEInstitution();
				if (ei != null)
				{
					ps = ei.getMainPerformativeStructure();
				}
			}
			
			if (ps != null)
			{
				List nodes = ps.getNodes();
				if (nodes != null)
				{
					Collections.sort(nodes);
					int nodeCount = nodes.size();
					for (int i = 0; i < nodeCount; i++)
					{
						System.Object node = nodes.get(i);
						// Only TransitionNode entries are listed. If the sorted list holds a scene
						// node followed by transitions t1 and t2, the combo shows t1 then t2 and
						// index 0 (t1) is selected.
						if (node is TransitionNode)
						{
							TransitionNode transNode = (TransitionNode) node;
							transitionNames.addItem(transNode.getName());
						}
					}
					
					// Only the transition entries added to the combo are counted, so an empty combo
					// has nothing selected.
					if (transitionNames.getItemCount() != 0)
					{
						transitionNames.setSelectedIndex(0);
					}
					else
					{
						transitionNames.setSelectedItem(null);
					}
				}
			}
			addChangeListeners();
		}
		
		/// <summary>
		/// The selected entry becomes the new name, with an empty string treated as null. An edit
		/// is made only when the name really changes, so reselecting the current name records
		/// nothing.
		/// </summary>
		public virtual void  stopEditingTransitionName()
		{
			if (generator != null)
			{
				System.String newName = (System.String) transitionNames.getSelectedItem();
				if (("" == newName))
				{
					newName = null;
				}
				System.String oldName = generator.getName();
				if (newName != (System.Object) oldName)
				{
					if (newName == null || !String.instancehelper_equals(newName, oldName))
					{
						// The edit is applied with doEdit before addEdit records it, and listeners
						// then get the "name" change with the old and new values.
						ChangeTransitionNameUndoableEdit changeTransExpEdit = new ChangeTransitionNameUndoableEdit(generator, newName);
						changeTransExpEdit.doEdit();
						addEdit(changeTransExpEdit);
						fireModelChanged("name", oldName, newName);
					}
				}
			}
		}
		
		public TransitionGeneratorPane(TransitionGenerator generator, UserPreferences userPreferences):base(generator, userPreferences)
		{
			paneProperties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGeneratorPane>.Value));
			this.generator = generator;
		}
		
		protected internal override void  setEditElement(System.Object editElement)
		{
			base.setEditElement(editElement);
			// The base class is updated first. The cast throws InvalidCastException if editElement
			// is not a TransitionGenerator.
			generator = (TransitionGenerator) editElement;
		}
		
		protected internal override void  buildComponents()
		{
			base.buildComponents();
			transitionNamesLabel = new JLabel("");
			transitionNames = new JComboBox();
		}
		
		protected internal override void  setLayout()
		{
			base.setLayout();
            // The label goes in row 2, column 0, and the combo goes in row 2 from column 1,
            // spanning three columns.
            java.awt.GridBagConstraints g = new java.awt.GridBagConstraints();
			g.fill = java.awt.GridBagConstraints.HORIZONTAL;
			g.insets = new java.awt.Insets(5, 5, 5, 5);
			g.gridx = 0;
			g.gridy = 2;
			g.gridwidth = 1;
			this.add(transitionNamesLabel, g);
			g.gridx = 1;
			g.gridy = 2;
			g.gridwidth = 3;
			this.add(transitionNames, g);
		}
		
		protected internal override void  updateProperties()
		{
			base.updateProperties();
			transitionNamesLabel.setText(paneProperties.getValue("TRANSITION_NAME"));
			transitionNamesLabel.setToolTipText(paneProperties.getValue("TRANSITION_NAME_HELP"));
			transitionNames.setToolTipText(paneProperties.getValue("TRANSITION_NAME_HELP"));
		}
		
		/// <summary>
		/// The index-0 selection left by updateTransitionNames is replaced here by the generator's
		/// own name. If that name is not in the list, a non-editable JComboBox keeps its current
		/// selection.
		/// </summary>
		protected internal override void  updateData()
		{
			base.updateData();
			updateTransitionNames();
			removeChangeListeners();
			transitionNames.setSelectedItem(generator.getName());
			addChangeListeners();
		}
		
		/// <summary>
		/// Only events from the combo edit the name; every other source goes to the base class.
		/// </summary>
		public override void  actionPerformed(ActionEvent @event)
		{
			System.Object eventSource = @event.getSource();
			if (eventSource == transitionNames)
			{
				stopEditingTransitionName();
			}
			else
			{
				base.actionPerformed(@event);
			}
		}
	}
}
