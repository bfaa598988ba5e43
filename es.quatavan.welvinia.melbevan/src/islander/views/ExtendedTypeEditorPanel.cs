/*
 * Buttoned table panel for an extended type. It adds a labeled constructor text field below the
 * name row. Property refreshes copy the model's constructor into the field. The field's text is
 * written back when editing stops or when the field fires an action event, and empty text is
 * stored as null.
 */
using System;
using java.awt;
using java.awt.@event;
using javax.swing;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.lang;
using ikvm.runtime;
using java.util;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	[System.Serializable]
	public class ExtendedTypeEditorPanel:ButtonedTablePanel
	{
		public ExtendedTypeEditorPanel(ExtendedTypeEditorPanelModel model)
		{
			setModel(model);
		}
		
		public override void  setModel(ButtonedTablePanelModel model)
		{
			if (this.model != model)
			{
				this.model = (ExtendedTypeEditorPanelModel) model;
				base.setModel(model);
			}
		}

		public override void stopEditing()
		{
			base.stopEditing();
			// The constructor text is committed after the base stops its editors, so stopping
			// editing also saves the field.
			stopConstructorEditor();
		}
		
		/// <summary>
		/// Unlike the enumeration panel, this method creates a new label and field on every call.
		/// </summary>
		protected internal virtual void  buildConstructorComponents(GridBagConstraints constraints)
		{
			constructor = new JLabel();
			constraints.gridy++;
			((GridBagLayout) this.getLayout()).setConstraints(constructor, constraints);
			add(constructor);
			JTextField field = new JTextField();
			// Pressing Enter in the field reaches this panel's actionPerformed, which commits the
			// constructor.
			field.addActionListener(this);
			constructor.setLabelFor(field);
			field.setEditable(true);
			constraints.gridx++;
			// RELATIVE makes the field span up to the next-to-last cell of the row.
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			((GridBagLayout) this.getLayout()).setConstraints(field, constraints);
			add(field);
			constraints.gridwidth = 1;
		}
		
		protected internal override void  upDateProperties()
		{
			base.upDateProperties();
			upDateConstructorProperties();
		}
		
		protected internal virtual void  upDateConstructorProperties()
		{
			DoubleResourceBundle properties = getProperties();
			constructor.setText(properties.getValue("CONSTRUCTOR_LABEL"));
			constructor.setToolTipText(properties.getValue("CONSTRUCTOR_LABEL_HELP"));
			JTextField field = (JTextField) constructor.getLabelFor();
			// This overwrites the field with the model's value, so text that has not been
			// committed is lost on a refresh.
			field.setText(model.getConstructor());
			field.setToolTipText(constructor.getToolTipText());
		}
		
		protected internal virtual void  stopConstructorEditor()
		{
			System.String oldConstructor = model.getConstructor();
			System.String newConstructor = ((JTextField) constructor.getLabelFor()).getText();
			// Empty text becomes null, so a cleared field matches a model with no constructor.
			// With a null model value and a field of "", no change is fired.
			if (newConstructor.Equals(""))
			{
				newConstructor = null;
			}
			// The model is set and a change fired only when the values differ by reference and by
			// Equals.
			if ((oldConstructor != newConstructor) && ((oldConstructor == null) || (!oldConstructor.Equals(newConstructor))))
			{
				model.setConstructor(newConstructor);
				fireModelChange();
			}
		}
		
		protected internal override void  buildComponents()
		{
			GridBagConstraints constraints = buildPanel();
			buildNameComponents(constraints);
			constraints.gridx = 0;
			buildConstructorComponents(constraints);
			constraints.gridx = 0;
			buildTableComponents(constraints);
			constraints.gridy = 1;
			buildEditableComponents(constraints);
			buildMovibleComponents(constraints);
			buildSortableComponents(constraints);
			upDateProperties();
		}
		
		public override void  actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// Table editors are stopped on every action. The event is then either the constructor
			// field committing its text or one that the base panel handles.
			stopTableEditors();
			if ((constructor != null) && (constructor.getLabelFor() == @event.getSource()))
			{
				stopConstructorEditor();
			}
            else
			{
				base.actionPerformed(@event);
			}
		}

		protected internal JLabel constructor;

		protected internal ExtendedTypeEditorPanelModel model;
	}
}
