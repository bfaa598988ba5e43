using es.quatavan.welvinia.melbevan.common.gui;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	/// <summary>
	/// Modal dialog that edits one content element (a list, a map, a data type or a function
	/// instance) as a table of identifier/type/value rows, with buttons to add and remove rows.
	/// Subclasses say which element it is and how its rows are read and written.
	/// </summary>
	public abstract class AbstractContentElementInputDialog : View, ActionListener, EventListener
	{
		/// <summary>
		/// Three columns: the row identifier, the class of the value and the value itself.
		/// </summary>
		public abstract class AbstractContentElementTableModel : AbstractTableModel
		{
			protected internal AbstractContentElementInputDialog owner;

			protected internal AbstractContentElementTableModel(AbstractContentElementInputDialog owner)
			{
				this.owner = owner;
			}

			protected internal abstract object getIdentifier(int row);

			protected internal abstract object getValue(int row);

			protected internal abstract void setIdentifier(object identifier, int row);

			protected internal abstract void setValue(object value, int row);

			public abstract void addRow();

			public abstract void removeRow(int row);

			public override int getColumnCount()
			{
				return 3;
			}

			public override string getColumnName(int column)
			{
				switch (column)
				{
					case 0:
						return owner.properties.getValue("TABLE_IDENTIFIER_COLUMN_NAME");
					case 1:
						return owner.properties.getValue("TABLE_TYPE_COLUMN_NAME");
					default:
						return owner.properties.getValue("TABLE_VALUE_COLUMN_NAME");
				}
			}

			public override bool isCellEditable(int row, int column)
			{
				// The type column follows the value and is never typed in.
				return column != 1;
			}

			public override object getValueAt(int row, int column)
			{
				switch (column)
				{
					case 0:
						return getIdentifier(row);
					case 1:
						object value = getValue(row);
						return value == null ? null : Object.instancehelper_getClass(value).getName();
					default:
						return getValue(row);
				}
			}

			public override void setValueAt(object value, int row, int column)
			{
				if (column == 0)
				{
					setIdentifier(value, row);
				}
				else if (column == 2)
				{
					setValue(value, row);
				}
			}
		}

		protected internal JDialog dialog;
		protected internal JOptionPane optionPane;
		protected internal JTable table;
		protected internal JButton addRow;
		protected internal JButton removeRow;

		protected internal AbstractContentElementInputDialog()
		{
			dialog = null;
			optionPane = null;
			table = null;
			addRow = null;
			removeRow = null;
		}

		protected internal abstract AbstractContentElementTableModel buildTableModel();

		protected internal abstract void setDialogContentElement(object element);

		protected internal abstract object getDialogContentElement();

		/// <summary>
		/// Builds the option pane, its dialog, the table and the buttons; subclasses add their own
		/// components first and then call this.
		/// </summary>
		protected internal virtual void buildComponents()
		{
			GridBagLayout layout = new GridBagLayout();
			JPanel panel = new JPanel(layout);
			optionPane = new JOptionPane(panel, JOptionPane.PLAIN_MESSAGE, JOptionPane.OK_CANCEL_OPTION, null);
			dialog = optionPane.createDialog(null, "");
			dialog.setResizable(true);
			table = new JTable(buildTableModel());
			table.setPreferredScrollableViewportSize(new Dimension(400, 100));
			addRow = new JButton();
			addRow.addActionListener(this);
			removeRow = new JButton();
			removeRow.addActionListener(this);
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.gridx = 0;
			constraints.gridy = 0;
			setLayout(panel, layout, constraints);
			updateProperties();
		}

		/// <summary>
		/// Places the table at the current row with the two buttons stacked at its right.
		/// </summary>
		protected internal virtual void setLayout(JPanel panel, GridBagLayout layout, GridBagConstraints constraints)
		{
			constraints.gridx = 0;
			constraints.gridwidth = 4;
			constraints.gridheight = 2;
			JScrollPane scroll = new JScrollPane(table);
			layout.setConstraints(scroll, constraints);
			panel.add(scroll);
			constraints.gridx += 4;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
			layout.setConstraints(addRow, constraints);
			panel.add(addRow);
			constraints.gridy++;
			layout.setConstraints(removeRow, constraints);
			panel.add(removeRow);
		}

		protected internal override void updateProperties()
		{
			dialog.setTitle(properties.getValue("DIALOG_TITLE"));
			((AbstractContentElementTableModel) table.getModel()).fireTableStructureChanged();
			addRow.setText(properties.getValue("ADD_ROW_TEXT"));
			addRow.setToolTipText(properties.getValue("ADD_ROW_HELP"));
			removeRow.setText(properties.getValue("REMOVE_ROW_TEXT"));
			removeRow.setToolTipText(properties.getValue("REMOVE_ROW_HELP"));
		}

		/// <summary>
		/// Shows the element for editing. OK gives the edited element; cancelling or closing the
		/// window gives back the element that was passed in.
		/// </summary>
		public virtual object showDialog(Component parent, object element)
		{
			if (dialog == null)
			{
				buildComponents();
			}
			setDialogContentElement(element);
			((AbstractContentElementTableModel) table.getModel()).fireTableDataChanged();
			dialog.setLocationRelativeTo(parent);
			dialog.pack();
			dialog.setVisible(true);
			if (table.isEditing())
			{
				table.getCellEditor().stopCellEditing();
			}
			object value = optionPane.getValue();
			if (value is Integer && ((Integer) value).intValue() == JOptionPane.OK_OPTION)
			{
				return getDialogContentElement();
			}
			return element;
		}

		public virtual void actionPerformed(ActionEvent @event)
		{
			AbstractContentElementTableModel model = (AbstractContentElementTableModel) table.getModel();
			if (@event.getSource() == addRow)
			{
				model.addRow();
			}
			else if (@event.getSource() == removeRow)
			{
				int row = table.getSelectedRow();
				if (row == -1)
				{
					JOptionPane.showMessageDialog(table, properties.getValue("UNSELECTED_ROW_MESSAGE"), properties.getValue("UNSELECTED_ROW_DIALOG_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
				else
				{
					if (table.isEditing())
					{
						table.getCellEditor().stopCellEditing();
					}
					model.removeRow(row);
				}
			}
		}
	}
}
