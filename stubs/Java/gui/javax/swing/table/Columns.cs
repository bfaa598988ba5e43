// Headless stand-ins for javax.swing.table.TableColumn, TableColumnModel, DefaultTableColumnModel, TableCellRenderer, DefaultTableCellRenderer, TableCellEditor and JTableHeader (Swing): columns keep widths, renderers and editors; the column model really works and fires its events.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;

namespace javax.swing.table
{
	/// <summary>
	/// Declares no method in this stub; Swing's TableCellRenderer declares
	/// getTableCellRendererComponent.
	/// </summary>
	public interface TableCellRenderer
	{
	}

	public interface TableCellEditor : CellEditor
	{
		Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column);
	}

	[Serializable]
	public class TableColumn : java.lang.Object
	{
		protected internal int modelIndex, width, minWidth = 15, maxWidth = int.MaxValue;
		protected internal object headerValue;
		protected internal TableCellRenderer cellRenderer;
		protected internal TableCellEditor cellEditor;
		int preferredWidth;

		public TableColumn(int modelIndex) : this(modelIndex, 75, null, null) { }
		public TableColumn(int modelIndex, int width, TableCellRenderer cellRenderer, TableCellEditor cellEditor)
		{ this.modelIndex = modelIndex; preferredWidth = this.width = Math.Max(width, 0); this.cellRenderer = cellRenderer; this.cellEditor = cellEditor; }

		public virtual int getModelIndex() => modelIndex;
		public virtual void setHeaderValue(object v) { headerValue = v; }
		public virtual object getHeaderValue() => headerValue;
		public virtual void setCellRenderer(TableCellRenderer r) { cellRenderer = r; }
		public virtual void setCellEditor(TableCellEditor e) { cellEditor = e; }
		public virtual TableCellEditor getCellEditor() => cellEditor;
		/// <summary>
		/// Clamps to the minimum and maximum width as Swing does, but this stub fires no property
		/// change, unlike Swing's TableColumn, which reports width changes to its listeners.
		/// </summary>
		public virtual void setWidth(int w) { width = Math.Min(Math.Max(w, minWidth), maxWidth); }
		public virtual int getWidth() => width;
		public virtual void setPreferredWidth(int w) { preferredWidth = Math.Min(Math.Max(w, minWidth), maxWidth); }
		public virtual void setMaxWidth(int w) { maxWidth = Math.Max(minWidth, w); if (width > maxWidth) setWidth(maxWidth); if (preferredWidth > maxWidth) setPreferredWidth(maxWidth); }
	}

	public interface TableColumnModel
	{
		void addColumn(TableColumn aColumn);
		void removeColumn(TableColumn column);
		int getColumnCount();
		TableColumn getColumn(int columnIndex);
		int getColumnIndexAtX(int xPosition);
		int getTotalColumnWidth();
		ListSelectionModel getSelectionModel();
		void addColumnModelListener(TableColumnModelListener x);
		void removeColumnModelListener(TableColumnModelListener x);
	}

	[Serializable]
	public class DefaultTableColumnModel : java.lang.Object, TableColumnModel, ListSelectionListener
	{
		protected internal java.util.Vector tableColumns = new java.util.Vector();
		protected internal ListSelectionModel selectionModel;
		readonly List<TableColumnModelListener> listeners = new List<TableColumnModelListener>();

		public DefaultTableColumnModel() { setSelectionModel(new DefaultListSelectionModel()); }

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
		public virtual int getColumnCount() => tableColumns.size();
		public virtual TableColumn getColumn(int columnIndex) => col(columnIndex);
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
		public virtual void addColumnModelListener(TableColumnModelListener x) { if (x != null) lock (listeners) listeners.Add(x); }
		public virtual void removeColumnModelListener(TableColumnModelListener x) { lock (listeners) listeners.Remove(x); }
		public virtual TableColumnModelListener[] getColumnModelListeners() { lock (listeners) return listeners.ToArray(); }
		/// <summary>
		/// Listeners are called in the order they were added; Swing's DefaultTableColumnModel calls
		/// the last-added one first.
		/// </summary>
		protected virtual void fireColumnAdded(TableColumnModelEvent e) { foreach (var l in getColumnModelListeners()) l.columnAdded(e); }
		protected virtual void fireColumnRemoved(TableColumnModelEvent e) { foreach (var l in getColumnModelListeners()) l.columnRemoved(e); }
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
	}

	[Serializable]
	public class JTableHeader : JComponent, TableColumnModelListener
	{
		protected internal JTable table;
		protected internal TableColumnModel columnModel;

		public JTableHeader() : this(null) { }
		public JTableHeader(TableColumnModel cm) { setColumnModel(cm ?? new DefaultTableColumnModel()); }

		public virtual void setTable(JTable table) { JTable old = this.table; this.table = table; firePropertyChange("table", old, table); }
		public virtual void setColumnModel(TableColumnModel columnModel)
		{
			if (columnModel == null) throw new java.lang.IllegalArgumentException("Cannot set a null ColumnModel");
			TableColumnModel old = this.columnModel;
			old?.removeColumnModelListener(this);
			this.columnModel = columnModel;
			columnModel.addColumnModelListener(this);
			firePropertyChange("columnModel", old, columnModel);
		}
		public virtual void columnAdded(TableColumnModelEvent e) => repaint();
		public virtual void columnRemoved(TableColumnModelEvent e) => repaint();
		public virtual void columnSelectionChanged(ListSelectionEvent e) { }
	}
}
