/*
 * Extends the table panel with two check boxes, one for an initial and one for a final state,
 * placed between the name components and the table and backed by a SceneStateEditorPanelModel.
 * upDateProperties sets the boxes' labels and their checked state from the model, and the panel
 * listens to both boxes itself. A click first commits any open table edit, then writes the box to
 * the model only if it differs from the model's value, followed by fireModelChange. stopEditing
 * pushes both boxes to the model after the base class stops its own editing.
 */
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using System;

namespace es.quatavan.welvinia.melbevan.islander.views {
	
	[System.Serializable]
	public class SceneStateEditorPanel:ButtonedTablePanel {
		override public void  setModel(ButtonedTablePanelModel model) {
			// The model is kept in this class's own typed field, so passing another model type
			// throws at the cast. An unchanged model skips base.setModel.
			if (this.model != model) {
				this.model = (SceneStateEditorPanelModel) model;
				base.setModel(model);
			}
		}
		protected internal javax.swing.JCheckBox initialStateEditor;
		protected internal javax.swing.JCheckBox finalStateEditor;
		protected internal SceneStateEditorPanelModel model;
		
		public SceneStateEditorPanel(SceneStateEditorPanelModel model):base() {
			setModel(model);
		}
		
		protected internal virtual void  buildInitialFinalComponents(GridBagConstraints constraints) {
			initialStateEditor = new javax.swing.JCheckBox();
			// Each box gets its own grid row below the current one, spanning the rest of the row,
			// left-aligned and not stretched. gridwidth goes back to 1 at the end so later
			// builders start from single cells.
			constraints.gridy = constraints.gridy + 1;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.fill = GridBagConstraints.NONE;
			add(initialStateEditor, constraints);
			
			finalStateEditor = new javax.swing.JCheckBox();
			constraints.gridy = constraints.gridy + 1;
			constraints.gridx = 0;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.fill = GridBagConstraints.NONE;
			add(finalStateEditor, constraints);
			
			constraints.gridwidth = 1;
		}
		
		protected internal override void  upDateProperties() {
			base.upDateProperties();
			upDateInitialFinalEditorsProperties();
		}
		
		protected internal virtual void  upDateInitialFinalEditorsProperties() {
			DoubleResourceBundle properties = getProperties();
			initialStateEditor.setText(properties.getValue("INITIAL_CHECK_BOX_TEXT"));
			initialStateEditor.setToolTipText(properties.getValue("INITIAL_CHECK_BOX_TOOL_TIP_TEXT"));
			finalStateEditor.setText(properties.getValue("FINAL_CHECK_BOX_TEXT"));
			finalStateEditor.setToolTipText(properties.getValue("FINAL_CHECK_BOX_TOOL_TIP_TEXT"));
			
			// Removing before adding keeps the panel registered only once, however often this
			// runs. The panel is also detached while the boxes are set from the model.
			initialStateEditor.removeActionListener(this);
			finalStateEditor.removeActionListener(this);
			if (model != null) {
				initialStateEditor.setSelected(model.isInitialState());
				finalStateEditor.setSelected(model.isFinalState());
			} else {
				initialStateEditor.setSelected(false);
				finalStateEditor.setSelected(false);
			}
			initialStateEditor.addActionListener(this);
			finalStateEditor.addActionListener(this);
		}
		
		protected internal virtual void  stopInitialEditor() {
			if (model != null) {
				bool original = model.isInitialState();
				bool initialState = initialStateEditor.isSelected();
				// Change is fired only when the box differs from the model, so repeated
				// stopEditing calls with nothing changed stay quiet.
				if (original != initialState) {
					model.setInitialState(initialState);
					fireModelChange();
				}
			}
		}
		protected internal virtual void  stopFinalEditor() {
			if (model != null) {
				bool original = model.isFinalState();
				bool finalState = finalStateEditor.isSelected();
				if (original != finalState) {
					model.setFinalState(finalState);
					fireModelChange();
				}
			}
		}
		protected internal override void  buildComponents() {
			GridBagConstraints constraints = buildPanel();
			// The blocks run in order: name, the two check-box rows, then the table, with gridx
			// reset to 0 before each block. The button builders get gridy 1. upDateProperties runs
			// last because it needs the check boxes to exist.
			buildNameComponents(constraints);
			constraints.gridx = 0;
			buildInitialFinalComponents(constraints);
			constraints.gridx = 0;
			buildTableComponents(constraints);
			constraints.gridy = 1;
			buildEditableComponents(constraints);
			buildMovibleComponents(constraints);
			buildSortableComponents(constraints);
			upDateProperties();
		}
		
		public override void  actionPerformed(ActionEvent @event) {
			// Any action commits open table edits first, so a click on a box cannot drop an edit
			// in progress. Events from other sources go to the base class.
			stopTableEditors();
			if (initialStateEditor != null && initialStateEditor == @event.getSource()) {
				stopInitialEditor();
			}
			else if (finalStateEditor != null && finalStateEditor == @event.getSource()) {
				stopFinalEditor();
			}
			else {
				base.actionPerformed(@event);
			}
		}
		
		public override void  stopEditing() {
			base.stopEditing();
			stopInitialEditor();
			stopFinalEditor();
		}
	}
}
