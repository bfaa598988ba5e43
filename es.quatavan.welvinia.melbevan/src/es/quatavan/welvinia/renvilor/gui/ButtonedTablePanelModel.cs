namespace es.quatavan.welvinia.renvilor.gui
{
	/// <summary>
	/// The rows and columns a ButtonedTablePanel shows, and which of its buttons (add, remove,
	/// move, sort, name) apply.
	/// </summary>
	public interface ButtonedTablePanelModel
	{
		int getRowCount();

		int getColumnCount();

		object getCellValue(int row, int column);

		string getCellText(int row, int column);

		string getCellToolTipText(int row, int column);

		bool isCellEditable(int row, int column);

		void setCellValue(object value, int row, int column);

		bool isNamed();

		bool isNamedEditable();

		string getName();

		void setName(string name);

		java.lang.Class getColumnClass(int column);

		javax.swing.table.TableCellEditor getColumnEditor(int column);

		bool isColumnEditable(int column);

		int getColumnSize(int column);

		string getColumnHeader(int column);

		string getColumnHeaderToolTipText(int column);

		bool areRowsEditable();

		void addRow();

		void removeRow(int row);

		bool areRowsMovable();

		void moveRow(int sourceRow, int targetRow);

		bool areRowsSortable();

		void sortRows();
	}
}
