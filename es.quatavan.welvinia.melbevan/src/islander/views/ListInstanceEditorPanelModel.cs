/*
 * A table model shows a java.util.List as rows of position and value, and every value shares one
 * Type. Edits and added, removed or moved rows go straight to the list. Only the value column is
 * editable, through a single ValueCellEditor built from the EditorsFactory. Locale changes are
 * passed on to the factory and the value editor, and to the list and type when they are Localable.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{

	using ResourceBundle = java.util.ResourceBundle;
	using AbstractCellEditor = javax.swing.AbstractCellEditor;
	using TableCellEditor = javax.swing.table.TableCellEditor;
	using LinkageError = java.lang.LinkageError;
	using Exception = java.lang.Exception;
	using Throwable = java.lang.Throwable;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using ikvm.@internal;
	using Integer = java.lang.Integer;
	using String = java.lang.String;
	using StringBuilder = java.lang.StringBuilder;
	using Component = java.awt.Component;
	using ArrayList = java.util.ArrayList;
	using Collections = java.util.Collections;
	using List = java.util.List;
	using Locale = java.util.Locale;
	using System = global::System;
	using StringType = es.quatavan.welvinia.melbevan.common.model.StringType;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using PropertiedButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel;
	using Localable = es.quatavan.welvinia.renvilor.i18n.Localable;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	public class ListInstanceEditorPanelModel : es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel, TableCellTyper
	{
		public const int POSITION_COLUMN = 0;

		public const int VALUE_COLUMN = 1;

		protected internal EditorsFactory factory;

		protected internal List listInstance;

		protected internal es.quatavan.welvinia.melbevan.common.model.Type type;

		protected internal ValueCellEditor valueEditor;

		/// <summary>
		/// With no list given, it starts from an empty synchronized ArrayList, which
		/// getListInstance exposes so the edited values can be read.
		/// </summary>
		public ListInstanceEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.Type type)
			: this(factory, Collections.synchronizedList(new ArrayList(0)), type)
		{
		}

		public virtual List getListInstance()
		{
			return listInstance;
		}

		public ListInstanceEditorPanelModel(EditorsFactory factory, List listInstance, es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle doubleResourceBundle = properties;
			// Adds a further bundle made for PropertiedButtonedTablePanelModel as grandparent of
			// the inherited properties, which supply the error messages used below.
			doubleResourceBundle.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.factory = factory;
			this.listInstance = listInstance;
			this.type = type;
			// The value editor receives this model as well as the factory.
			valueEditor = new ValueCellEditor(this, this.factory);
		}

		public override void setLocale(Locale locale)
		{
			if (properties.getLocale() != locale)
			{
				// Work is done only when the new locale differs both by reference and by equals; a
				// null current locale always counts as different.
				if (properties.getLocale() == null || !((properties.getLocale().equals(locale)) ? true : false))
				{
					base.setLocale(locale);
					factory.setLocale(locale);
					Localable localable = listInstance as Localable;
					if (localable != null)
					{
						localable.setLocale(locale);
					}
					Localable localableType = type as Localable;
					if (localableType != null)
					{
						localableType.setLocale(locale);
					}
					valueEditor.setLocale(locale);
				}
			}
		}

		public override int getRowCount()
		{
			return listInstance.size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			if (1 == column)
			{
				return valueEditor;
			}
			return base.getColumnEditor(column);
		}

		/// <summary>
		/// Every cell that passes checkCell gets the same type, whatever its row or column.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.Type getTableCellType(int row, int column)
		{
			checkCell(row, column);
			return type;
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			return 1 == column;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			switch (column)
			{
			case 0:
				// Positions are the zero-based list indexes, so the first row shows 0.
				return new Integer(row);
			case 1:
				return listInstance.get(row);
			default:
				string value = properties.getValue("GET_VALUE_FROM_UNDEFINED_CELL", new object[2]
				{
					new Integer(row),
					new Integer(column)
				});
				throw new IllegalArgumentException(value);
			}
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			if (1 == column)
			{
				// Replacing by removal and then insertion at the same index keeps size and order:
				// setting row 1 of [a, b, c] to x gives [a, x, c].
				listInstance.remove(row);
				listInstance.add(row, value);
				return;
			}
			string text = properties.getValue("SET_VALUE_TO_UNEDITABLE_CELL", new object[3]
			{
				value,
				new Integer(row),
				new Integer(column)
			});
			throw new IllegalArgumentException(text);
		}

		public override string getCellText(int row, int column)
		{
			checkRow(row);
			object element = listInstance.get(row);
			// Non-null values of a StringType that is not an IdentifierType are shown quoted, so
			// abc appears as "abc". The element is cast to string here.
			if (1 == column && type is es.quatavan.welvinia.melbevan.common.model.StringType && !(type is es.quatavan.welvinia.melbevan.common.model.IdentifierType) && element != null)
			{
				StringBuilder stringBuilder = new StringBuilder().append("\"");
				string text = (string)element;
				string str = stringBuilder.append(text).append("\"").toString();
				return str;
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			// A new row is appended at the end with a null value.
			listInstance.add(null);
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			listInstance.remove(row);
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// The target index applies to the list after removal: moving row 0 of [a, b, c] to 2
			// first removes a to give [b, c], then inserts it at 2 for [b, c, a].
			object element = listInstance.remove(sourceRow);
			listInstance.add(targetRow, element);
		}
	}
}
