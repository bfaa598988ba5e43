/*
 * Edits the name and transition type of one transition node inside a performative structure graph.
 * updatePane loads a node into the name field and the type combo box with the inherited change
 * listener detached, so filling them raises no change events. updateData then runs updateMasData,
 * which writes the field values back to the node and tells the structure's controller, and then
 * calls dataUpdated.
 */
using System;
using java.awt;
using java.awt.@event;
using javax.swing;
using javax.swing.@event;
using javax.swing.plaf.basic;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.controllers;


namespace es.quatavan.welvinia.melbevan.islander
{
	internal sealed class InspectInnerTransitionPane : AbstractInspectPane {
		
		/// <summary>
		/// Transition type labels indexed by the type number stored on a node; index 0 ("NO_TYPE")
		/// is never added to the combo box, so only types 1 to 3 can be chosen.
		/// </summary>
		public static string[] NAMES;
		
		protected internal PerformativeStructureGraph performativeStructure;
		protected internal TransitionNode transitionNode;
		internal JTextField nameField;
		internal JComboBox transitionCombo;
		
		private void initGUI() {
			this.setBorder(GUIConstants.thickEmptyBorder);
			this.setLayout(new BoxLayout(this, BoxLayout.Y_AXIS));
			JLabel nameLabel = new JLabel("Name:");
			nameLabel.setAlignmentX(0.0f);
			this.nameField = new JTextField(50);
			this.nameField.setAlignmentX(0.0f);
			this.nameField.setMaximumSize(this.nameField.getPreferredSize());
			JLabel typeLabel = new JLabel("Transition type:");
			typeLabel.setAlignmentX(0.0f);
			this.transitionCombo = new JComboBox();
			this.transitionCombo.setAlignmentX(0.0f);
			// Items go in as And, Or, OrX, so combo positions differ from type numbers; the
			// selection is matched by label text, not by index.
			this.transitionCombo.addItem(NAMES[2]);
			this.transitionCombo.addItem(NAMES[1]);
			this.transitionCombo.addItem(NAMES[3]);
			this.transitionCombo.setMaximumSize(this.transitionCombo.getPreferredSize());
			this.add(nameLabel);
			this.add(this.nameField);
			this.add(Box.createRigidArea(GUIConstants.bigGap));
			this.add(typeLabel);
			this.add(this.transitionCombo);
			this.add(Box.createVerticalGlue());
		}
		
		private void removeListenersToComponents() {
			this.nameField.removeActionListener(this.changeListener);
			this.nameField.getDocument().removeDocumentListener(this.changeListener);
			// The combo editor's document is watched too; the casts need the editor to be a
			// BasicComboBoxEditor wrapping a JTextField, or they throw.
			this.transitionCombo.removeActionListener(this.changeListener);
			((JTextField) ((BasicComboBoxEditor) this.transitionCombo.getEditor()).getEditorComponent()).getDocument().removeDocumentListener(this.changeListener);
		}
		
		private void addListenersToComponents() {
			this.nameField.addActionListener(this.changeListener);
			this.nameField.getDocument().addDocumentListener(this.changeListener);
			this.transitionCombo.addActionListener(this.changeListener);
			((JTextField) ((BasicComboBoxEditor) this.transitionCombo.getEditor()).getEditorComponent()).getDocument().addDocumentListener(this.changeListener);
		}
		
		public void updateMasData() {
			PerformativeStructureController controller = this.islander.getIslanderProject().getControllerOf(this.performativeStructure);
			if (this.performativeStructure != null) {
				if (this.transitionNode != null) {
					string name = this.nameField.getText();
					// An empty field is stored as a null name, so clearing the text clears the
					// name instead of setting an empty string.
					if ("".Equals(name)) {
						name = null;
					}
					string oldName = this.transitionNode.getName();
					if (name != oldName) {
						if (name == null || !name.Equals(oldName)) {
							this.transitionNode.setName(name);
							controller.changedNodeName(this.transitionNode);
						}
					}
					string selectedType = (string) this.transitionCombo.getSelectedItem();
					// Reset to -1 first, so a selection that matches no label, such as none after
					// updatePane set index -1, leaves the node with type -1.
					this.transitionNode.setTransitionType(-1);
					// Starts at 1 and ignores case; for example, a selected "OrX" matches type 3,
					// so setTransitionType(3) is called and the controller notified.
					for (int type = 1; type < NAMES.Length; ++type) {
						if (string.Equals(NAMES[type], selectedType, StringComparison.OrdinalIgnoreCase)) {
							this.transitionNode.setTransitionType(type);
							controller.changedNodeName(this.transitionNode);
						}
					}
				}
			}
		}
		
		internal InspectInnerTransitionPane(Islander islander, InspectPane parentInspectPane) : base(islander, parentInspectPane) {
			this.initGUI();
		}
		
		public void updatePane(PerformativeStructureGraph performativeStructure, TransitionNode transitionNode) {
			if (performativeStructure != null) {
				if (transitionNode != null) {
					this.performativeStructure = performativeStructure;
					this.transitionNode = transitionNode;
					this.removeListenersToComponents();
					this.nameField.setText(transitionNode.getName());
					int type = transitionNode.getTransitionType();
					// Only types 1 to 3 map to a label; 0, -1 or any larger value clears the
					// selection instead.
					if (type > 0 && type < NAMES.Length) {
						this.transitionCombo.setSelectedItem(NAMES[type]);
					}
					else {
						this.transitionCombo.setSelectedIndex(-1);
					}
					this.addListenersToComponents();
				}
			}
		}
		
		public override void updateData() {
			this.updateMasData();
			this.dataUpdated();
		}
		
		static InspectInnerTransitionPane() {
			NAMES = new string[] { "NO_TYPE", "Or", "And", "OrX" };
		}
	}
}
