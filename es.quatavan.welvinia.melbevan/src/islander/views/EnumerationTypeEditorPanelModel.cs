/*
 * Table model behind the enumeration editor. It has a read-only position column and a value
 * column, and each row is one entry of the enumeration type's elements list, which addRow,
 * removeRow, moveRow and setCellValue change in place. The value column uses a ValueCellEditor
 * built with this model. As a TableCellTyper, the model reports the enumeration's element type for
 * every cell. Reading a value that no longer fits the element type replaces it with null in the
 * list.
 */
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.i18n;
using ikvm.lang;
using java.lang;
using java.util;
using javax.swing.table;

namespace es.quatavan.welvinia.melbevan.islander.views
{
    [global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.islander.views.TableCellTyper" })]
    public class EnumerationTypeEditorPanelModel:es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel, TableCellTyper
	{
		public const int POSITION_COLUMN = 0;

		public const int VALUE_COLUMN = 1;

		public EnumerationTypeEditorPanelModel(EditorsFactory factory, EnumerationType enumerationType, Ontology ontology)
		{
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel>.Value));

			this.factory = factory;
			this.ontology = ontology;
			valueEditor = new ValueCellEditor(this, this.factory);
			this.enumerationType = enumerationType;
		}
		
		public EnumerationTypeEditorPanelModel(EditorsFactory factory, EnumerationType enumerationType):this(factory, enumerationType, null)
		{
		}
		
		public virtual Ontology getOntology()
		{
			return ontology;
		}
		
		// With only a factory, the model gets a new enumeration type from the type factory and has
		// no ontology.
		public EnumerationTypeEditorPanelModel(EditorsFactory factory):this(factory, factory.getFactories().getTypeFactory().buildEnumerationType(), null)
		{
		}
		
		public override void  setLocale(Locale locale)
		{
			// The new locale is passed to the base, the factory, the enumeration type (when it is
			// Localable) and the value editor only when it differs by reference and by equals.
			if (properties.getLocale() != locale)
			{
				if ((properties.getLocale() == null) || (!properties.getLocale().equals(locale)))
				{
					base.setLocale(locale);
					factory.setLocale(locale);
					if (enumerationType is Localable)
					{
						((Localable) enumerationType).setLocale(locale);
					}
                    valueEditor.setLocale(locale);
				}
			}
		}
		
		public virtual EnumerationType getEnumerationType()
		{
			return enumerationType;
		}
		
		public override string getName()
		{
            return enumerationType.getName();
        }
		
		public override void  setName(string name)
		{
            enumerationType.setName(name);
        }
		
		public override int getRowCount()
		{
            return enumerationType.getElements().size();
        }
		
		public override TableCellEditor getColumnEditor(int column)
		{
			{
				// Only the value column gets the custom editor.
				if (column == VALUE_COLUMN)
				{
					return valueEditor;
				}
				else
				{
					return base.getColumnEditor(column);
                }
			}
		}
		
		public virtual Type getTableCellType(int row, int column)
		{
			checkCell(row, column);
            // After the bounds check, row and column make no difference: every cell has the
            // enumeration's element type.
            return enumerationType.getType();
		}
		
		public override bool isCellEditable(int row, int column)
		{
			checkCell(row, column);
			{
				if (column == POSITION_COLUMN)
				{
					return false;
				}
				else if (column == VALUE_COLUMN)
				{
					// Values can be edited only once an element type has been chosen.
					return (enumerationType.getType() != null);
				}
				else
				{
					return false;
                }
			}
		}
		
		public override object getCellValue(int row, int column)
		{
			checkCell(row, column);
			{
				if (column == POSITION_COLUMN)
				{
					// The position is the zero-based row index, so row 2 shows 2.
					return new Integer(row);
				}
				else if (column == VALUE_COLUMN)
				{
                    object element = enumerationType.getElements().get(row);
                    if (element != null)
                    {
                        Type objType = enumerationType.getType();
                        // Reading has a side effect. A value that the current type rejects, or any
                        // value when there is no type, is replaced with null, so switching the
                        // type drops stale values as the table repaints. For example, "abc"
                        // becomes null after the type changes to a numeric type that rejects it.
                        if (objType == null || !objType.isValidValue(element))
                        {
                            // Removing and then adding at the same index replaces the entry
                            // without shifting the rows around it.
                            enumerationType.getElements().remove(row);
                            enumerationType.getElements().add(row, null);
                            element = null;
                        }
                    }
                    return element;
				}
				else
				{
					return null;
                }
			}
		}
		
		public override void  setCellValue(object value, int row, int column)
		{
			checkCell(row, column);
			{
				if (column == VALUE_COLUMN)
				{
                    // The entry is replaced in the same way; writes to other columns are ignored.
                    enumerationType.getElements().remove(row);
                    enumerationType.getElements().add(row, value);
				}
			}
		}
		
		public override System.String getCellText(int row, int column)
		{
			checkRow(row);
			{
				if (column == VALUE_COLUMN)
				{
					Type type = enumerationType.getType();
                    object value = enumerationType.getElements().get(row);
                    // String values of string types that are not identifier types are shown
                    // quoted, so abc is displayed as "abc".
                    if ((type is StringType && !(type is IdentifierType)) && (type != null) && (value is System.String))
					{
						return "\"" + (System.String) value + "\"";
					}
				}
				return base.getCellText(row, column);
			}
		}

		public override void  addRow()
		{
            // New rows are appended as null and stay empty until edited.
            enumerationType.getElements().add(null);
        }
		
		public override void  removeRow(int row)
		{
			checkRow(row);
            enumerationType.getElements().remove(row);
		}
		
		public override void  moveRow(int sourceRow, int targetRow)
		{
			checkRow(sourceRow);
			checkRow(targetRow);
            // The target index applies to the list after the removal. For example, moving 0 to 2
            // in [a,b,c] removes a, giving [b,c], then inserts it, giving [b,c,a].
            object element = enumerationType.getElements().remove(sourceRow);
            enumerationType.getElements().add(targetRow, element);
		}
		
		protected internal EditorsFactory factory;
		
		protected internal EnumerationType enumerationType;

		// Can be null, in which case the selector offers only the basic types.
		protected internal Ontology ontology;
		
		protected internal ValueCellEditor valueEditor;
	}
}
