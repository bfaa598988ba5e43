using System;
using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.melbevan.islander.views
{
using ButtonedTablePanel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel;

using ButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel;

using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

using IKVM.Attributes;

using GridBagConstraints = java.awt.GridBagConstraints;

using Insets = java.awt.Insets;

using EventObject = java.util.EventObject;

using String = java.lang.String;

using JLabel = javax.swing.JLabel;

using JTextField = javax.swing.JTextField;

[Serializable]
public class DataTypeEditorPanel : ButtonedTablePanel
{ 
  protected internal JLabel constructor;
  protected internal DataTypeEditorPanelModel model;

  public override void setModel(ButtonedTablePanelModel model)
  {
    if (this.model != model)
    {
      // Assumes the model is a DataTypeEditorPanelModel; any other model type throws a cast error.
      this.model = (DataTypeEditorPanelModel) model;
      base.setModel(model);
    }
  }

  /// <summary>
  /// Create the constructor field components.
  /// </summary>
  protected internal virtual void buildConstructorComponents(GridBagConstraints constraints)
  {
    // create components
    this.constructor = new JLabel();
    // Moves the shared constraints one row down so the constructor row sits below the name row.
    constraints.gridy = constraints.gridy + 1;
    // add/célcula area (espai per insertar un label del constructor)
    GridBagConstraints gbLabel = new GridBagConstraints();
    gbLabel.gridx = 0;
    gbLabel.gridy = constraints.gridy;
    // The label sits left in column 0 and the text field
    // takes columns 1 to 5.
    gbLabel.anchor = GridBagConstraints.WEST;
    gbLabel.gridwidth = 1;
    gbLabel.insets = new Insets(5, 5, 5, 5);
    this.@add(this.constructor, gbLabel);
    JTextField constructorPath = new JTextField();
    constructorPath.addActionListener(this);
    // The text field is reached later only through the label's getLabelFor, so this link must be
    // set before the properties or the editor are used.
    this.constructor.setLabelFor(constructorPath);
    constructorPath.setEditable(true);
    constraints.gridx = constraints.gridx + 1;
    constraints.gridwidth = GridBagConstraints.RELATIVE;
    GridBagConstraints gbConstructorPath = new GridBagConstraints();
    gbConstructorPath.gridx = 1;
    gbConstructorPath.gridy = constraints.gridy;
    gbConstructorPath.gridwidth = 5;
    gbConstructorPath.fill = GridBagConstraints.BOTH;
    gbConstructorPath.insets = new Insets(5, 5, 5, 5);
    this.@add(constructorPath, gbConstructorPath);
    // set the grid width to 1, the width of non-constant components
    constraints.gridwidth = 1;
  }

  /// <exception cref="java.util.MissingResourceException"> Whenever a property is not
  /// stored in the resources.</exception>
  protected internal virtual void upDateConstructorProperties()
  {
    DoubleResourceBundle resources = this.getProperties();
    // upDate the label
    this.constructor.setText(resources.getValue("CONSTRUCTOR_LABEL"));
    this.constructor.setToolTipText(resources.getValue("CONSTRUCTOR_LABEL_HELP"));
    // fill the input text field
    JTextField constructorPath = (JTextField) this.constructor.getLabelFor();
    constructorPath.setText(this.model.getConstructor());
    constructorPath.setToolTipText(this.constructor.getToolTipText());
  }

  /// <summary>
  /// Check if the constructor needs upDate.
  /// </summary>
  protected internal virtual void stopConstructorEditor()
  {
    // An empty text field is stored as a null constructor, so the model never holds "" for the
    // constructor.
    string modelConstructor = this.model.getConstructor();
    string constructor = ((JTextField) this.constructor.getLabelFor()).getText();
    if (String.instancehelper_equals(constructor, ""))
    {
      constructor = null;
    }
    // The model changes and listeners are notified only when the value really differs; two nulls
    // or equal strings cause no event.
    if (constructor != (object) modelConstructor)
    {
      if (modelConstructor == null || !String.instancehelper_equals(modelConstructor, constructor))
      {
        this.model.setConstructor(constructor);
        this.fireModelChange();
      }
    }
  }

  public DataTypeEditorPanel(DataTypeEditorPanelModel model)
  {
    this.setModel(model);
  }

  protected internal override void buildComponents()
  {
    GridBagConstraints constraints = this.buildPanel();
    this.buildNameComponents(constraints);
    constraints.gridx = 0;
    this.buildConstructorComponents(constraints);
    constraints.gridx = 0;
    this.buildTableComponents(constraints);
    // Row 1 is set before the editable, movable and sortable buttons are built.
    constraints.gridy = 1;
    this.buildEditableComponents(constraints);
    this.buildMovibleComponents(constraints);
    this.buildSortableComponents(constraints);
    this.upDateProperties();
  }

  /// <exception cref="java.util.MissingResourceException">Whenever a property is not
  /// stored in the resources.</exception>
  protected internal override void upDateProperties()
  {
    // call update for the list
    base.upDateProperties();
    // call update for the constructor
    this.upDateConstructorProperties();
  }

  /// <summary>
  /// Receives the notification that a table or actions has been activated.
  /// </summary>
  /// <exception cref="java.util.MissingResourceException">When not avaliable a
  /// localized resource.</exception>
  public override void actionPerformed(java.awt.@event.ActionEvent @event)
  {
    // Open table editors are stopped first so their values are saved before any other action.
    this.stopTableEditors();
    // The constructor check guards against actions fired before buildConstructorComponents has
    // run.
    if (this.constructor != null && this.constructor.getLabelFor() == @event.getSource())
    {
      this.stopConstructorEditor();
    }
    else
    {
      base.actionPerformed(@event);
    }
  }

  /// <summary>
  /// Stops the current editors, including the constructor editor.
  /// </summary>
  public override void stopEditing()
  {
    base.stopEditing();
    // The constructor text field is committed too, as it is not part of the table editors.
    this.stopConstructorEditor();
  }

  [HideFromJava]
  protected DataTypeEditorPanel(System.Runtime.Serialization.SerializationInfo arg_1, System.Runtime.Serialization.StreamingContext arg_2)
    : base(arg_1, arg_2)
  {
  }
}
}
