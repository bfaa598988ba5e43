// Headless stand-in for javax.swing.JTable (Swing): a table view over a real TableModel with its column model, row/column selection, cell editing (editCellAt / editor stop writes back to the model) and fixed row heights.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.util;
using javax.swing.@event;
using javax.swing.table;

namespace javax.swing
{
	[Serializable]
	public class JTable : JComponent, TableModelListener, Scrollable, TableColumnModelListener, ListSelectionListener, CellEditorListener
	{
		public const int AUTO_RESIZE_OFF = 0, AUTO_RESIZE_NEXT_COLUMN = 1, AUTO_RESIZE_SUBSEQUENT_COLUMNS = 2, AUTO_RESIZE_LAST_COLUMN = 3, AUTO_RESIZE_ALL_COLUMNS = 4;
		protected internal TableModel dataModel;
		protected internal TableColumnModel columnModel;
		protected internal ListSelectionModel selectionModel;
		protected internal JTableHeader tableHeader;
		protected internal int rowHeight = 16, rowMargin = 1, autoResizeMode = AUTO_RESIZE_SUBSEQUENT_COLUMNS, editingColumn = -1, editingRow = -1;
		protected internal Color gridColor = Color.gray, selectionForeground = Color.black, selectionBackground = new Color(0xb8cfe5);
		protected internal bool showHorizontalLines = true, showVerticalLines = true, autoCreateColumnsFromModel, rowSelectionAllowed = true, cellSelectionEnabled;
		protected internal Component editorComp;
		protected internal TableCellEditor cellEditor;
		protected internal Dimension preferredViewportSize = new Dimension(450, 400);
		protected internal Dictionary<string, object> defaultRenderersByColumnClass = new Dictionary<string, object>(), defaultEditorsByColumnClass = new Dictionary<string, object>();
		readonly Dictionary<int, int> rowHeights = new Dictionary<int, int>();
		bool autoCreateRowSorter, fillsViewportHeight, dragEnabled, surrendersFocusOnKeystroke;

		public JTable() : this(null, null, null) { }
		public JTable(TableModel dm) : this(dm, null, null) { }
		public JTable(TableModel dm, TableColumnModel cm) : this(dm, cm, null) { }
		public JTable(int numRows, int numColumns) : this(new DefaultTableModel(numRows, numColumns)) { }
		public JTable(Vector rowData, Vector columnNames) : this(new DefaultTableModel(rowData, columnNames)) { }
		public JTable(object[][] rowData, object[] columnNames) : this(new DefaultTableModel(rowData, columnNames)) { }
		public JTable(TableModel dm, TableColumnModel cm, ListSelectionModel sm)
		{
			setLayout(null); background = Color.white;
			if (cm == null) { cm = createDefaultColumnModel(); autoCreateColumnsFromModel = true; }
			setColumnModel(cm);
			setSelectionModel(sm ?? createDefaultSelectionModel());
			setModel(dm ?? createDefaultDataModel());
			setTableHeader(createDefaultTableHeader());
			defaultRenderersByColumnClass["java.lang.Object"] = new DefaultTableCellRenderer();
			defaultEditorsByColumnClass["java.lang.Object"] = new DefaultCellEditor(new JTextField());
			defaultEditorsByColumnClass["java.lang.Number"] = new DefaultCellEditor(new JTextField());
			defaultEditorsByColumnClass["java.lang.Boolean"] = new DefaultCellEditor(new JCheckBox());
			opaque = true;
		}
		protected JTable(SerializationInfo info, StreamingContext context) : base(info, context) { }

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
		public virtual JTableHeader getTableHeader() => tableHeader;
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
		public virtual void setAutoCreateColumnsFromModel(bool b) { bool old = autoCreateColumnsFromModel; autoCreateColumnsFromModel = b; if (b && !old) createDefaultColumnsFromModel(); }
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
		public virtual void removeColumn(TableColumn aColumn) => getColumnModel().removeColumn(aColumn);
		public virtual void moveColumn(int column, int targetColumn) => getColumnModel().moveColumn(column, targetColumn);
		public virtual TableColumn getColumn(object identifier) => getColumnModel().getColumn(getColumnModel().getColumnIndex(identifier));
		public virtual void setAutoCreateRowSorter(bool b) { bool old = autoCreateRowSorter; autoCreateRowSorter = b; firePropertyChange("autoCreateRowSorter", old, b); }
		public virtual bool getAutoCreateRowSorter() => autoCreateRowSorter;

		// geometry and looks
		public virtual int getRowHeight() => rowHeight;
		public virtual void setRowHeight(int h)
		{
			if (h <= 0) throw new java.lang.IllegalArgumentException("New row height less than 1");
			int old = rowHeight; rowHeight = h; rowHeights.Clear(); firePropertyChange("rowHeight", old, h);
		}
		public virtual int getRowHeight(int row) => rowHeights.TryGetValue(row, out int h) ? h : rowHeight;
		public virtual void setRowHeight(int row, int h) { if (h <= 0) throw new java.lang.IllegalArgumentException("New row height less than 1"); rowHeights[row] = h; }
		public virtual int getRowMargin() => rowMargin;
		public virtual void setRowMargin(int m) { rowMargin = m; }
		public virtual void setIntercellSpacing(Dimension d) { rowMargin = d.height; columnModel.setColumnMargin(d.width); }
		public virtual void setGridColor(Color c) { gridColor = c; }
		public virtual Color getGridColor() => gridColor;
		public virtual void setShowGrid(bool b) { showHorizontalLines = showVerticalLines = b; }
		public virtual void setShowHorizontalLines(bool b) { showHorizontalLines = b; }
		public virtual void setShowVerticalLines(bool b) { showVerticalLines = b; }
		public virtual void setAutoResizeMode(int mode) { autoResizeMode = mode; }
		public virtual int getAutoResizeMode() => autoResizeMode;
		public virtual Color getSelectionForeground() => selectionForeground;
		public virtual void setSelectionForeground(Color c) { selectionForeground = c; }
		public virtual Color getSelectionBackground() => selectionBackground;
		public virtual void setSelectionBackground(Color c) { selectionBackground = c; }
		public virtual void setPreferredScrollableViewportSize(Dimension size) { preferredViewportSize = size; }
		public virtual Dimension getPreferredScrollableViewportSize() => preferredViewportSize;
		public virtual void setFillsViewportHeight(bool b) { fillsViewportHeight = b; }
		public virtual bool getFillsViewportHeight() => fillsViewportHeight;
		public virtual void setDragEnabled(bool b) { dragEnabled = b; }
		public virtual void setSurrendersFocusOnKeystroke(bool b) { surrendersFocusOnKeystroke = b; }
		public virtual int rowAtPoint(Point point)
		{
			if (point.y < 0) return -1;
			int y = 0;
			for (int r = 0; r < getRowCount(); r++) { y += getRowHeight(r); if (point.y < y) return r; }
			return -1;
		}
		public virtual int columnAtPoint(Point point) => columnModel.getColumnIndexAtX(point.x);
		public virtual Rectangle getCellRect(int row, int column, bool includeSpacing)
		{
			var r = new Rectangle();
			if (row >= 0) { for (int i = 0; i < row && i < getRowCount(); i++) r.y += getRowHeight(i); r.height = getRowHeight(row); }
			if (column >= 0 && column < columnModel.getColumnCount()) { for (int i = 0; i < column; i++) r.x += columnModel.getColumn(i).getWidth(); r.width = columnModel.getColumn(column).getWidth(); }
			return r;
		}
		internal override Dimension computePreferredSize() { int h = 0; for (int r = 0; r < getRowCount(); r++) h += getRowHeight(r); return new Dimension(columnModel.getTotalColumnWidth(), h); }

		// data
		public virtual int getRowCount() => dataModel.getRowCount();
		public virtual int getColumnCount() => columnModel.getColumnCount();
		public virtual string getColumnName(int column) => getModel().getColumnName(convertColumnIndexToModel(column));
		public virtual java.lang.Class getColumnClass(int column) => getModel().getColumnClass(convertColumnIndexToModel(column));
		public virtual object getValueAt(int row, int column) => getModel().getValueAt(convertRowIndexToModel(row), convertColumnIndexToModel(column));
		public virtual void setValueAt(object aValue, int row, int column) => getModel().setValueAt(aValue, convertRowIndexToModel(row), convertColumnIndexToModel(column));
		public virtual bool isCellEditable(int row, int column) => getModel().isCellEditable(convertRowIndexToModel(row), convertColumnIndexToModel(column));
		public virtual int convertColumnIndexToModel(int viewColumnIndex) => viewColumnIndex < 0 ? viewColumnIndex : columnModel.getColumn(viewColumnIndex).getModelIndex();
		public virtual int convertColumnIndexToView(int modelColumnIndex)
		{
			if (modelColumnIndex < 0) return modelColumnIndex;
			for (int c = 0; c < getColumnCount(); c++) if (columnModel.getColumn(c).getModelIndex() == modelColumnIndex) return c;
			return -1;
		}
		public virtual int convertRowIndexToModel(int viewRowIndex) => viewRowIndex;
		public virtual int convertRowIndexToView(int modelRowIndex) => modelRowIndex;

		// selection
		public virtual void setSelectionMode(int mode) { clearSelection(); selectionModel.setSelectionMode(mode); columnModel.getSelectionModel().setSelectionMode(mode); }
		public virtual void setRowSelectionAllowed(bool b) { rowSelectionAllowed = b; }
		public virtual bool getRowSelectionAllowed() => rowSelectionAllowed;
		public virtual void setColumnSelectionAllowed(bool b) => columnModel.setColumnSelectionAllowed(b);
		public virtual bool getColumnSelectionAllowed() => columnModel.getColumnSelectionAllowed();
		public virtual void setCellSelectionEnabled(bool b) { rowSelectionAllowed = b; columnModel.setColumnSelectionAllowed(b); cellSelectionEnabled = b; }
		public virtual bool getCellSelectionEnabled() => rowSelectionAllowed && getColumnSelectionAllowed();
		public virtual void selectAll()
		{
			if (isEditing()) removeEditor();
			if (getRowCount() > 0 && getColumnCount() > 0) { setRowSelectionInterval(0, getRowCount() - 1); setColumnSelectionInterval(0, getColumnCount() - 1); }
		}
		public virtual void clearSelection() { selectionModel.clearSelection(); columnModel.getSelectionModel().clearSelection(); }
		int boundRow(int row) { if (row < 0 || row >= getRowCount()) throw new java.lang.IllegalArgumentException("Row index out of range"); return row; }
		int boundColumn(int col) { if (col < 0 || col >= getColumnCount()) throw new java.lang.IllegalArgumentException("Column index out of range"); return col; }
		public virtual void setRowSelectionInterval(int index0, int index1) => selectionModel.setSelectionInterval(boundRow(index0), boundRow(index1));
		public virtual void setColumnSelectionInterval(int index0, int index1) => columnModel.getSelectionModel().setSelectionInterval(boundColumn(index0), boundColumn(index1));
		public virtual void addRowSelectionInterval(int index0, int index1) => selectionModel.addSelectionInterval(boundRow(index0), boundRow(index1));
		public virtual void addColumnSelectionInterval(int index0, int index1) => columnModel.getSelectionModel().addSelectionInterval(boundColumn(index0), boundColumn(index1));
		public virtual void removeRowSelectionInterval(int index0, int index1) => selectionModel.removeSelectionInterval(boundRow(index0), boundRow(index1));
		public virtual int getSelectedRow() => selectionModel.getMinSelectionIndex();
		public virtual int getSelectedColumn() => columnModel.getSelectionModel().getMinSelectionIndex();
		static int[] selected(ListSelectionModel m)
		{
			int min = m.getMinSelectionIndex(), max = m.getMaxSelectionIndex();
			var r = new List<int>(); if (min >= 0) for (int i = min; i <= max; i++) if (m.isSelectedIndex(i)) r.Add(i);
			return r.ToArray();
		}
		public virtual int[] getSelectedRows() => selected(selectionModel);
		public virtual int[] getSelectedColumns() => selected(columnModel.getSelectionModel());
		public virtual int getSelectedRowCount() => getSelectedRows().Length;
		public virtual int getSelectedColumnCount() => getSelectedColumns().Length;
		public virtual bool isRowSelected(int row) => selectionModel.isSelectedIndex(row);
		public virtual bool isColumnSelected(int column) => columnModel.getSelectionModel().isSelectedIndex(column);
		public virtual bool isCellSelected(int row, int column)
		{
			if (!getRowSelectionAllowed() && !getColumnSelectionAllowed()) return false;
			return (!getRowSelectionAllowed() || isRowSelected(row)) && (!getColumnSelectionAllowed() || isColumnSelected(column));
		}
		// what a click on a cell does to the selection
		public virtual void changeSelection(int rowIndex, int columnIndex, bool toggle, bool extend)
		{
			void apply(ListSelectionModel m, int i)
			{
				if (toggle && !extend) { if (m.isSelectedIndex(i)) m.removeSelectionInterval(i, i); else m.addSelectionInterval(i, i); }
				else if (extend) m.setSelectionInterval(Math.Max(m.getAnchorSelectionIndex(), 0), i);
				else m.setSelectionInterval(i, i);
			}
			apply(selectionModel, rowIndex);
			apply(columnModel.getSelectionModel(), columnIndex);
		}

		// renderers and editors
		static string nameOf(java.lang.Class c) => c?.getName();
		public virtual void setDefaultRenderer(java.lang.Class columnClass, TableCellRenderer renderer) { if (renderer != null) defaultRenderersByColumnClass[nameOf(columnClass)] = renderer; else defaultRenderersByColumnClass.Remove(nameOf(columnClass)); }
		public virtual TableCellRenderer getDefaultRenderer(java.lang.Class columnClass)
		{
			for (java.lang.Class c = columnClass; c != null; c = c.getSuperclass()) if (defaultRenderersByColumnClass.TryGetValue(nameOf(c), out object r)) return (TableCellRenderer)r;
			return (TableCellRenderer)defaultRenderersByColumnClass["java.lang.Object"];
		}
		public virtual void setDefaultEditor(java.lang.Class columnClass, TableCellEditor editor) { if (editor != null) defaultEditorsByColumnClass[nameOf(columnClass)] = editor; else defaultEditorsByColumnClass.Remove(nameOf(columnClass)); }
		public virtual TableCellEditor getDefaultEditor(java.lang.Class columnClass)
		{
			for (java.lang.Class c = columnClass; c != null; c = c.getSuperclass()) if (defaultEditorsByColumnClass.TryGetValue(nameOf(c), out object e)) return (TableCellEditor)e;
			return (TableCellEditor)defaultEditorsByColumnClass["java.lang.Object"];
		}
		public virtual TableCellRenderer getCellRenderer(int row, int column) => columnModel.getColumn(column).getCellRenderer() ?? getDefaultRenderer(getColumnClass(column));
		public virtual Component prepareRenderer(TableCellRenderer renderer, int row, int column)
			=> renderer.getTableCellRendererComponent(this, getValueAt(row, column), isCellSelected(row, column), false, row, column);
		public virtual TableCellEditor getCellEditor(int row, int column) => columnModel.getColumn(column).getCellEditor() ?? getDefaultEditor(getColumnClass(column));
		public virtual Component prepareEditor(TableCellEditor editor, int row, int column)
			=> editor.getTableCellEditorComponent(this, getValueAt(row, column), isCellSelected(row, column), row, column);
		public virtual TableCellEditor getCellEditor() => cellEditor;
		public virtual void setCellEditor(TableCellEditor anEditor) { TableCellEditor old = cellEditor; cellEditor = anEditor; firePropertyChange("tableCellEditor", old, anEditor); }
		public virtual bool isEditing() => cellEditor != null;
		public virtual Component getEditorComponent() => editorComp;
		public virtual int getEditingRow() => editingRow;
		public virtual int getEditingColumn() => editingColumn;
		public virtual void setEditingRow(int r) { editingRow = r; }
		public virtual void setEditingColumn(int c) { editingColumn = c; }
		public virtual bool editCellAt(int row, int column) => editCellAt(row, column, null);
		public virtual bool editCellAt(int row, int column, EventObject e)
		{
			if (cellEditor != null && !cellEditor.stopCellEditing()) return false;
			if (row < 0 || row >= getRowCount() || column < 0 || column >= getColumnCount()) return false;
			if (!isCellEditable(row, column)) return false;
			TableCellEditor editor = getCellEditor(row, column);
			if (editor != null && editor.isCellEditable(e))
			{
				editorComp = prepareEditor(editor, row, column);
				if (editorComp == null) { removeEditor(); return false; }
				editorComp.setBounds(getCellRect(row, column, false));
				add(editorComp);
				setCellEditor(editor); setEditingRow(row); setEditingColumn(column);
				editor.addCellEditorListener(this);
				return true;
			}
			return false;
		}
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
				rowHeights.Clear();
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
			if (e.getLastRow() == int.MaxValue) { clearSelection(); rowHeights.Clear(); }
			repaint();
		}
		public virtual void valueChanged(ListSelectionEvent e) => repaint();
		public virtual void columnAdded(TableColumnModelEvent e) { if (isEditing()) removeEditor(); resizeAndRepaint(); }
		public virtual void columnRemoved(TableColumnModelEvent e) { if (isEditing()) removeEditor(); resizeAndRepaint(); }
		public virtual void columnMoved(TableColumnModelEvent e) { if (isEditing() && !getCellEditor().stopCellEditing()) getCellEditor().cancelCellEditing(); repaint(); }
		public virtual void columnMarginChanged(ChangeEvent e) { if (isEditing() && !getCellEditor().stopCellEditing()) getCellEditor().cancelCellEditing(); resizeAndRepaint(); }
		public virtual void columnSelectionChanged(ListSelectionEvent e) => repaint();
		protected virtual void resizeAndRepaint() => revalidate();
		public override string getUIClassID() => "TableUI";
	}
}
