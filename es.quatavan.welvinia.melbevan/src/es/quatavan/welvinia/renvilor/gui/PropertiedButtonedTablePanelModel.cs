/*
 * Abstract table model for a buttoned table panel whose shape and behaviour come from a
 * DoubleResourceBundle found for the concrete class. Counts, headers, column classes, widths and
 * editability flags are all looked up by key. Subclasses supply getCellValue and setCellValue, and
 * every row, column or cell accessor first runs checkRow or checkColumn, which throw
 * IllegalArgumentException with a localized message for an index outside the counts read from the
 * bundle. Adding, removing, moving and sorting rows, and setName, throw
 * UnsupportedOperationException by default, and getColumnEditor throws IllegalArgumentException.
 * setLocale switches the bundle's locale and falls back to simpler locales when no bundle exists.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using ikvm.@internal;
using ikvm.runtime;
using javax.swing.table;

namespace es.quatavan.welvinia.renvilor.gui
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel",
		"es.quatavan.welvinia.renvilor.i18n.Localable"
	})]
	public abstract class PropertiedButtonedTablePanelModel : java.lang.Object, ButtonedTablePanelModel, Localable
	{
		// Assigned once in the constructor from buildProperties, and every lookup in this class
		// goes through it.
		protected internal DoubleResourceBundle properties;

		[HideFromReflection]
		public abstract void setCellValue(object value, int row, int column);

		[HideFromReflection]
		public abstract object getCellValue(int row, int column);

		[LineNumberTable(new byte[]
		{
			31,
			170,
			106,
			202,
			150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle buildProperties()
		{
			// The bundle is keyed by the runtime class, so a subclass gets its own bundle rather
			// than this base class's.
			return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
		}

		[LineNumberTable(new byte[]
		{
			161,
			51,
			103,
			104,
			255,
			0,
			79,
			226,
			48,
			129,
			146,
			146,
			186,
			199,
			246,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.util.MissingResourceException"
		})]
		public virtual void setLocale(Locale locale)
		{
			// The reference test skips the work when the same Locale object is passed again, and
			// the equals test skips an equal locale held in a different object.
			if (this.properties.getLocale() != locale)
			{
				if (this.properties.getLocale() == null || !this.properties.getLocale().equals(locale))
				{
					try
					{
						this.properties.setLocale(locale);
					}
					catch (MissingResourceException)
					{
						// Fallback on a missing bundle, applied recursively. Any English locale
						// such as en_US goes straight to the root locale. A locale with a country
						// such as fr_CA retries as fr. A language-only locale such as fr, or the
						// root locale itself, rethrows.
						if ("en".Equals(locale.getLanguage()))
						{
							this.setLocale(new Locale(""));
						}
						else
						{
							if (locale.getCountry() == null || "".Equals(locale.getCountry()))
							{
								throw;
							}
							this.setLocale(new Locale(locale.getLanguage()));
						}
					}
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			161,
			89,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getCellToolTipText(int row, int column)
		{
			// The tooltip is just the cell text, and a bad index throws from the check before any
			// cell value is read.
			this.checkCell(row, column);
			return this.getCellText(row, column);
		}

		[LineNumberTable(528)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool areRowsEditable()
		{
			return this.properties.getBooleanValue("ROWS_EDITABLE");
		}

		[LineNumberTable(540)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addRow()
		{
			// Adding rows is refused by default, and the exception carries the localized text
			// stored under this key.
			string value = this.properties.getValue("UNSUPPORTED_ADD_ROW");
			throw new UnsupportedOperationException(value);
		}

		[LineNumberTable(new byte[]
		{
			161,
			188,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeRow(int row)
		{
			// The row is validated first, so an out-of-range index reports the range error rather
			// than the unsupported one.
			this.checkRow(row);
			string value = this.properties.getValue("UNSUPPORTED_REMOVE_ROW", new object[]
			{
				new Integer(row)
			});
			throw new UnsupportedOperationException(value);
		}

		[LineNumberTable(574)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool areRowsMovable()
		{
			return this.properties.getBooleanValue("ROWS_MOVABLE");
		}

		[LineNumberTable(new byte[]
		{
			161,
			224,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void moveRow(int sourceRow, int targetRow)
		{
			// Both indices are validated, source first, before the refusal, and both numbers go
			// into the message.
			this.checkRow(sourceRow);
			this.checkRow(targetRow);
			string value = this.properties.getValue("UNSUPPORTED_MOVE_ROW", new object[]
			{
				new Integer(sourceRow),
				new Integer(targetRow)
			});
			throw new UnsupportedOperationException(value);
		}

		[LineNumberTable(611)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool areRowsSortable()
		{
			return this.properties.getBooleanValue("ROWS_SORTABLE");
		}

		[LineNumberTable(623)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void sortRows()
		{
			string value = this.properties.getValue("UNSUPPORTED_SORT_ROWS");
			throw new UnsupportedOperationException(value);
		}

		[LineNumberTable(221)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getColumnCount()
		{
			// The counts come from the bundle, not from the data. checkRow and checkColumn compare
			// against these values, so a subclass whose data size differs has to override them, or
			// indexes past the bundle count are rejected.
			return this.properties.getIntValue("COLUMN_COUNT");
		}

		[LineNumberTable(233)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getRowCount()
		{
			return this.properties.getIntValue("ROW_COUNT");
		}

		[LineNumberTable(new byte[]
		{
			160,
			155,
			141,
			255,
			11,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void checkRow(int row)
		{
			// Valid rows are 0 to getRowCount() - 1. With ROW_COUNT 3, rows -1 and 3 both throw,
			// with the row number in the message.
			if (0 > row || this.getRowCount() <= row)
			{
				string value = this.properties.getValue("ROW_OUT_OF_RANGE", new object[]
				{
					new Integer(row)
				});
				throw new IllegalArgumentException(value);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			135,
			141,
			255,
			11,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void checkColumn(int column)
		{
			// Same rule for columns. With a count of 0, every column index is rejected.
			if (0 > column || this.getColumnCount() <= column)
			{
				string value = this.properties.getValue("COLUMN_OUT_OF_RANGE", new object[]
				{
					new Integer(column)
				});
				throw new IllegalArgumentException(value);
			}
		}

		[LineNumberTable(new byte[]
		{
			160,
			181,
			103,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void checkCell(int row, int column)
		{
			this.checkRow(row);
			this.checkColumn(column);
		}

		[LineNumberTable(new byte[]
		{
			161,
			112,
			104,
			105,
			99,
			169
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getCellText(int row, int column)
		{
			this.checkCell(row, column);
			object cellValue = this.getCellValue(row, column);
			string result;
			// A null cell value is shown as an empty string.
			if (cellValue != null)
			{
				result = cellValue.ToString();
			}
			else
			{
				result = "";
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160,
			203,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isColumnEditable(int column)
		{
			this.checkColumn(column);
			// The key is built from the index, so column 2 reads IS_EDITABLE_COLUMN_2.
			return this.properties.getBooleanValue("IS_EDITABLE_COLUMN_" + column);
		}

		[LineNumberTable(new byte[]
		{
			160,
			223,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual TableCellEditor getColumnEditor(int column)
		{
			this.checkColumn(column);
			// No column has an editor by default: even a valid index throws, with the column
			// number in the message.
			string value = this.properties.getValue("ILLEGAL_GET_COLUMN_EDITOR", new object[]
			{
				new Integer(column)
			});
			throw new IllegalArgumentException(value);
		}

		[LineNumberTable(new byte[]
		{
			160,
			245,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getColumnSize(int column)
		{
			this.checkColumn(column);
			// The width comes from SIZE_OF_COLUMN_n, with 70 passed as the lookup's default.
			return this.properties.getIntValue("SIZE_OF_COLUMN_" + column, 70);
		}

		[LineNumberTable(new byte[]
		{
			161,
			11,
			103,
			127,
			7,
			109,
			230,
			70,
			159,
			2,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(I)Ljava/lang/Class<*>;")]
		public virtual Class getColumnClass(int column)
		{
			this.checkColumn(column);
			string value = this.properties.getValue("CLASS_OF_COLUMN_" + column);
			Class result;
			// An empty class name means no type is declared, so the column is typed as Object.
			if ("".Equals(value))
			{
				result = ClassLiteral<java.lang.Object>.Value;
			}
			else
			{
				try
				{
					// The value is loaded as a fully qualified class name. Any failure, such as an
					// unknown name, is rethrown as UnsupportedOperationException that keeps only
					// the original message.
					result = Class.forName(value);
				}
				catch (System.Exception ex)
				{
					string message = Throwable.instancehelper_getMessage(ex);
					throw new UnsupportedOperationException(message);
				}
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			161,
			46,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getColumnHeader(int column)
		{
			this.checkColumn(column);
			// Header text for column n comes from HEADER_OF_COLUMN_n, and its tooltip from
			// HELP_HEADER_OF_COLUMN_n in the method below.
			return this.properties.getValue("HEADER_OF_COLUMN_" + column);
		}

		[LineNumberTable(new byte[]
		{
			161,
			67,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getColumnHeaderToolTipText(int column)
		{
			this.checkColumn(column);
			return this.properties.getValue("HELP_HEADER_OF_COLUMN_" + column);
		}

		[LineNumberTable(new byte[]
		{
			161,
			142,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isCellEditable(int row, int column)
		{
			this.checkCell(row, column);
			// This is a per-cell key, so row 1, column 4 reads EDITABLE_CELL_1_4. The column and
			// row editability keys are not consulted here.
			return this.properties.getBooleanValue(new StringBuilder().append("EDITABLE_CELL_").append(row).append("_").append(column).toString());
		}

		[LineNumberTable(160)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Locale getLocale()
		{
			return this.properties.getLocale();
		}

		[LineNumberTable(172)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isNamed()
		{
			return this.properties.getBooleanValue("MODEL_NAMED");
		}

		[LineNumberTable(185)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isNamedEditable()
		{
			return this.properties.getBooleanValue("MODEL_NAME_EDITABLE");
		}

		[LineNumberTable(194)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getName()
		{
			return this.properties.getValue("MODEL_NAME");
		}

		[LineNumberTable(208)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setName(string name)
		{
			// Renaming is refused, and the requested name is put into the message.
			string value = this.properties.getValue("UNSUPPORTED_SET_NAME", new object[]
			{
				name
			});
			throw new UnsupportedOperationException(value);
		}

		[LineNumberTable(new byte[]
		{
			32,
			136,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal PropertiedButtonedTablePanelModel()
		{
			// The virtual buildProperties runs here, before a subclass constructor body, so an
			// override cannot rely on state that the subclass constructor sets.
			this.properties = this.buildProperties();
		}
	}
}
