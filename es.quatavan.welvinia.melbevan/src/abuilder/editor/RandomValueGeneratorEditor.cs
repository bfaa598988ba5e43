/*
 * Swing editors and renderers for an agent builder: a two-field panel edits the lower and upper
 * bounds of a random numeric value generator, a table model edits an element's list of services,
 * and two list cell renderers turn population and property value generators into display text.
 * Each change made by the panel or the table model is wrapped in an undoable edit object. That
 * edit is applied at once with doEdit and then handed to an undo manager through addEdit. The
 * panel's text fields commit on Enter and on focus loss, and the panel works out which field fired
 * by comparing the event source with its child components at index 1 and 3. The table model shows
 * localized placeholder text for a missing class name or argument list, and it ignores a commit
 * whose trimmed text equals what the cell already shows. Both renderers reject values of the wrong
 * type with an IllegalArgumentException and show empty text for null.
 */
using System;
using java.lang;
using java.util;
using ikvm.extensions;
using ikvm.runtime;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using es.quatavan.welvinia.melbevan.ameli.dummy;
using es.quatavan.welvinia.melbevan.ameli.services;
using java.beans;
using java.awt;
using java.io;
using java.net;
using java.text;
using javax.swing;
using java.awt.@event;
using org.apache.log4j;
using javax.swing.undo;
using javax.swing.border;
using javax.swing.table;
using System.Collections;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
namespace es.quatavan.welvinia.melbevan.abuilder.editor{
/// <summary>
/// Panel of two label and text field rows, one for the generator's lower bound and one for its
/// upper bound; each committed change fires a model-changed event carrying the old and new values.
/// </summary>
[System.Serializable][IKVM.Attributes.ImplementsAttribute(new string[]{"java.awt.event.ActionListener", "java.awt.event.FocusListener"})]
public class RandomValueGeneratorEditor:AbstractABuilderPanelEditor,java.awt.@event.ActionListener,java.util.EventListener,java.awt.@event.FocusListener{
// Child indices of the panel's components, matching the order in which buildComponents adds them:
// label and field for the lower bound, then label and field for the upper bound.
protected internal const int LOWER_LABEL = 0;
protected internal const int LOWER_TEXT_FIELD = 1;
protected internal const int UPPER_LABEL = 2;
protected internal const int UPPER_TEXT_FIELD = 3;
// Typed copy of the object given to setModel; while it is null, every stopEditing method returns
// false without reading the fields.
protected internal es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator model;
/*
Instance the panel.<p>
*/
public RandomValueGeneratorEditor(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator platform):base(agentBuilder, platform){}
/*
Stop editing the lower value.<p>
*/
public virtual bool stopEditingLowerValue(){
    // Returns true only when the field holds a number that differs from the model's current lower
    // bound; equal values, unparsable text and a null model all return false and record nothing.
    if(this.model != null){
        javax.swing.JTextField @field = (javax.swing.JTextField)this.getComponent(1);
        // Text that is not a number records no edit. Text such as "1e3" parses to 1000.0.
        double value;
        try{
            value = (double)java.lang.Double.valueOf(@field.getText()).doubleValue();
        }catch(java.lang.NumberFormatException){
            return false;
        }
        // The comparison is an exact one between doubles, with the model value converted to
        // double.
        double oldValue = (double)this.model.getLowerValue();
        if(oldValue != value){
            es.quatavan.welvinia.melbevan.abuilder.undo.LowerRandomUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.LowerRandomUndoableEdit(this.model,value);
            // The edit is applied before it goes to addEdit, so whatever records it receives an
            // edit that has already been done, and listeners are told about it only afterwards.
            edit.doEdit();
            this.addEdit(edit);
            this.fireModelChanged("lower", new java.lang.Double(oldValue), new java.lang.Double(value));
            return true;
        }
        return false;
    }
    return false;
}
/*
Stop editing the upper value.<p>
*/
public virtual bool stopEditingUpperValue(){
    // Same steps as stopEditingLowerValue, applied to the field at index 3; it records an
    // UpperRandomUndoableEdit and fires the property name "upper".
    if(this.model != null){
        javax.swing.JTextField @field = (javax.swing.JTextField)this.getComponent(3);
        double value;
        try{
            value = (double)java.lang.Double.valueOf(@field.getText()).doubleValue();
        }catch(java.lang.NumberFormatException){
            return false;
        }
        double oldValue = (double)this.model.getUpperValue();
        if(oldValue != value){
            es.quatavan.welvinia.melbevan.abuilder.undo.UpperRandomUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.UpperRandomUndoableEdit(this.model,value);
            edit.doEdit();
            this.addEdit(edit);
            this.fireModelChanged("upper", new java.lang.Double(oldValue), new java.lang.Double(value));
            return true;
        }
        return false;
    }
    return false;
}
// Lays out two rows with one constraints object that is changed between adds: each label sits in
// column 0 with no stretch, and each text field takes the rest of its row and grows horizontally
// with weightx 1. The third argument to add fixes each child's index, which the other methods read
// back with getComponent.
protected internal override void buildComponents(){
    java.awt.GridBagConstraints constraints = new java.awt.GridBagConstraints();
    constraints.insets = new java.awt.Insets(5,5,5,5);
    constraints.anchor = java.awt.GridBagConstraints.WEST;
    constraints.fill = java.awt.GridBagConstraints.NONE;
    constraints.gridy = 0;
    constraints.gridx = 0;
    constraints.weightx = 0;
    constraints.weighty = 0;
    constraints.gridwidth = 1;
    this.add(new javax.swing.JLabel(),constraints,0);
    javax.swing.JTextField textField = new javax.swing.JTextField();
    // The panel itself listens to both fields, so both Enter and focus loss commit the field.
    textField.addActionListener(this);
    textField.addFocusListener(this);
    constraints.gridx++;
    constraints.weightx = 1;
    constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
    constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
    this.add(textField,constraints,1);
    // Fill, weight and width were changed for the first field, so they are reset before the second
    // row's label is placed.
    constraints.gridy++;
    constraints.gridx = 0;
    constraints.weightx = 0;
    constraints.fill = java.awt.GridBagConstraints.NONE;
    constraints.gridwidth = 1;
    this.add(new javax.swing.JLabel(),constraints,2);
    javax.swing.JTextField upperTextField = new javax.swing.JTextField();
    upperTextField.addActionListener(this);
    upperTextField.addFocusListener(this);
    constraints.gridx++;
    constraints.weightx = 1;
    constraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
    constraints.gridwidth = java.awt.GridBagConstraints.REMAINDER;
    this.add(upperTextField,constraints,3);
}
// Sets only the text and tooltip of the two labels from the bundle; the text fields are filled by
// setModel.
protected internal override void localize(es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n){
    javax.swing.JLabel label = (javax.swing.JLabel)this.getComponent(0);
    label.setText(l10n.getValue("LOWER_TEXT"));
    label.setToolTipText(l10n.getValue("LOWER_TOOL_TIP_TEXT"));
    javax.swing.JLabel upperLabel = (javax.swing.JLabel)this.getComponent(2);
    upperLabel.setText(l10n.getValue("UPPER_TEXT"));
    upperLabel.setToolTipText(l10n.getValue("UPPER_TOOL_TIP_TEXT"));
}
// The model is cast and cached before the base class is called, so an object of another type
// throws ClassCastException first. The current bounds are then written into the fields, and a null
// model shows "0.0" in both.
public override void setModel(object model){
    this.model = (es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator)model;
    base.setModel(model);
    javax.swing.JTextField lower = (javax.swing.JTextField)this.getComponent(1);
    javax.swing.JTextField upper = (javax.swing.JTextField)this.getComponent(3);
    if(this.model == null){
        lower.setText(java.lang.String.valueOf(new java.lang.Double((double)((float)0))));
        upper.setText(java.lang.String.valueOf(new java.lang.Double((double)((float)0))));
    }else{
        lower.setText(java.lang.String.valueOf(new java.lang.Double((double)this.model.getLowerValue())));
        upper.setText(java.lang.String.valueOf(new java.lang.Double((double)this.model.getUpperValue())));
    }
}
// Commits the lower field and then the upper field; the result reports only whether a model is
// set, not whether either value parsed or changed.
public override bool stopEditing(){
    if(this.model != null){
        stopEditingLowerValue();
        stopEditingUpperValue();
        return true;
    }
    return false;
}
// Called when Enter is pressed in a field. The source is matched by identity against the children
// at index 1 and 3, and any other source is only logged at WARN level.
public virtual void actionPerformed(java.awt.@event.ActionEvent @event){
    object source = @event.getSource();
    if(source == this.getComponent(1)){
        this.stopEditingLowerValue();
    }else if(source == this.getComponent(3)){
        this.stopEditingUpperValue();
    }else{
        org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
        if(logger.isEnabledFor(org.apache.log4j.Level.WARN)){
            logger.warn(new java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
        }
    }
}
// Nothing happens on gaining focus; values are committed only when focus leaves a field.
public virtual void focusGained(java.awt.@event.FocusEvent @event){
}
// Uses the same dispatch as actionPerformed. Pressing Enter and then leaving the field runs the
// commit twice, and the second run finds the value unchanged and records nothing.
public virtual void focusLost(java.awt.@event.FocusEvent @event){
    object source = @event.getSource();
    if(source == this.getComponent(1)){
        this.stopEditingLowerValue();
    }else if(source == this.getComponent(3)){
        this.stopEditingUpperValue();
    }else{
        org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
        if(logger.isEnabledFor(org.apache.log4j.Level.WARN)){
            logger.warn(new java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
        }
    }
}
}
}

namespace es.quatavan.welvinia.melbevan.abuilder.editor{
/// <summary>
/// Table model with one row per service of the element properties: column 0 holds the service class
/// name and column 1 its argument list. Each change becomes an undoable edit sent to the agent
/// builder's undo manager.
/// </summary>
public class ServicePropertiesTablePanelModel:es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel{
protected internal const int SERVICE_COLUMN = 0;
protected internal const int ARGUMENTS_COLUMN = 1;
/*
The agent builder whose undo manager records the edits.
*/
protected internal es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder;
/// <summary>
/// Element whose services are listed; when it is null, getRowCount reports zero rows.
/// </summary>
protected internal es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties model;
/// <summary>
/// Editors shared by every row, which getColumnEditor returns for columns 0 and 1.
/// </summary>
protected internal javax.swing.DefaultCellEditor serviceClassEditor;
protected internal javax.swing.DefaultCellEditor serviceArgumentsEditor;
/*
Build a service properties table panel model for the given element properties.<p>

@param model the model element properties which show the service properties table
*/
public ServicePropertiesTablePanelModel(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties model){
    this.agentBuilder = agentBuilder;
    this.model = model;
    // Because the combo box is editable, a class name can be typed as well as picked from the
    // suggestions added below.
    javax.swing.JComboBox classes = new javax.swing.JComboBox();
    classes.setEditable(true);
    this.serviceClassEditor = new javax.swing.DefaultCellEditor(classes);
    // The suggestions depend on the element's type: platform, federation and e-institution
    // properties each get their own classes listed first. The two timer service classes are
    // appended for every model, including a null one.
    if(this.model is es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties){
        classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimplePlatformMonitor).TypeHandle).getName());
        classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgent).TypeHandle).getName());
        classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer).TypeHandle).getName());
    }else if(this.model is es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties){
        classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleFederationMonitor).TypeHandle).getName());
    }else if(this.model is es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties){
        classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleEInstitutionMonitor).TypeHandle).getName());
    }
    classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.services.TimerServiceSingleThread).TypeHandle).getName());
    classes.addItem(ikvm.runtime.Util.getClassFromTypeHandle(typeof(es.quatavan.welvinia.melbevan.ameli.services.TimerServiceMultipleThread).TypeHandle).getName());
    this.serviceArgumentsEditor = new javax.swing.DefaultCellEditor(new javax.swing.JTextField());
}
/*
Actions to set the service class name to the properties.<p>

@param className the new service class name assigned
@param row the element used to assigned the new service class name
*/
protected internal virtual void setServiceClass(string className, int row){
    // A reference check comes first and string equality second. A null className over a non-null
    // current name passes both checks and records a change to null, while two nulls record
    // nothing. Calls from setCellValue always pass a trimmed, non-null string.
    es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties service = this.model.getService(row);
    string cls = service.getServiceClassName();
    if(className != (object)cls){
        if(className == null || !java.lang.String.instancehelper_equals(className,cls)){
            es.quatavan.welvinia.melbevan.abuilder.undo.ChangeServiceClassUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.ChangeServiceClassUndoableEdit(cls,service,className);
            edit.doEdit();
            this.addEdit(edit);
        }
    }
}
/*
Actions to set the service arguments to the properties.<p>

@param arguments the new service arguments assigned
@param row the element used to assigned the new service arguments
*/
protected internal virtual void setServiceArguments(string arguments, int row){
    // Parses text in the form that getCellValue shows: one leading "[" and one trailing "]" are
    // removed if present, the remainder is cut at each occurrence of the separator character
    // searched with indexOf, and every piece is trimmed.
    es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties service = this.model.getService(row);
    string[] arg = service.getArgs();
    java.util.ArrayList list = new java.util.ArrayList();
    // Empty text produces an empty array rather than null, so committing an empty cell over a null
    // argument list still records an edit.
    if(!java.lang.String.instancehelper_equals("",arguments)){
        if(java.lang.String.instancehelper_startsWith(arguments,"[")){
            arguments = java.lang.String.instancehelper_substring(arguments,1);
        }
        if(java.lang.String.instancehelper_endsWith(arguments,"]")){
            arguments = java.lang.String.instancehelper_substring(arguments,0,java.lang.String.instancehelper_length(arguments) - 1);
        }
        int index = java.lang.String.instancehelper_indexOf(arguments,44);
        while(index != -1){
            list.add(java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(arguments,0,index)));
            arguments = java.lang.String.instancehelper_substring(arguments,index + 1);
            index = java.lang.String.instancehelper_indexOf(arguments,44);
        }
        // A trailing separator leaves an empty remainder, which is dropped; empty pieces between
        // two separators, or before a leading one, are kept as empty strings.
        if(java.lang.String.instancehelper_length(arguments) != 0){
            list.add(java.lang.String.instancehelper_trim(arguments));
        }
    }
    string[] newArguments = new string[list.size()];
    newArguments = (string[])list.toArray(newArguments);
    // Arrays.equals compares the arrays element by element, so retyping the same list creates no
    // edit.
    if(newArguments != arg && !java.util.Arrays.equals(newArguments,arg)){
        es.quatavan.welvinia.melbevan.abuilder.undo.ChangeServiceArgumentsUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.ChangeServiceArgumentsUndoableEdit(arg,service,newArguments);
        edit.doEdit();
        this.addEdit(edit);
    }
}
/*
Check the edit and to do it on the undo manager.<p>

@param edit the undoable edit information
*/
protected internal virtual bool addEdit(javax.swing.undo.UndoableEdit edit){
    // Without an agent builder, the edit the caller has already applied is not recorded and false
    // is returned; otherwise the undo manager's result is returned.
    if(this.agentBuilder != null){
        es.quatavan.welvinia.melbevan.abuilder.ABuilderUndoManager undoManager = this.agentBuilder.getUndoManager();
        return undoManager.addEdit(edit);
    }
    return false;
}
/*
Gets the number of rows in the model.

@return the number of rows in the model
@see #getColumnCount
*/
public override int getRowCount(){
    if(this.model == null){
        return 0;
    }
    return this.model.getServicesCount();
}
/*
Returns true if the cell at <code>rowIndex</code> and
     * <code>columnIndex</code>
     * is editable.  Otherwise, setValueAt on the cell will not change
     * the value of that cell.
     *
     * @param rowIndex the row whose value to be queried
     * @param columnIndex the column whose value to be queried

     * @return true if the cell is editable
     * @see #setValueAt
*/
public override bool isCellEditable(int row, int column){
    // Every cell that passes checkCell is reported as editable.
    this.checkCell(row,column);
    return true;
}
/*
Defines an object that is able to edit the cells in the given column.
 *
 * @param column the desired column in the table
 * @return the editor object in the given column
*/
public override javax.swing.table.TableCellEditor getColumnEditor(int column){
    // Any other column number falls back to the base class's editor.
    switch(column){
        case 0:
            return this.serviceClassEditor;
        case 1:
            return this.serviceArgumentsEditor;
    }
    return base.getColumnEditor(column);
}
/*
Returns the value for the cell at <code>rowIndex</code> and
     * <code>columnIndex</code>.
     *
     * @param rowIndex the row whose value is to be queried
     * @param columnIndex the column whose value is to be queried
     * @return the value Object at the specified cell
*/
public override object getCellValue(int row, int column){
    this.checkCell(row,column);
    es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties service = this.model.getService(row);
    switch(column){
        case 0:
            {
                string className = service.getServiceClassName();
                if(className == null){
                    // A null class name is shown as localized placeholder text, which setCellValue
                    // does not take for a class name when it is committed unchanged.
                    return this.properties.getValue("NO_SERVICE_DEFINED");
                }
                return className;
            }
        case 1:
            {
                // The list is shown through List.toString, so {"a","b"} appears as "[a, b]", which
                // setServiceArguments strips and splits back into the same two elements.
                string[] arguments = service.getArgs();
                if(arguments == null){
                    return this.properties.getValue("NO_ARGUMENTS_DEFINED");
                }
                return java.lang.Object.instancehelper_toString(java.util.Arrays.asList(arguments));
            }
    }
    // Columns other than 0 and 1 yield null.
    return null;
}
/*
Sets the value in the cell at <code>columnIndex</code> and
     * <code>rowIndex</code> to <code>aValue</code>.
     *
     * @param value the new value
     * @param row the row whose value is to be changed
    * @param column the column whose value is to be changed
*/
public override void setCellValue(object value, int row, int column){
    this.checkCell(row,column);
    // Text committed as the cell shows it changes nothing, so the placeholder shown for a service
    // without class name or arguments is never stored as one.
    if(value is string && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim((string)value),this.getCellValue(row,column))){
        return;
    }
    // Values that are not strings are ignored in both columns, and strings are trimmed before use,
    // so " Foo " is stored as "Foo". Other column numbers change nothing.
    switch(column){
        case 0:
            if(value is string){
                string val = java.lang.String.instancehelper_trim((string)value);
                this.setServiceClass(val,row);
            }
            break;
        case 1:
            if(value is string){
                string val = java.lang.String.instancehelper_trim((string)value);
                this.setServiceArguments(val,row);
            }
            break;
    }
}
/*
Adds a new empty service to the model.
*/
public override void addRow(){
    // The new service is inserted by the edit's doEdit before addEdit runs, so the row exists even
    // when no agent builder records the edit.
    es.quatavan.welvinia.melbevan.abuilder.undo.InsertServiceUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.InsertServiceUndoableEdit(this.model,new es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties());
    edit.doEdit();
    this.addEdit(edit);
}
/*
Removes the service at the given row from the model.
 *
 * @param row the row to remove
*/
public override void removeRow(int row){
    // The row is checked first, and then the service object at that row is passed to the edit that
    // removes it.
    this.checkRow(row);
    es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties serv = this.model.getService(row);
    es.quatavan.welvinia.melbevan.abuilder.undo.RemoveServiceUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.RemoveServiceUndoableEdit(this.model,serv);
    edit.doEdit();
    this.addEdit(edit);
}
}
}

namespace es.quatavan.welvinia.melbevan.abuilder.formatter{
/// <summary>
/// List renderer that labels each population generator with the name of its agent type.
/// </summary>
[System.Serializable]public class AgentPopulationGeneratorListCellRenderer:javax.swing.DefaultListCellRenderer{
/*
Constructs a default list cell renderer object.
    */
public AgentPopulationGeneratorListCellRenderer():base(){}
/// <summary>
/// The base renderer sets colors, border and a default text first; this method then replaces the
/// text. If there is no agent type, or the type has no name, the text falls back to the row index,
/// so index 2 gives "AgentPopulationGenerator -- 2".
/// </summary>
public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, object value, int index, bool isSelected, bool cellHasFocus){
    int selected = isSelected ? 1 : 0;
    int focused = cellHasFocus ? 1 : 0;
    // Null is allowed and rendered as empty text; any other value that is not a generator throws
    // before the base renderer runs.
    if(value != null && !(value is AgentPopulationGenerator)){
        string message = new java.lang.StringBuilder().append("The value '").append(value).append("' is not a AgentPopulationGenerator object.").toString();
        throw new java.lang.IllegalArgumentException(message);
    }
    base.getListCellRendererComponent(list,value,index,selected != 0,focused != 0);
    if(value == null){
        this.setText("");
    }else{
        string name = null;
        AgentPopulationGenerator apg = (AgentPopulationGenerator)value;
        ABuilderAgentType type = apg.getAgentType();
        if(type != null){
            name = type.getName();
        }
        if(name == null){
            this.setText(new java.lang.StringBuilder().append("AgentPopulationGenerator -- ").append(index).toString());
        }else{
            this.setText(name);
        }
    }
    return this;
}
}
}

namespace es.quatavan.welvinia.melbevan.abuilder.formatter{
/// <summary>
/// List renderer that shows a property value generator as its name followed by a short summary of
/// how its values are produced.
/// </summary>
[System.Serializable]public class PropertyValueGeneratorListCellRenderer:javax.swing.DefaultListCellRenderer{
/*
Constructs a default list cell renderer object.
    */
public PropertyValueGeneratorListCellRenderer():base(){}
/// <summary>
/// For a DefaultPropertyValueGenerator, " : " is appended after the name, followed by
/// Constant(value), Random(lower, upper), Normal(mean, deviation), or the short class name for any
/// other non-null value generator.
/// </summary>
public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, object value, int index, bool isSelected, bool cellHasFocus){
    int selected = isSelected ? 1 : 0;
    int focused = cellHasFocus ? 1 : 0;
    if(value != null && !(value is es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator)){
        string message = new java.lang.StringBuilder().append("The value '").append(value).append("' is not a property value generator object.").toString();
        throw new java.lang.IllegalArgumentException(message);
    }
    base.getListCellRendererComponent(list,value,index,selected != 0,focused != 0);
    if(value == null){
        this.setText("");
        return this;
    }
    es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator apg = (es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator)value;
    java.lang.StringBuffer buffer = new java.lang.StringBuffer();
    string name = apg.getName();
    // A null name leaves the text starting directly with " : " for default generators, and leaves
    // it empty for other generators.
    if(name != null){
        buffer.append(name);
    }
    if(apg is es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator){
        es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator dpv = (es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator)(object)apg;
        buffer.append(" : ");
        es.quatavan.welvinia.melbevan.abuilder.ValueGenerator cvc = dpv.getProperties();
        if(cvc is es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator){
            es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator cnvg = (es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator)(object)cvc;
            buffer.append("Constant(");
            buffer.append(cnvg.getConstantValue());
            buffer.append(")");
        }else if(cvc is es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator){
            es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator rvg = (es.quatavan.welvinia.melbevan.abuilder.RandomNumericValueGenerator)(object)cvc;
            buffer.append("Random(");
            buffer.append(rvg.getLowerValue());
            buffer.append(", ");
            buffer.append(rvg.getUpperValue());
            buffer.append(")");
        }else if(cvc is es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator){
            es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator nvg = (es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator)(object)cvc;
            buffer.append("Normal(");
            buffer.append(nvg.getMeanValue());
            buffer.append(", ");
            buffer.append(nvg.getDeviationValue());
            buffer.append(")");
        }else if(cvc != null){
            string nameValue = java.lang.Object.instancehelper_getClass(cvc).getName();
            // Keeps only the part after the last occurrence of the character searched with
            // lastIndexOf; when that character is absent, lastIndexOf gives -1, the substring
            // starts at 0 and the full name is kept.
            nameValue = java.lang.String.instancehelper_substring(nameValue,java.lang.String.instancehelper_lastIndexOf(nameValue,46) + 1);
            buffer.append(nameValue);
        }
    }
    this.setText(buffer.toString());
    return this;
}
}
}
