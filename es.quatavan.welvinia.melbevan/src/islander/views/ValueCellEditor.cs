/*
 * Edits a cell through one shared text field. When editing starts, it records the cell's value,
 * the type that the TableCellTyper reports for the cell, and whether the value is a list.
 * getCellEditorValue later uses that recorded state to parse the text back.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Table cell editor of a value of the type the model reports for the cell (TableCellTyper):
	/// the value is edited as text and parsed with the type's valueOf; a list value is edited as
	/// its items separated by commas.
	/// </summary>
	[Serializable]
	public class ValueCellEditor : AbstractCellEditor, javax.swing.table.TableCellEditor, es.quatavan.welvinia.renvilor.i18n.Localable
	{
		protected internal TableCellTyper typer;
		protected internal EditorsFactory factory;
		protected internal JTextField field = new JTextField();
		protected internal es.quatavan.welvinia.melbevan.common.model.Type type;
		protected internal bool list;
		protected internal object originalValue;
		protected internal java.util.Locale locale;

		public ValueCellEditor(TableCellTyper typer, EditorsFactory factory)
		{
			this.typer = typer;
			this.factory = factory;
		}

		public virtual java.awt.Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
		{
			// Kept so that a failed parse can hand the old value back.
			originalValue = value;
			type = typer.getTableCellType(row, column);
			// List mode follows the current value, not the property, so a null value is edited as
			// a single value.
			list = value is java.util.List;
			field.setText(toText(value));
			return field;
		}

		protected internal virtual string toText(object value)
		{
			if (value == null)
			{
				return "";
			}
			if (value is java.util.List)
			{
				// A list of a and b becomes the text "a, b"; a null value becomes empty text.
				java.lang.StringBuilder buffer = new java.lang.StringBuilder();
				java.util.List items = (java.util.List)value;
				for (int i = 0; i < items.size(); i++)
				{
					if (i > 0)
					{
						buffer.append(", ");
					}
					buffer.append(java.lang.Object.instancehelper_toString(items.get(i)));
				}
				return buffer.toString();
			}
			return java.lang.Object.instancehelper_toString(value);
		}

		protected internal virtual object parse(string text)
		{
			// Blank text gives null; without a type, the trimmed text is kept as a string.
			text = text.Trim();
			if (text.Length == 0)
			{
				return null;
			}
			return type != null ? type.valueOf(text) : text;
		}

		public override object getCellEditorValue()
		{
			try
			{
				if (!list)
				{
					return parse(field.getText());
				}
				java.util.List values = java.util.Collections.synchronizedList(new java.util.ArrayList());
				// The text "1, ,2" splits into "1", " " and "2"; the blank item parses to null and
				// is dropped, leaving two values.
				string[] items = field.getText().Split(',');
				for (int i = 0; i < items.Length; i++)
				{
					object item = parse(items[i]);
					if (item != null)
					{
						values.add(item);
					}
				}
				return values;
			}
			catch (TypeFormatException)
			{
				// If any item fails to parse, the whole edit is dropped and the cell keeps the
				// value it had when editing began.
				return originalValue;
			}
		}

		public virtual void setLocale(java.util.Locale locale)
		{
			this.locale = locale;
		}

		public virtual java.util.Locale getLocale()
		{
			return locale;
		}
	}
}
