/*
 * Creates the Swing editor panels and modal dialogs that build and edit model types, instances,
 * property lists and operation lists, taking new model objects from the shared factories. Each
 * show method follows the same steps: build a new object or copy the given one, wrap it in an
 * editor panel model and panel, apply the locale and a preferred size read from the properties
 * lookup, show a JOptionPane, end editing, and then choose the return value from the button that
 * was picked. The instance, list, property and operation editors work on a copy made by the
 * buildCopyOf overloads, so the caller's object changes or is replaced only after the dialog is
 * accepted. When an Islander is attached, accepted changes and element modifications are reported
 * to it; without one the dialogs still work but notify no one.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{
	using java.awt;

	using java.util;

	using javax.swing;
	
	
	/// <summary>
	/// Passes itself into every editor panel model it creates, so one instance links those models
	/// to the same factories and the same Islander.
	/// </summary>
	public class EditorsFactory : es.quatavan.welvinia.renvilor.i18n.DefaultLocalable
	{
		
		/// <summary>
		/// Supplies the type and instance factories that every build and copy method takes new
		/// model objects from; it can be replaced through setFactories.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories factories;
		
		/// <summary>
		/// Null when the object is built from factories alone; every show method and
		/// elementModified check it before reporting changes, but the arc and scene-type panel
		/// builders read its project directly and so need it set.
		/// </summary>
		protected internal Islander islander;
		
		/// <summary> 
		/// Constructor
		/// </summary>
		public EditorsFactory(es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories factories) : this(factories, null)
		{
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing a list, allowing for direct handling of the list elements.
		/// </summary>
		public virtual List showEditorDialog(List instance, es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel model;
			List editedList;
			
			// With no list to edit, the panel model creates its own list, which is taken back out
			// so it can be returned if the dialog is accepted.
			if (instance == null)
			{
				model = new ListInstanceEditorPanelModel(this, type);
				editedList = ((ListInstanceEditorPanelModel) model).getListInstance();
			}
			else
			{
				// Edits a synchronized shallow copy: the ArrayList copy constructor copies the
				// element references, so cancelling leaves the caller's list as it was, while the
				// elements themselves are shared with it.
				editedList = Collections.synchronizedList(new ArrayList(instance));
				model = new ListInstanceEditorPanelModel(this, editedList, type);
			}
			
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
			// The locale is applied only when one is set; otherwise the panel keeps its default.
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			// Width and height come from integer entries in the properties lookup, which is
			// inherited rather than declared in this class.
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("LIST_INSTANCE_EDITOR_PREFERRED_X"), this.properties.getIntValue("LIST_INSTANCE_EDITOR_PREFERRED_Y")));
			// showOptionDialog returns the index of the chosen button in the
			// INSTANCE_OPTIONS_DIALOG array, or -1 when the window is closed without a choice.
			int result = JOptionPane.showOptionDialog(null, panel, this.properties.getValue("LIST_INSTANCE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null, this.properties.getArrayValue("INSTANCE_OPTIONS_DIALOG"), null);
			// Runs after the dialog returns and before the answer is checked, whichever button
			// ended the dialog.
			panel.stopEditing();
			// Index 0 accepts the edited copy and marks the Islander as modified.
			if (0 == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return editedList;
			}
			else if (2 == result)
			{
				// Index 2 also counts as a change: the Islander is marked modified and null is
				// returned in place of the list.
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return null;
			}
			else
			{
				// Any other answer, such as index 1 or -1 from closing the window, hands back the
				// same reference the caller passed in, and no change is reported.
				return instance;
			}
		}
		
		public virtual es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories getFactories()
		{
			return this.factories;
		}
		
		public virtual global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buildPerformativeStructureArcEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.impl.PerformativeStructureArcImpl arc = new es.quatavan.welvinia.melbevan.common.model.impl.PerformativeStructureArcImpl();
			// Requires an attached Islander, because its project is read here; the panel starts
			// from a new, empty arc object.
			PerformativeStructureArcEditorPanelModel model = new PerformativeStructureArcEditorPanelModel(this, arc, null, this.islander.getIslanderProject());
			return new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
		}
		
		public virtual TransitionToProtocolArcEditorPanel buildTransitionToProtocolArcEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.impl.TransitionToProtocolArcImpl arc = new es.quatavan.welvinia.melbevan.common.model.impl.TransitionToProtocolArcImpl();
			// Like the performative structure arc builder, this starts from a new arc and needs an
			// attached Islander to supply the project.
			TransitionToProtocolArcEditorPanelModel model = new TransitionToProtocolArcEditorPanelModel(this, arc, null, this.islander.getIslanderProject());
			return new TransitionToProtocolArcEditorPanel(model);
		}
		
		public virtual DataTypeEditorPanel buildDataTypeEditorPanel()
		{
			// Uses the no-argument factory call and passes no ontology, unlike
			// showDataTypeEditorDialog, which names the type and passes an ontology.
			es.quatavan.welvinia.melbevan.common.model.DataType dt = this.factories.getTypeFactory().buildDataType();
			DataTypeEditorPanelModel model = new DataTypeEditorPanelModel(this, dt);
			return new DataTypeEditorPanel(model);
		}
		
		public virtual FunctionTypeEditorPanel buildFunctionTypeEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.FunctionType function = this.factories.getTypeFactory().buildFunctionType();
			FunctionTypeEditorPanelModel model = new FunctionTypeEditorPanelModel(this, function);
			return new FunctionTypeEditorPanel(model);
		}
		
		public virtual global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buildPropertyableEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl propertyable = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
			PropertyableEditorPanelModel model = new PropertyableEditorPanelModel(this, propertyable);
			return new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
		}
		
		public virtual EnumerationTypeEditorPanel buildEnumerationTypeEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.EnumerationType enumerationType = this.factories.getTypeFactory().buildEnumerationType();
			EnumerationTypeEditorPanelModel model = new EnumerationTypeEditorPanelModel(this, enumerationType);
			return new EnumerationTypeEditorPanel(model);
		}
		
		public virtual ExtendedTypeEditorPanel buildExtendedTypeEditorPanel()
		{
			// Unlike the other type builders, this creates no model object here; the panel model
			// receives only this factory.
			ExtendedTypeEditorPanelModel model = new ExtendedTypeEditorPanelModel(this);
			return new ExtendedTypeEditorPanel(model);
		}
		
		public virtual global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buildOperationableEditorPanel()
		{
			es.quatavan.welvinia.melbevan.common.model.impl.OperationableImpl operationable = new es.quatavan.welvinia.melbevan.common.model.impl.OperationableImpl();
			OperationableEditorPanelModel model = new OperationableEditorPanelModel(this, operationable);
			return new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
		}
		
		public virtual SceneTypeEditorPanel buildSceneTypeEditorPanel()
		{
			// Requires an attached Islander to supply the project.
			return new SceneTypeEditorPanel(this.islander.getIslanderProject(), null);
		}
		
		public virtual SceneStateEditorPanel buildSceneStateEditorPanel()
		{
			return new SceneStateEditorPanel(null);
		}
		
		public virtual global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel buildSceneArcEditorPanel()
		{
			return new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(null);
		}
		
		/// <summary> 
		/// Constructor
		/// </summary>
		public EditorsFactory(Islander islander) : this(islander.getMELBEVANModelFactories(), islander)
		{
		}
		
		/// <summary> 
		/// Constructor
		/// </summary>
		public EditorsFactory(es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories factories, Islander islander)
		{
			// Sets the value through the virtual setter rather than the field, so an override of
			// setFactories also receives the initial value.
			this.setFactories(factories);
			this.islander = islander;
		}
		
		public virtual void setFactories(es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories factories)
		{
			this.factories = factories;
		}
		
		/// <summary> 
		/// Builds a new instance replicating the one given, that is, a new instance with the same values.
		/// </summary>
		/// <param name="instance">
		/// a <code>DataTypeInstance</code> containing the initial identifiers to copy.
		/// </param>
		/// <returns> 
		/// a new <code>DataTypeInstance</code> with the same values of the original.
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeInstance buildCopyOf(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance instance)
		{
			// The copy takes the original's name; instance must be non-null, because its name is
			// read before anything else.
			es.quatavan.welvinia.melbevan.common.model.DataTypeInstance copy = this.factories.getInstanceFactory().buildDataTypeInstance(instance.getName());
			System.String[] keyset = instance.getElementKeys();
			// Writes each key of the original into the copy with the value the original holds for
			// it, so an instance with three keys produces three setElementValue calls.
			for (int i = 0; i < keyset.Length; i++)
			{
				System.Object value = instance.getElementValue(keyset[i]);
				copy.setElementValue(keyset[i], value);
			}
			
			return copy;
		}
		
		/// <summary> 
		/// Builds a new instance replicating the one given, that is, a new instance with the same values.
		/// </summary>
		/// <param name="propertyable">
		/// a <code>Propertyable</code> containing the initial properties to copy.
		/// </param>
		/// <returns> 
		/// a new <code>Propertyable</code> with the same values of the original.
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.common.model.Propertyable buildCopyOf(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			// A null propertyable yields an empty copy instead of an error, so the editor dialog
			// can start from nothing.
			es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl copy = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
			if (propertyable != null)
			{
				List oePropertyes = propertyable.getProperties();
				// Holds the source list's monitor while copying and reads the size once before the
				// loop, so writers that also synchronize on this list cannot change its length
				// during the copy.
				lock (oePropertyes)
				{
					int i = 0;
					for (int upperBound = oePropertyes.size(); i < upperBound; i++)
					{
						// Each property is rebuilt through the type factory from its name,
						// required and list flags, type and default value; the default value is
						// read through a ListableType cast, so every element must also be a
						// ListableType or the cast fails.
						es.quatavan.welvinia.melbevan.common.model.Property element = (es.quatavan.welvinia.melbevan.common.model.Property) oePropertyes.get(i);
						((es.quatavan.welvinia.melbevan.common.model.Propertyable) copy).getProperties().add(this.factories.getTypeFactory().buildProperty(element.getName(), element.isRequired(), element.isList(), element.getType(), ((es.quatavan.welvinia.melbevan.common.model.ListableType) element).getDefaultValue()));
					}
				}
			}
			return copy;
		}
		
		/// <summary> 
		/// Builds a new instance replicating the one given, that is, a new instance with the same values.
		/// </summary>
		/// <param name="operation">
		/// a <code>Operation</code> containing the initial arguments to copy.
		/// </param>
		/// <returns> 
		/// a new <code>Operation</code> with the same values of the original.
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.common.model.Operation buildCopyOf(es.quatavan.welvinia.melbevan.common.model.Operation operation)
		{
			// A null operation produces a fresh one from the factory, which lets the operation
			// editor create a new operation.
			if (operation == null)
			{
				return this.factories.getTypeFactory().buildOperation();
			}
			else
			{
				es.quatavan.welvinia.melbevan.common.model.Operation copy = this.factories.getTypeFactory().buildOperation(operation.getName());
				List oeOperations = operation.getArguments();
				// Rebuilds the arguments one by one under the list's monitor, in the same way as
				// the property copy above.
				lock (oeOperations)
				{
					int i = 0;
					for (int upperBound = oeOperations.size(); i < upperBound; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.OperationArgument element = (es.quatavan.welvinia.melbevan.common.model.OperationArgument) oeOperations.get(i);
						copy.getArguments().add(this.factories.getTypeFactory().buildOperationArgument(element.getName(), element.isRequired(), element.isList(), element.getType(), element.getDefaultValue()));
					}
				}
				// The description and actions are copied after the arguments; addAll puts the same
				// action objects into the copy's list instead of rebuilding them.
				copy.setTextDescription(operation.getTextDescription());
				copy.getActions().addAll(operation.getActions());

				return copy;
			}
		}
		
		/// <summary> 
		/// Builds a new instance replicating the one given, that is, a new instance with the same values.
		/// </summary>
		/// <param name="operationable">
		/// a <code>Operationable</code> containing the initial identifiers to copy.
		/// </param>
		/// <returns> 
		/// a new <code>Operationable</code> with the same values of the original.
		/// </returns>
		public virtual es.quatavan.welvinia.melbevan.common.model.Operationable buildCopyOf(es.quatavan.welvinia.melbevan.common.model.Operationable operationable)
		{
			es.quatavan.welvinia.melbevan.common.model.impl.OperationableImpl copy = new es.quatavan.welvinia.melbevan.common.model.impl.OperationableImpl();
			// A null operationable yields an empty copy.
			if (operationable != null)
			{
				List oeOperations = operationable.getOperations();
				lock (oeOperations)
				{
					int i = 0;
					for (int upperBound = oeOperations.size(); i < upperBound; i++)
					{
						// Each operation is copied through the Operation overload, chosen because
						// element is typed as Operation, so arguments are rebuilt for each
						// operation instead of being shared.
						es.quatavan.welvinia.melbevan.common.model.Operation element = (es.quatavan.welvinia.melbevan.common.model.Operation) oeOperations.get(i);
						((es.quatavan.welvinia.melbevan.common.model.Operationable) copy).getOperations().add(this.buildCopyOf(element));
					}
				}
			}
			return copy;
		}
		
		public virtual void  elementModified(EIGraphComponent graph, System.Object element)
		{
			// Forwards the notification only when an Islander is attached; otherwise nothing
			// happens.
			if (this.islander != null)
			{
				this.islander.elementModified(graph, element);
			}
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing a DataType model, allowing for direct handling of the different model elements.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.DataType showDataTypeEditorDialog(System.String name, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Each call creates a new data type with the given name; nothing here adds it to the
			// ontology, which is only handed to the panel model.
			global::es.quatavan.welvinia.melbevan.common.model.DataType instance = this.factories.getTypeFactory().buildDataType(name);
			DataTypeEditorPanelModel model = new DataTypeEditorPanelModel(this, instance, ontology);
			DataTypeEditorPanel panel = new DataTypeEditorPanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("DATA_TYPE_EDITOR_PREFERRED_X"), this.properties.getIntValue("DATA_TYPE_EDITOR_PREFERRED_Y")));
			// showConfirmDialog returns OK_OPTION only for the OK button, so cancelling or closing
			// the window returns null; this dialog has no separate option for clearing.
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("DATA_TYPE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return instance;
			}
			else
			{
				return null;
			}
		}

		/// <summary> 
		/// Shows a customized dialog for editing a DataType instance, allowing for direct handling of the different instance elements.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeInstance showEditorDialog(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance instance, es.quatavan.welvinia.melbevan.common.model.DataType type)
		{
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel model;
			global::es.quatavan.welvinia.melbevan.common.model.DataTypeInstance editedInstance;			
			// Follows the same copy-then-edit steps as the list editor, except that the copy comes
			// from buildCopyOf, which needs a non-null instance; this branch covers the null case.
			if (instance == null)
			{
				model = new DataTypeInstanceEditorPanelModel(this, type);
				editedInstance = ((DataTypeInstanceEditorPanelModel) model).getDataTypeInstance();
			}
			else
			{
				editedInstance = this.buildCopyOf(instance);
				model = new DataTypeInstanceEditorPanelModel(this, editedInstance, type);
			}
			
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("DATA_TYPE_INSTANCE_EDITOR_PREFERRED_X"), this.properties.getIntValue("DATA_TYPE_INSTANCE_EDITOR_PREFERRED_Y")));
			// Uses the same INSTANCE_OPTIONS_DIALOG buttons as the list editor: index 0 returns
			// the edited copy, index 2 returns null after reporting a change, and any other answer
			// returns the original.
			int dialog_answer = JOptionPane.showOptionDialog(null, panel, this.properties.getValue("DATA_TYPE_INSTANCE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null, this.properties.getArrayValue("INSTANCE_OPTIONS_DIALOG"), null);
			panel.stopEditing();
			if (0 == dialog_answer)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return editedInstance;
			}
			else if (2 == dialog_answer)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return null;
			}
			else
			{
				return instance;
			}
		}
		
		public virtual es.quatavan.welvinia.melbevan.common.model.FunctionInstance showEditorDialog(es.quatavan.welvinia.melbevan.common.model.FunctionInstance instance, es.quatavan.welvinia.melbevan.common.model.FunctionType type)
		{
			System.String message = "Not implemented yet.";
			throw new java.lang.UnsupportedOperationException(message);
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing a FunctionType model, allowing for direct handling of the different model elements.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.FunctionType showFunctionTypeEditorDialog(System.String name, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Follows the same steps as showDataTypeEditorDialog, with a function type named by
			// the argument; cancelling returns null.
			es.quatavan.welvinia.melbevan.common.model.FunctionType instance = this.factories.getTypeFactory().buildFunctionType(name);
			FunctionTypeEditorPanelModel model = new FunctionTypeEditorPanelModel(this, instance, ontology);
			FunctionTypeEditorPanel panel = new FunctionTypeEditorPanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("FUNCTION_TYPE_EDITOR_PREFERRED_X"), this.properties.getIntValue("FUNCTION_TYPE_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("FUNCTION_TYPE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return instance;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing the properties of a Propertyable, allowing for direct handling of the properties.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.Propertyable showEditorDialog(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// The dialog edits a copy, so the original's properties change only after OK.
			es.quatavan.welvinia.melbevan.common.model.Propertyable editedPropertyable = this.buildCopyOf(propertyable);
			PropertyableEditorPanelModel model = new PropertyableEditorPanelModel(this, editedPropertyable, ontology);
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("PROPERTYABLE_EDITOR_PREFERRED_X"), this.properties.getIntValue("PROPERTYABLE_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("PROPERTYABLE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				// With no original, the edited copy itself becomes the result.
				if (propertyable == null)
				{
					propertyable = editedPropertyable;
				}
				else
				{
					// Otherwise the original object is kept and its property list is replaced in
					// place, so other references to it see the change; for example, an original
					// holding properties a and b, edited to a and c, ends up in the same object
					// with the copy's a and c.
					propertyable.getProperties().clear();
					propertyable.getProperties().addAll(editedPropertyable.getProperties());
				}
			}
			// On cancel this returns the argument as given, including null.
			return propertyable;
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing a EnumerationType model, allowing for direct handling of the different model elements.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.EnumerationType showEnumerationTypeEditorDialog(System.String name, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// The enumeration is built with a newly created identifier type as its second
			// argument.
			es.quatavan.welvinia.melbevan.common.model.EnumerationType instance = this.factories.getTypeFactory().buildEnumerationType(name, this.factories.getTypeFactory().buildIdentifierType());
			EnumerationTypeEditorPanelModel model = new EnumerationTypeEditorPanelModel(this, instance, ontology);
			EnumerationTypeEditorPanel panel = new EnumerationTypeEditorPanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("ENUMERATION_TYPE_EDITOR_PREFERRED_X"), this.properties.getIntValue("ENUMERATION_TYPE_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("ENUMERATION_TYPE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return instance;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> 
		/// Shows a dialog for choosing one of the elements of an EnumerationType.
		/// </summary>
		public virtual System.Object showEditorDialog(System.Object instance, es.quatavan.welvinia.melbevan.common.model.EnumerationType type)
		{
			// Lists the enumeration's elements in a combo box; when the list is not empty, the
			// first element is selected by default.
			JComboBox editor = new JComboBox(type.getElements().toArray());
			editor.setToolTipText(this.properties.getValue("ENUMERATION_TYPE_INSTANCE_EDITOR_DIALOG_HELP"));
			// If the preselected instance is not one of the elements, the default selection stays,
			// because a non-editable combo box ignores a value that is not in its list.
			if (instance != null)
			{
				editor.setSelectedItem(instance);
			}

			int dialog_answer = JOptionPane.showOptionDialog(null, editor, this.properties.getValue("ENUMERATION_TYPE_INSTANCE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null, this.properties.getArrayValue("INSTANCE_OPTIONS_DIALOG"), null);
			// Index 0 returns the combo box's selection, which is null when the enumeration has no
			// elements; index 2 returns null; any other answer returns the instance unchanged.
			if (0 == dialog_answer)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return editor.getSelectedItem();
			}
			else if (2 == dialog_answer)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return null;
			}
			else
			{
				return instance;
			}
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing a ExtendedType model, allowing for direct handling of the different model elements.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.ExtendedType showExtendedTypeEditorDialog(System.String name, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Sets the constructor to the same name as the type before the dialog opens.
			es.quatavan.welvinia.melbevan.common.model.ExtendedType instance = this.factories.getTypeFactory().buildExtendedType(name, null, false, false);
			instance.setConstructor(name);
			ExtendedTypeEditorPanelModel model = new ExtendedTypeEditorPanelModel(this, instance, ontology);
			ExtendedTypeEditorPanel panel = new ExtendedTypeEditorPanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("EXTENDED_TYPE_EDITOR_PREFERRED_X"), this.properties.getIntValue("EXTENDED_TYPE_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("EXTENDED_TYPE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				return instance;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing an Operation, allowing for direct handling of its arguments.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.Operation showEditorDialog(es.quatavan.welvinia.melbevan.common.model.Operation operation, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// The panel edits the copy from buildCopyOf; a null operation starts the editor on a
			// fresh one.
			es.quatavan.welvinia.melbevan.common.model.Operation editedOperation = this.buildCopyOf(operation);
			OperationEditorPanelModel model = new OperationEditorPanelModel(this, editedOperation, ontology);
			OperationEditorPanel panel = new OperationEditorPanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("OPERATION_EDITOR_PREFERRED_X"), this.properties.getIntValue("OPERATION_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("OPERATION_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				// On OK the edited copy is returned, which is a different object from the
				// argument, so callers must store the result to keep the change.
				return editedOperation;
			}
			else
			{
				// Cancelling returns the argument, which is null when none was given.
				return operation;
			}
		}
		
		/// <summary> 
		/// Shows a customized dialog for editing the operations of an Operationable, allowing for direct handling of the operations.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.Operationable showEditorDialog(es.quatavan.welvinia.melbevan.common.model.Operationable operationable, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// Each operation is copied, so cancelling leaves the original operations untouched.
			es.quatavan.welvinia.melbevan.common.model.Operationable editedOperationable = this.buildCopyOf(operationable);
			OperationableEditorPanelModel model = new OperationableEditorPanelModel(this, editedOperationable, ontology);
			global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new global::es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
			if (this.getLocale() != null)
			{
				panel.setLocale(this.getLocale());
			}
			
			panel.setPreferredSize(new Dimension(this.properties.getIntValue("OPERATIONABLE_EDITOR_PREFERRED_X"), this.properties.getIntValue("OPERATIONABLE_EDITOR_PREFERRED_Y")));
			int result = JOptionPane.showConfirmDialog(null, panel, this.properties.getValue("OPERATIONABLE_EDITOR_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				if (this.islander != null)
				{
					this.islander.modified();
				}
				// On OK the original is updated in place, as with properties; afterwards it holds
				// the copied Operation objects rather than its former ones, and a null original is
				// replaced by the copy.
				if (operationable == null)
				{
					operationable = editedOperationable;
				}
				else
				{
					operationable.getOperations().clear();
					operationable.getOperations().addAll(editedOperationable.getOperations());
				}
			}
			return operationable;
		}
	}
}
