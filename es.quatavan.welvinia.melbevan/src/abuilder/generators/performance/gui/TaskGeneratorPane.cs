/*
 * Provides an editing pane for a task generator: a properties table sits above a list of the
 * task's actions, with buttons to add, remove, modify and reorder those actions. Five nested
 * listener classes each keep a reference to the owning pane and work on its shared state: the
 * table model's actionPanels list, the button fields, undoManager and generator. Add, remove and
 * move wrap the change in an undoable edit, apply it with doEdit and pass it to addEdit, then fire
 * a table event and call informListenersDataChanged. The table model holds one
 * TaskActionGeneratorPane per task action, built by buildTaskActionPane, and shows each as scene,
 * location and a text summary of the action. buildComponents has to run before setLayout,
 * updateProperties and updateData, because those read the buttons, the actions table and the
 * properties table that it creates.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public partial class TaskGeneratorPane : ClassGeneratorPane
	{
		/// <summary>
		/// Handles the add button with two dialogs in turn: the first fills in scene, location and
		/// action type on a fresh model, and the second edits the pane built for the chosen action
		/// type.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class AddActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
		{
			/// <summary>
			/// The owning pane, whose table, buttons, generator and undo manager this listener
			/// reads and changes.
			/// </summary>
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			/// <summary>
			/// Shows the panel inside an OK/Cancel option pane titled from the panel's ADD_TITLE
			/// property and returns the chosen option code. The dialog from createDialog is modal,
			/// so setVisible returns only after the user answers, and the value is read after that.
			/// </summary>
			[LineNumberTable(new byte[] { 163, 80, 166, 170, 191, 3, 167, 102, 103, 136, 162 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal virtual int showAddDialog(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane panel)
			{
				panel.showPanel();
				global::javax.swing.JOptionPane jOptionPane = new global::javax.swing.JOptionPane(panel, global::javax.swing.JOptionPane.PLAIN_MESSAGE, global::javax.swing.JOptionPane.OK_CANCEL_OPTION, null);
				// The add button is the parent component, so the dialog is placed relative to that
				// button's window.
				global::javax.swing.JDialog dialog = jOptionPane.createDialog(pane.addAction, panel.properties.getValue("ADD_TITLE"));
				dialog.setResizable(true);
				// pack sizes the dialog to the panel's preferred size, and the line above lets the
				// user enlarge it later.
				dialog.pack();
				dialog.setVisible(true);
				// Swing leaves getValue() null when the dialog is closed without pressing a
				// button; that case is mapped to CANCEL_OPTION, so callers treat a closed window
				// as a cancel.
				return (jOptionPane.getValue() != null) ? ((global::java.lang.Integer)jOptionPane.getValue()).intValue() : global::javax.swing.JOptionPane.CANCEL_OPTION;
			}

			/// <summary>
			/// Stores the pane the listener will act on; it is created by buildComponents with that
			/// pane itself.
			/// </summary>
			[LineNumberTable(new byte[] { 162, 252, 141 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddActionListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
			}

			/// <summary>
			/// Loops until the user cancels or one complete action has been added. If scene,
			/// location or action is still null after OK, an error is shown and the first dialog
			/// opens again with the same pane and model, so values already entered are kept.
			/// </summary>
			[LineNumberTable(new byte[] { 163, 15, 150, 140, 141, 103, 223, 2, 141, 141, 103, 252, 69, 102, 108, 113, 113, 124, 126, 185, 113, 113, 127, 0, 114, 178, 118, 226, 69, 255, 33, 74 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
			{
				// The creation pane is built over the pane's task generator, and its model is the
				// TaskActionGenerator that the first dialog fills in.
				global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.CreateTaskActionGeneratorPane createTaskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.CreateTaskActionGeneratorPane(pane.generator);
				global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator taskActionGenerator = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)createTaskActionGeneratorPane.getModel();
				while (true)
				{
					// Any result other than OK ends the loop, so Cancel and closing the window
					// both drop the whole addition.
					if (global::javax.swing.JOptionPane.OK_OPTION != showAddDialog(createTaskActionGeneratorPane))
					{
						break;
					}
					// Editing in the creation pane is ended before its model's scene, location and
					// action are checked below.
					createTaskActionGeneratorPane.stopEditing();
					if (taskActionGenerator.getScene() != null && taskActionGenerator.getLocation() != null && taskActionGenerator.getAction() != null)
					{
						// buildTaskActionPane picks the pane class from the action type chosen in
						// the first dialog; for example, a GoScenesAction gets a
						// GoScenesActionPane.
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane = pane.buildTaskActionPane(taskActionGenerator);
						// Cancelling or closing the second dialog leaves the loop without adding
						// anything, and neither pane's edits reach the shared undoManager.
						if (global::javax.swing.JOptionPane.OK_OPTION != showAddDialog(taskActionGeneratorPane))
						{
							break;
						}
						taskActionGeneratorPane.stopEditing();
						// The undoable edit carries the model of the detail pane, which is the
						// action that will be added to the generator.
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskActionGeneratorUndoableEdit addTaskActionGeneratorUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskActionGeneratorUndoableEdit(pane.generator, (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)taskActionGeneratorPane.getModel());
						// doEdit applies the addition to the generator first, and only then is the
						// edit handed to the pane's addEdit.
						addTaskActionGeneratorUndoableEdit.doEdit();
						pane.addEdit(addTaskActionGeneratorUndoableEdit);
						// Edits made inside both dialogs are passed to the shared undoManager
						// after the add edit.
						createTaskActionGeneratorPane.addAllEdits(pane.undoManager);
						taskActionGeneratorPane.addAllEdits(pane.undoManager);
						// The new pane is appended at the end of the list, so its row index is
						// size - 1; with two rows already present, the new row is 2.
						pane.actions.dataModel.actionPanels.add(taskActionGeneratorPane);
						int row = pane.actions.dataModel.actionPanels.size() - 1;
						pane.actions.dataModel.fireTableRowsInserted(row, row);
						// Once a row exists, remove and modify become usable. Moving needs two or
						// more rows, so adding the first action leaves move up and move down
						// disabled.
						pane.removeAction.setEnabled(true);
						pane.modifyAction.setEnabled(true);
						int canMove = (pane.actions.dataModel.actionPanels.size() > 1) ? 1 : 0;
						pane.moveUpAction.setEnabled(0u != (uint)canMove);
						pane.moveDownAction.setEnabled(0u != (uint)canMove);
						pane.informListenersDataChanged(pane.generator);
						break;
					}
					// Reached when any of scene, location or action is null; after this message
					// the loop shows the first dialog again.
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("TASK_ACTION_WITH_SOME_EMPTY_FIELDS"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				}
			}
		}

		/// <summary>
		/// Handles the modify button: it edits the selected row's existing pane in place, then
		/// keeps or rolls back the edits made during the dialog depending on the user's answer.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class ModifyActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			[LineNumberTable(new byte[] { 163, 195, 141 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ModifyActionListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
			}

			/// <summary>
			/// Works like the add dialog, but the dialog is parented to the modify button and
			/// titled from MODIFY_TITLE; closing the window counts as CANCEL_OPTION.
			/// </summary>
			[LineNumberTable(new byte[] { 163, 253, 166, 234, 70, 223, 3, 167, 102, 103, 136, 162 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal virtual int showModifyDialog(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane panel)
			{
				panel.showPanel();
				global::javax.swing.JOptionPane jOptionPane = new global::javax.swing.JOptionPane(panel, global::javax.swing.JOptionPane.PLAIN_MESSAGE, global::javax.swing.JOptionPane.OK_CANCEL_OPTION, null);
				global::javax.swing.JDialog dialog = jOptionPane.createDialog(pane.modifyAction, panel.properties.getValue("MODIFY_TITLE"));
				dialog.setResizable(true);
				dialog.pack();
				dialog.setVisible(true);
				return (jOptionPane.getValue() != null) ? ((global::java.lang.Integer)jOptionPane.getValue()).intValue() : global::javax.swing.JOptionPane.CANCEL_OPTION;
			}

			[LineNumberTable(new byte[] { 163, 213, 113, 132, byte.MaxValue, 33, 73, 159, 2, 102, 104, 103, 131, 113, 216, 198 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
			{
				// JTable returns -1 when no row is selected, which the check below turns into an
				// error message.
				int selectedRow = pane.actions.getSelectedRow();
				if (selectedRow < 0)
				{
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("NO_SELECTED_WHEN_MODIFY"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
					return;
				}
				global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)pane.actions.dataModel.actionPanels.get(selectedRow);
				// The pane's collected edits are cleared before the dialog opens, so the branches
				// below act only on changes made during this dialog.
				taskActionGeneratorPane.clearEdits();
				int answer = showModifyDialog(taskActionGeneratorPane);
				// Editing is stopped whatever the answer, so a value still open in an editor
				// becomes part of the edits that are then kept or undone.
				taskActionGeneratorPane.stopEditing();
				switch (answer)
				{
				// On OK the pane's edits go to the shared undo manager and listeners are told the
				// generator changed; the row keeps its position and no table event is fired here.
				case global::javax.swing.JOptionPane.OK_OPTION:
					taskActionGeneratorPane.addAllEdits(pane.undoManager);
					pane.informListenersDataChanged(pane.generator);
					break;
				// Cancel or a closed window reverts every edit made in the dialog, and listeners
				// are not notified.
				default:
					taskActionGeneratorPane.undoAllEdits();
					break;
				}
			}
		}

		/// <summary>
		/// Handles the move-down button by swapping the selected action with the one below it, both
		/// in the table list and, through an undoable edit, in the generator.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class MoveDownActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			[LineNumberTable(new byte[] { 164, 122, 141 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MoveDownActionListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
			}

			/// <summary>
			/// There are three outcomes: nothing selected, the last row selected, or an actual
			/// move. With rows [A, B, C] and B selected at index 1, B is removed and reinserted at
			/// 2, giving [A, C, B], and the selection follows it to row 2.
			/// </summary>
			[LineNumberTable(new byte[] { 164, 140, 113, 132, byte.MaxValue, 33, 71, 159, 0, byte.MaxValue, 33, 73, 159, 2, 126, byte.MaxValue, 1, 71, 102, 108, 185, 182, 182 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
			{
				int selectedRow = pane.actions.getSelectedRow();
				if (selectedRow < 0)
				{
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("NO_SELECTED_WHEN_MOVE_DOWN"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				}
				else if (selectedRow == pane.actions.dataModel.actionPanels.size() - 1)
				{
					// The last row, at index size - 1, has no row below it, so only an error is
					// shown.
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("CAN_NOT_MOVE_DOWN"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				}
				else
				{
					// Removing the pane and inserting it at selectedRow + 1 swaps it with its
					// lower neighbour; that index is valid because selectedRow is below size - 1.
					global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)pane.actions.dataModel.actionPanels.remove(selectedRow);
					pane.actions.dataModel.actionPanels.add(selectedRow + 1, taskActionGeneratorPane);
					// The edit records the model with its old and new index so the same move can
					// be applied to the generator and later undone.
					global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.MoveTaskActionGeneratorUndoableEdit moveTaskActionGeneratorUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.MoveTaskActionGeneratorUndoableEdit(pane.generator, (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)taskActionGeneratorPane.getModel(), selectedRow, selectedRow + 1);
					moveTaskActionGeneratorUndoableEdit.doEdit();
					pane.addEdit(moveTaskActionGeneratorUndoableEdit);
					// The table event covers both indexes whose content swapped.
					pane.actions.dataModel.fireTableRowsDeleted(selectedRow, selectedRow + 1);
					// The selection moves with the item, so repeated clicks keep pushing the same
					// action down.
					pane.actions.setRowSelectionInterval(selectedRow + 1, selectedRow + 1);
					pane.informListenersDataChanged(pane.generator);
				}
			}
		}

		/// <summary>
		/// Handles the move-up button by swapping the selected action with the one above it in the
		/// list and in the generator.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class MoveUpActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			[LineNumberTable(new byte[] { 164, 42, 141 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MoveUpActionListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
			}

			/// <summary>
			/// Mirrors the move-down listener. With rows [A, B, C] and C selected at index 2, the
			/// result is [A, C, B] with row 1 selected.
			/// </summary>
			[LineNumberTable(new byte[] { 164, 60, 113, 132, byte.MaxValue, 33, 71, 131, byte.MaxValue, 33, 73, 159, 2, 126, byte.MaxValue, 1, 71, 102, 108, 185, 182, 182 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
			{
				int selectedRow = pane.actions.getSelectedRow();
				if (selectedRow < 0)
				{
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("NO_SELECTED_WHEN_MOVE_UP"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				}
				else if (selectedRow == 0)
				{
					// Row 0 has no row above it, so only an error is shown.
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("CAN_NOT_MOVE_UP"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
				}
				else
				{
					// Removing at selectedRow and inserting at selectedRow - 1 swaps the pane with
					// its upper neighbour; selectedRow is at least 1 here.
					global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)pane.actions.dataModel.actionPanels.remove(selectedRow);
					pane.actions.dataModel.actionPanels.add(selectedRow - 1, taskActionGeneratorPane);
					// Old and new index are recorded so the generator receives the same move and
					// it can be undone.
					global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.MoveTaskActionGeneratorUndoableEdit moveTaskActionGeneratorUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.MoveTaskActionGeneratorUndoableEdit(pane.generator, (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)taskActionGeneratorPane.getModel(), selectedRow, selectedRow - 1);
					moveTaskActionGeneratorUndoableEdit.doEdit();
					pane.addEdit(moveTaskActionGeneratorUndoableEdit);
					// The event covers the two indexes whose content swapped, selectedRow - 1 and
					// selectedRow.
					pane.actions.dataModel.fireTableRowsDeleted(selectedRow - 1, selectedRow);
					// Keeps the moved action selected at its new index.
					pane.actions.setRowSelectionInterval(selectedRow - 1, selectedRow - 1);
					pane.informListenersDataChanged(pane.generator);
				}
			}
		}

		/// <summary>
		/// Handles the remove button by dropping the selected action from the table list and,
		/// through an undoable edit, from the generator.
		/// </summary>
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class RemoveActionListener : global::java.lang.Object, global::java.awt.@event.ActionListener, global::java.util.EventListener
		{
			[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			[LineNumberTable(new byte[] { 163, 121, 141 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RemoveActionListener(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
			}

			/// <summary>
			/// Shows an error when nothing is selected. Otherwise it removes the row, records the
			/// edit, then recomputes which buttons stay enabled from the rows that are left.
			/// </summary>
			[LineNumberTable(new byte[] { 163, 139, 113, 132, byte.MaxValue, 33, 73, 159, 2, 252, 69, 102, 108, 183, 127, 2, 113, 145, 126, 113, 177, 182 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void actionPerformed(global::java.awt.@event.ActionEvent @event)
			{
				int selectedRow = pane.actions.getSelectedRow();
				if (selectedRow < 0)
				{
					global::javax.swing.JOptionPane.showMessageDialog((global::javax.swing.JButton)@event.getSource(), pane.paneProperties.getValue("NO_SELECTED_WHEN_REMOVE"), pane.paneProperties.getValue("ERROR_TITLE"), global::javax.swing.JOptionPane.ERROR_MESSAGE);
					return;
				}
				// The pane is taken out of the table list first, and the model it held is what the
				// undoable edit removes from the generator.
				global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskActionGeneratorUndoableEdit removeTaskActionGeneratorUndoableEdit = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.RemoveTaskActionGeneratorUndoableEdit(pane.generator, (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)pane.actions.dataModel.actionPanels.remove(selectedRow)).getModel());
				removeTaskActionGeneratorUndoableEdit.doEdit();
				pane.addEdit(removeTaskActionGeneratorUndoableEdit);
				pane.actions.dataModel.fireTableRowsDeleted(selectedRow, selectedRow);
				// Remove and modify stay enabled only while a row is left, and moving only while
				// two or more remain; going from 2 rows to 1 disables both move buttons, and going
				// from 1 to 0 disables all four.
				int allowed = (!pane.actions.dataModel.actionPanels.isEmpty()) ? 1 : 0;
				pane.removeAction.setEnabled(0u != (uint)allowed);
				pane.modifyAction.setEnabled(0u != (uint)allowed);
				allowed = ((pane.actions.dataModel.actionPanels.size() > 1) ? 1 : 0);
				pane.moveUpAction.setEnabled(0u != (uint)allowed);
				pane.moveDownAction.setEnabled(0u != (uint)allowed);
				pane.informListenersDataChanged(pane.generator);
			}
		}

		[Serializable]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public partial class TaskActionsTable : global::javax.swing.JTable
		{
			/// <summary>
			/// The model shared with the listeners, which reach the action list through
			/// dataModel.actionPanels.
			/// </summary>
			protected internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.TaskActionsTableModel dataModel;

			[ModifiersAttribute(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			/// <summary>
			/// Wraps the table in a new scroll pane; setLayout adds this scroll pane, not the bare
			/// table, to the action panel.
			/// </summary>
			[LineNumberTable(new byte[] { 161, 228, 135 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal virtual global::javax.swing.JScrollPane buildScroll()
			{
				return new global::javax.swing.JScrollPane(this);
			}

			/// <summary>
			/// Sets the localized tooltip. fireTableStructureChanged then makes the table read the
			/// column names again from getColumnName, so the headers follow the current properties.
			/// </summary>
			[LineNumberTable(new byte[] { 161, 241, 155, 139 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void updateProperties()
			{
				this.setToolTipText(pane.paneProperties.getValue("TASK_ACTIONS_HELP"));
				dataModel.fireTableStructureChanged();
			}

			/// <summary>
			/// Rebuilds the row panes from the generator and tells the table all data changed. It
			/// then sets preferred widths of 100, 100 and 300 for the scene, location and action
			/// columns, giving the longer action text more room.
			/// </summary>
			[LineNumberTable(new byte[] { 161, 255, 107, 171, 115, 115, 150 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void updateData()
			{
				dataModel.updateActions();
				dataModel.fireTableDataChanged();
				getColumnModel().getColumn(0).setPreferredWidth(100);
				getColumnModel().getColumn(1).setPreferredWidth(100);
				getColumnModel().getColumn(2).setPreferredWidth(300);
			}

			/// <summary>
			/// The table of the task actions of a pane, over its own model of those actions.
			/// </summary>
			public TaskActionsTable(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane)
			{
				this.pane = pane;
				dataModel = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.TaskActionsTableModel(pane);
				// Installs dataModel, so the table's three columns and its rows come from that
				// model.
				setModel(dataModel);
			}

			/// <summary>
			/// Serialization constructor; it only passes the state on to the base table.
			/// </summary>
			[HideFromJava]
			protected TaskActionsTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
				: base(info, context)
			{
			}
		}

		/// <summary>
		/// Read-only table model with three string columns (scene, location and action summary) and
		/// one row per TaskActionGeneratorPane in actionPanels.
		/// </summary>
		[Serializable]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected)]
		public class TaskActionsTableModel : global::javax.swing.table.AbstractTableModel
		{
			/// <summary>
			/// List order is the order shown in the table. The listeners change this list directly
			/// and then fire the matching table event themselves.
			/// </summary>
			protected internal global::java.util.List actionPanels;

			[ModifiersAttribute(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
			internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane pane;

			[LineNumberTable(new byte[] { 162, 37, 143, 144 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TaskActionsTableModel(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane tgp)
			{
				pane = tgp;
				// synchronizedList wraps the ArrayList so that each single call on it holds the
				// list's lock.
				actionPanels = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList());
			}

			/// <summary>
			/// Throws away the current panes and builds a new pane for each of the generator's task
			/// actions, in order; with no generator the table is left empty.
			/// </summary>
			[LineNumberTable(new byte[] { 162, 57, 107, 144, 113, 104, 103, 134, 153, 238, 60, 230, 72, 175 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void updateActions()
			{
				actionPanels.clear();
				if (pane.generator != null)
				{
					global::java.util.List taskActions = pane.generator.getTaskActions();
					// Holding the list's monitor across the size call and the loop keeps the reads
					// consistent with other code that locks the same list.
					lock (taskActions)
					{
						int size = taskActions.size();
						for (int i = 0; i < size; i++)
						{
							global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane = pane.buildTaskActionPane((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator)taskActions.get(i));
							actionPanels.add(taskActionGeneratorPane);
						}
					}
				}
			}

			/// <summary>
			/// Every column reports String, so each cell uses the table's default text rendering.
			/// </summary>
			[LineNumberTable(709)]
			public override global::java.lang.Class getColumnClass(int column)
			{
				return global::ikvm.@internal.ClassLiteral<string>.Value;
			}

			/// <summary>
			/// Headers are read from the pane's properties on each call, so updateProperties can
			/// relabel them; any index other than 0 to 2 returns null.
			/// </summary>
			[LineNumberTable(new byte[] { 162, 97, 148, 184, 184, 184 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string getColumnName(int column)
			{
				switch (column)
				{
				case 0:
					return pane.paneProperties.getValue("SCENE_COLUMN");
				case 1:
					return pane.paneProperties.getValue("LOCATION_COLUMN");
				case 2:
					return pane.paneProperties.getValue("ACTION_COLUMN");
				default:
					return null;
				}
			}

			/// <summary>
			/// No cell can be edited in the table; changes go through the modify dialog instead.
			/// </summary>
			public override bool isCellEditable(int row, int column)
			{
				return false;
			}

			/// <summary>
			/// Fixed at three columns: scene, location and action.
			/// </summary>
			public override int getColumnCount()
			{
				return 3;
			}

			[LineNumberTable(762)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override int getRowCount()
			{
				return actionPanels.size();
			}

			/// <summary>
			/// An out-of-range row or column gives null. Columns 0 and 1 come straight from the row
			/// pane's generator. Column 2 is a text summary chosen by the action's runtime type and
			/// starting with a localized label.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				162, 149, 218, 162, 146, 151, 174, 174, 108, 139,
				103, 102, 104, 100, 106, 49, 200, 104, 223, 19, 223, 19,
				104, 191, 24, 136, 141, 132, 223, 20, 184, 136, 141, 132,
				223, 20, 184, 136, 216, 248, 69
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override object getValueAt(int row, int column)
			{
				if (row < -1 || column < -1 || row >= actionPanels.size() || column >= 3)
				{
					return null;
				}
				switch (column)
				{
				case 0:
					return ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)actionPanels.get(row)).generator.getScene();
				case 1:
					return ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)actionPanels.get(row)).generator.getLocation();
				case 2:
				{
					global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction action = ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane)actionPanels.get(row)).generator.getAction();
					// Scene names of the way patterns go into a TreeSet, which sorts them and
					// drops duplicates; patterns for scenes B, A and B show as the label followed
					// by [A, B], and a null pattern array shows [].
					if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction)
					{
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction goScenesAction = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction)action;
						global::java.util.TreeSet treeSet = new global::java.util.TreeSet();
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.WayAttributePattern[] wayPatterns = goScenesAction.getWayPatterns();
						if (wayPatterns != null)
						{
							for (int i = 0; i < wayPatterns.Length; i++)
							{
								treeSet.add(wayPatterns[i].getSceneName());
							}
						}
						// The access-scenes flag only chooses which label is used; the scene list
						// after it is the same either way.
						return (!goScenesAction.getAccessScenes()) ? new global::java.lang.StringBuilder().append(pane.paneProperties.getValue("GO_SCENES_ACTION")).append(treeSet.toString()).toString() : new global::java.lang.StringBuilder().append(pane.paneProperties.getValue("GO_ACCESS_SCENES_ACTION")).append(treeSet.toString()).toString();
					}
					if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoTransitionAction)
					{
						return new global::java.lang.StringBuilder().append(pane.paneProperties.getValue("GO_TRANSITION_ACTION")).append(((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoTransitionAction)action).getTransition()).toString();
					}
					// Without a scene generator only the label is shown; otherwise the generator's
					// class name is appended to it.
					if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchScenePerfAction)
					{
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator generator = ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchScenePerfAction)action).getGenerator();
						if (generator != null)
						{
							return new global::java.lang.StringBuilder().append(pane.paneProperties.getValue("LAUNCH_SCENE_ACTION")).append(generator.getClassName()).toString();
						}
						return pane.paneProperties.getValue("LAUNCH_SCENE_ACTION");
					}
					// Same rule as the scene launch above: the task generator's class name follows
					// the label only when a generator is set.
					if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)
					{
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator generator2 = ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)action).getGenerator();
						if (generator2 != null)
						{
							return new global::java.lang.StringBuilder().append(pane.paneProperties.getValue("LAUNCH_TASK_ACTION")).append(generator2.getClassName()).toString();
						}
						return pane.paneProperties.getValue("LAUNCH_TASK_ACTION");
					}
					if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ShutDownTaskAction)
					{
						return pane.paneProperties.getValue("SHUT_DOWN_TASK_ACTION");
					}
					// Any other action type, including a null action, is shown with the NO_ACTION
					// text.
					return pane.paneProperties.getValue("NO_ACTION");
				}
				default:
					return null;
				}
			}

			[HideFromJava]
			protected TaskActionsTableModel(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
				: base(info, context)
			{
			}
		}

		/// <summary>
		/// The task generator being edited. It is set by the second constructor or by
		/// setEditElement, and stopEditing does nothing while it is null.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator generator;

		/// <summary>
		/// Created in buildComponents; its model's actionPanels is the list that every listener
		/// changes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.TaskActionsTable actions;

		/// <summary>
		/// The button fields are created in buildComponents, and the listeners and updateData
		/// enable or disable them as the row count changes.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::javax.swing.JButton addAction;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::javax.swing.JButton removeAction;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::javax.swing.JButton modifyAction;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::javax.swing.JButton moveUpAction;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::javax.swing.JButton moveDownAction;

		/// <summary>
		/// Created by the first updatePropertiesTable call and reused after that, with only its
		/// model replaced.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel propertiesTable;

		/// <summary>
		/// Passed to each pane made by buildTaskActionPane, so a change affects only panes built
		/// afterwards.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Protected)]
		protected internal bool constraintsAreVisible;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void abl()
		{
		}

		/// <summary>
		/// Starts with no generator. paneProperties is given a grandparent bundle built for
		/// ClassGeneratorPane.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 76, 105, 186, 103, 103, 103, 103, 103, 103, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TaskGeneratorPane(es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences)
			: base(userPreferences)
		{
			paneProperties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane>.Value));
			generator = null;
			actions = null;
			addAction = null;
			removeAction = null;
			modifyAction = null;
			moveUpAction = null;
			moveDownAction = null;
			propertiesTable = null;
		}

		/// <summary>
		/// Returns false and does nothing while there is no generator. Otherwise it ends editing in
		/// the base pane, in any open cell editor of the actions table and in the properties table,
		/// then returns true.
		/// </summary>
		[LineNumberTable(new byte[] { 161, 160, 136, 135, 136, 108, 131, 199, 107, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool stopEditing()
		{
			if (generator != null)
			{
				base.stopEditing();
				if (actions != null)
				{
					global::javax.swing.table.TableCellEditor cellEditor = actions.getCellEditor();
					if (cellEditor != null)
					{
						cellEditor.stopCellEditing();
					}
				}
				// Needs propertiesTable, which buildComponents creates through
				// updatePropertiesTable.
				propertiesTable.stopEditing();
				return true;
			}
			return false;
		}

		public virtual void setConstraintsVisible(bool constraintsAreVisible)
		{
			this.constraintsAreVisible = constraintsAreVisible;
		}

		/// <summary>
		/// Hides or shows the whole properties panel; propertiesTable must already exist when this
		/// is called.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 13, 67, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setTaskPropertiesVisible(bool isVisible)
		{
			propertiesTable.setVisible(isVisible);
		}

		/// <summary>
		/// Picks the pane class from the action's runtime type. The checks run in order and the
		/// first match wins; any other type, or a null action, gets the generic
		/// TaskActionGeneratorPane with true as its second argument. Every pane made here gets the
		/// current constraints setting.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 109, 103, 98, 136, 137, 136, 137, 136, 137,
			136, 201, 168, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane buildTaskActionPane(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator generator)
		{
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskAction action = generator.getAction();
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane taskActionGeneratorPane;
			if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchScenePerfAction)
			{
				taskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.LaunchScenePerfActionPane(generator);
			}
			else if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.LaunchTaskAction)
			{
				taskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.LaunchTaskActionPane(generator);
			}
			else if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoTransitionAction)
			{
				taskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.GoTransitionActionPane(generator);
			}
			else if (action is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GoScenesAction)
			{
				taskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.GoScenesActionPane(generator);
			}
			else
			{
				taskActionGeneratorPane = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskActionGeneratorPane(generator, true);
			}
			taskActionGeneratorPane.setConstraintsVisible(constraintsAreVisible);
			return taskActionGeneratorPane;
		}

		/// <summary>
		/// Looks up the ontology through generator, project, electronic institution, main
		/// performative structure and dialogical framework, and uses a null ontology if any link is
		/// missing. A new editor model is made on each call and wired to undoManager, so edits in
		/// the properties table can be undone.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 64, 98, 216, 140, 103, 107, 172, 242, 70,
			108, 136, 108, 255, 3, 69, 172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void updatePropertiesTable(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator generator)
		{
			global::es.quatavan.welvinia.melbevan.common.model.Ontology ontology = null;
			if (generator != null && generator.getProject() != null && generator.getProject().getEInstitution() != null)
			{
				global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution = generator.getProject().getEInstitution();
				global::es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPerformativeStructure = eInstitution.getMainPerformativeStructure();
				if (mainPerformativeStructure != null && mainPerformativeStructure.getDialogicalFramework() != null)
				{
					ontology = mainPerformativeStructure.getDialogicalFramework().getOntology();
				}
			}
			global::es.quatavan.welvinia.melbevan.islander.views.PropertyableEditorPanelModel propertyableEditorPanelModel = new global::es.quatavan.welvinia.melbevan.islander.views.PropertyableEditorPanelModel(new global::es.quatavan.welvinia.melbevan.islander.views.EditorsFactory(global::es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()), generator, ontology);
			propertyableEditorPanelModel.setUndoManager(undoManager);
			// The first call creates the panel with its titled border; later calls only swap the
			// model, so the panel keeps its place in the layout.
			if (propertiesTable == null)
			{
				propertiesTable = new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(propertyableEditorPanelModel);
				propertiesTable.setBorder(new global::javax.swing.border.TitledBorder(paneProperties.getValue("TASK_PROPERTIES")));
			}
			else
			{
				propertiesTable.setModel(propertyableEditorPanelModel);
			}
		}

		/// <summary>
		/// Sets generator right away and turns constraints on, so every action pane built later
		/// shows its constraints.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 102, 106, 186, 103, 103, 103, 103, 103, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TaskGeneratorPane(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator generator, es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences userPreferences)
			: base(generator, userPreferences)
		{
			paneProperties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ClassGeneratorPane>.Value));
			this.generator = generator;
			actions = null;
			addAction = null;
			removeAction = null;
			modifyAction = null;
			propertiesTable = null;
			setConstraintsVisible(true);
		}

		/// <summary>
		/// The object must be a TaskGenerator, because the cast throws InvalidCastException for any
		/// other type.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 131, 103, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void setEditElement(object @object)
		{
			base.setEditElement(@object);
			generator = (global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator)@object;
		}

		/// <summary>
		/// Creates the actions table and the five buttons, each with empty text until
		/// updateProperties fills in labels and tooltips. Each button gets the matching listener,
		/// which holds this pane.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 161, 134, 140, 112, 145, 112, 145, 112, 145,
			112, 145, 112, 145, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void buildComponents()
		{
			base.buildComponents();
			actions = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.TaskActionsTable(this);
			addAction = new global::javax.swing.JButton("");
			addAction.addActionListener(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.AddActionListener(this));
			removeAction = new global::javax.swing.JButton("");
			removeAction.addActionListener(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.RemoveActionListener(this));
			modifyAction = new global::javax.swing.JButton("");
			modifyAction.addActionListener(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.ModifyActionListener(this));
			moveUpAction = new global::javax.swing.JButton("");
			moveUpAction.addActionListener(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.MoveUpActionListener(this));
			moveDownAction = new global::javax.swing.JButton("");
			moveDownAction.addActionListener(new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.TaskGeneratorPane.MoveDownActionListener(this));
			// Builds propertiesTable for the current generator so that setLayout can add it.
			updatePropertiesTable(generator);
		}

		/// <summary>
		/// Adds the properties table and a bordered panel below the base layout; the panel holds
		/// the scrolled action table with a column of the five buttons to its right.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 193, 166, 102, 103, 103, 103, 108, 108, 103,
			103, 111, 141, 102, 107, 102, 141, 102, 103, 103, 108, 108,
			103, 103, 111, 146, 109, 109, 109, 109, 141, 102, 103, 103,
			104, 103, 111, 104, 219, 102, 103, 103, 108, 108, 103, 103,
			103, 111, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void setLayout()
		{
			// Row 2 holds the properties table and row 3 the action list.
			base.setLayout();
			global::java.awt.GridBagConstraints gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 2;
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.BOTH;
			gridBagConstraints.weightx = 1.0;
			gridBagConstraints.weighty = 1.0;
			gridBagConstraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			// RELATIVE makes this the next-to-last row, which leaves the last row for the action
			// panel.
			gridBagConstraints.gridheight = global::java.awt.GridBagConstraints.RELATIVE;
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			this.add(propertiesTable, gridBagConstraints);
			global::javax.swing.JPanel jPanel = new global::javax.swing.JPanel();
			jPanel.setLayout(new global::java.awt.GridBagLayout());
			global::javax.swing.JPanel jPanel2 = new global::javax.swing.JPanel();
			// GridLayout(5, 1) stacks the five buttons in a single column, all the same size.
			jPanel2.setLayout(new global::java.awt.GridLayout(5, 1));
			gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.weightx = 1.0;
			gridBagConstraints.weighty = 1.0;
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.BOTH;
			// The scroll pane spans six columns and carries all the weight, so it takes the spare
			// width while the button column at gridx 6 keeps its own size.
			gridBagConstraints.gridwidth = 6;
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			jPanel.add(actions.buildScroll(), gridBagConstraints);
			jPanel2.add(addAction);
			jPanel2.add(removeAction);
			jPanel2.add(modifyAction);
			jPanel2.add(moveUpAction);
			jPanel2.add(moveDownAction);
			gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 6;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.fill = 10;
			gridBagConstraints.gridwidth = 1;
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			jPanel.add(jPanel2, gridBagConstraints);
			// The border title is read once here, so updateProperties does not change it later.
			jPanel.setBorder(new global::javax.swing.border.TitledBorder(paneProperties.getValue("TASK_ACTIONS")));
			gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy = 3;
			gridBagConstraints.weightx = 1.0;
			gridBagConstraints.weighty = 1.0;
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.BOTH;
			// Gridheight REMAINDER makes the action list take the last row.
			gridBagConstraints.gridwidth = global::java.awt.GridBagConstraints.REMAINDER;
			gridBagConstraints.gridheight = global::java.awt.GridBagConstraints.REMAINDER;
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			this.add(jPanel, gridBagConstraints);
		}

		/// <summary>
		/// Sets localized text and tooltips for the five buttons and relabels the table. The
		/// buttons and table must already exist, which buildComponents ensures.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 6, 134, 139, 123, 219, 123, 219, 123, 219,
			123, 219, 187, 219
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void updateProperties()
		{
			base.updateProperties();
			actions.updateProperties();
			addAction.setText(paneProperties.getValue("ADD_ACTION"));
			addAction.setToolTipText(paneProperties.getValue("ADD_ACTION_HELP"));
			removeAction.setText(paneProperties.getValue("REMOVE_ACTION"));
			removeAction.setToolTipText(paneProperties.getValue("REMOVE_ACTION_HELP"));
			modifyAction.setText(paneProperties.getValue("MODIFY_ACTION"));
			modifyAction.setToolTipText(paneProperties.getValue("MODIFY_ACTION_HELP"));
			moveUpAction.setText(paneProperties.getValue("MOVE_UP_ACTION"));
			moveUpAction.setToolTipText(paneProperties.getValue("MOVE_UP_ACTION_HELP"));
			moveDownAction.setText(paneProperties.getValue("MOVE_DOWN_ACTION"));
			moveDownAction.setToolTipText(paneProperties.getValue("MOVE_DOWN_ACTION_HELP"));
		}

		/// <summary>
		/// Reloads the rows and the properties model from generator, then enables remove and modify
		/// only when the generator has task actions; the move buttons are not changed here.
		/// generator must not be null, since getTaskActions is called on it.
		/// </summary>
		[LineNumberTable(new byte[] { 161, 44, 134, 139, 172, 119, 108, 140 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void updateData()
		{
			base.updateData();
			actions.updateData();
			updatePropertiesTable(generator);
			int hasActions = (!generator.getTaskActions().isEmpty()) ? 1 : 0;
			removeAction.setEnabled(0u != (uint)hasActions);
			modifyAction.setEnabled(0u != (uint)hasActions);
		}

		[HideFromJava]
		static TaskGeneratorPane()
		{
		}

		/// <summary>
		/// Serialization constructor; it only passes the state on to the base pane.
		/// </summary>
		[HideFromJava]
		protected TaskGeneratorPane(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
