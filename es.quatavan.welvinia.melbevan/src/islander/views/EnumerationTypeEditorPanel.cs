/*
 * Swing panel for editing an enumeration type. It extends the buttoned table panel with an extra
 * row that holds a label and a type selector for the element type, and it listens to that selector
 * as an ItemListener. Whenever a model is set, editing stops or properties are refreshed,
 * upDateElementsTypeProperties refills the selector and selects the model's current type. Picking
 * a new type writes it into the model's enumeration type, fires a model change and stops editing,
 * which refills the selector again. The table is then told its data changed.
 */
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.gui;
using java.awt;
using java.awt.@event;
using java.util;
using javax.swing;
using ikvm.@internal;
using ikvm.runtime;
using es.quatavan.welvinia.renvilor.i18n;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	
	[System.Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.awt.event.ItemListener" })]
	public class EnumerationTypeEditorPanel:ButtonedTablePanel, java.awt.@event.ItemListener
	{
		public EnumerationTypeEditorPanel(EnumerationTypeEditorPanelModel model)
		{
			setModel(model);
		}
		
		public override void  setModel(ButtonedTablePanelModel model)
		{
			// Setting the model it already holds does nothing, so the selector is not refilled for
			// no reason.
			if (this.model != model)
			{
				this.model = (EnumerationTypeEditorPanelModel) model;
				base.setModel(model);
				upDateElementsTypeProperties();
			}
		}

		public override void stopEditing()
		{
			base.stopEditing();
			upDateElementsTypeProperties();
		}
		
		protected internal virtual void  upDateElementsTypeProperties()
		{
			// elementsType stays null until buildElementsTypeComponents runs, so calls made before
			// the components exist, such as the one from the constructor's setModel, do nothing.
			if (elementsType != null)
			{
				es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = getProperties();
				elementsType.setText(properties.getValue("ELEMENTS_TYPE_LABEL"));
				elementsType.setToolTipText(properties.getValue("ELEMENTS_TYPE_LABEL_HELP"));
				es.quatavan.welvinia.melbevan.common.gui.TypeSelector selector = (es.quatavan.welvinia.melbevan.common.gui.TypeSelector) elementsType.getLabelFor();
                // The panel stops listening while the list is cleared, refilled and reselected, so
                // those changes do not reach itemStateChanged and get written back into the model.
                // It listens again at the end.
                selector.removeItemListener(this);
                selector.removeAllItems();
                // The null first entry lets the user choose no element type.
                selector.addItem(null);
                selector.addBasicTypes();
                if (model.getOntology() != null)
				{
                    ArrayList types = new global::java.util.ArrayList(model.getOntology().getTypes());
					Collections.sort(types);
					selector.addItems(types, ikvm.@internal.ClassLiteral<DataType>.Value);
					selector.addItems(types, ikvm.@internal.ClassLiteral<EnumerationType>.Value);
				}
				Type type = model.getEnumerationType().getType();
				if (type != null)
				{
					selector.setSelectedItem(type);
				}
				else
				{
					// When the model has no type, the selection is set to an empty string rather
					// than to the null entry.
					selector.setSelectedItem("");
				}
				selector.addItemListener(this);
			}
		}
		
		protected internal virtual void  buildElementsTypeComponents(GridBagConstraints constraints)
		{
            es.quatavan.welvinia.melbevan.common.gui.TypeSelector selector;
			// The label and selector are created only once; later calls reuse the selector through
			// the label's labelFor, so a rebuilt layout adds the same components again.
			if (elementsType == null)
			{
				elementsType = new JLabel();
				selector = new es.quatavan.welvinia.melbevan.common.gui.TypeSelector(model.factory.getFactories().getTypeFactory());
				selector.addItemListener(this);
				elementsType.setLabelFor(selector);
				selector.setEditable(false);
			}
			else
			{
				selector = (es.quatavan.welvinia.melbevan.common.gui.TypeSelector) elementsType.getLabelFor();
			}
			// Lays out one new row: the label in column 0 and the selector in column 1, spanning 5
			// columns. The caller's gridy moves down so the next section goes below it.
			constraints.gridy++;
			GridBagConstraints labelConstraints = new GridBagConstraints();
			labelConstraints.gridx = 0;
			labelConstraints.gridy = constraints.gridy;
			labelConstraints.anchor = GridBagConstraints.WEST;
			labelConstraints.gridwidth = 1;
			labelConstraints.insets = new Insets(5, 5, 5, 5);
			add(elementsType, labelConstraints);
			constraints.gridx++;
			GridBagConstraints componentConstraints = new GridBagConstraints();
			componentConstraints.gridx = 1;
			componentConstraints.gridy = constraints.gridy;
			componentConstraints.gridwidth = 5;
			componentConstraints.fill = GridBagConstraints.BOTH;
			componentConstraints.insets = new Insets(5, 5, 5, 5);
			add(selector, componentConstraints);
			constraints.gridwidth = 1;
		}
		
		protected internal override void  upDateProperties()
		{
			base.upDateProperties();
			upDateElementsTypeProperties();
		}
		
		protected internal override void  buildComponents()
		{
			// gridx is reset to 0 before each row because the builders advance it. The button
			// builders restart at row 1, and upDateProperties runs last so that every label it
			// fills already exists.
			GridBagConstraints constraints = buildPanel();
			buildNameComponents(constraints);
			constraints.gridx = 0;
			buildElementsTypeComponents(constraints);
			constraints.gridx = 0;
			buildTableComponents(constraints);
			constraints.gridy = 1;
			buildEditableComponents(constraints);
			buildMovibleComponents(constraints);
			buildSortableComponents(constraints);
			upDateProperties();
		}
		
		public virtual void  itemStateChanged(java.awt.@event.ItemEvent @event)
		{
			// Only SELECTED events are handled, so the DESELECTED event for the previous item is
			// ignored.
			if (@event.getStateChange() == ItemEvent.SELECTED)
			{
				Type selectedType = null;
				// Any item that is not a Type, such as the null entry or the empty string, counts
				// as no type.
				if (@event.getItem() is Type)
				{
					selectedType = (Type) @event.getItem();
				}
				Type modelType = model.getEnumerationType().getType();
				// The model changes only when the types really differ. For example, with a model
				// type of null and a chosen type of T, the first test passes and modelType ==
				// null, so T is stored.
				if ((modelType != selectedType) && 
					((modelType == null) || 
                    (!java.lang.Object.instancehelper_equals(modelType, selectedType))))
				{
					model.getEnumerationType().setType(selectedType);
					fireModelChange();
					stopEditing();
				}
				else
				{
					// When the type is unchanged, the selector is rebuilt anyway, which restores
					// the selection shown to the model's type.
					upDateElementsTypeProperties();
				}
                // The table is refreshed in both cases because the model's cell editability and
                // its clearing of invalid values depend on the element type.
                getTableModel().fireTableDataChanged();
            }
		}

		// The TypeSelector is reached only through this label's labelFor.
		protected internal JLabel elementsType;

		protected internal EnumerationTypeEditorPanelModel model;
    }
}
