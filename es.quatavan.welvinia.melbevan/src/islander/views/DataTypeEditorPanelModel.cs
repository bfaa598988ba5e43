/*
 * Table model for editing a data type's elements, one row per element. Rows start with the
 * elements inherited from every ancestor type, which are read-only, and end with the type's own
 * elements, which can be edited. Each row method compares the row against the size of
 * parentElements, then reads that list or subtracts its size to index dataType.getElements().
 * parentElements is filled in the constructor and only refreshed when calculateParentElements is
 * called again. Changing an element's list flag or type also adjusts its default value so it stays
 * consistent.
 */
using System;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using DataType = es.quatavan.welvinia.melbevan.common.model.DataType;
	using DataTypeElement = es.quatavan.welvinia.melbevan.common.model.DataTypeElement;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using TypeCellEditor = es.quatavan.welvinia.melbevan.common.gui.TypeCellEditor;
	using TextTypeFormatter = es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter;
	using Localable = es.quatavan.welvinia.renvilor.i18n.Localable;
	using PropertiedButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel;
	using TableCellEditor = javax.swing.table.TableCellEditor;

	public class DataTypeEditorPanelModel : PropertiedButtonedTablePanelModel, TableCellTyper
	{
		public const int KEY_COLUMN = 0;
		public const int REQUIRED_COLUMN = 1;
		public const int LIST_COLUMN = 2;
		public const int TYPE_COLUMN = 3;
		public const int DEFAULT_VALUE_COLUMN = 4;
		/// <summary>
		/// Supplies the type factory used to build types and elements, and receives locale changes.
		/// </summary>
		protected internal EditorsFactory factory;

		protected internal es.quatavan.welvinia.melbevan.common.model.DataType dataType;

		protected internal es.quatavan.welvinia.melbevan.common.gui.TypeCellEditor typeEditor;
		protected internal es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter typeFormatter;
		protected internal ValueCellEditor valueEditor;

		/// <summary>
		/// Flattened elements of all ancestors. Because recursion runs before each parent's own
		/// elements are added, a grandparent's elements come before its child's.
		/// </summary>
		protected internal java.util.List parentElements; // of Element;

		public DataTypeEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.DataType dataType, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Sets the base panel model's resource bundle as the grandparent of this model's
			// properties.
			properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
			this.factory = factory;
			this.typeEditor = new es.quatavan.welvinia.melbevan.common.gui.TypeCellEditor(this.factory.getFactories().getTypeFactory(), ontology);
			this.typeFormatter = new es.quatavan.welvinia.melbevan.common.formatters.TextTypeFormatter();
			this.valueEditor = new ValueCellEditor(this, this.factory);
			this.parentElements = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			this.dataType = dataType;
			// Must run after dataType is assigned, since the walk starts from its parents.
			calculateParentElements();
		}

		public virtual string getConstructor()
		{
			return dataType.getConstructor();
		}

		public virtual void setConstructor(string constructor)
		{
			dataType.setConstructor(constructor);
		}


		public virtual void calculateParentElements()
		{
			parentElements.clear();
			// The visited list starts with the edited type itself, so a parent chain that loops
			// back to it is not followed and its own elements are not counted again as inherited.
			java.util.List visited = new java.util.ArrayList(1);
			visited.add(dataType);
			calculateParentElements(dataType.getParents(), visited);
		}

		/// <summary>
		/// Keeps the default value's shape matched to the list flag. A list element wraps a plain
		/// default into a one-item list, so "x" becomes ["x"]. A non-list element with a non-empty
		/// list default keeps its first item, so ["a","b"] becomes "a". Any other default becomes
		/// null, including a plain value.
		/// </summary>
		protected internal virtual void elementListUpdated(es.quatavan.welvinia.melbevan.common.model.DataTypeElement element)
		{
			if (element.isList())
			{
				if (element.getDefaultValue() != null && !(element.getDefaultValue() is java.util.List))
				{
					java.util.List defaultValues = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
					defaultValues.add(element.getDefaultValue());
					element.setDefaultValue(defaultValues);
				}
			}
			else
			{
				if (element.getDefaultValue() is java.util.List && !((java.util.List)element.getDefaultValue()).isEmpty())
				{
					element.setDefaultValue(((java.util.List)element.getDefaultValue()).get(0));
				}
				else
				{
					element.setDefaultValue(null);
				}
			}
		}

		/// <summary>
		/// Depth-first walk over the parent graph. A parent already in visitedParents is skipped,
		/// so a shared ancestor (B and C both extending A) adds its elements only once, and a cycle
		/// ends.
		/// </summary>
		protected internal virtual void calculateParentElements(java.util.List parents, java.util.List visitedParents)
		{
			if (parents != null && !parents.isEmpty())
			{
				// Locking on the list keeps its size and items stable during the loop when other
				// code also synchronizes on it.
				lock (parents)
				{
					int endParents = parents.size();
					for (int i = 0; i < endParents; i++)
					{
						DataType parent = (DataType) parents.get(i);
						if (!visitedParents.contains(parent))
						{
							visitedParents.add(parent);
							calculateParentElements(parent.getParents(), visitedParents);
							// Added after the recursive call, so ancestors' elements precede this
							// parent's.
							parentElements.addAll(parent.getElements());
						}
					}
				}
			}
		}


		/// <summary>
		/// Starts from a new, empty data type from the type factory, with no ontology.
		/// </summary>
		public DataTypeEditorPanelModel(EditorsFactory factory) : this(factory, factory.getFactories().getTypeFactory().buildDataType(), null)
		{
		}

		public DataTypeEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.DataType dataType) : this(factory, dataType, null)
		{
		}

		/// <summary>
		/// Same as the two-argument form, but the type editor gets the ontology.
		/// </summary>
		public DataTypeEditorPanelModel(EditorsFactory factory, es.quatavan.welvinia.melbevan.common.model.Ontology ontology) : this(factory, factory.getFactories().getTypeFactory().buildDataType(), ontology)
		{
		}

		public override void setLocale(java.util.Locale locale)
		{
			// The reference check and the equals check skip all work when the locale is unchanged.
			// A null current locale always leads to an update.
			if (properties.getLocale() != locale)
			{
				if (properties.getLocale() == null || !properties.getLocale().equals(locale))
				{
					base.setLocale(locale);
					factory.setLocale(locale);
					if (dataType is Localable)
					{
						((Localable) dataType).setLocale(locale);
					}
					typeEditor.setLocale(locale);
					typeFormatter.setLocale(locale);
					valueEditor.setLocale(locale);
				}
			}
		}

		public override string getName()
		{
			return dataType.getName();
		}

		public override void setName(string name)
		{
			dataType.setName(name);
		}


		public override int getRowCount()
		{
			// Example: 2 inherited and 3 own elements give 5 rows, rows 0–1 inherited and rows 2–4
			// own.
			return parentElements.size() + dataType.getElements().size();
		}


		public override TableCellEditor getColumnEditor(int column)
		{
			switch (column)
			{
				case TYPE_COLUMN:
					return typeEditor;
				case DEFAULT_VALUE_COLUMN:
					return valueEditor;
				default:
					return base.getColumnEditor(column);
			}
		}

		public virtual Type getTableCellType(int row, int column)
		{
			checkCell(row, column);
			DataTypeElement element;
			if (row < parentElements.size())
			{
				element = (DataTypeElement) parentElements.get(row);
			}
			else
			{
				// Example: with 2 inherited elements, row 3 maps to own element index 1.
				row -= parentElements.size();
				element = (DataTypeElement) dataType.getElements().get(row);
			}
			return element.getType();
		}

		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			if (row < parentElements.size())
			{
				// Inherited rows are never editable here; they belong to the ancestor types.
				return false;
			}
			else
			{
				if (column == DEFAULT_VALUE_COLUMN)
				{
					row -= parentElements.size();
					DataTypeElement element = (DataTypeElement) dataType.getElements().get(row);
					// The default value can only be edited once the element has a type.
					return element.getType() != null;
				}
			}
			return true;
		}


		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			DataTypeElement element;
			if (row < parentElements.size())
			{
				element = (DataTypeElement) parentElements.get(row);
			}
			else
			{
				row -= parentElements.size();
				element = (DataTypeElement) dataType.getElements().get(row);
			}
			switch (column)
			{
				case KEY_COLUMN:
					return element.getName();
				case REQUIRED_COLUMN:
					return new java.lang.Boolean(element.isRequired());
				case LIST_COLUMN:
					return new java.lang.Boolean(element.isList());
				case TYPE_COLUMN:
					return element.getType();
				case DEFAULT_VALUE_COLUMN:
					return element.getDefaultValue();
				default:
					return null;
			}
		}

		public override void setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			// Only own rows are expected here, since inherited rows report as not editable. The
			// row is shifted into the own element list.
			row -= parentElements.size();
			DataTypeElement element = (DataTypeElement) dataType.getElements().get(row);
			switch (column)
			{
				case KEY_COLUMN:
					element.setName((string) value);
					break;
				case REQUIRED_COLUMN:
					element.setRequired(((java.lang.Boolean) value).booleanValue());
					break;
				case LIST_COLUMN:
					element.setList(((java.lang.Boolean) value).booleanValue());
					// Reshapes the default value to match the new list flag.
					elementListUpdated(element);
					break;
				case TYPE_COLUMN:
					// Compares by reference; a new type that rejects the current default clears it
					// to null.
					if (element.getType() != value)
					{
						element.setType((Type) value);
						if (!element.getType().isValidValue(element.getDefaultValue()))
						{
							element.setDefaultValue(null);
						}
					}
					break;
				case DEFAULT_VALUE_COLUMN:
					element.setDefaultValue(value);
					break;
			}
		}

		public override string getCellText(int row, int column)
		{
			checkRow(row);
			DataTypeElement element;
			if (row < parentElements.size())
			{
				element = (DataTypeElement) parentElements.get(row);
			}
			else
			{
				element = (DataTypeElement) dataType.getElements().get(row - parentElements.size());
			}
			switch (column)
			{
				case TYPE_COLUMN:
					// Elements with no type show empty text.
					return element.getType() == null ? "" : typeFormatter.toText(element.getType());
				case DEFAULT_VALUE_COLUMN:
					// Non-list string defaults are shown in double quotes. Identifier types and
					// list values fall back to the base text.
					if (element.getType() is es.quatavan.welvinia.melbevan.common.model.StringType && !(element.getType() is es.quatavan.welvinia.melbevan.common.model.IdentifierType) && element.getDefaultValue() != null && !element.isList())
					{
						return "\"" + (string) element.getDefaultValue() + "\"";
					}
					else
					{
						return base.getCellText(row, column);
					}
				default:
					return base.getCellText(row, column);
			}
		}

		public override void addRow()
		{
			// A new element is always appended after the existing own elements.
			dataType.getElements().add(factory.getFactories().getTypeFactory().buildDataTypeElement());
		}

		public override void removeRow(int row)
		{
			checkRow(row);
			row -= parentElements.size();
			// A negative index means an inherited row, which cannot be removed.
			if (row >= 0)
			{
				dataType.getElements().remove(row);
			}
		}

		public override void moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
			sourceRow -= parentElements.size();
			targetRow -= parentElements.size();
			// The move only happens when both rows are own elements; otherwise nothing changes.
			if (sourceRow >= 0 && targetRow >= 0)
			{
				object o = dataType.getElements().remove(sourceRow);
				dataType.getElements().add(targetRow, o);
			}
		}

		public override void sortRows()
		{
			// Sorts only the own elements, using the elements' natural ordering. Inherited rows
			// keep their order.
			java.util.Collections.sort(dataType.getElements());
		}
	}
}
