/*
 * Edits the properties of a Propertyable as table rows, one property per row, with the type and
 * default value columns handled by their own editors. Cell changes, removals, moves and sorts are
 * built as undoable edits and run through perform. perform applies each edit at once and hands it
 * to the undo manager only when one is set. The value editor asks this model, as its
 * TableCellTyper, for the type of the row's property, so a default is parsed by that type. Adding
 * a row appends a new property under a free generated name.
 */
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.undo;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing.table;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Table model of the properties of a Propertyable (key, required, list, type, default value),
	/// in the form of OperationEditorPanelModel. With an undo manager set, every change is made
	/// through an undoable edit of common.model.undo and handed to it.
	/// </summary>
	public class PropertyableEditorPanelModel : PropertiedButtonedTablePanelModel, TableCellTyper
	{
		public const int NAME_COLUMN = 0;
		public const int REQUIRED_COLUMN = 1;
		public const int LIST_COLUMN = 2;
		public const int TYPE_COLUMN = 3;
		public const int DEFAULT_VALUE_COLUMN = 4;
		protected internal EditorsFactory factory;
		protected internal Propertyable propertyable;
		protected internal TypeCellEditor typeEditor;
		protected internal TextTypeFormatter typeFormatter;
		protected internal ValueCellEditor valueEditor;
		/// <summary>
		/// Optional: while it is null, changes are still applied but are not recorded for undo.
		/// </summary>
		protected internal javax.swing.undo.UndoManager undoManager;

		public PropertyableEditorPanelModel(EditorsFactory factory, Propertyable propertyable, Ontology ontology)
		{
			this.factory = factory;
			this.properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
			this.typeEditor = new TypeCellEditor(factory.getFactories().getTypeFactory(), ontology);
			this.typeFormatter = new TextTypeFormatter();
			this.valueEditor = new ValueCellEditor(this, factory);
			this.propertyable = propertyable;
		}

		public PropertyableEditorPanelModel(EditorsFactory factory, Propertyable propertyable) : this(factory, propertyable, null)
		{
		}

		public virtual void setUndoManager(javax.swing.undo.UndoManager undoManager)
		{
			this.undoManager = undoManager;
		}

		protected internal virtual void perform(es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit edit)
		{
			// The edit is applied before it is recorded, so it takes effect whether or not an undo
			// manager is present.
			edit.doEdit();
			if (undoManager != null)
			{
				undoManager.addEdit(edit);
			}
		}

		protected internal virtual Property getProperty(int row)
		{
			return (Property)propertyable.getProperties().get(row);
		}

		public virtual Type getTableCellType(int row, int column)
		{
			checkCell(row, column);
			// Gives the type of the row's property whatever column is asked; ValueCellEditor uses
			// it to parse defaults.
			return getProperty(row).getType();
		}

		public override void setLocale(java.util.Locale locale)
		{
			// Does nothing when the locale is the same object or equal. A null current locale
			// counts as different from any non-null one. Otherwise the base, factory, type editor,
			// formatter and value editor all switch to the new locale.
			if (this.properties.getLocale() != locale && (this.properties.getLocale() == null || !this.properties.getLocale().equals(locale)))
			{
				base.setLocale(locale);
				this.factory.setLocale(locale);
				this.typeEditor.setLocale(locale);
				this.typeFormatter.setLocale(locale);
				this.valueEditor.setLocale(locale);
			}
		}

		public override int getRowCount()
		{
			return propertyable.getProperties().size();
		}

		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
				case TYPE_COLUMN:
					return this.typeEditor;
				case DEFAULT_VALUE_COLUMN:
					return this.valueEditor;
				default:
					return base.getColumnEditor(column);
			}
		}

		public override bool isCellEditable(int row, int column)
		{
			if (column == DEFAULT_VALUE_COLUMN)
			{
				// A default value can be edited only once the property has a type;
				// getTableCellType checks the cell itself.
				return getTableCellType(row, column) != null;
			}
			checkCell(row, column);
			return true;
		}

		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			Property property = getProperty(row);
			switch (column)
			{
				case NAME_COLUMN:
					return property.getName();
				case REQUIRED_COLUMN:
					// The boolean columns give java.lang.Boolean objects, and setCellValue unboxes
					// them the same way.
					return new java.lang.Boolean(property.isRequired());
				case LIST_COLUMN:
					return new java.lang.Boolean(property.isList());
				case TYPE_COLUMN:
					return property.getType();
				case DEFAULT_VALUE_COLUMN:
					return property.getDefaultValue();
			}
			return null;
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			Property property = getProperty(row);
			switch (column)
			{
				case NAME_COLUMN:
					perform(new ChangeNameUndoableEdit(property, (string)value));
					break;
				case REQUIRED_COLUMN:
					perform(new ChangePropertyRequiredUndoableEdit(property, ((java.lang.Boolean)value).booleanValue()));
					break;
				case LIST_COLUMN:
					perform(new ChangePropertyListUndoableEdit(property, ((java.lang.Boolean)value).booleanValue()));
					break;
				case TYPE_COLUMN:
					// Choosing the same type object again records no edit.
					if (property.getType() != value)
					{
						perform(new ChangePropertyTypeUndoableEdit(property, (Type)value));
					}
					break;
				case DEFAULT_VALUE_COLUMN:
					perform(new ChangePropertyDefaultValueUndoableEdit(property, value));
					break;
			}
		}

		public override string getCellText(int row, int column)
		{
			checkRow(row);
			Property property = getProperty(row);
			switch (column)
			{
				case TYPE_COLUMN:
					// A property without a type shows an empty cell rather than formatter text.
					return property.getType() == null ? "" : typeFormatter.toText(property.getType());
				case DEFAULT_VALUE_COLUMN:
					// A single default of a string type other than identifier is shown in double
					// quotes, so a default of abc reads "abc". Lists and other types fall through
					// to the base text.
					if (property.getType() is StringType && !(property.getType() is IdentifierType) && property.getDefaultValue() != null && !property.isList())
					{
						return "\"" + (string)property.getDefaultValue() + "\"";
					}
					break;
			}
			return base.getCellText(row, column);
		}

		public override void addRow()
		{
			java.util.List list = propertyable.getProperties();
			string name = "property";
			// Tries "property" first, then "property_0", "property_1" and so on. If "property" and
			// "property_0" already exist, the loop stops at "property_1".
			for (int i = 0; propertyable.getProperty(name) != null; i++)
			{
				name = "property_" + i;
			}
			// The new property is not required, not a list, and has no type and no default. Its
			// default value cell therefore stays read-only until a type is chosen.
			list.add(factory.getFactories().getTypeFactory().buildProperty(name, false, false, null, null));
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			perform(new RemovePropertyUndoableEdit(propertyable, getProperty(row)));
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			// Both indices are checked, then passed unchanged to the move edit.
			perform(new MovePropertyUndoableEdit(propertyable, sourceRow, targetRow));
		}

		public override void sortRows()
		{
			perform(new SortPropertyableUndoableEdit(propertyable));
		}
	}
}
