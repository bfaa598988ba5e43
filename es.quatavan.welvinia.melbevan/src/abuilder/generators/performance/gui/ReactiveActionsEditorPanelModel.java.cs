/*
 * A Swing table model for editing a list of reactive actions. Column 0 holds a precondition
 * string, column 1 shows the action's kind as a localized label, and column 2 opens an editor for
 * the action's arguments. Every read, edit, move, removal and change of kind goes straight to the
 * shared `actions` list, so any other holder of that list sees the changes. Two nested cell
 * editors open modal dialogs: one edits the precondition text, and the other picks a per-type
 * dialog from the action's runtime type and writes accepted results back into that action. Labels,
 * dialog titles and dialog sizes come from the inherited `properties`, whose locale is fixed in
 * the constructor.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using java.awt;
using java.awt.@event;
using java.util;
using javax.swing;
using javax.swing.table;
using List = java.util.List;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
    public class ReactiveActionsEditorPanelModel : PropertiedButtonedTablePanelModel
    {
        /// <summary>
        /// The switch statements below use the literals 0, 1 and 2 rather than these constants, so
        /// changing a value here does not move a column.
        /// </summary>
        public const int PRECONDITION_COLUMN = 0;
        public const int ACTION_COLUMN = 1;
        public const int ARGUMENTS_COLUMN = 2;
        /// <summary>
        /// Elements are cast to ReactiveAction when read. The list is held by reference, not
        /// copied, and may be null; then the row count is 0 and add, remove and move do nothing.
        /// </summary>
        protected internal List actions;
        /// <summary>
        /// Not used by the table itself; it is only passed on to the message pattern editor panel,
        /// together with `role`.
        /// </summary>
        protected internal SceneType sceneType;
        protected internal string role;

        /// <summary>
        /// A null or English locale uses the base class's default bundle. Any other locale is first
        /// cut down to its language.
        /// </summary>
        public ReactiveActionsEditorPanelModel(List actions, SceneType sceneType, string role, Locale locale)
        {
            if (locale == null || "en".Equals(locale.getLanguage()))
            {
                properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
            }
            else
            {
                try
                {
                    // Drops the country and variant, so a locale for Spanish in Spain becomes
                    // plain Spanish before the bundle lookup.
                    locale = new Locale(locale.getLanguage());
                    properties.setLocale(locale);
                    properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value, locale));
                }
                catch (MissingResourceException e)
                {
                    java.lang.System.err.println("The language '" + locale.getLanguage() + "' isn't available.");
                    java.lang.Throwable.instancehelper_printStackTrace(e);
                    properties.setGrandParent(new DoubleResourceBundle(ClassLiteral<PropertiedButtonedTablePanelModel>.Value));
                }
            }
            this.actions = actions;
            this.sceneType = sceneType;
            this.role = role;
        }
        
        /// <summary>
        /// Returns null when there is no list. getCellText, getCellValue and setCellValue call
        /// methods on the result directly, so they rely on a list being present.
        /// </summary>
        protected internal virtual ReactiveAction getReactiveAction(int row)
        {
            if (actions != null)
            {
                return (ReactiveAction) actions.get(row);
            }
            return null;
        }
        
        /// <summary>
        /// Column 1 maps the action's runtime type to its label, taking the first matching test. A
        /// type matching none of the five gives an empty string. Column 2 and any other column fall
        /// through to the base class.
        /// </summary>
        public override string getCellText(int row, int column)
        {
            checkRow(row);
            ReactiveAction action = getReactiveAction(row);
            switch (column)
            {
                case 0:
                    return action.getPrecondition();
                    
                case 1:
                    if (action is ExitSceneAction)
                    {
                        return properties.getValue("EXIT_SCENE_ACTION");
                    }
                    if (action is SayMessageAction)
                    {
                        return properties.getValue("SAY_MESSAGE_ACTION");
                    }
                    if (action is SetPropertyAction)
                    {
                        return properties.getValue("SET_PROPERTY_ACTION");
                    }
                    if (action is StayAndGoAction)
                    {
                        return properties.getValue("STAY_AND_GO_ACTION");
                    }
                    if (action is TimerAction)
                    {
                        return properties.getValue("TIMER_ACTION");
                    }
                    return "";
                    
                default:
                    return base.getCellText(row, column);
            }
        }
        
        /// <summary>
        /// Removing shifts every later row up by one index.
        /// </summary>
        public override void removeRow(int row)
        {
            checkRow(row);
            if (actions != null)
            {
                actions.remove(row);
            }
        }
        
        /// <summary>
        /// Takes role before sceneType, the reverse of the main constructor's order, and uses the
        /// JVM default locale.
        /// </summary>
        public ReactiveActionsEditorPanelModel(List actions, string role, SceneType sceneType)
            : this(actions, sceneType, role, Locale.getDefault())
        {
        }
        
        public override int getRowCount()
        {
            if (actions != null)
            {
                return actions.size();
            }
            return 0;
        }
        
        /// <summary>
        /// A new editor instance is built on every call. Column 0 uses the precondition dialog,
        /// column 2 the argument dialog, and any other column the base class editor.
        /// </summary>
        public override TableCellEditor getColumnEditor(int column)
        {
            switch (column)
            {
                default:
                    return base.getColumnEditor(column);
                    
                case 1:
                    // The five labels are the same properties keys, in the same order, that
                    // getCellText tests and setCellValue matches. Adding a new action kind needs
                    // all three places changed together.
                    JComboBox comboBox = new JComboBox();
                    comboBox.addItem(properties.getValue("EXIT_SCENE_ACTION"));
                    comboBox.addItem(properties.getValue("SAY_MESSAGE_ACTION"));
                    comboBox.addItem(properties.getValue("SET_PROPERTY_ACTION"));
                    comboBox.addItem(properties.getValue("STAY_AND_GO_ACTION"));
                    comboBox.addItem(properties.getValue("TIMER_ACTION"));
                    return new DefaultCellEditor(comboBox);
                    
                case 0:
                    return new PreconditionCellEditor(this);
                    
                case 2:
                    return new ArgumentActionTypeCellEditor(this);
            }
        }
        
        /// <summary>
        /// Precondition and kind are always editable. Arguments are editable only for the three
        /// kinds that have a dialog; exit-scene and stay-and-go actions have no argument editor.
        /// </summary>
        public override bool isCellEditable(int row, int column)
        {
            checkCell(row, column);
            switch (column)
            {
                default:
                    return base.isCellEditable(row, column);
                    
                case 0:
                case 1:
                    return true;
                    
                case 2:
                    ReactiveAction action = getReactiveAction(row);
                    return action is SayMessageAction || action is SetPropertyAction || action is TimerAction;
            }
        }
        
        /// <summary>
        /// Column 1's value is the label text, which is what the combo box edits. Column 2's value
        /// is the action object itself, which ArgumentActionTypeCellEditor receives as `value`.
        /// </summary>
        public override object getCellValue(int row, int column)
        {
            checkCell(row, column);
            ReactiveAction action = getReactiveAction(row);
            switch (column)
            {
                default:
                    return null;
                    
                case 0:
                    return action.getPrecondition();
                    
                case 1:
                    return getCellText(row, column);
                    
                case 2:
                    if (action is SayMessageAction || action is SetPropertyAction || action is TimerAction)
                    {
                        return getReactiveAction(row);
                    }
                    return null;
            }
        }
        
        /// <summary>
        /// Column 0 stores the string given by PreconditionCellEditor, which may be null. Column 2
        /// and other columns are ignored here, because the argument dialogs have already changed
        /// the action in place.
        /// </summary>
        public override void setCellValue(object value, int row, int column)
        {
            checkCell(row, column);
            ReactiveAction action = getReactiveAction(row);
            switch (column)
            {
                case 0:
                    action.setPrecondition((string) value);
                    break;
                    
                case 1:
                    // Picking the label the row already shows leaves the action and its settings
                    // untouched. A different label removes the old action and inserts a freshly
                    // built one of the chosen kind at the same index, so its precondition and
                    // arguments are not carried over.
                    if (!getCellText(row, column).Equals(value))
                    {
                        removeRow(row);
                        if (properties.getValue("EXIT_SCENE_ACTION").Equals(value))
                        {
                            actions.add(row, new ExitSceneAction());
                        }
                        else if (properties.getValue("SAY_MESSAGE_ACTION").Equals(value))
                        {
                            actions.add(row, new SayMessageAction(null, null));
                        }
                        else if (properties.getValue("SET_PROPERTY_ACTION").Equals(value))
                        {
                            actions.add(row, new SetPropertyAction(null, null));
                        }
                        else if (properties.getValue("STAY_AND_GO_ACTION").Equals(value))
                        {
                            actions.add(row, new StayAndGoAction());
                        }
                        else if (properties.getValue("TIMER_ACTION").Equals(value))
                        {
                            actions.add(row, new TimerAction());
                        }
                    }
                    break;
            }
        }
        
        public override void addRow()
        {
            if (actions != null)
            {
                // New rows are always appended at the end as a set-property action with two empty
                // strings.
                actions.add(new SetPropertyAction("", ""));
            }
        }
        
        /// <summary>
        /// The target index counts positions in the list after the source element is removed. For
        /// example, moving row 0 to row 2 in [A, B, C] gives [B, C] after the removal, then [B, C,
        /// A].
        /// </summary>
        public override void moveRow(int sourceRow, int targetRow)
        {
            checkRow(sourceRow);
            checkRow(targetRow);
            if (actions != null)
            {
                List list = actions;
                object moved = list.remove(sourceRow);
                list.add(targetRow, moved);
            }
        }
        
        /// <summary>
        /// The column 2 editor is a button labelled with the action's ToString(). Clicking it opens
        /// the dialog for that action's kind and then ends editing.
        /// </summary>
        public class ArgumentActionTypeCellEditor : AbstractCellEditor, ActionListener, TableCellEditor
        {
            protected internal JButton button;
            protected internal ReactiveAction reactiveAction;
            internal ReactiveActionsEditorPanelModel panelModel;
            
            /// <summary>
            /// The dialog edits a pattern wrapper built from the action. The action's illocution
            /// pattern and bindings are overwritten only when OK is pressed.
            /// </summary>
            public virtual void showEditorDialogFor(SayMessageAction action)
            {
                DefaultReactiveMessagePattern pattern = new DefaultReactiveMessagePattern(action);
                // The final `true` is passed through as is; its effect lies in the editor panel.
                ReactiveMessagePatternEditorPanel panel = new ReactiveMessagePatternEditorPanel(new ReactiveMessagePatternEditorPanelModel(pattern), panelModel.sceneType, panelModel.role, true);
                Locale locale = panelModel.getLocale();
                if (locale != null)
                {
                    panel.setLocale(new Locale(locale.getLanguage()));
                }
                panel.setPreferredSize(new Dimension(panelModel.properties.getIntValue("SAY_MESSAGE_ACTION_PREFERRED_X"), panelModel.properties.getIntValue("SAY_MESSAGE_ACTION_PREFERRED_Y")));
                int result = JOptionPane.showConfirmDialog(null, panel, panelModel.properties.getValue("SAY_MESSAGE_ACTION_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
                // Called whatever button closed the dialog, and before the results are read.
                panel.stopEditing();
                if (result == JOptionPane.OK_OPTION)
                {
                    action.setIllocutionPattern(pattern.getIllocutionPattern());
                    action.setBindings(pattern.getBindings());
                }
            }
            
            /// <summary>
            /// The dialog edits a copy, so Cancel leaves the real action unchanged. On OK, copyFrom
            /// writes the edited copy back into the same object, keeping the list entry's identity.
            /// </summary>
            public virtual void showEditorDialogFor(SetPropertyAction action)
            {
                SetPropertyAction copy = new SetPropertyAction(action);
                SetPropertyActionEditorPanel panel = new SetPropertyActionEditorPanel(copy);
                Locale locale = panelModel.getLocale();
                if (locale != null)
                {
                    panel.setLocale(new Locale(locale.getLanguage()));
                }
                panel.setPreferredSize(new Dimension(panelModel.properties.getIntValue("SET_PROPERTY_ACTION_PREFERRED_X"), panelModel.properties.getIntValue("SET_PROPERTY_ACTION_PREFERRED_Y")));
                int result = JOptionPane.showConfirmDialog(null, panel, panelModel.properties.getValue("SET_PROPERTY_ACTION_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
                panel.stopEditing();
                if (result == JOptionPane.OK_OPTION)
                {
                    action.copyFrom(copy);
                }
            }
            
            /// <summary>
            /// A null input means the dialog was cancelled, and nothing changes. An empty input
            /// clears the time expression to null. Any other text is stored exactly as typed,
            /// without trimming.
            /// </summary>
            public virtual void showEditorDialogFor(TimerAction action)
            {
                string input = JOptionPane.showInputDialog(null, panelModel.properties.getValue("TIMER_ACTION_QUESTION"), action.getTimeExpression());
                if (input != null)
                {
                    if ("".Equals(input))
                    {
                        action.setTimeExpression(null);
                    }
                    else
                    {
                        action.setTimeExpression(input);
                    }
                }
            }
            
            /// <summary>
            /// The button is created on first use in getTableCellEditorComponent, not here.
            /// </summary>
            public ArgumentActionTypeCellEditor(ReactiveActionsEditorPanelModel raepm)
                : base()
            {
                panelModel = raepm;
                button = null;
                reactiveAction = null;
            }
            
            /// <summary>
            /// A single button is reused for each editing session and its listener is added only
            /// once, so one click opens only one dialog. `value` must be a ReactiveAction, which
            /// getCellValue supplies for column 2.
            /// </summary>
            public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
            {
                reactiveAction = (ReactiveAction) value;
                if (button == null)
                {
                    button = new JButton();
                    button.addActionListener(this);
                }
                button.setText(reactiveAction.ToString());
                return button;
            }
            
            /// <summary>
            /// Returns the same action object; any dialog changes have already been applied to it
            /// in place.
            /// </summary>
            public override object getCellEditorValue()
            {
                return reactiveAction;
            }
            
            /// <summary>
            /// Editing is stopped whether the dialog was accepted or cancelled. The table then
            /// hands this value to setCellValue, which ignores column 2.
            /// </summary>
            public virtual void actionPerformed(ActionEvent @event)
            {
                if (@event.getSource() == button)
                {
                    if (reactiveAction is SayMessageAction)
                    {
                        showEditorDialogFor((SayMessageAction) reactiveAction);
                    }
                    else if (reactiveAction is SetPropertyAction)
                    {
                        showEditorDialogFor((SetPropertyAction) reactiveAction);
                    }
                    else if (reactiveAction is TimerAction)
                    {
                        showEditorDialogFor((TimerAction) reactiveAction);
                    }
                    fireEditingStopped();
                }
            }
        }
        
        /// <summary>
        /// The column 0 editor is a button showing the current precondition. Clicking it opens a
        /// text area in a dialog, and the trimmed text becomes the cell's new value.
        /// </summary>
        public class PreconditionCellEditor : AbstractCellEditor, ActionListener, TableCellEditor
        {
            protected internal JButton button;
            protected internal JTextArea textArea;
            protected internal string preconditionBeforeEditing;
            internal ReactiveActionsEditorPanelModel panelModel;
            
            public PreconditionCellEditor(ReactiveActionsEditorPanelModel raepm)
                : base()
            {
                panelModel = raepm;
                button = null;
                textArea = null;
                preconditionBeforeEditing = null;
            }
            
            /// <summary>
            /// The button and text area are created together on first use and then reused. The text
            /// at the start of editing is remembered so that Cancel can restore it.
            /// </summary>
            public virtual Component getTableCellEditorComponent(JTable table, object value, bool isSelected, int row, int column)
            {
                if (button == null)
                {
                    button = new JButton();
                    button.addActionListener(this);
                    textArea = new JTextArea();
                }
                button.setText((string) value);
                textArea.setText((string) value);
                preconditionBeforeEditing = textArea.getText();
                return button;
            }
            
            /// <summary>
            /// Surrounding whitespace is trimmed, and a blank result becomes null, which clears the
            /// precondition. For example, "  x &gt; 1 \n" is returned as "x &gt; 1".
            /// </summary>
            public override object getCellEditorValue()
            {
                string text = textArea.getText();
                text = text.Trim();
                if ("".Equals(text))
                {
                    return null;
                }
                return text;
            }
            
            /// <summary>
            /// On anything other than OK, the text area is reset to the remembered text. Editing is
            /// then stopped in either case, so after Cancel the table stores the original text in
            /// its trimmed form.
            /// </summary>
            public virtual void actionPerformed(ActionEvent @event)
            {
                if (@event.getSource() == button)
                {
                    // The preferred size is read from properties each time the dialog opens.
                    textArea.setPreferredSize(new Dimension(panelModel.properties.getIntValue("PRECONDITION_TEXT_AREA_PREFERRED_X"), panelModel.properties.getIntValue("PRECONDITION_TEXT_AREA_PREFERRED_Y")));
                    int result = JOptionPane.showConfirmDialog(null, textArea, panelModel.properties.getValue("PRECONDITION_TEXT_AREA_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
                    if (result != JOptionPane.OK_OPTION)
                    {
                        if (preconditionBeforeEditing == null)
                        {
                            textArea.setText("");
                        }
                        else
                        {
                            textArea.setText(preconditionBeforeEditing);
                        }
                    }
                    fireEditingStopped();
                }
            }
        }
    }
}
