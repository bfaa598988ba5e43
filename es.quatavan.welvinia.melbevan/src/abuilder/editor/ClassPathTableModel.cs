/*
 * Presents a launcher's class path list as a one-column table, where each row is one entry, and
 * every edit writes directly into the list the launcher returns. When there is no launcher or no
 * list, the table shows zero rows. Adding a row opens a file chooser and appends the chosen path,
 * creating the list if it does not exist yet.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using ArrayList = java.util.ArrayList;
	using Collections = java.util.Collections;
	using List = java.util.List;
	using JFileChooser = javax.swing.JFileChooser;
	using JOptionPane = javax.swing.JOptionPane;
	using PropertiedButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel;

	public class ClassPathTableModel : PropertiedButtonedTablePanelModel
	{
		public const int PATH_COLUMN = 0;

		protected internal AbstractABuilderExperimentLauncher launcher;

		public ClassPathTableModel() : this(null)
		{
		}

		public ClassPathTableModel(AbstractABuilderExperimentLauncher launcher)
		{
			this.launcher = launcher;
		}

		public override int getRowCount()
		{
			if (launcher == null)
			{
				return 0;
			}

			List classPath = launcher.getClassPath();
			if (classPath == null)
			{
				return 0;
			}
			return classPath.size();
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			List classPath = launcher.getClassPath();
			return classPath.get(row);
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			List classPath = launcher.getClassPath();
			classPath.set(row, value);
		}

		public override void addRow()
		{
			if (launcher == null)
			{
				JOptionPane.showMessageDialog(null, properties.getValue("ADD_PATH_ERROR_MESSAGE"), properties.getValue("ADD_PATH_ERROR_TITLE"), JOptionPane.PLAIN_MESSAGE);
				return;
			}
			List classPath = launcher.getClassPath();
			string currentDirectory;
			// The chooser starts at the last entry on the class path, or at the process's working
			// directory when the list is null or empty.
			if (classPath == null || classPath.isEmpty())
			{
				currentDirectory = java.lang.System.getProperty("user.dir");
			}
			else
			{
				currentDirectory = (string) classPath.get(classPath.size() - 1);
			}

			JFileChooser fileChooser = new JFileChooser(currentDirectory);
			if (fileChooser.showOpenDialog(null) == JFileChooser.APPROVE_OPTION)
			{
				string path = fileChooser.getSelectedFile().toString();

				// The list is created only after a file is approved, so cancelling the chooser
				// leaves a null class path unchanged.
				if (classPath == null)
				{
					ArrayList newClassPath = new ArrayList(1);
					launcher.setClassPath(newClassPath);
					classPath = newClassPath;
				}
				classPath.add(path);
			}
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			List classPath = launcher.getClassPath();
			classPath.remove(row);
		}

		/// <summary>
		/// Removes the entry and reinserts it at the target index of the shortened list. Example:
		/// moving row 0 to row 2 in [a, b, c] gives [b, c] and then [b, c, a].
		/// </summary>
		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			List classPath = launcher.getClassPath();
			object path = classPath.remove(sourceRow);
			classPath.add(targetRow, path);
		}

		public override void sortRows()
		{
			if (launcher == null)
			{
				return;
			}
			List classPath = launcher.getClassPath();
			if (classPath != null)
			{
				// Sorts the launcher's list in place, using the entries' natural ordering.
				Collections.sort(classPath);
			}
		}
	}

}
