// Headless stand-ins for javax.swing.table.TableColumn, TableColumnModel, DefaultTableColumnModel, TableCellRenderer, DefaultTableCellRenderer, TableCellEditor and JTableHeader (Swing): columns keep widths, renderers and editors; the column model really works and fires its events.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using javax.swing.@event;

namespace javax.swing.table
{
	public interface TableCellRenderer
	{
		Component getTableCellRendererComponent(JTable table, object value, bool isSelected, bool hasFocus, int row, int column);
	}

	public interface TableCellEditor : CellEditor
	{
		Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column);
	}

	[Serializable]
	public class TableColumn : java.lang.Object
	{
		public const string COLUMN_WIDTH_PROPERTY = "columWidth", HEADER_VALUE_PROPERTY = "headerValue", HEADER_RENDERER_PROPERTY = "headerRenderer", CELL_RENDERER_PROPERTY = "cellRenderer";
		protected internal int modelIndex, width, minWidth = 15, maxWidth = int.MaxValue;
		protected internal object identifier, headerValue;
		protected internal TableCellRenderer headerRenderer, cellRenderer;
		protected internal TableCellEditor cellEditor;
		protected internal bool isResizable = true;
		int preferredWidth;

		public TableColumn() : this(0) { }
		public TableColumn(int modelIndex) : this(modelIndex, 75, null, null) { }
		public TableColumn(int modelIndex, int width) : this(modelIndex, width, null, null) { }
		public TableColumn(int modelIndex, int width, TableCellRenderer cellRenderer, TableCellEditor cellEditor)
		{ this.modelIndex = modelIndex; preferredWidth = this.width = Math.Max(width, 0); this.cellRenderer = cellRenderer; this.cellEditor = cellEditor; }
		protected TableColumn(SerializationInfo info, StreamingContext context) { }

		public virtual void setModelIndex(int i) { modelIndex = i; }
		public virtual int getModelIndex() => modelIndex;
		public virtual void setIdentifier(object id) { identifier = id; }
		public virtual object getIdentifier() => identifier ?? getHeaderValue();
		public virtual void setHeaderValue(object v) { headerValue = v; }
		public virtual object getHeaderValue() => headerValue;
		public virtual void setHeaderRenderer(TableCellRenderer r) { headerRenderer = r; }
		public virtual TableCellRenderer getHeaderRenderer() => headerRenderer;
		public virtual void setCellRenderer(TableCellRenderer r) { cellRenderer = r; }
		public virtual TableCellRenderer getCellRenderer() => cellRenderer;
		public virtual void setCellEditor(TableCellEditor e) { cellEditor = e; }
		public virtual TableCellEditor getCellEditor() => cellEditor;
		public virtual void setWidth(int w) { width = Math.Min(Math.Max(w, minWidth), maxWidth); }
		public virtual int getWidth() => width;
		public virtual void setPreferredWidth(int w) { preferredWidth = Math.Min(Math.Max(w, minWidth), maxWidth); }
		public virtual int getPreferredWidth() => preferredWidth;
		public virtual void setMinWidth(int w) { minWidth = Math.Max(w, 0); if (width < minWidth) setWidth(minWidth); if (preferredWidth < minWidth) setPreferredWidth(minWidth); }
		public virtual int getMinWidth() => minWidth;
		public virtual void setMaxWidth(int w) { maxWidth = Math.Max(minWidth, w); if (width > maxWidth) setWidth(maxWidth); if (preferredWidth > maxWidth) setPreferredWidth(maxWidth); }
		public virtual int getMaxWidth() => maxWidth;
		public virtual void setResizable(bool b) { isResizable = b; }
		public virtual bool getResizable() => isResizable;
		public virtual void sizeWidthToFit() { }
	}

	public interface TableColumnModel
	{
		void addColumn(TableColumn aColumn);
		void removeColumn(TableColumn column);
		void moveColumn(int columnIndex, int newIndex);
		void setColumnMargin(int newMargin);
		int getColumnCount();
		java.util.Enumeration getColumns();
		int getColumnIndex(object columnIdentifier);
		TableColumn getColumn(int columnIndex);
		int getColumnMargin();
		int getColumnIndexAtX(int xPosition);
		int getTotalColumnWidth();
		void setColumnSelectionAllowed(bool flag);
		bool getColumnSelectionAllowed();
		int[] getSelectedColumns();
		int getSelectedColumnCount();
		void setSelectionModel(ListSelectionModel newModel);
		ListSelectionModel getSelectionModel();
		void addColumnModelListener(TableColumnModelListener x);
		void removeColumnModelListener(TableColumnModelListener x);
	}

	[Serializable]
	public class DefaultTableColumnModel : java.lang.Object, TableColumnModel, ListSelectionListener
	{
		protected internal java.util.Vector tableColumns = new java.util.Vector();
		protected internal ListSelectionModel selectionModel;
		protected internal int columnMargin = 1;
		protected internal bool columnSelectionAllowed;
		readonly List<TableColumnModelListener> listeners = new List<TableColumnModelListener>();

		public DefaultTableColumnModel() { setSelectionModel(new DefaultListSelectionModel()); }
		protected DefaultTableColumnModel(SerializationInfo info, StreamingContext context) { }

		TableColumn col(int i) => (TableColumn)tableColumns.get(i);
		public virtual void addColumn(TableColumn aColumn)
		{
			if (aColumn == null) throw new java.lang.IllegalArgumentException("Object is null");
			tableColumns.add(aColumn);
			fireColumnAdded(new TableColumnModelEvent(this, 0, getColumnCount() - 1));
		}
		public virtual void removeColumn(TableColumn column)
		{
			int index = tableColumns.indexOf(column);
			if (index == -1) return;
			selectionModel?.removeIndexInterval(index, index);
			tableColumns.remove(index);
			fireColumnRemoved(new TableColumnModelEvent(this, index, 0));
		}
		public virtual void moveColumn(int columnIndex, int newIndex)
		{
			if (columnIndex < 0 || columnIndex >= getColumnCount() || newIndex < 0 || newIndex >= getColumnCount()) throw new java.lang.IllegalArgumentException("moveColumn() - Index out of range");
			if (columnIndex != newIndex) { object c = tableColumns.get(columnIndex); tableColumns.remove(columnIndex); tableColumns.add(newIndex, c); }
			fireColumnMoved(new TableColumnModelEvent(this, columnIndex, newIndex));
		}
		public virtual void setColumnMargin(int m) { columnMargin = m; var e = new ChangeEvent(this); foreach (var l in getColumnModelListeners()) l.columnMarginChanged(e); }
		public virtual int getColumnCount() => tableColumns.size();
		public virtual java.util.Enumeration getColumns() { var a = new object[tableColumns.size()]; for (int i = 0; i < a.Length; i++) a[i] = tableColumns.get(i); return new javax.swing.tree.ListEnumeration(a); }
		public virtual int getColumnIndex(object identifier)
		{
			if (identifier == null) throw new java.lang.IllegalArgumentException("Identifier is null");
			for (int i = 0; i < getColumnCount(); i++) if (java.lang.Object.instancehelper_equals(identifier, col(i).getIdentifier())) return i;
			throw new java.lang.IllegalArgumentException("Identifier not found");
		}
		public virtual TableColumn getColumn(int columnIndex) => col(columnIndex);
		public virtual int getColumnMargin() => columnMargin;
		public virtual int getColumnIndexAtX(int x)
		{
			if (x < 0) return -1;
			for (int i = 0; i < getColumnCount(); i++) { x -= col(i).getWidth(); if (x < 0) return i; }
			return -1;
		}
		public virtual int getTotalColumnWidth() { int w = 0; for (int i = 0; i < getColumnCount(); i++) w += col(i).getWidth(); return w; }
		public virtual void setSelectionModel(ListSelectionModel newModel)
		{
			if (newModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null SelectionModel");
			selectionModel?.removeListSelectionListener(this);
			selectionModel = newModel; newModel.addListSelectionListener(this);
		}
		public virtual ListSelectionModel getSelectionModel() => selectionModel;
		public virtual void setColumnSelectionAllowed(bool flag) { columnSelectionAllowed = flag; }
		public virtual bool getColumnSelectionAllowed() => columnSelectionAllowed;
		public virtual int[] getSelectedColumns()
		{
			var r = new List<int>(); int min = selectionModel.getMinSelectionIndex(), max = selectionModel.getMaxSelectionIndex();
			if (min >= 0) for (int i = min; i <= max; i++) if (selectionModel.isSelectedIndex(i)) r.Add(i);
			return r.ToArray();
		}
		public virtual int getSelectedColumnCount() => getSelectedColumns().Length;
		public virtual void addColumnModelListener(TableColumnModelListener x) { if (x != null) lock (listeners) listeners.Add(x); }
		public virtual void removeColumnModelListener(TableColumnModelListener x) { lock (listeners) listeners.Remove(x); }
		public virtual TableColumnModelListener[] getColumnModelListeners() { lock (listeners) return listeners.ToArray(); }
		protected virtual void fireColumnAdded(TableColumnModelEvent e) { foreach (var l in getColumnModelListeners()) l.columnAdded(e); }
		protected virtual void fireColumnRemoved(TableColumnModelEvent e) { foreach (var l in getColumnModelListeners()) l.columnRemoved(e); }
		protected virtual void fireColumnMoved(TableColumnModelEvent e) { foreach (var l in getColumnModelListeners()) l.columnMoved(e); }
		protected virtual void fireColumnSelectionChanged(ListSelectionEvent e) { foreach (var l in getColumnModelListeners()) l.columnSelectionChanged(e); }
		public virtual void valueChanged(ListSelectionEvent e) => fireColumnSelectionChanged(e);
	}

	[Serializable]
	public class DefaultTableCellRenderer : JLabel, TableCellRenderer
	{
		public DefaultTableCellRenderer() { opaque = true; }
		protected DefaultTableCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual Component getTableCellRendererComponent(JTable table, object value, bool isSelected, bool hasFocus, int row, int column)
		{
			if (table != null)
			{
				setForeground(isSelected ? table.getSelectionForeground() : table.getForeground());
				setBackground(isSelected ? table.getSelectionBackground() : table.getBackground());
				setFont(table.getFont());
			}
			setValue(value);
			return this;
		}
		protected virtual void setValue(object value) => setText(value == null ? "" : java.lang.Object.instancehelper_toString(value));
		[Serializable]
		public class UIResource : DefaultTableCellRenderer { public UIResource() { } protected UIResource(SerializationInfo info, StreamingContext context) : base(info, context) { } }
	}

	[Serializable]
	public class JTableHeader : JComponent, TableColumnModelListener
	{
		protected internal JTable table;
		protected internal TableColumnModel columnModel;
		protected internal bool reorderingAllowed = true, resizingAllowed = true;
		protected internal TableColumn draggedColumn, resizingColumn;
		TableCellRenderer defaultRenderer = new DefaultTableCellRenderer();

		public JTableHeader() : this(null) { }
		public JTableHeader(TableColumnModel cm) { setColumnModel(cm ?? new DefaultTableColumnModel()); }
		protected JTableHeader(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual void setTable(JTable table) { JTable old = this.table; this.table = table; firePropertyChange("table", old, table); }
		public virtual JTable getTable() => table;
		public virtual void setReorderingAllowed(bool b) { reorderingAllowed = b; }
		public virtual bool getReorderingAllowed() => reorderingAllowed;
		public virtual void setResizingAllowed(bool b) { resizingAllowed = b; }
		public virtual bool getResizingAllowed() => resizingAllowed;
		public virtual TableCellRenderer getDefaultRenderer() => defaultRenderer;
		public virtual void setDefaultRenderer(TableCellRenderer r) { defaultRenderer = r; }
		public virtual int columnAtPoint(Point point) => columnModel.getColumnIndexAtX(point.x);
		public virtual Rectangle getHeaderRect(int column)
		{
			int x = 0; for (int i = 0; i < column && i < columnModel.getColumnCount(); i++) x += columnModel.getColumn(i).getWidth();
			return new Rectangle(x, 0, column >= 0 && column < columnModel.getColumnCount() ? columnModel.getColumn(column).getWidth() : 0, 18);
		}
		public override string getToolTipText(MouseEvent e) => base.getToolTipText(e);
		public virtual void setColumnModel(TableColumnModel columnModel)
		{
			if (columnModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null ColumnModel");
			TableColumnModel old = this.columnModel;
			old?.removeColumnModelListener(this);
			this.columnModel = columnModel;
			columnModel.addColumnModelListener(this);
			firePropertyChange("columnModel", old, columnModel);
		}
		public virtual TableColumnModel getColumnModel() => columnModel;
		public virtual void columnAdded(TableColumnModelEvent e) => repaint();
		public virtual void columnRemoved(TableColumnModelEvent e) => repaint();
		public virtual void columnMoved(TableColumnModelEvent e) => repaint();
		public virtual void columnMarginChanged(ChangeEvent e) => repaint();
		public virtual void columnSelectionChanged(ListSelectionEvent e) { }
		public virtual void resizeAndRepaint() => revalidate();
	}
}
