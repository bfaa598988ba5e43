using System;
using es.quatavan.welvinia.melbevan.islander.controllers;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.model;
using java.awt;
using java.awt.@event;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Implements the scene type editor.
	/// </summary>
	/// <seealso cref= SceneTypeEditorPanelModel </seealso>
	/// <seealso cref= ButtonedTablePanel </seealso>
	/// <seealso cref= SceneTypeController </seealso>
	/// <seealso cref= EInstitutionController
	/// @version $Revision$ </seealso>
	[Serializable]
#pragma warning disable 618
	public class SceneTypeEditorPanel : ButtonedTablePanel
#pragma warning restore 618
	{
		/// <summary>
		/// Label and combo box for the dialogical framework, placed on their own row between the
		/// name row and the table.
		/// </summary>
		protected internal JLabel dialogicalFramework;
		protected internal DialogicalFrameworkComboBox dialogicalFrameworkEditor;

		protected internal SceneTypeEditorPanelModel model;

		/// <summary>
		/// Sets the e-institution controller to the dialog framework editor.
		/// </summary>
		/// <param name="controller"> the e-institution controller. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setEInstitutionController(EInstitutionController controller)
		{
			// The listener is removed while the controller is swapped, so a selection change made
			// by the combo box during the swap is not taken as a user edit.
			dialogicalFrameworkEditor.removeActionListener(this);
			dialogicalFrameworkEditor.setEInstitutionController(controller);
			dialogicalFrameworkEditor.addActionListener(this);
		}


		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setModel(ButtonedTablePanelModel model)
		{
			// The same model is not set twice; a model of another type fails the cast before the
			// base class sees it.
			if(this.model != model)
			{
				this.model = (SceneTypeEditorPanelModel) model;
				base.setModel(model);
			}
		}
		/// <summary>
		/// Constructs a new scene type panel using the given data.
		/// </summary>
		/// <param name="controller"> the e-institution controller. </param>
		/// <param name="model"> the model. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneTypeEditorPanel(EInstitutionController controller, SceneTypeEditorPanelModel model)
		{
			// The combo box is created before setModel because setModel goes to the base class and
			// the framework components need this editor to exist.
			dialogicalFrameworkEditor = new DialogicalFrameworkComboBox(controller);
			setModel(model);
		}

		/// <summary>
		/// Builds the e-institution components of the toolbar in a grid bag constraints.
		/// </summary>
		/// <param name="constraints"> the grid bag constraints. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildDialogicalFrameworkComponents(GridBagConstraints constraints)
		{
			dialogicalFramework = new JLabel();

			// The label goes one row below the current row, in column 0.
			constraints.gridy++;
			GridBagConstraints constraintsLabel = new GridBagConstraints();
			constraintsLabel.gridx = 0;
			constraintsLabel.gridy = constraints.gridy;
			constraintsLabel.anchor = GridBagConstraints.WEST;
			constraintsLabel.gridwidth = 1;
			constraintsLabel.insets = new Insets(5, 5, 5, 5);
			add(dialogicalFramework, constraintsLabel);

			constraints.gridx++;
			// The caller's constraints are moved on and then reset to a width of 1 for the
			// components built after this.
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			GridBagConstraints constraintsFieldText = new GridBagConstraints();
			constraintsFieldText.gridx = 1;
			constraintsFieldText.gridy = constraints.gridy;
			constraintsFieldText.gridwidth = 5;
			constraintsFieldText.fill = GridBagConstraints.BOTH;
			constraintsFieldText.insets = new Insets(5, 5, 5, 5);
			add(dialogicalFrameworkEditor, constraintsFieldText);

			constraints.gridwidth = 1;
		}

		/// <summary>
		/// Updates tool tips, icons, etc.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void upDateProperties()
		{
			base.upDateProperties();

			upDateDialogicalFrameworkProperties();
		}

		/// <summary>
		/// Updates tool tips, icons, etc. related to the dialog framework.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDateDialogicalFrameworkProperties()
		{
			DoubleResourceBundle properties = getProperties();
			dialogicalFramework.setText(properties.getValue("DIALOGICAL_FRAMEWORK_LABEL"));
			dialogicalFramework.setToolTipText(properties.getValue("DIALOGICAL_FRAMEWORK_LABEL_HELP"));

			// The selection is set with the listener removed; otherwise showing the model's
			// framework would fire actionPerformed and write the same value back.
			dialogicalFrameworkEditor.removeActionListener(this);
			if(model != null)
			{
				dialogicalFrameworkEditor.setSelectedItem(model.getDialogicalFramework());
			}
			else
			{
				dialogicalFrameworkEditor.setSelectedItem(null);
			}
			dialogicalFrameworkEditor.addActionListener(this);
		}

		/// <summary>
		/// Stop dialog framework editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void stopDialogicalFrameworkEditor()
		{
			if(model != null)
			{
				DialogicalFramework value, aux;
				aux = model.getDialogicalFramework();
				value = dialogicalFrameworkEditor.getSelectedDialogicalFramework();
				// The model is written and a change fired only when the selection really differs,
				// with null handled on either side.
				if(aux != value && (aux == null || !aux.Equals(value)))
				{
					model.setDialogicalFramework(value);
					fireModelChange();
				}
			}
		}

		/// <summary>
		/// Builds the visual components.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void buildComponents()
		{
			GridBagConstraints constraints = buildPanel();

			buildNameComponents(constraints);
			// gridx goes back to 0 before each builder so every group starts in the first column.
			constraints.gridx = 0;
			buildDialogicalFrameworkComponents(constraints);
			constraints.gridx = 0;
			buildTableComponents(constraints);
			// The button groups start again on grid row 1.
			constraints.gridy = 1;
			buildEditableComponents(constraints);
			buildMovibleComponents(constraints);
			buildSortableComponents(constraints);

			upDateProperties();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(ActionEvent @event)
		{
			// Open table editors are committed first, whichever component fired the event.
			stopTableEditors();

			// Events from the framework combo box are handled here; all other events go to the
			// base panel.
			if(dialogicalFrameworkEditor != null && dialogicalFrameworkEditor == @event.getSource())
			{
				stopDialogicalFrameworkEditor();
			}
			else
			{
				base.actionPerformed(@event);
			}
		}

		/// <summary>
		/// Stop editing
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void stopEditing()
		{
			base.stopEditing();
			stopDialogicalFrameworkEditor();
		}
	}
}
