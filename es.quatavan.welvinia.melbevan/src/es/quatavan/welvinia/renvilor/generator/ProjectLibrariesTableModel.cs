using System.Collections.Generic;
using javax.swing.table;
using System;

namespace es.quatavan.welvinia.renvilor.generator
{
		/// <summary>
	/// A table model to manage project libraries.
	/// </summary>
	public class ProjectLibrariesTableModel : DefaultTableModel
	{

		/// <summary>
		/// Class version for serialisation.
		/// </summary>
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Constant that represents the number of columns in the library table.
		/// </summary>
		public const int COLUMNS = 3;

		/// <summary>
		/// Constant that represents the index of the select column.
		/// </summary>
		public const int SELECT_COLUMN = 0;

		/// <summary>
		/// Constant that represents the index of the name column.
		/// </summary>
		public const int NAME_COLUMN = 1;

		/// <summary>
		/// Constant that represents the index of the description column.
		/// </summary>
		public const int DESCRIPTION_COLUMN = 2;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public ProjectLibrariesTableModel() : base(0, COLUMNS)
		{
		}

		/// <summary>
		/// Returns the selected libraries.
		/// 
		/// @return the selected libraries.
		/// </summary>
		public virtual java.util.List getSelectedLibraries()
		{
			java.util.ArrayList selections = new java.util.ArrayList();
			int rows = getRowCount();
			for (int i = 0; i < rows; i++)
			{
				if (isSelectedLibrary(i))
				{
					string libraryName = getLibraryName(i);
					if (libraryName != null)
					{
						selections.add(libraryName);
					}
				}
			}
			return selections;
		}

		/// <summary>
		/// Clears all the data.
		/// </summary>
		public virtual void clear()
		{
			// The row count is read once and row 0 is removed each time, because removing shifts
			// the remaining rows up.
			int rows = getRowCount();
			for (int i = 0; i < rows; i++)
			{
				removeRow(0);
			}
		}

		/// <summary>
		/// Adds a library with the specified name to this list table model.
		/// 
		/// @param name the library name
		/// @return <code>true</code> if the library was added;<br /><code>false</code> otherwise.
		/// </summary>
		public virtual bool addLibrary(string name, string description)
		{
			// A null name adds no row, so every row added here has a non-null name.
			if (name == null)
			{
				return false;
			}
			addRow(new object[]{java.lang.Boolean.valueOf(false), name, description});
			return true;
		}

		/// <summary>
		/// Sets the libraries in the list table data with the same title of the
		/// libraries in the specified list.
		/// </summary>
		public virtual void setSelectedLibraries(java.util.List libraries)
		{
			if (libraries != null && !libraries.isEmpty())
			{
				// A copy is consumed so the caller's list is left as it was; each matching row
				// removes one entry, and the loop stops early once all are found.
				java.util.List todo = new java.util.ArrayList(libraries);
				int nrows = getRowCount();
				for (int i = 0; i < nrows && !todo.isEmpty(); i++)
				{
					object name = getValueAt(i, NAME_COLUMN);
					if (todo.remove(name))
					{
						setValueAt(java.lang.Boolean.valueOf(true), i, SELECT_COLUMN);
					}
				}
				// Names with no row are appended and ticked neither here nor later in this call;
				// they appear as unticked rows with an empty description.
				if (!todo.isEmpty())
				{
					int remaining = todo.size();
					for (int i = 0; i < remaining; i++)
					{
						object remainingLibrary = todo.get(i);
						// Non-string entries are added by their ToString text; null entries are
						// skipped.
						if (remainingLibrary is string)
						{
							addLibrary((string) remainingLibrary, "");
						}
						else if (remainingLibrary != null)
						{
							addLibrary(remainingLibrary.ToString(), "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Unselect all the libraries in this table.
		/// 
		/// @param none.
		/// </summary>
		public virtual void unselectLibraries()
		{
			int rows = getRowCount();
			for (int i = 0; i < rows; i++)
			{
				setValueAt(java.lang.Boolean.valueOf(false), i, SELECT_COLUMN);
			}
		}

		/// <summary>
		/// Checks if the library in the specified row is selected.
		/// </summary>
		/// <param name="row">the table row</param>
		/// <returns>
		///            <code>true</code> if the library is selected;<br /><code>false</code>
		///            otherwise </returns>
		public virtual bool isSelectedLibrary(int row)
		{
			object value = getValueAt(row, SELECT_COLUMN);
			// Any non-Boolean value, including null, counts as not selected.
			return value is java.lang.Boolean && ((java.lang.Boolean) value).booleanValue();
		}

		/// <summary>
		/// Gets the library name in the specified row.
		/// </summary>
		/// <param name="row">the table row</param>
		/// <returns>the library name; <code>null</code> if the library has no
		///         title </returns>
		public virtual string getLibraryName(int row)
		{
			object value = getValueAt(row, NAME_COLUMN);
			if (value is string)
			{
				return (string) value;
			}
				return null;
		}

		/// <summary>
		/// Returns Class <code>Boolean</code> for SELECT_COLUMN the row and
		/// Class <code>String</code> for all the other cells.
		/// </summary>
		///
		/// <param name="columnIndex">
		///            the column index </param>
		/// <returns> the <code>Boolean</code> class for column SELECT_COLUMN; or
		///         the <code>Strings</code> class for the other columns. </returns>
		public override java.lang.Class getColumnClass(int columnIndex)
		{
			// Reporting Boolean for the select column makes the JTable draw and edit it as a check
			// box.
			if (columnIndex == SELECT_COLUMN)
			{
				return ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.Boolean).TypeHandle);
			}
			return ikvm.runtime.Util.getClassFromTypeHandle(typeof(string).TypeHandle);
		}

	}
}
