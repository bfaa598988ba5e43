/*
 * Edits an agent population generator in a two-part Swing panel: the upper part picks how the
 * agent count is generated, and the lower part lists property value generators with add, remove
 * and edit buttons. Child components are found again by position, through the index constants, so
 * the order in which the build methods insert them must match those constants. setModel copies the
 * generator's state into the widgets. Button clicks reach actionPerformed, which dispatches to
 * doAdd, doRemove or doEdit. Every change to the model goes through an undoable edit that is
 * executed and then recorded with addEdit, so a cancelled dialog can roll back to a saved undo
 * state.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using ikvm.extensions;
	using PropertyValueGeneratorListCellRenderer = es.quatavan.welvinia.melbevan.abuilder.formatter.PropertyValueGeneratorListCellRenderer;
	using AddPropertyValueGeneratorUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.AddPropertyValueGeneratorUndoableEdit;
	using ChangeAgentNumberUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.ChangeAgentNumberUndoableEdit;
	using RemovePropertyValueGeneratorUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.RemovePropertyValueGeneratorUndoableEdit;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using CardLayout = java.awt.CardLayout;
	using Component = java.awt.Component;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using GridBagLayout = java.awt.GridBagLayout;
	using Insets = java.awt.Insets;
	using ActionListener = java.awt.@event.ActionListener;
	using ActionEvent = java.awt.@event.ActionEvent;
	using Class = java.lang.Class;
	using List = java.util.List;
	using BorderFactory = javax.swing.BorderFactory;
	using JButton = javax.swing.JButton;
	using JComboBox = javax.swing.JComboBox;
	using JLabel = javax.swing.JLabel;
	using JList = javax.swing.JList;
	using JOptionPane = javax.swing.JOptionPane;
	using JPanel = javax.swing.JPanel;
	using JScrollPane = javax.swing.JScrollPane;
	using ListCellRenderer = javax.swing.ListCellRenderer;
	using ListSelectionModel = javax.swing.ListSelectionModel;
	using TitledBorder = javax.swing.border.TitledBorder;
	using DefaultListModel = javax.swing.DefaultListModel;
	using DefaultListCellRenderer = javax.swing.DefaultListCellRenderer;
	using UndoableEdit = javax.swing.undo.UndoableEdit;

	/// <summary>
	/// An editor for 'AgentPopulationGenerator' class instances. It uses the
	/// value generators to edit the number of agents.
	/// 
	/// The number of agents appears at the top of the panel, while the editor
	/// for the properties values appears at the bottom.
	/// </summary>
	public class AgentPopulationGeneratorEditor : AbstractABuilderPanelEditor, ListCellRenderer, ActionListener
	{
		/// <summary>
		/// Positions of the two top-level panels in this editor and of the children inside each
		/// one; the build methods insert each component at exactly these indices, and getComponent
		/// reads them back the same way.
		/// </summary>
		protected internal const int UPPER_PANEL = 0;
		protected internal const int NUMERIC_LABEL = 0;
		protected internal const int NUMERIC_COMBO = 1;
		protected internal const int CARD_PANEL = 2;

		protected internal const int BOTTOM_PANEL = 1;
		protected internal const int PROPERTIES_SCROLL_PANE = 0;
		protected internal const int ADD_PROPERTIES_BUTTON = 1;
		protected internal const int REMOVE_PROPERTIES_BUTTON = 2;
		protected internal const int EDIT_PROPERTIES_BUTTON = 3;

		/// <summary>
		/// Typed copy of the edited object, set in setModel; a null value makes stopEditing and
		/// stopEditingNumeric do nothing and return false.
		/// </summary>
		protected internal AgentPopulationGenerator model;

		/// <summary>
		/// Row 0 holds the label, which keeps its natural width because weightx is 0, and the
		/// combo, which stretches to fill the rest. Row 1 holds a card panel spanning the full
		/// width. Card names "0", "1" and "2" and the combo items are added in the same order
		/// (random, normal, constant), so the combo's selected index is also the index of the
		/// matching editor card.
		/// </summary>
		protected internal virtual JPanel buildNumericPane()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			JPanel jPanel = new JPanel(new GridBagLayout());
			jPanel.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.fill = GridBagConstraints.NONE;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridwidth = 1;
			jPanel.add(new JLabel(), constraints, NUMERIC_LABEL);

			JPanel cardPanel = new JPanel();
			CardLayout cardLayout = new CardLayout();
			cardPanel.setLayout(cardLayout);
			cardPanel.add(new RandomValueGeneratorEditor(agentBuilder, new RandomNumericValueGenerator(0.00, 100.00)), "0");
			cardPanel.add(new NormalValueGeneratorEditor(agentBuilder, new NormalNumericValueGenerator(1.00, 1.00)), "1");
			cardPanel.add(new ConstantValueGeneratorEditor(agentBuilder, new ConstantNumericValueGenerator(1.00)), "2");

			JComboBox jComboBox = new JComboBox();
			jComboBox.addActionListener(new ValueOptionsListener(this, cardLayout, cardPanel, jComboBox));
			// The combo items are Class objects, so this panel renders them itself through
			// getListCellRendererComponent.
			jComboBox.setRenderer(this);
			jComboBox.addItem(ikvm.@internal.ClassLiteral<RandomNumericValueGenerator>.Value);
			jComboBox.addItem(ikvm.@internal.ClassLiteral<NormalNumericValueGenerator>.Value);
			jComboBox.addItem(ikvm.@internal.ClassLiteral<ConstantNumericValueGenerator>.Value);

			constraints.gridx++;
			constraints.weightx = 1;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			jPanel.add(jComboBox, constraints, NUMERIC_COMBO);

			constraints.gridx = 0;
			constraints.gridy++;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			jPanel.add(cardPanel, constraints, CARD_PANEL);
			return jPanel;
		}

		/// <summary>
		/// The list fills column 0 and spans every row (gridwidth RELATIVE, gridheight REMAINDER).
		/// The three buttons stack in column 1 at rows 0, 1 and 2 and do not stretch vertically.
		/// Each button reports to this panel's actionPerformed.
		/// </summary>
		protected internal virtual JPanel buildPropertiesPane()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			JPanel jPanel = new JPanel(new GridBagLayout());
			jPanel.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 1;
			constraints.weighty = 1;
			constraints.gridwidth = GridBagConstraints.RELATIVE;
			constraints.gridheight = GridBagConstraints.REMAINDER;

			JList valueRegisterList = new JList(new DefaultListModel());
			valueRegisterList.setCellRenderer(new PropertyValueGeneratorListCellRenderer());
			valueRegisterList.setSelectionMode(ListSelectionModel.__Fields.SINGLE_INTERVAL_SELECTION);
			valueRegisterList.setVisibleRowCount(-1);
			jPanel.add(new JScrollPane(valueRegisterList), constraints, PROPERTIES_SCROLL_PANE);

			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.weightx = 0;
			constraints.weighty = 0;
			constraints.gridheight = 1;

			++constraints.gridx;
			JButton jButton = new JButton();
			jButton.addActionListener(this);
			jPanel.add(jButton, constraints, ADD_PROPERTIES_BUTTON);
			constraints.gridy++;
			jButton = new JButton();
			jButton.addActionListener(this);
			jPanel.add(jButton, constraints, REMOVE_PROPERTIES_BUTTON);
			constraints.gridy++;
			jButton = new JButton();
			jButton.addActionListener(this);
			jPanel.add(jButton, constraints, EDIT_PROPERTIES_BUTTON);
			return jPanel;
		}

		/// <summary>
		/// Pushes the active card editor's value into the model and returns true only when the
		/// agent number actually changed. The old and new values are compared by reference first
		/// and then with Equals. A null new value that differs from the old one still counts as a
		/// change. On a change, the undo edit is executed before it is recorded, and listeners get
		/// "agentNumber" with both values.
		/// </summary>
		public virtual bool stopEditingNumeric()
		{
			if (model != null)
			{
				JPanel upperPanel = (JPanel) getComponent(UPPER_PANEL);
				JPanel cardPanel = (JPanel) upperPanel.getComponent(CARD_PANEL);
				JComboBox numericComboBox = (JComboBox) upperPanel.getComponent(NUMERIC_COMBO);
				// The card is chosen by the combo's selected index, which relies on the card and
				// combo ordering set up in buildNumericPane.
				AbstractABuilderPanelEditor numericPane = (AbstractABuilderPanelEditor) cardPanel.getComponent(numericComboBox.getSelectedIndex());
				numericPane.stopEditing();

				NumericValueGenerator newValue = (NumericValueGenerator) numericPane.getModel();
				NumericValueGenerator oldValue = model.getAgentNumber();
				if (newValue != oldValue)
				{
					if (newValue == null || !newValue.Equals(oldValue))
					{
						ChangeAgentNumberUndoableEdit undo = new ChangeAgentNumberUndoableEdit(model, newValue);
						undo.doEdit();
						addEdit(undo);

						fireModelChanged("agentNumber", oldValue, newValue);
						return true;
					}
				}
				return false;
			}
			return false;
		}

		protected internal virtual JList getItemRegisterList()
		{
			JPanel itemRegisterPane = (JPanel) getComponent(BOTTOM_PANEL);
			JScrollPane itemRegisterListPane = (JScrollPane) itemRegisterPane.getComponent(PROPERTIES_SCROLL_PANE);
			return (JList) itemRegisterListPane.getViewport().getView();
		}

		/// <summary>
		/// Adds a new empty property generator to the model before the dialog opens, so the dialog
		/// edits an object the model already holds. The undo state saved first marks where to roll
		/// back to. On cancel, undoAndRemoveTo drops the add and any edits made in the dialog. On
		/// OK, only the on-screen list is updated, and the new last row is selected and scrolled
		/// into view.
		/// </summary>
		public virtual void doAdd()
		{
			UndoableEdit startState = getCurrentUndoEdit();
			DoubleResourceBundle localization = getLocalization();
			DefaultPropertyValueGenerator propertyValueGenerator = new DefaultPropertyValueGenerator();
			AddPropertyValueGeneratorUndoableEdit undo = new AddPropertyValueGeneratorUndoableEdit(model, propertyValueGenerator);
			undo.doEdit();
			addEdit(undo);

			DefaultPropertyValueGeneratorEditor editor = new DefaultPropertyValueGeneratorEditor(agentBuilder, propertyValueGenerator);
			int option = JOptionPane.showConfirmDialog(this, editor, localization.getValue("ADD_PROPERTY_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
			// Called whichever button was pressed, so the editor commits its fields before the
			// cancel rollback or the list update.
			editor.stopEditing();

			if (option != JOptionPane.OK_OPTION)
			{
				undoAndRemoveTo(startState);
				return;
			}

			JPanel propertiesPanel = (JPanel) getComponent(BOTTOM_PANEL);
			JScrollPane scrollPane = (JScrollPane) propertiesPanel.getComponent(PROPERTIES_SCROLL_PANE);
			JList list = (JList) scrollPane.getViewport().getView();
			DefaultListModel listModel = (DefaultListModel) list.getModel();
			listModel.addElement(propertyValueGenerator);
			int next = listModel.getSize() - 1;
			list.setSelectedIndex(next);
			list.ensureIndexIsVisible(next);
			list.repaint();
		}

		/// <summary>
		/// Removing an item shifts every later index down by one, so each earlier removal is
		/// subtracted from the next index. This relies on getSelectedIndices returning indices in
		/// ascending order. Example: for the selection {2, 3, 4}, the code removes at 2, then at
		/// 3-1=2, then at 4-2=2. Each removed item is also taken out of the model through its own
		/// recorded undo edit.
		/// </summary>
		public virtual void doRemove()
		{
			JList list = getItemRegisterList();
			int[] selected = list.getSelectedIndices();
			if (selected == null || selected.Length == 0)
			{
				DoubleResourceBundle localization = getLocalization();
				JOptionPane.showMessageDialog(this, localization.getValue("NO_ITEM_SELECTED_MESSAGE"), localization.getValue("NO_ITEM_SELECTED_TITLE"), JOptionPane.ERROR_MESSAGE);
				return;
			}

			DefaultListModel listModel = (DefaultListModel) list.getModel();
			int n = selected.Length;
			for (int i = 0; i < n; ++i)
			{
				PropertyValueGenerator propertyValueGenerator = (PropertyValueGenerator) listModel.remove(selected[i] - i);
				RemovePropertyValueGeneratorUndoableEdit undo = new RemovePropertyValueGeneratorUndoableEdit(model, propertyValueGenerator);
				undo.doEdit();
				addEdit(undo);
			}
		}

		/// <summary>
		/// Opens one dialog per selected item, one after another, and reuses a single editor by
		/// swapping its model. A fresh undo state is saved for each item, so cancelling one dialog
		/// rolls back only that item's edits and leaves earlier confirmed items as they are.
		/// </summary>
		public virtual void doEdit()
		{
			DoubleResourceBundle localization = getLocalization();
			JList valueRegisterList = getItemRegisterList();
			int[] selected = valueRegisterList.getSelectedIndices();
			if (selected == null || selected.Length == 0)
			{
				JOptionPane.showMessageDialog(this, localization.getValue("NO_ITEM_SELECTED_MESSAGE"), localization.getValue("NO_ITEM_SELECTED_TITLE"), JOptionPane.ERROR_MESSAGE);
				return;
			}

			DefaultPropertyValueGeneratorEditor editor = new DefaultPropertyValueGeneratorEditor(agentBuilder, null);
			DefaultListModel listModel = (DefaultListModel) valueRegisterList.getModel();
			int n = selected.Length;
			for (int i = 0; i < n; ++i)
			{
				UndoableEdit startState = getCurrentUndoEdit();
				DefaultPropertyValueGenerator propertyValueGenerator = (DefaultPropertyValueGenerator) listModel.get(selected[i]);
				editor.setModel(propertyValueGenerator);
				int option = JOptionPane.showConfirmDialog(this, editor, localization.getValue("EDIT_ITEM_REGISTER_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
				editor.stopEditing();
				if (option != JOptionPane.OK_OPTION)
				{
					undoAndRemoveTo(startState);
				}
				else
				{
					// After OK, the list's selection is reset to this single row.
					valueRegisterList.setSelectedIndex(selected[i]);
					valueRegisterList.ensureIndexIsVisible(selected[i]);
					valueRegisterList.repaint();
				}
			}
		}

		public AgentPopulationGeneratorEditor(AgentBuilder agentBuilder, AgentPopulationGenerator generator) : base(agentBuilder, generator)
		{
		}

		/// <summary>
		/// The numeric pane goes at index UPPER_PANEL (row 0) and the properties pane at index
		/// BOTTOM_PANEL (row 1). Both have weight 1, so they share extra space equally.
		/// </summary>
		protected internal override void buildComponents()
		{
			GridBagConstraints constraints = new GridBagConstraints();
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.weightx = 1;
			constraints.weighty = 1;
			this.add(buildNumericPane(), constraints, UPPER_PANEL);

			++constraints.gridy;
			constraints.gridx = 0;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.weightx = 1;
			constraints.weighty = 1;
			this.add(buildPropertiesPane(), constraints, BOTTOM_PANEL);
		}

		/// <summary>
		/// Sets the texts through the same index constants. The borders can be cast to TitledBorder
		/// because BorderFactory.createTitledBorder built them. The scroll pane gets a new titled
		/// border here rather than at build time.
		/// </summary>
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JPanel upperPane = (JPanel) getComponent(UPPER_PANEL);
			TitledBorder upperBorder = (TitledBorder) upperPane.getBorder();
			upperBorder.setTitle(l10n.getValue("UPPER_PANEL_TITLE"));
			JLabel numericLabel = (JLabel) upperPane.getComponent(NUMERIC_LABEL);
			numericLabel.setText(l10n.getValue("NUMERIC_TEXT"));
			numericLabel.setToolTipText(l10n.getValue("NUMERIC_TOOL_TIP_TEXT"));

			JPanel bottomPane = (JPanel) getComponent(BOTTOM_PANEL);
			TitledBorder bottomBorder = (TitledBorder) bottomPane.getBorder();
			bottomBorder.setTitle(l10n.getValue("BOTTOM_PANEL_TITLE"));
			JScrollPane valueRegisterScrollPane = (JScrollPane) bottomPane.getComponent(PROPERTIES_SCROLL_PANE);
			valueRegisterScrollPane.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder(), l10n.getValue("PROPERTIES_SCROLL_PANE_TITLE")));
			valueRegisterScrollPane.setToolTipText(l10n.getValue("PROPERTIES_SCROLL_PANE_TOOL_TIP_TEXT"));
			JButton addPropertiesButton = (JButton) bottomPane.getComponent(ADD_PROPERTIES_BUTTON);
			addPropertiesButton.setText(l10n.getValue("ADD_PROPERTIES_BUTTON_TEXT"));
			addPropertiesButton.setToolTipText(l10n.getValue("ADD_PROPERTIES_BUTTON_TOOL_TIP_TEXT"));
			JButton removePropertiesButton = (JButton) bottomPane.getComponent(REMOVE_PROPERTIES_BUTTON);
			removePropertiesButton.setText(l10n.getValue("REMOVE_PROPERTIES_BUTTON_TEXT"));
			removePropertiesButton.setToolTipText(l10n.getValue("REMOVE_PROPERTIES_BUTTON_TOOL_TIP_TEXT"));
			JButton editPropertiesButton = (JButton) bottomPane.getComponent(EDIT_PROPERTIES_BUTTON);
			editPropertiesButton.setText(l10n.getValue("EDIT_PROPERTIES_BUTTON_TEXT"));
			editPropertiesButton.setToolTipText(l10n.getValue("EDIT_PROPERTIES_BUTTON_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// Loads the model into the widgets. The combo is selected by the agent number's runtime
		/// class, and the card at the resulting index gets the value. When the agent number is
		/// null, the combo and cards keep their previous state. The list is cleared and refilled
		/// from the model's property values in order, so calling this again does not duplicate
		/// rows.
		/// </summary>
		public override void setModel(object model)
		{
			this.model = (AgentPopulationGenerator) model;
			base.setModel(model);

			if (this.model != null)
			{
				JPanel upperPanel = (JPanel) getComponent(UPPER_PANEL);
				JPanel cardPanel = (JPanel) upperPanel.getComponent(CARD_PANEL);
				JComboBox comboBox = (JComboBox) upperPanel.getComponent(NUMERIC_COMBO);
				NumericValueGenerator agentNumber = this.model.getAgentNumber();
				if (agentNumber != null)
				{
					comboBox.setSelectedItem(agentNumber.getClass());
					AbstractABuilderPanelEditor numericPane = (AbstractABuilderPanelEditor) cardPanel.getComponent(comboBox.getSelectedIndex());
					numericPane.setModel(agentNumber);
				}

				List valueGeneratorsList = this.model.getPropertyValues();
				JPanel itemRegisterPane = (JPanel) getComponent(BOTTOM_PANEL);
				JScrollPane listScrollPane = (JScrollPane) itemRegisterPane.getComponent(PROPERTIES_SCROLL_PANE);
				JList list = (JList) listScrollPane.getViewport().getView();
				DefaultListModel listModel = (DefaultListModel) list.getModel();
				listModel.clear();
				int n = valueGeneratorsList.size();
				for (int i = 0; i < n; ++i)
				{
					listModel.addElement(valueGeneratorsList.get(i));
				}
			}
		}

		/// <summary>
		/// Returns true for any non-null model, whether or not the agent number changed; the result
		/// of stopEditingNumeric is ignored.
		/// </summary>
		public override bool stopEditing()
		{
			if (model != null)
			{
				stopEditingNumeric();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a new default renderer for each call and replaces its text. The Class value's
		/// name is used as a localization key. When the lookup returns an empty string, the raw
		/// class name is shown instead.
		/// </summary>
		public virtual Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			DefaultListCellRenderer comp = new DefaultListCellRenderer();
			comp.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			DoubleResourceBundle localization = getLocalization();
			Class clazz = (Class) value;
			string label = localization.getValue(clazz.getName());
			if ("".Equals(label))
			{
				comp.setText(clazz.getName());
			}
			else
			{
				comp.setText(label);
			}
			return comp;
		}

		protected internal virtual DefaultListModel getItemRegisterListModel()
		{
			return (DefaultListModel) getItemRegisterList().getModel();
		}

		/// <summary>
		/// Finds which button fired by comparing identities with the components at the button
		/// indices; events from any other source are ignored.
		/// </summary>
		public virtual void actionPerformed(ActionEvent actionEvent)
		{
			object source = actionEvent.getSource();

			JPanel buttonsPanel = (JPanel) getComponent(BOTTOM_PANEL);
			if (source == buttonsPanel.getComponent(ADD_PROPERTIES_BUTTON))
			{
				doAdd();
			}
			else if (source == buttonsPanel.getComponent(REMOVE_PROPERTIES_BUTTON))
			{
				doRemove();
			}
			else if (source == buttonsPanel.getComponent(EDIT_PROPERTIES_BUTTON))
			{
				doEdit();
			}
		}
	}

}
