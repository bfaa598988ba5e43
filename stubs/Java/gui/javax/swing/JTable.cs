// Headless stand-in for javax.swing.JTable (Swing): a table view over a real TableModel with its column model, row/column selection, cell editing (an editor's stop writes back to the model) and fixed row heights.
using System;
using System.Collections.Generic;
using java.awt;
using javax.swing.@event;
using javax.swing.table;

namespace javax.swing
{
	[Serializable]
	public class JTable : JComponent, TableModelListener, Scrollable, TableColumnModelListener, ListSelectionListener, CellEditorListener
	{
		protected internal TableModel dataModel;
		protected internal TableColumnModel columnModel;
		protected internal ListSelectionModel selectionModel;
		protected internal JTableHeader tableHeader;
		protected internal int rowHeight = 16, editingColumn = -1, editingRow = -1;
		/// <summary>
		/// Fixed colours here; Swing's JTable takes its selection colours from the look and feel.
		/// </summary>
		protected internal Color selectionForeground = Color.black, selectionBackground = new Color(0xb8cfe5);
		protected internal bool autoCreateColumnsFromModel;
		protected internal Component editorComp;
		protected internal TableCellEditor cellEditor;
		protected internal Dimension preferredViewportSize = new Dimension(450, 400);
		bool autoCreateRowSorter;

		public JTable() : this(null, null, null) { }
		public JTable(TableModel dm) : this(dm, null, null) { }
		protected JTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		public JTable(TableModel dm, TableColumnModel cm, ListSelectionModel sm)
		{
			setLayout(null); background = Color.white;
			if (cm == null) { cm = createDefaultColumnModel(); autoCreateColumnsFromModel = true; }
			setColumnModel(cm);
			setSelectionModel(sm ?? createDefaultSelectionModel());
			setModel(dm ?? createDefaultDataModel());
			setTableHeader(createDefaultTableHeader());
			opaque = true;
		}

		protected virtual TableColumnModel createDefaultColumnModel() => new DefaultTableColumnModel();
		protected virtual TableModel createDefaultDataModel() => new DefaultTableModel();
		protected virtual ListSelectionModel createDefaultSelectionModel() => new DefaultListSelectionModel();
		protected virtual JTableHeader createDefaultTableHeader() => new JTableHeader(columnModel);

		// models
		public virtual TableModel getModel() => dataModel;
		public virtual void setModel(TableModel dataModel)
		{
			if (dataModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null TableModel");
			if (this.dataModel == dataModel) return;
			TableModel old = this.dataModel;
			old?.removeTableModelListener(this);
			this.dataModel = dataModel;
			dataModel.addTableModelListener(this);
			tableChanged(new TableModelEvent(dataModel, TableModelEvent.HEADER_ROW));
			firePropertyChange("model", old, dataModel);
		}
		public virtual TableColumnModel getColumnModel() => columnModel;
		public virtual void setColumnModel(TableColumnModel cm)
		{
			if (cm == null) throw new java.lang.IllegalArgumentException("Cannot set a null ColumnModel");
			TableColumnModel old = columnModel;
			if (cm == old) return;
			old?.removeColumnModelListener(this);
			columnModel = cm;
			cm.addColumnModelListener(this);
			tableHeader?.setColumnModel(cm);
			firePropertyChange("columnModel", old, cm);
		}
		public virtual ListSelectionModel getSelectionModel() => selectionModel;
		public virtual void setSelectionModel(ListSelectionModel sm)
		{
			if (sm == null) throw new java.lang.IllegalArgumentException("Cannot set a null SelectionModel");
			ListSelectionModel old = selectionModel;
			old?.removeListSelectionListener(this);
			selectionModel = sm; sm.addListSelectionListener(this);
			firePropertyChange("selectionModel", old, sm);
		}
		public virtual void setTableHeader(JTableHeader h)
		{
			if (tableHeader == h) return;
			JTableHeader old = tableHeader;
			old?.setTable(null);
			tableHeader = h;
			h?.setTable(this);
			firePropertyChange("tableHeader", old, h);
		}
		public virtual bool getAutoCreateColumnsFromModel() => autoCreateColumnsFromModel;
		public virtual void createDefaultColumnsFromModel()
		{
			TableModel m = getModel();
			if (m == null) return;
			TableColumnModel cm = getColumnModel();
			while (cm.getColumnCount() > 0) cm.removeColumn(cm.getColumn(0));
			for (int i = 0; i < m.getColumnCount(); i++) addColumn(new TableColumn(i));
		}
		public virtual void addColumn(TableColumn aColumn)
		{
			if (aColumn.getHeaderValue() == null) aColumn.setHeaderValue(getModel().getColumnName(aColumn.getModelIndex()));
			getColumnModel().addColumn(aColumn);
		}
		/// <summary>
		/// Only stores the flag and fires the property change; Swing also creates a TableRowSorter
		/// when this is set to true, while here no sorter exists and rows keep model order.
		/// </summary>
		public virtual void setAutoCreateRowSorter(bool b) { bool old = autoCreateRowSorter; autoCreateRowSorter = b; firePropertyChange("autoCreateRowSorter", old, b); }

		public virtual void setRowHeight(int h)
		{
			if (h <= 0) throw new java.lang.IllegalArgumentException("New row height less than 1");
			int old = rowHeight; rowHeight = h; firePropertyChange("rowHeight", old, h);
		}
		/// <summary>
		/// The row argument is ignored, so every row has the single rowHeight; Swing's JTable also
		/// keeps per-row heights set through setRowHeight(row, height).
		/// </summary>
		public virtual int getRowHeight(int row) => rowHeight;
		public virtual Color getSelectionForeground() => selectionForeground;
		public virtual Color getSelectionBackground() => selectionBackground;
		public virtual void setPreferredScrollableViewportSize(Dimension size) { preferredViewportSize = size; }
		internal override Dimension computePreferredSize() { int h = 0; for (int r = 0; r < getRowCount(); r++) h += getRowHeight(r); return new Dimension(columnModel.getTotalColumnWidth(), h); }

		// data
		public virtual int getRowCount() => dataModel.getRowCount();
		public virtual object getValueAt(int row, int column) => getModel().getValueAt(convertRowIndexToModel(row), convertColumnIndexToModel(column));
		public virtual void setValueAt(object aValue, int row, int column) => getModel().setValueAt(aValue, convertRowIndexToModel(row), convertColumnIndexToModel(column));
		public virtual int convertColumnIndexToModel(int viewColumnIndex) => viewColumnIndex < 0 ? viewColumnIndex : columnModel.getColumn(viewColumnIndex).getModelIndex();
		/// <summary>
		/// Always returns the view index unchanged, because this stub has no row sorter; Swing maps
		/// the index through the table's RowSorter when one is set.
		/// </summary>
		public virtual int convertRowIndexToModel(int viewRowIndex) => viewRowIndex;

		// selection
		public virtual void setSelectionMode(int mode) { clearSelection(); selectionModel.setSelectionMode(mode); columnModel.getSelectionModel().setSelectionMode(mode); }
		public virtual void clearSelection() { selectionModel.clearSelection(); columnModel.getSelectionModel().clearSelection(); }
		int boundRow(int row) { if (row < 0 || row >= getRowCount()) throw new java.lang.IllegalArgumentException("Row index out of range"); return row; }
		public virtual void setRowSelectionInterval(int index0, int index1) => selectionModel.setSelectionInterval(boundRow(index0), boundRow(index1));
		public virtual int getSelectedRow() => selectionModel.getMinSelectionIndex();
		static int[] selected(ListSelectionModel m)
		{
			int min = m.getMinSelectionIndex(), max = m.getMaxSelectionIndex();
			var r = new List<int>(); if (min >= 0) for (int i = min; i <= max; i++) if (m.isSelectedIndex(i)) r.Add(i);
			return r.ToArray();
		}
		public virtual int[] getSelectedRows() => selected(selectionModel);

		public virtual TableCellEditor getCellEditor() => cellEditor;
		public virtual void setCellEditor(TableCellEditor anEditor) { TableCellEditor old = cellEditor; cellEditor = anEditor; firePropertyChange("tableCellEditor", old, anEditor); }
		public virtual bool isEditing() => cellEditor != null;
		public virtual Component getEditorComponent() => editorComp;
		public virtual void setEditingRow(int r) { editingRow = r; }
		public virtual void setEditingColumn(int c) { editingColumn = c; }
		public virtual void removeEditor()
		{
			TableCellEditor editor = getCellEditor();
			if (editor == null) return;
			editor.removeCellEditorListener(this);
			if (editorComp != null && editorComp.getParent() == this) remove(editorComp);
			setCellEditor(null); setEditingColumn(-1); setEditingRow(-1); editorComp = null;
		}
		public virtual void editingStopped(ChangeEvent e)
		{
			TableCellEditor editor = getCellEditor();
			if (editor == null) return;
			object value = editor.getCellEditorValue();
			int row = editingRow, col = editingColumn;
			removeEditor();
			setValueAt(value, row, col);
		}
		public virtual void editingCanceled(ChangeEvent e) => removeEditor();

		// listeners
		public virtual void tableChanged(TableModelEvent e)
		{
			if (e == null || e.getFirstRow() == TableModelEvent.HEADER_ROW)
			{
				clearSelection();
				if (getAutoCreateColumnsFromModel()) createDefaultColumnsFromModel();
				if (isEditing()) removeEditor();
				revalidate();
				return;
			}
			if (e.getType() == TableModelEvent.INSERT)
			{
				int start = e.getFirstRow(), end = e.getLastRow();
				if (start < 0) start = 0; if (end < 0) end = getRowCount() - 1;
				selectionModel.insertIndexInterval(start, end - start + 1, true);
				revalidate(); return;
			}
			if (e.getType() == TableModelEvent.DELETE)
			{
				int start = e.getFirstRow(), end = e.getLastRow();
				if (start < 0) start = 0; if (end < 0) end = getRowCount() - 1;
				selectionModel.removeIndexInterval(start, end);
				if (isEditing() && editingRow >= start && editingRow <= end) removeEditor();
				revalidate(); return;
			}
			if (e.getLastRow() == int.MaxValue) clearSelection();
			repaint();
		}
		public virtual void valueChanged(ListSelectionEvent e) => repaint();
		public virtual void columnAdded(TableColumnModelEvent e) { if (isEditing()) removeEditor(); resizeAndRepaint(); }
		public virtual void columnRemoved(TableColumnModelEvent e) { if (isEditing()) removeEditor(); resizeAndRepaint(); }
		public virtual void columnSelectionChanged(ListSelectionEvent e) => repaint();
		protected virtual void resizeAndRepaint() => revalidate();
	}
}
