/*
 * Edits a DataTypeInstance in a dialog that has a name text field and a table of its key/value
 * elements. setDialogContentElement loads an instance, copies its name into the field and has the
 * table model reload its keys. The model keeps rowKeys, a list of element keys whose order sets
 * the row order, and writes each row edit straight into the same instance. getDialogContentElement
 * then copies the trimmed name back and returns that instance.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{

using System;

using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
using DataTypeInstance = es.quatavan.welvinia.melbevan.common.model.DataTypeInstance;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using GridBagConstraints = java.awt.GridBagConstraints;
using GridBagLayout = java.awt.GridBagLayout;
using ArrayList = java.util.ArrayList;
using List = java.util.List;
using JComponent = javax.swing.JComponent;
using JLabel = javax.swing.JLabel;
using JPanel = javax.swing.JPanel;
using JTextField = javax.swing.JTextField;
using AbstractTableModel = javax.swing.table.AbstractTableModel;
using JTextComponent = javax.swing.text.JTextComponent;
/// <summary>
/// The name field has no field of its own and is always reached through constructor.getLabelFor(),
/// so that label link must be kept.
/// </summary>
public class DataTypeInstanceInputDialog : AbstractContentElementInputDialog
{
    /// <summary>
    /// The content subject of the Dialog </summary>
    protected internal DataTypeInstance dataType;
    /// <summary>
    /// The custom label for the constructor </summary>
    protected internal JLabel constructor;

    /// <summary>
    /// Constructs a new DataTypeInstanceInputDialog for taking
    /// input from the user.
    /// </summary>
    public DataTypeInstanceInputDialog()
    {
        // Use AbstractContentElementInputDialog ResourceBundle as a grandparent
        // of DataTypeInstanceInputDialog ResourceBundle
        properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<AbstractContentElementInputDialog>.Value));

        this.dataType = null;
        constructor = null;
    }

    /// <summary>
    /// Builds the graphical components of this JDialog.
    /// </summary>
    protected internal override void buildComponents()
    {
        // The label and field are made before the base call, because the updateProperties and
        // setLayout overrides dereference constructor and fail while it is null.
        constructor = new JLabel();
        JTextField constructorText = new JTextField();
        // Registers the dialog as the field's action listener, so an action such as pressing Enter
        // in the field reaches the dialog.
        constructorText.addActionListener(this);
        constructor.setLabelFor(constructorText);

        base.buildComponents();
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    protected internal override void updateProperties()
    {
        // The label and the field share the CONSTRUCTOR_HELP tooltip.
        constructor.setText(properties.getValue("CONSTRUCTOR_LABEL"));
        constructor.setToolTipText(properties.getValue("CONSTRUCTOR_HELP"));
        ((JTextField) constructor.getLabelFor()).setToolTipText(properties.getValue("CONSTRUCTOR_HELP"));

        base.updateProperties();
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    protected internal override void setLayout(JPanel panel, GridBagLayout layout, GridBagConstraints constraints)
    {
        layout.setConstraints(constructor, constraints);
        panel.add(constructor);
        constraints.gridx++;
        // The field takes the next column and spans three cells; gridy is then advanced and
        // gridwidth reset to 1, so the base places its rows below.
        constraints.gridwidth = 3;

        layout.setConstraints(constructor.getLabelFor(), constraints);
        panel.add(constructor.getLabelFor());
        constraints.gridy++;
        constraints.gridwidth = 1;

        base.setLayout(panel, layout, constraints);
    }

    protected internal override AbstractContentElementTableModel buildTableModel()
    {
        return new DataTypeInstanceElementTableModel(this);
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    protected internal override void setDialogContentElement(object dataType)
    {
        this.dataType = (DataTypeInstance) dataType;
        JTextField constructorText = (JTextField) constructor.getLabelFor();
        // A null argument fails here when getName is called.
        constructorText.setText(this.dataType.getName());

        ((DataTypeInstanceElementTableModel) table.getModel()).upDate();
    }

    /// <summary>
    /// {@inheritDoc }
    /// </summary>
    protected internal override object getDialogContentElement()
    {
        JTextField constructorText = (JTextField) constructor.getLabelFor();
        string constructorName = constructorText.getText().Trim();
        // Blank input clears the name: "  Foo " is stored as "Foo", and "   " as null.
        if (constructorName.Equals(""))
        {
            dataType.setName(null);
        }
        else
        {
            dataType.setName(constructorName);
        }
        // Returns the same instance that was loaded, now changed in place, not a copy.
        return dataType;
    }

    [Serializable]
    public class DataTypeInstanceElementTableModel : AbstractContentElementInputDialog.AbstractContentElementTableModel
    {
        private readonly DataTypeInstanceInputDialog outerInstance;

        /// <summary>
        /// List containing all keys associated to elemnts contained
        /// by DataTypeInstance dataType.
        /// </summary>
        protected internal List rowKeys;

        /// <summary>
        /// Recalculates all the elements to be displayed.
        /// </summary>
        public virtual void upDate()
        {
            if (outerInstance.dataType == null)
            {
                // With no instance or no keys, the list is empty and getRowCount gives 0.
                rowKeys = new ArrayList(0);
            }
            else
            {
                string[] keys = outerInstance.dataType.getElementKeys();
                if (keys == null || keys.Length == 0)
                {
                    rowKeys = new ArrayList(0);
                }
                else
                {
                    int nKeys = keys.Length;
                    rowKeys = new ArrayList(nKeys);
                    for (int i = 0; i < nKeys; i++)
                    {
                        rowKeys.add(keys[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Constructs a new DataTypeInstanceElementTableModel
        /// containing no elements.
        /// </summary>
        /// <param name="dtiid"> dialog containing the model table </param>
        public DataTypeInstanceElementTableModel(DataTypeInstanceInputDialog dtiid) : base(dtiid)
        {
            // outerInstance must be set before upDate, which reads its dataType.
            outerInstance = dtiid;
            upDate();
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        public override int getRowCount()
        {
            return rowKeys.size();
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        protected internal override object getIdentifier(int row)
        {
            return rowKeys.get(row);
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        protected internal override object getValue(int row)
        {
            string key = (string) rowKeys.get(row);
            return outerInstance.dataType.getElementValue(key);
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        protected internal override void setIdentifier(object identifier, int row)
        {
            // A key already in the list, including the row's own key, leaves the data unchanged.
            // Otherwise the value moves from the old key to the new one and keeps the same row.
            if (!rowKeys.contains(identifier))
            {
                string oldKey = (string) rowKeys.remove(row);
                object value = outerInstance.dataType.removeElement(oldKey);
                rowKeys.add(row, identifier);
                outerInstance.dataType.setElementValue((string) identifier, value);
            }

            // Column 0 is refreshed even when the rename was refused, so the editor shows the
            // stored key again.
            fireTableCellUpdated(row, 0);
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        protected internal override void setValue(object value, int row)
        {
            string key = (string) rowKeys.get(row);
            object oldValue = outerInstance.dataType.getElementValue(key);

            // Compares references, so an equal but distinct object is still written.
            if (oldValue != value)
            {
                outerInstance.dataType.setElementValue(key, value);
                fireTableCellUpdated(row, 2);
                // Column 1 is also refreshed when the value's type changes or either side is null.
                // For example, replacing an Integer with a String refreshes columns 2 and 1.
                if (value == null || oldValue == null || value.GetType() != oldValue.GetType())
                {
                    fireTableCellUpdated(row, 1);
                }
            }
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        public override void addRow()
        {
            int i = 0;
            string key = outerInstance.properties.getValue("DEFAULT_KEY_ID", new object[] {
                new java.lang.Integer(i)
            });

            // Tries i = 0, 1, 2, and so on until the formatted DEFAULT_KEY_ID is unused. If the
            // keys for 0 and 1 exist, the key for 2 is taken.
            while (rowKeys.contains(key))
            {
                i++;
                key = outerInstance.properties.getValue("DEFAULT_KEY_ID", new object[]
                {
                    new java.lang.Integer(i)
                });
            }
            // The new element starts with a null value.
            outerInstance.dataType.setElementValue(key, null);

            // The row is added at the end, so its index is the old size.
            int row = rowKeys.size();
            rowKeys.add(key);
            fireTableRowsInserted(row, row);
        }

        /// <summary>
        /// {@inheritDoc }
        /// </summary>
        public override void removeRow(int row)
        {
            // Removes the key from rowKeys and the element from the instance, keeping rows and
            // elements in step.
            string key = (string) rowKeys.remove(row);
            outerInstance.dataType.removeElement(key);
            fireTableRowsDeleted(row, row);
        }
    }
}
}
