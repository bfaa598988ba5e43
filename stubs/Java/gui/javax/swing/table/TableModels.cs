// Stand-ins for javax.swing.table.TableModel, AbstractTableModel and DefaultTableModel (Swing): real table models firing TableModelEvents.
using System;
using System.Runtime.Serialization;
using java.util;
using javax.swing.@event;

namespace javax.swing.table
{
	public interface TableModel
	{
		int getRowCount();
		int getColumnCount();
		string getColumnName(int columnIndex);
		object getValueAt(int rowIndex, int columnIndex);
		void setValueAt(object aValue, int rowIndex, int columnIndex);
		void addTableModelListener(TableModelListener l);
		void removeTableModelListener(TableModelListener l);
	}

	[Serializable]
	public abstract class AbstractTableModel : java.lang.Object, TableModel
	{
		protected internal EventListenerList listenerList = new EventListenerList();
		protected AbstractTableModel() { }
		protected AbstractTableModel(SerializationInfo info, StreamingContext context) { }
		public abstract int getRowCount();
		public abstract int getColumnCount();
		public abstract object getValueAt(int rowIndex, int columnIndex);
		// A, B, ..., Z, AA, AB, ...
		public virtual string getColumnName(int column)
		{
			string result = "";
			for (; column >= 0; column = column / 26 - 1) result = (char)('A' + column % 26) + result;
			return result;
		}
		public virtual java.lang.Class getColumnClass(int columnIndex) => typeof(object);
		public virtual bool isCellEditable(int rowIndex, int columnIndex) => false;
		public virtual void setValueAt(object aValue, int rowIndex, int columnIndex) { }
		public virtual void addTableModelListener(TableModelListener l) => listenerList.add(typeof(TableModelListener), l);
		public virtual void removeTableModelListener(TableModelListener l) => listenerList.remove(typeof(TableModelListener), l);
		public virtual void fireTableDataChanged() => fireTableChanged(new TableModelEvent(this));
		public virtual void fireTableStructureChanged() => fireTableChanged(new TableModelEvent(this, TableModelEvent.HEADER_ROW));
		public virtual void fireTableRowsInserted(int firstRow, int lastRow) => fireTableChanged(new TableModelEvent(this, firstRow, lastRow, TableModelEvent.ALL_COLUMNS, TableModelEvent.INSERT));
		public virtual void fireTableRowsUpdated(int firstRow, int lastRow) => fireTableChanged(new TableModelEvent(this, firstRow, lastRow, TableModelEvent.ALL_COLUMNS, TableModelEvent.UPDATE));
		public virtual void fireTableRowsDeleted(int firstRow, int lastRow) => fireTableChanged(new TableModelEvent(this, firstRow, lastRow, TableModelEvent.ALL_COLUMNS, TableModelEvent.DELETE));
		public virtual void fireTableCellUpdated(int row, int column) => fireTableChanged(new TableModelEvent(this, row, row, column));
		public virtual void fireTableChanged(TableModelEvent e)
		{
			object[] ls = listenerList.getListenerList();
			// Chooses listeners by the type of the listener object, not by the class key stored
			// beside it as Swing does, so a TableModelListener added to listenerList under another
			// key is notified too.
			for (int i = ls.Length - 2; i >= 0; i -= 2) if (ls[i + 1] is TableModelListener l) l.tableChanged(e);
		}
	}

	[Serializable]
	public class DefaultTableModel : AbstractTableModel
	{
		protected internal Vector dataVector;
		protected internal Vector columnIdentifiers;

		public DefaultTableModel() : this(0, 0) { }
		public DefaultTableModel(int rowCount, int columnCount) : this(newVector(columnCount), rowCount) { }
		public DefaultTableModel(Vector columnNames, int rowCount) { setDataVector(newVector(rowCount), columnNames); }
		public DefaultTableModel(object[] columnNames, int rowCount) : this(convertToVector(columnNames), rowCount) { }
		protected DefaultTableModel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		static Vector newVector(int size) { var v = new Vector(); for (int i = 0; i < size; i++) v.add(null); return v; }
		static void setSize(Vector v, int size) { while (v.size() > size) v.remove(v.size() - 1); while (v.size() < size) v.add(null); }
		Vector row(int i) => (Vector)dataVector.get(i);
		public virtual void setDataVector(Vector dataVector, Vector columnIdentifiers)
		{
			this.dataVector = dataVector ?? new Vector();
			this.columnIdentifiers = columnIdentifiers ?? new Vector();
			justifyRows(0, getRowCount());
			fireTableStructureChanged();
		}
		void justifyRows(int from, int to)
		{
			for (int i = from; i < to; i++)
			{
				if (dataVector.get(i) == null) dataVector.set(i, new Vector());
				setSize(row(i), getColumnCount());
			}
		}
		public virtual void setNumRows(int rowCount)
		{
			int old = getRowCount();
			if (old == rowCount) return;
			setSize(dataVector, rowCount);
			if (rowCount <= old) fireTableRowsDeleted(rowCount, old - 1);
			else { justifyRows(old, rowCount); fireTableRowsInserted(old, rowCount - 1); }
		}
		public virtual void setRowCount(int rowCount) => setNumRows(rowCount);
		public virtual void addRow(Vector rowData) => insertRow(getRowCount(), rowData);
		public virtual void addRow(object[] rowData) => addRow(convertToVector(rowData));
		public virtual void insertRow(int row, Vector rowData)
		{
			dataVector.add(row, rowData);
			justifyRows(row, row + 1);
			fireTableRowsInserted(row, row);
		}
		public virtual void removeRow(int row) { dataVector.remove(row); fireTableRowsDeleted(row, row); }
		public virtual void setColumnIdentifiers(Vector columnIdentifiers) => setDataVector(dataVector, columnIdentifiers);
		public virtual void setColumnIdentifiers(object[] newIdentifiers) => setColumnIdentifiers(convertToVector(newIdentifiers));
		public override int getRowCount() => dataVector.size();
		public override int getColumnCount() => columnIdentifiers.size();
		public override string getColumnName(int column)
		{
			object id = column < columnIdentifiers.size() && column >= 0 ? columnIdentifiers.get(column) : null;
			return id == null ? base.getColumnName(column) : java.lang.Object.instancehelper_toString(id);
		}
		public override bool isCellEditable(int row, int column) => true;
		public override object getValueAt(int r, int column) => row(r).get(column);
		public override void setValueAt(object aValue, int r, int column) { row(r).set(column, aValue); fireTableCellUpdated(r, column); }
		protected static Vector convertToVector(object[] anArray) { if (anArray == null) return null; var v = new Vector(); foreach (var o in anArray) v.add(o); return v; }
	}
}
