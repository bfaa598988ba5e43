/*
 * Lists an Operationable's operations in a one-column table, showing the operations inherited from
 * all of its ancestors first and its own operations after them. Inherited rows are read-only: row
 * indices are shifted by the number of inherited operations before they touch the object's own
 * list, and edits, removals and moves that fall on inherited rows do nothing. The inherited list
 * is gathered once, in the constructor, through a recursive search of the ancestors. It is null
 * when there are no inherited operations.
 */
using System;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.islander.views;
using javax.swing.table;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;

namespace es.quatavan.welvinia.melbevan.islander.views
{
    public class OperationableEditorPanelModel : PropertiedButtonedTablePanelModel
    {
        public const int OPERATION_COLUMN = 0;
        protected internal EditorsFactory factory;
        protected internal Operationable operationable;
        protected internal TextTypeFormatter typeFormatter;
        protected internal OperationCellEditor operationEditor;
        /// <summary>
        /// Operations from every Operationable ancestor, in the order the ancestors were found. It
        /// is null rather than empty when there are none, and each method checks for null before
        /// applying the row offset.
        /// </summary>
        protected internal List parentOperations;

        public OperationableEditorPanelModel(EditorsFactory factory, Operationable operationable, Ontology ontology)
        {
            this.factory = factory;
            this.properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
            this.typeFormatter = new TextTypeFormatter();
            this.operationable = operationable;
            this.operationEditor = new OperationCellEditor(this.factory, ontology);
            extractParentOperations();
        }

        public OperationableEditorPanelModel(EditorsFactory factory, Operationable operationable)
            : this(factory, operationable, null)
        {
        }

        /// <summary>
        /// Parents that are not Operationable add no operations. If the ancestors exist but
        /// contribute none, the field is set back to null so that the row arithmetic skips the
        /// offset.
        /// </summary>
        protected internal virtual void extractParentOperations()
        {
            List parents = getAllParents(this.operationable, new ArrayList());
            if (!parents.isEmpty())
            {
                this.parentOperations = new ArrayList();
                for (int i = 0; i < parents.size(); i++)
                {
                    object parent = parents.get(i);
                    if (parent is Operationable)
                    {
                        var operationable = (Operationable) parent;
                        this.parentOperations.addAll(operationable.getOperations());
                    }
                }
                if (this.parentOperations.isEmpty())
                {
                    this.parentOperations = null;
                }
            }
            else
            {
                this.parentOperations = null;
            }
        }

        /// <summary>
        /// Maps a table row to an operation. For example, with 2 inherited operations, rows 0 and 1
        /// are inherited and row 3 is own operation index 1.
        /// </summary>
        protected internal virtual Operation getOperation(int row)
        {
            if (this.parentOperations == null)
            {
                return (Operation) this.operationable.getOperations().get(row);
            }
            if (row < this.parentOperations.size())
            {
                return (Operation) this.parentOperations.get(row);
            }
            row -= this.parentOperations.size();
            return (Operation) this.operationable.getOperations().get(row);
        }

        /// <summary>
        /// Walks the ancestors depth first, adding each parent before its own ancestors. For a
        /// ListableType, its element type counts as the parent. The contains check skips ancestors
        /// already seen, which stops cycles and shared ancestors from being visited twice. For
        /// example, A with parents [B, C] where B has parent C gives [B, C].
        /// </summary>
        protected internal virtual List getAllParents(object child, List parents)
        {
            if (child is Extendible)
            {
                List list = ((Extendible) child).getParents();
                if (list != null && !list.isEmpty())
                {
                    lock (list)
                    {
                        int count = list.size();
                        for (int i = 0; i < count; i++)
                        {
                            object parent = list.get(i);
                            if (!parents.contains(parent))
                            {
                                parents.add(parent);
                                getAllParents(parent, parents);
                            }
                        }
                    }
                }
            }
            else if (child is ListableType)
            {
                Type type = ((ListableType) child).getType();
                if (!parents.contains(type))
                {
                    parents.add(type);
                    getAllParents(type, parents);
                }
            }
            return parents;
        }

        public override void setLocale(Locale locale)
        {
            // Same-instance or equal locales are ignored, and a null current locale counts as a
            // change.
            if (this.properties.getLocale() != locale && (this.properties.getLocale() == null ||
                                                          !this.properties.getLocale().equals(locale)))
            {
                base.setLocale(locale);
                this.factory.setLocale(locale);
                if (this.operationable is Localable) ((Localable) this.operationable).setLocale(locale);
                this.typeFormatter.setLocale(locale);
            }
        }

        public override int getRowCount()
        {
            int count = this.operationable.getOperations().size();
            if (this.parentOperations != null)
            {
                count += this.parentOperations.size();
            }
            return count;
        }

        public override TableCellEditor getColumnEditor(int column)
        {
            if (column == OPERATION_COLUMN)
            {
                return this.operationEditor;
            }
            return base.getColumnEditor(column);
        }

        public override bool isCellEditable(int row, int column)
        {
            checkCell(row, column);
            if (this.parentOperations != null && row < this.parentOperations.size())
            {
                return false;
            }
            return true;
        }

        public override object getCellValue(int row, int column)
        {
            checkCell(row, column);
            return getOperation(row);
        }

        /// <summary>
        /// Replaces the object's own operation at the shifted index. Only rows past the inherited
        /// ones are editable, per isCellEditable.
        /// </summary>
        public override void setCellValue(object value, int row, int column)
        {
            checkCell(row, column);
            if (this.parentOperations != null)
            {
                row -= this.parentOperations.size();
            }
            this.operationable.getOperations().remove(row);
            this.operationable.getOperations().add(row, (Operation) value);
        }

        public override string getCellText(int row, int column)
        {
            checkRow(row);
            var operation = getOperation(row);
            return this.typeFormatter.toText(operation);
        }

        public override void addRow()
        {
            this.operationable.getOperations().add(this.factory.getFactories().getTypeFactory().buildOperation());
        }

        /// <summary>
        /// Rows that belong to inherited operations shift to a negative index and are ignored, so
        /// inherited operations can't be removed here.
        /// </summary>
        public override void removeRow(int row)
        {
            checkRow(row);
            if (this.parentOperations != null)
            {
                row -= this.parentOperations.size();
                if (row >= 0)
                {
                    this.operationable.getOperations().remove(row);
                }
            }
            else
            {
                this.operationable.getOperations().remove(row);
            }
        }

        public override void moveRow(int sourceRow, int targetRow)
        {
            checkRow(sourceRow);
            checkRow(targetRow);
            // The move happens only when both rows are the object's own operations. Any move that
            // involves an inherited row is ignored.
            if (this.parentOperations != null)
            {
                sourceRow -= this.parentOperations.size();
                targetRow -= this.parentOperations.size();
                if ((sourceRow >= 0) && (targetRow >= 0))
                {
                    object moved = this.operationable.getOperations().remove(sourceRow);
                    this.operationable.getOperations().add(targetRow, moved);
                }
            }
            else
            {
                object moved = this.operationable.getOperations().remove(sourceRow);
                this.operationable.getOperations().add(targetRow, moved);
            }
        }

        /// <summary>
        /// Sorts only the object's own operations by their natural ordering; inherited rows keep
        /// their place at the top.
        /// </summary>
        public override void sortRows()
        {
            Collections.sort(this.operationable.getOperations());
        }
    }
}
