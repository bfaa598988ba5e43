/*
 * Adapter that turns Swing document insertions and removals, action events and table-model changes
 * into a dataChanged call on its owning EditPane, passing the pane's current edit element.
 * changedUpdate, which Swing sends for attribute changes, is left empty, so style changes do not
 * count as edits.
 */
using System;
using java.awt.@event;
using javax.swing.@event;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	public class EditPaneChangeListener : Object, DocumentListener, ActionListener, TableModelListener
	{
		private EditPane editPane;

		
		public EditPaneChangeListener(EditPane editPane)
			: base()
		{
			this.editPane = editPane;
		}


		
		public virtual void insertUpdate(DocumentEvent e)
		{
			editPane.informListenersDataChanged(editPane.getEditElement());
		}


		
		public virtual void removeUpdate(DocumentEvent e)
		{
			editPane.informListenersDataChanged(editPane.getEditElement());
		}


		public virtual void changedUpdate(DocumentEvent e)
		{
		}


		
		public virtual void actionPerformed(ActionEvent e)
		{
			editPane.informListenersDataChanged(editPane.getEditElement());
		}


		
		public virtual void tableChanged(TableModelEvent e)
		{
			editPane.informListenersDataChanged(editPane.getEditElement());
		}
	}
}
