/*
 * Table model for editing one data type instance as key/value rows. The keys list sets the row
 * order and is matched by key against the instance's element values and the data type's element
 * types. addRow shows dialogs so the user can pick a key that the type defines and that is not yet
 * present. Adding or removing a row updates both keys and the instance, while moving or sorting
 * only reorders keys.
 */
using System;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
	using DataTypeElement = es.quatavan.welvinia.melbevan.common.model.DataTypeElement;
	using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;
	using Localable = es.quatavan.welvinia.renvilor.i18n.Localable;
	using PropertiedButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel;
	using TableCellEditor = javax.swing.table.TableCellEditor;

	public class DataTypeInstanceEditorPanelModel : PropertiedButtonedTablePanelModel, TableCellTyper
	{
		public const int KEY_COLUMN = 0;
		public const int VALUE_COLUMN = 1;
		protected internal EditorsFactory factory;
		protected internal DataTypeInstance dataTypeInstance;
		protected internal DataType type;
		/// <summary>
		/// Row order of element keys, kept apart from the instance so moving and sorting rows never
		/// change it.
		/// </summary>
		protected internal java.util.List keys;
		protected internal ValueCellEditor valueEditor;

		public DataTypeInstanceEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.DataTypeInstance instance, es.quatavan.welvinia.melbevan.common.model.DataType type)
		{
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.factory = factory;
			this.dataTypeInstance = instance;
			this.type = type;
			this.valueEditor = new ValueCellEditor(this, this.factory);
			// The fixed-size array view is copied into an ArrayList, so rows can be added and
			// removed.
			this.keys = java.util.Collections.synchronizedList(new java.util.ArrayList(java.util.Arrays.asList(instance.getElementKeys())));
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Type getTableCellType(int row, int column)
		{
			checkCell(row, column);
			string key = (string) keys.get(row);
			DataTypeElement element = type.getElement(key);
			// Null when the type has no element for this key. That makes the cell non-editable.
			return element == null ? null : element.getType();
		}

		/// <summary>
		/// Edits a default instance built for the type by the instance factory.
		/// </summary>
		public DataTypeInstanceEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.DataType type) : this(factory, (DataTypeInstance) factory.getFactories().getInstanceFactory().buildDefaultInstanceOf(type), type)
		{
		}

		public override void setLocale(java.util.Locale locale)
		{
			if (properties.getLocale() != locale)
			{
				if (properties.getLocale() == null || !properties.getLocale().equals(locale))
				{
					base.setLocale(locale);
					factory.setLocale(locale);
					if (dataTypeInstance is Localable)
					{
						((Localable) dataTypeInstance).setLocale(locale);
					}
					if (type is Localable)
					{
						((Localable) type).setLocale(locale);
					}
					valueEditor.setLocale(locale);
				}
			}
		}

		public virtual DataTypeInstance getDataTypeInstance()
		{
			return dataTypeInstance;
		}

		public override string getName()
		{
			return dataTypeInstance.getName();
		}

		public override int getRowCount()
		{
			return keys.size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			// Column 1 is VALUE_COLUMN.
			if (1 == column) return valueEditor;
			return base.getColumnEditor(column);
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			// Only the value column is editable, and only when the key has a known type.
			return 1 == column && getTableCellType(row, column) != null;
		}


		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			string key = (string) keys.get(row);
			switch (column)
			{
				case KEY_COLUMN:
					return key;
				case VALUE_COLUMN:
					return dataTypeInstance.getElementValue(key);
				default:
					// Any column other than key or value raises an error with a localized message
					// naming the row and column.
					throw new java.lang.IllegalArgumentException(properties.getValue("GET_VALUE_FROM_UNDEFINED_CELL", new object[] { new java.lang.Integer(row), new java.lang.Integer(column) }));
			}
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			if (1 == column)
			{
				string key = (string) keys.get(row);
				dataTypeInstance.setElementValue(key, value);
			}
			else
			{
				// Writes to the key column are rejected with a localized error.
				throw new java.lang.IllegalArgumentException(properties.getValue("SET_VALUE_TO_UNEDITABLE_CELL", new object[] { value, new java.lang.Integer(row), new java.lang.Integer(column) }));
			}
		}

		public override string getCellText(int row, int column)
		{
			checkRow(row);
			string key = (string) keys.get(row);
			object value = dataTypeInstance.getElementValue(key);
			Type cellType = getTableCellType(row, column);
			// Non-null string values are shown in double quotes, except identifier types.
			if (1 == column && cellType is es.quatavan.welvinia.melbevan.common.model.StringType && !(cellType is es.quatavan.welvinia.melbevan.common.model.IdentifierType) && value != null)
			{
				return "\"" + (string) value + "\"";
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			// The TreeSet sorts candidate keys and drops duplicates. Null keys are skipped before
			// adding.
			java.util.TreeSet keys = new java.util.TreeSet();
			string[] typeKeys = type.getKeys();
			if (typeKeys != null)
			{
				for (int i = 0; i < typeKeys.Length; i++)
				{
					if (typeKeys[i] != null)
					{
						keys.add(typeKeys[i]);
					}
				}
			}
			// Keys already shown as rows are not offered again.
			keys.removeAll(this.keys);
			if (keys.isEmpty())
			{
				// If every key the type defines is already used, only an error dialog is shown.
				javax.swing.JOptionPane.showMessageDialog(null, properties.getValue("ADD_KEY_ERROR_MESSAGE"), properties.getValue("ADD_KEY_ERROR_MESSAGE_TITLE"), javax.swing.JOptionPane.ERROR_MESSAGE);
			}
			else
			{
				// The first candidate is preselected; the dialog returns null on cancel, and then
				// nothing is added.
				string key = (string) javax.swing.JOptionPane.showInputDialog(null, properties.getValue("ADD_KEY_MESSAGE"), properties.getValue("ADD_KEY_MESSAGE_TITLE"), javax.swing.JOptionPane.PLAIN_MESSAGE, null, keys.toArray(), keys.toArray()[0]);
				if (key != null)
				{
					this.keys.add(key);
					// The new key starts in the instance with a null value.
					dataTypeInstance.setElementValue(key, null);
				}
			}
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			// Removes the key from both the row list and the instance, so they stay in step.
			string key = (string) keys.remove(row);
			dataTypeInstance.removeElement(key);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// Reorders rows only; the instance's elements are untouched.
			object o = keys.remove(sourceRow);
			keys.add(targetRow, o);
		}

		public override void sortRows()
		{
			java.util.Collections.sort(keys);
		}
	}
}
