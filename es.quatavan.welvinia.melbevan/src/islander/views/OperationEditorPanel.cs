/*
 * A panel edits an operation through an OperationEditorPanelModel. It shows the name and table
 * parts, then two text areas for actions and description placed below them in a GridBagLayout.
 * upDateProperties fills titles, tooltips and text from the properties and the model, and
 * stopEditing writes the text back. Empty text is stored as null, and a model change is fired only
 * when a value actually differs.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{

	using ResourceBundle = java.util.ResourceBundle;
	using List = java.util.List;
	using Border = javax.swing.border.Border;
	using TitledBorder = javax.swing.border.TitledBorder;
	using BorderFactory = javax.swing.BorderFactory;
	using JComponent = javax.swing.JComponent;
	using JScrollPane = javax.swing.JScrollPane;
	using JTextArea = javax.swing.JTextArea;
	using JTextComponent = javax.swing.text.JTextComponent;
	using LinkageError = java.lang.LinkageError;
	using Exception = java.lang.Exception;
	using Throwable = java.lang.Throwable;
	using String = java.lang.String;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using GridBagLayout = java.awt.GridBagLayout;
	using Component = java.awt.Component;
	using Dimension = java.awt.Dimension;
	using ButtonedTablePanel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel;
	using ButtonedTablePanelModel = es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	[System.Serializable]
	public class OperationEditorPanel : es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel
	{
		protected internal JScrollPane actions;

		protected internal JScrollPane description;

		/// <summary>
		/// The same object passed to the base class by setModel, kept here with its concrete type
		/// for the actions and description accessors.
		/// </summary>
		protected internal OperationEditorPanelModel model;

		public OperationEditorPanel(OperationEditorPanelModel model)
		{
			setModel(model);
		}

		public override void stopEditing()
		{
			// Table editing is closed first, then the actions and the description, and each of
			// those may fire its own model change.
			base.stopEditing();
			stopActionsEditor();
			stopDescriptionEditor();
		}

		public override void setModel(es.quatavan.welvinia.renvilor.gui.ButtonedTablePanelModel model)
		{
			// The argument is cast to OperationEditorPanelModel, so a different model type throws;
			// passing the current model again does nothing.
			if (this.model != (OperationEditorPanelModel)model)
			{
				this.model = (OperationEditorPanelModel)model;
				base.setModel(model);
			}
		}

		protected internal virtual void buildActionsComponents(GridBagConstraints constraints)
		{
			JTextArea textArea = new JTextArea();
			actions = new JScrollPane(textArea);
			// The title is left empty here, and upDateProperties fills it in from the properties.
			actions.setBorder(BorderFactory.createTitledBorder(actions.getBorder(), ""));
			actions.setMinimumSize(new Dimension(40, 80));
			actions.setMaximumSize(new Dimension(int.MaxValue, int.MaxValue));
			// Takes the row under the previous block; a RELATIVE gridwidth leaves the last
			// column free, and gridheight 2 spans two rows.
			constraints.gridy++;
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			constraints.gridheight = 2;
			((GridBagLayout)getLayout()).setConstraints(actions, constraints);
			add(actions);
			// Each block bumps gridy before placing itself and moves past its two rows afterward.
			// Entered at gridy 3, actions sit on rows 4 and 5 and gridy ends at 6, with width and
			// height reset to 1 for the next block.
			constraints.gridy += constraints.gridheight;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
		}

		protected internal virtual void buildDescriptionComponents(GridBagConstraints constraints)
		{
			JTextArea textArea = new JTextArea();
			description = new JScrollPane(textArea);
			description.setBorder(BorderFactory.createTitledBorder(description.getBorder(), ""));
			description.setMinimumSize(new Dimension(40, 80));
			description.setMaximumSize(new Dimension(int.MaxValue, int.MaxValue));
			constraints.gridy++;
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			constraints.gridheight = 2;
			((GridBagLayout)getLayout()).setConstraints(description, constraints);
			add(description);
			constraints.gridy += constraints.gridheight;
			constraints.gridwidth = 1;
			constraints.gridheight = 1;
		}

		protected internal override void upDateProperties()
		{
			base.upDateProperties();
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = getProperties();
			// Relies on the actions and description panes already being built, which
			// buildComponents ensures by calling this method last.
			TitledBorder titledBorder = (TitledBorder)actions.getBorder();
			titledBorder.setTitle(properties.getValue("ACTIONS_TITLE"));
			actions.setToolTipText(properties.getValue("ACTIONS_HELP"));
			JTextArea jTextArea = (JTextArea)actions.getViewport().getView();
			// Text areas are reloaded from the model, replacing anything typed that stopEditing
			// has not yet written back.
			jTextArea.setText(model.getActions());
			titledBorder = (TitledBorder)description.getBorder();
			titledBorder.setTitle(properties.getValue("DESCRIPTION_TITLE"));
			description.setToolTipText(properties.getValue("DESCRIPTION_HELP"));
			jTextArea = (JTextArea)description.getViewport().getView();
			jTextArea.setText(model.getDescription());
		}

		protected internal virtual void stopActionsEditor()
		{
			string actions = model.getActions();
			JTextArea jTextArea = (JTextArea)this.actions.getViewport().getView();
			string text = jTextArea.getText();
			// Clearing the area stores null rather than an empty string.
			if (String.instancehelper_equals(text, ""))
			{
				text = null;
			}
			// Example: a null model value and an empty area compare as null against null, so
			// nothing is fired; a model value "a" and area text "b" sets "b" and fires a change.
			if (actions != text && (actions == null || !String.instancehelper_equals(actions, text)))
			{
				model.setActions(text);
				fireModelChange();
			}
		}

		protected internal virtual void stopDescriptionEditor()
		{
			string description = model.getDescription();
			JTextArea jTextArea = (JTextArea)this.description.getViewport().getView();
			string text = jTextArea.getText();
			if (String.instancehelper_equals(text, ""))
			{
				text = null;
			}
			if (description != text && (description == null || !String.instancehelper_equals(description, text)))
			{
				model.setDescription(text);
				fireModelChange();
			}
		}

		protected internal override void buildComponents()
		{
			GridBagConstraints gridBagConstraints = buildPanel();
			buildNameComponents(gridBagConstraints);
			// gridx goes back to 0 before the table, and gridy is set to 1 for the edit, move and
			// sort blocks that follow.
			gridBagConstraints.gridx = 0;
			buildTableComponents(gridBagConstraints);
			gridBagConstraints.gridy = 1;
			buildEditableComponents(gridBagConstraints);
			buildMovibleComponents(gridBagConstraints);
			buildSortableComponents(gridBagConstraints);
			// gridx returns to 0 and gridy moves one row past where the sort block left it, before
			// the text areas are added.
			gridBagConstraints.gridx = 0;
			gridBagConstraints.gridy++;
			buildActionsComponents(gridBagConstraints);
			buildDescriptionComponents(gridBagConstraints);
			upDateProperties();
		}
	}
}
