using java.util;
using javax.swing;
using es.quatavan.welvinia.renvilor.gui;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// Table of the environment properties (name, value) an experiment launcher passes to the
	/// experiment process, sorted by name. A name already in use is refused with an error.
	/// </summary>
	public class EnvironmentPropertiesTableModel : PropertiedButtonedTablePanelModel
	{
		public const int NAME_COLUMN = 0;

		public const int VALUE_COLUMN = 1;

		protected internal AbstractABuilderExperimentLauncher launcher;

		public EnvironmentPropertiesTableModel() : this(null)
		{
		}

		public EnvironmentPropertiesTableModel(AbstractABuilderExperimentLauncher launcher)
		{
			this.launcher = launcher;
		}

		protected internal virtual Map getProperties()
		{
			return launcher == null ? null : launcher.getEnvironmentProperties();
		}

		protected internal virtual string getName(int row)
		{
			return (string)new ArrayList(new TreeSet(getProperties().keySet())).get(row);
		}

		public override int getRowCount()
		{
			Map map = getProperties();
			return map == null ? 0 : map.size();
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			string name = getName(row);
			return column == NAME_COLUMN ? name : getProperties().get(name);
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			Map map = getProperties();
			string name = getName(row);
			if (column == VALUE_COLUMN)
			{
				map.put(name, value == null ? "" : value.ToString());
				return;
			}
			string newName = value == null ? "" : value.ToString().Trim();
			if (newName.Length == 0 || newName.Equals(name))
			{
				return;
			}
			if (map.containsKey(newName))
			{
				SwingUtilities.invokeLater(new ShowExistPropertyErrorTask(this, newName));
				return;
			}
			map.put(newName, map.remove(name));
		}

		/// <summary>
		/// Adds a property with a name not in use yet and an empty value.
		/// </summary>
		public override void addRow()
		{
			Map map = getProperties();
			if (map == null)
			{
				return;
			}
			int index = map.size();
			string name = "property" + index;
			while (map.containsKey(name))
			{
				index++;
				name = "property" + index;
			}
			map.put(name, "");
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			getProperties().remove(getName(row));
		}

		/// <summary>
		/// The rows are always sorted by name.
		/// </summary>
		public override void sortRows()
		{
		}

		public virtual void showExistPropertyError(string name)
		{
			JOptionPane.showMessageDialog(null, properties.getValue("EXIST_PROPERTY_ERROR_MESSAGE", new object[] { name }), properties.getValue("EXIST_PROPERTY_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}
	}
}
