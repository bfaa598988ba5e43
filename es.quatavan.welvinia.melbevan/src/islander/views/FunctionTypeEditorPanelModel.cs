/*
 * Presents a FunctionType's arguments as an editable table in which each row is one argument and
 * the five column constants select position, required flag, list flag, type and default value.
 * Reads and writes go straight to the argument objects held by the function type, so row indexes
 * are list indexes. The type and default-value columns use editors built in the constructor, and
 * those editors follow locale changes along with the factory and the function type. Changing an
 * argument's list flag or type reshapes or clears its default value so it stays consistent.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{
	using ikvm.@internal;
	using es.quatavan.welvinia.melbevan.common.gui;
    using es.quatavan.welvinia.melbevan.common.formatters;
	using es.quatavan.welvinia.melbevan.common.model;
	using es.quatavan.welvinia.renvilor.gui;
	using es.quatavan.welvinia.renvilor.properties;

	using javax.swing.table;
	using java.lang;
	using java.util;

	public class FunctionTypeEditorPanelModel : PropertiedButtonedTablePanelModel, TableCellTyper
	{
		protected internal EditorsFactory factory;

		protected internal FunctionType functionType;

		/// <summary>
		/// The value editor receives this model, which as a TableCellTyper supplies each cell's
		/// declared type; the other constructors chain here with a null ontology or a newly built
		/// function type.
		/// </summary>
		public FunctionTypeEditorPanelModel(EditorsFactory factory, FunctionType functionType, Ontology ontology) : base()
		{
			this.properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.factory = factory;
			this.typeEditor = new TypeCellEditor(this.factory.getFactories().getTypeFactory(), ontology);
			this.typeFormatter = new TextTypeFormatter();
			this.valueEditor = new ValueCellEditor(this, this.factory);
			this.functionType = functionType;
		}

		public FunctionTypeEditorPanelModel(EditorsFactory factory, FunctionType functionType) : this(factory, 
			functionType, null)
		{
		}
		
		public virtual Type getReturnType()
		{
			return functionType.getReturnType();
		}

        protected internal TypeCellEditor typeEditor;
		
		public const int POSITION_COLUMN = 0;

		public const int REQUIRED_COLUMN = 1;

		public const int LIST_COLUMN = 2;

		public const int TYPE_COLUMN = 3;

		public const int DEFAULT_VALUE_COLUMN = 4;

		public virtual TypeCellEditor getTypeEditor()
		{
			return this.typeEditor;
		}
		
		public virtual void setReturnType(Type returnType)
		{
			functionType.setReturnType(returnType);
		}

        protected internal TextTypeFormatter typeFormatter;

		protected internal ValueCellEditor valueEditor;

		/// <summary>
		/// Makes the default value's shape follow the list flag: turning the flag on wraps a
		/// default of 5 into [5] and leaves an existing list alone, while turning it off turns [5,
		/// 7] into 5 and turns an empty list or a plain value into null.
		/// </summary>
		protected internal virtual void argumentListUpdated(FunctionTypeArgument argument)
		{
			if (argument.isList())
			{
				if (argument.getDefaultValue() != null && !(argument.getDefaultValue() is List))
				{
					List list = Collections.synchronizedList(new ArrayList(1));
					list.add(argument.getDefaultValue());
					argument.setDefaultValue(list);
				}
				return;
			}
			if (argument.getDefaultValue() is List && !((List)argument.getDefaultValue()).isEmpty())
			{
				argument.setDefaultValue(((List)argument.getDefaultValue()).get(0));
				return;
			}
			argument.setDefaultValue(null);
		}

		public FunctionTypeEditorPanelModel(EditorsFactory factory) : this(factory, factory.getFactories().getTypeFactory().buildFunctionType())
		{
		}

		public override void setLocale(Locale locale)
		{
			// The reference check skips the common unchanged case, and equals catches distinct but
			// equal locales, so dependents are only updated on a real change.
			if (this.properties.getLocale() != locale)
			{
				if ((this.properties.getLocale() == null) || !this.properties.getLocale().equals(locale))
				{
					base.setLocale(locale);
					this.factory.setLocale(locale);
					// Only function types implementing Localable are told the new locale; others
					// are left as they are.
					if (this.functionType is es.quatavan.welvinia.renvilor.i18n.Localable)
					{
						((es.quatavan.welvinia.renvilor.i18n.Localable)this.functionType).setLocale(locale);
					}
					this.typeEditor.setLocale(locale);
					this.typeFormatter.setLocale(locale);
					this.valueEditor.setLocale(locale);
				}
			}
		}

		public override string getName()
		{
			return this.functionType.getName();
		}

		public override void setName(string name)
		{
			this.functionType.setName(name);
		}

		public override int getRowCount()
		{
			return this.functionType.getArguments().size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
				case TYPE_COLUMN:
				{
					return this.typeEditor;
				}

				case DEFAULT_VALUE_COLUMN:
				{
					return this.valueEditor;
				}
			}
			return base.getColumnEditor(column);
		}

		public virtual Type getTableCellType(int row, int column)
		{
			// The argument's declared type is returned as the cell type, so the value editor
			// converts each value with it.
			this.checkCell(row, column);
			FunctionTypeArgument argument = (FunctionTypeArgument)this.functionType.getArguments().get(row);
			return argument.getType();
		}

		/// <summary>
		/// Position is derived from the row index, so it cannot be edited, and a default value can
		/// only be edited once the argument has a type to check it against.
		/// </summary>
		public override bool isCellEditable(int row, int column)
		{
			this.checkCell(row, column);
			if (POSITION_COLUMN == column)
			{
				return false;
			}
			if (DEFAULT_VALUE_COLUMN == column)
			{
				FunctionTypeArgument argument = (FunctionTypeArgument)this.functionType.getArguments().get(row);
				return (argument.getType() != null);
			}
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			this.checkCell(row, column);
			FunctionTypeArgument argument = (FunctionTypeArgument)this.functionType.getArguments().get(row);
			switch (column)
			{
				case POSITION_COLUMN:
				{
					// Position is the zero-based row index, so it renumbers after rows are removed
					// or moved.
					return Integer.valueOf(row);
				}

				case REQUIRED_COLUMN:
				{
					return Boolean.valueOf(argument.isRequired());
				}

				case LIST_COLUMN:
				{
					return Boolean.valueOf(argument.isList());
				}

				case TYPE_COLUMN:
				{
					return argument.getType();
				}

				case DEFAULT_VALUE_COLUMN:
				{
					return argument.getDefaultValue();
				}
			}
			// Columns outside the five constants read as null.
			return null;
		}

		public override void setCellValue(object value, int row, int column)
		{
			this.checkCell(row, column);
			FunctionTypeArgument argument = (FunctionTypeArgument)this.functionType.getArguments().get(row);
			switch (column)
			{
				case REQUIRED_COLUMN:
				{
					argument.setRequired(((Boolean)value).booleanValue());
					break;
				}

				case LIST_COLUMN:
				{
					// The default value is reshaped right after the flag changes, so a list
					// argument never keeps a scalar default.
					argument.setList(((Boolean)value).booleanValue());
					this.argumentListUpdated(argument);
					break;
				}

				case TYPE_COLUMN:
				{
					// Only a different type instance triggers the update; the current default
					// survives only if the new type accepts it, otherwise it is cleared.
					if (argument.getType() != value)
					{
						argument.setType((Type)value);
						if (!argument.getType().isValidValue(argument.getDefaultValue()))
						{
							argument.setDefaultValue(null);
						}
					}
					break;
				}

				case DEFAULT_VALUE_COLUMN:
				{
					argument.setDefaultValue(value);
					break;
				}
			}
		}

		public override string getCellText(int row, int column)
		{
			// Only the row is checked here; columns other than the two handled below fall through
			// to the base text.
			this.checkRow(row);
			FunctionTypeArgument argument = 
				(FunctionTypeArgument)
					this.functionType.getArguments().get(row);
			switch (column)
			{
				case TYPE_COLUMN:
				{
					if (argument.getType() == null)
					{
						return "";
					}
                    return this.typeFormatter.toText(argument.getType());
                }

				case DEFAULT_VALUE_COLUMN:
				{
					// String defaults are shown in quotes, so abc displays as "abc", but
					// identifier types show the bare text through the base rendering.
					if ((argument.getType() is es.quatavan.welvinia.melbevan.common.model.StringType) &&
						(!(argument.getType() is es.quatavan.welvinia.melbevan.common.model.IdentifierType)) && 
						(argument.getDefaultValue() is string))
					{
						return ("\"" + (string)argument.getDefaultValue() + "\"");
					}
					break;
				}
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			// New arguments are always appended, so they appear as the last row.
			this.functionType.getArguments().add(
				this.factory.getFactories().getTypeFactory().buildFunctionTypeArgument());
		}

		public override void removeRow(int row)
		{
			this.checkRow(row);
			this.functionType.getArguments().remove(row);
		}

		/// <summary>
		/// Both indexes are checked against the current size, and the insert uses indexes after the
		/// removal: with four rows, moving 0 to 3 removes the first, leaving three, then inserts at
		/// 3, making it last.
		/// </summary>
		public override void moveRow(int sourceRow, int targetRow)
		{
			this.checkRow(sourceRow);
			this.checkRow(targetRow);
			object sourceArgument = functionType.getArguments().remove(sourceRow);
			functionType.getArguments().add(targetRow, sourceArgument);
		}
	}
}
