/*
 * Lays out an operation's arguments as a five-column table (name, required, list, type, default
 * value) for an editor panel, and edits the operation's free-text description and its action
 * lines. Each row is read live from the operation's argument list, so row indices always match
 * that list. Changing the list flag or the type of an argument also adjusts its default value so
 * that it still fits the argument. Locale changes are passed on to the factory, the operation, and
 * both cell editors.
 */
using System;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing.table;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;

namespace es.quatavan.welvinia.melbevan.islander.views
{
    public class OperationEditorPanelModel : PropertiedButtonedTablePanelModel, TableCellTyper
    {
        /// <summary>
        /// Column indices that getCellValue, setCellValue, getCellText and getColumnEditor all
        /// switch on, so they must stay in step with each other.
        /// </summary>
        public const int NAME_COLUMN = 0;
        public const int REQUIRED_COLUMN = 1;
        public const int LIST_COLUMN = 2;
        public const int TYPE_COLUMN = 3;
        public const int DEFAULT_VALUE_COLUMN = 4;
        protected internal EditorsFactory factory;
        protected internal Operation operation;
        protected internal TypeCellEditor typeEditor;
        protected internal TextTypeFormatter typeFormatter;
        protected internal ValueCellEditor valueEditor;

        public OperationEditorPanelModel(EditorsFactory factory, Operation operation, Ontology ontology)
        {
            this.factory = factory;
            // Lets property lookups fall back to the resources bundled for
            // PropertiedButtonedTablePanelModel.
            this.properties.setGrandParent(new DoubleResourceBundle(typeof(PropertiedButtonedTablePanelModel)));
            this.typeEditor = new TypeCellEditor(factory.getFactories().getTypeFactory(), ontology);
            this.typeFormatter = new TextTypeFormatter();
            // The value editor is given this model, which implements TableCellTyper, so it can ask
            // for the current type of the cell being edited.
            this.valueEditor = new ValueCellEditor(this, factory);
            this.operation = operation;
        }

        /// <summary>
        /// Joins the non-null actions into one string, putting "\n" after each one; for example
        /// ["a", "b"] becomes "a\nb\n". Locking on the list keeps the size and the reads consistent
        /// with other code that synchronizes on it.
        /// </summary>
        public virtual string getActions()
        {
            var buffer = new StringBuffer();
            List list = operation.getActions();
            if (list != null && !list.isEmpty()) {
                lock (list) {
                    int count = list.size();
                    for (int index = 0; index < count; index++) {
                        var text = (string) list.get(index);
                        if (text != null) {
                            buffer.append(text);
                            buffer.append("\n");
                        }
                    }
                }
            }
            return buffer.toString();
        }

        public virtual string getDescription()
        {
            return operation.getTextDescription();
        }

        /// <summary>
        /// Replaces every action with the lines of the given text. Each line is trimmed and empty
        /// lines are dropped; for example "a\n\n b \n" gives ["a", "b"]. A null argument leaves the
        /// list empty.
        /// </summary>
        public virtual void setActions(string actions)
        {
            operation.getActions().clear();
            if (actions != null) {
                int i = actions.IndexOf('\n');
                while (i != - 1) {
                    string action = actions.Substring(0, i).Trim();
                    if (!"".Equals(action))
                        operation.getActions().add(action);
                    // Trimming the rest also removes leading newlines, so blank lines in a row are
                    // skipped in a single pass.
                    actions = actions.Substring(i + 1).Trim();
                    i = actions.IndexOf('\n');
                }
                actions = actions.Trim();
                if (!"".Equals(actions)) {
                    operation.getActions().add(actions);
                }
            }
        }

        public virtual void setDescription(string description)
        {
            operation.setTextDescription(description);
        }

        /// <summary>
        /// Returns the argument's type whatever the column is; the value editor and isCellEditable
        /// use it to decide how the default value can be edited.
        /// </summary>
        public virtual Type getTableCellType(int row, int column)
        {
            checkCell(row, column);
            var argument = (OperationArgument) operation.getArguments().get(row);
            return argument.getType();
        }

        /// <summary>
        /// Reshapes the default value after the list flag changes. When the flag is turned on, a
        /// single value is wrapped in a synchronized one-element list. When it is turned off, a
        /// non-empty list keeps only its first element. In any other non-list case, including an
        /// empty list or a plain value, the default becomes null.
        /// </summary>
        protected internal virtual void argumentListUpdated(OperationArgument argument)
        {
            if (argument.isList()) {
                if (argument.getDefaultValue() != null &&
                    !(argument.getDefaultValue() is List)) {
                    List list = Collections.synchronizedList(new ArrayList(1));
                    list.add(argument.getDefaultValue());
                    argument.setDefaultValue(list);
                }
            }
            else if (argument.getDefaultValue() is List &&
                     !((List) argument.getDefaultValue()).isEmpty()) {
                argument.setDefaultValue(((List) argument.getDefaultValue()).get(0));
            }
            else {
                argument.setDefaultValue(null);
            }
        }

        /// <summary>
        /// Builds a new empty operation from the type factory and passes a null ontology to the
        /// type editor.
        /// </summary>
        public OperationEditorPanelModel(EditorsFactory factory) : this(factory,
                                                                        factory
                                                                            .getFactories().getTypeFactory()
                                                                            .buildOperation(), null)
        {
        }

        public OperationEditorPanelModel(EditorsFactory factory, Operation operation) : this(factory,
               operation, null)
        {
        }

        public OperationEditorPanelModel(EditorsFactory factory, Ontology ontology):this(factory,
                      factory
                          .getFactories().getTypeFactory()
                          .buildOperation(), ontology)
        {
        }

        public override void setLocale(Locale locale)
        {
            // Does nothing when the locale is the same instance or is equal to the current one. A
            // null current locale always counts as a change.
            if (this.properties.getLocale() != locale && (this.properties.getLocale() == null ||
                                                          !this.properties.getLocale().equals(locale))) {
                base.setLocale(locale);
                this.factory.setLocale(locale);
                // The operation is only told about the locale if it implements Localable.
                if (this.operation is Localable) ((Localable) this.operation).setLocale(locale);
                this.typeEditor.setLocale(locale);
                this.typeFormatter.setLocale(locale);
                this.valueEditor.setLocale(locale);
            }
        }

        public override string getName()
        {
            return operation.getName();
        }

        public override void setName(string name)
        {
            operation.setName(name);
        }

        public override int getRowCount()
        {
            return operation.getArguments().size();
        }

        public override TableCellEditor getColumnEditor(int column)
        {
            switch (column) {
                case TYPE_COLUMN:
                    return this.typeEditor;
                case DEFAULT_VALUE_COLUMN:
                    return this.valueEditor;
                default:
                    return base.getColumnEditor(column);
            }
        }

        /// <summary>
        /// The default-value cell can only be edited once the argument has a type, because the
        /// value editor and the validity check both depend on that type.
        /// </summary>
        public override bool isCellEditable(int row, int column)
        {
            if (column == DEFAULT_VALUE_COLUMN) {
                return getTableCellType(row, column) != null;
            }
            checkCell(row, column);
            return true;
        }

        public override object getCellValue(int row, int column)
        {
            checkCell(row, column);
            var argument = (OperationArgument) operation.getArguments().get(row);
            switch (column) {
                case NAME_COLUMN:
                    return argument.getName();
                case REQUIRED_COLUMN:
                    // The list and required flags are returned as java.lang.Boolean, and
                    // setCellValue casts incoming values back to that type.
                    return new java.lang.Boolean(argument.isRequired());
                case LIST_COLUMN:
                    return new java.lang.Boolean(argument.isList());
                case TYPE_COLUMN:
                    return argument.getType();
                case DEFAULT_VALUE_COLUMN:
                    return argument.getDefaultValue();
            }
            return null;
        }

        public override void setCellValue(object value, int row, int column)
        {
            checkCell(row, column);
            var argument = (OperationArgument) operation.getArguments().get(row);
            switch (column) {
                case NAME_COLUMN:
                    argument.setName((string) value);
                    break;
                case REQUIRED_COLUMN:
                    argument.setRequired(((java.lang.Boolean) value).booleanValue());
                    break;
                case LIST_COLUMN:
                    argument.setList(((java.lang.Boolean) value).booleanValue());
                    argumentListUpdated(argument);
                    break;
                case TYPE_COLUMN:
                    // The comparison is by reference, so setting the same type object again keeps
                    // the default value. A different type clears a default that it does not
                    // accept.
                    if (!(argument.getType() == value)) {
                        argument.setType((Type) value);
                        if (!argument.getType().isValidValue(argument.getDefaultValue()))
                            argument.setDefaultValue(null);
                    }
                    break;
                case DEFAULT_VALUE_COLUMN:
                    argument.setDefaultValue(value);
                    break;
            }
        }

        public override string getCellText(int row, int column)
        {
            checkRow(row);
            var argument = (OperationArgument) operation.getArguments().get(row);
            switch (column) {
                case TYPE_COLUMN:
                    if (argument.getType() == null)
                        return "";
                    return typeFormatter.toText(argument.getType());
                case DEFAULT_VALUE_COLUMN:
                    // A single default value of a string type, other than an identifier type, is
                    // shown in quotes; for example hello is shown as "hello". Lists, identifiers
                    // and other types use the base text.
                    if (argument.getType() is StringType && !(argument.getType() is IdentifierType) &&
                        argument.getDefaultValue() != null && !argument.isList()) {
                        return "\"" + ((string) argument.getDefaultValue()) + "\"";
                    }
                    break;
            }
            return base.getCellText(row, column);
        }

        public override void addRow()
        {
            operation.getArguments().add(factory.getFactories().getTypeFactory().buildOperationArgument());
        }

        public override void removeRow(int row)
        {
            checkRow(row);
            operation.getArguments().remove(row);
        }

        /// <summary>
        /// The source is removed before the insertion, so targetRow is an index into the list once
        /// it has one element fewer.
        /// </summary>
        public override void moveRow(int sourceRow, int targetRow)
        {
            checkRow(sourceRow);
            checkRow(targetRow);
            object argument = operation.getArguments().remove(sourceRow);
            operation.getArguments().add(targetRow, argument);
        }

        /// <summary>
        /// Sorts the arguments in place by their natural ordering, which changes the row order
        /// shown in the table.
        /// </summary>
        public override void sortRows()
        {
            Collections.sort(operation.getArguments());
        }
    }
}
