using System;
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using ChangeNameUndoableEdit = es.quatavan.welvinia.melbevan.common.model.undo.ChangeNameUndoableEdit;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using Component = java.awt.Component;
	using BorderFactory = javax.swing.BorderFactory;
	using Border = javax.swing.border.Border;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using Insets = java.awt.Insets;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;
	using CardLayout = java.awt.CardLayout;
	using Container = java.awt.Container;
	using GridBagLayout = java.awt.GridBagLayout;
	using DefaultListCellRenderer = javax.swing.DefaultListCellRenderer;
	using JComboBox = javax.swing.JComboBox;
	using JComponent = javax.swing.JComponent;
	using JLabel = javax.swing.JLabel;
	using JList = javax.swing.JList;
	using JPanel = javax.swing.JPanel;
	using JTextComponent = javax.swing.text.JTextComponent;
	using JTextField = javax.swing.JTextField;
	using ListCellRenderer = javax.swing.ListCellRenderer;
	using TitledBorder = javax.swing.border.TitledBorder;

	/// <summary>
	///  The editor for the DefaultPropertyValueGenerator.
	/// </summary>
	[Serializable]
	public class DefaultPropertyValueGeneratorEditor : AbstractABuilderPanelEditor, ListCellRenderer
	{
		protected internal const int NAME_PANEL = 0;
		protected internal const int NUMERIC_PANEL = 1;
		protected internal const int NAME_LABEL = 0;
		protected internal const int NAME_TEXT_FIELD = 1;
		protected internal const int NUMERIC_LABEL = 0;
		protected internal const int NUMERIC_COMBO = 1;
		protected internal const int CARD_PANEL = 2;

		/// <summary>
		///  The node within our tree that we are editing.
		/// </summary>
		protected internal DefaultPropertyValueGenerator model;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public DefaultPropertyValueGeneratorEditor(AgentBuilder agentBuilder, DefaultPropertyValueGenerator generator) : base(agentBuilder, generator)
		{
		}

		/// <summary>
		///  Stop editing changes that the user may be currently typing. Return true unless the editor is
		///  empty and therefore no editor has been set yet.
		/// </summary>
		public override bool stopEditing()
		{
			if (model != null)
			{
				// Name comes first, then the numeric settings. Each one records its own undo edit
				// and fires its own event.
				stopEditingName();
				stopEditingNumeric();
				return true;
			}
			return false;
		}

		/// <summary>
		///  Set the model to be edited and update the components accordingly.
		/// </summary>
		public override void setModel(object model)
		{
			// The field is assigned before base.setModel so the typed model is ready for whatever
			// the base class does next.
			this.model = (DefaultPropertyValueGenerator) model;
			base.setModel(model);

			if (this.model != null)
			{
				string name = this.model.getName();
				JPanel namePane = (JPanel) this.getComponent(0);
				JTextField text = (JTextField) namePane.getComponent(1);
				// A null name is shown as an empty field, which matches stopEditingName turning an
				// empty entry back into null.
				if (name != null)
				{
					text.setText(name);
				}
				else
				{
					text.setText("");
				}

				/* Set numeric values and enable the correct editor */
				JPanel numberPane = (JPanel) this.getComponent(1);
				JPanel p = (JPanel) numberPane.getComponent(2);
				JComboBox combo = (JComboBox) numberPane.getComponent(1);
				ValueGenerator valueGen = this.model.getProperties();
				if (valueGen != null)
				{
					// Combo items are Class objects, so selecting the generator's runtime class
					// also picks the matching card index. This only works for the three classes
					// added in buildNumericPane.
					combo.setSelectedItem(ikvm.runtime.Util.getClassFromObject(valueGen));
					// The card panel holds its editors in the same order as the combo items, so
					// the selected index is also the child index of the editor.
					AbstractABuilderPanelEditor editor = (AbstractABuilderPanelEditor) p.getComponent(combo.getSelectedIndex());
					editor.setModel(valueGen);
				}
			}
		}

		/// <summary>
		///  Build the panels that holds the name of the property.
		/// </summary>
		protected internal virtual JPanel buildNamePane()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			JPanel p = new JPanel(new GridBagLayout());
			p.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));

			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.fill = GridBagConstraints.NONE;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0F;
			constraints.weighty = 0.0F;
			constraints.gridwidth = 1;

			/* Name label and text */
			p.add(new JLabel(), constraints, NAME_LABEL);
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridx++;
			constraints.weightx = 1.0F;
			constraints.weighty = 1.0F;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			JTextField comp = new JTextField();
			p.add(comp, constraints, NAME_TEXT_FIELD);
			return p;
		}

		/// <summary>
		///  Build the panels that holds the settings for the numeric values.
		/// </summary>
		protected internal virtual JPanel buildNumericPane()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			JPanel p = new JPanel(new GridBagLayout());
			p.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));

			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.fill = GridBagConstraints.NONE;
			constraints.anchor = GridBagConstraints.WEST;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0F;
			constraints.weighty = 0.0F;
			constraints.gridwidth = 1;

			/* distribution type label */
			p.add(new JLabel(), constraints, NUMERIC_LABEL);

			/* Panel for the actual value editors */
			JPanel cardPane = new JPanel();
			CardLayout cardLayout = new CardLayout();
			cardPane.setLayout(cardLayout);

			/* Create a RANDOM NumericValueEditor to be added to our cardPane. */
			RandomValueGeneratorEditor sample = new RandomValueGeneratorEditor(agentBuilder, new RandomNumericValueGenerator(0.0, 100.0));
			// Each card's name is its index as a string, so CardSwitchListener can show it with ""
			// + selectedIndex. The order must match the combo items.
			cardPane.add(sample, "0");

			/* Create a NORMAL NumericValueEditor to be added to our cardPane. */
			NormalValueGeneratorEditor sample2 = new NormalValueGeneratorEditor(agentBuilder, new NormalNumericValueGenerator(1.0, 1.0));
			cardPane.add(sample2, "1");

			/* Create a CONSTANT NumericValueEditor to be added to our cardPane. */
			ConstantValueGeneratorEditor sample3 = new ConstantValueGeneratorEditor(agentBuilder, new ConstantNumericValueGenerator(1.0));
			cardPane.add(sample3, "2");

			/* A combo box to select between different probability distributions */
			JComboBox combo = new JComboBox();
			// This listener is added before any items. Adding the first item selects it and fires
			// an action, so the first card is shown right away.
			combo.addActionListener(new CardSwitchListener(this, cardLayout, cardPane, combo));

			/* We're using our own cell renderer */
			combo.setRenderer(this);

			/* Add renderable objects */
			combo.addItem(ikvm.@internal.ClassLiteral<RandomNumericValueGenerator>.Value);
			combo.addItem(ikvm.@internal.ClassLiteral<NormalNumericValueGenerator>.Value);
			combo.addItem(ikvm.@internal.ClassLiteral<ConstantNumericValueGenerator>.Value);

			constraints.gridx++;
			constraints.weightx = 1.0F;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			p.add(combo, constraints, NUMERIC_COMBO);

			constraints.gridx = 0;
			constraints.gridy++;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			/* Panel for the actual value editors */
			p.add(cardPane, constraints, CARD_PANEL);

			return p;
		}

		/// <summary>
		///  Stops editing the name if the user had changed it.
		/// </summary>
		/// <returns> true if the name was indeed changed.
		/// </returns>
		public virtual bool stopEditingName()
		{
			if (model != null)
			{
				JPanel pane = (JPanel) this.getComponent(0);
				JTextField text = (JTextField) pane.getComponent(1);
				// Whitespace is trimmed. An empty result becomes null so the model keeps its
				// automatically generated default name.
				string newValue = text.getText().Trim();
				/* Save the automatically generated default name */
				if ("".Equals(newValue))
				{
					newValue = null;
				}

				string oldValue = model.getName();
				// Matching references, including both being null, count as unchanged. Otherwise
				// value equality is checked, and a null old name against a non-null new one counts
				// as a change.
				if (object.ReferenceEquals(oldValue, newValue) == false)
				{
					if (oldValue == null || oldValue.Equals(newValue) == false)
					{
						ChangeNameUndoableEdit edit = new ChangeNameUndoableEdit(model, newValue);
						edit.doEdit();
						addEdit(edit);

						fireModelChanged("name", oldValue, newValue);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		///  Stops editing the numeric values. </p> Returns true if any of the numeric value have been
		///  changed.
		/// </summary>
		public virtual bool stopEditingNumeric()
		{
			if (model != null)
			{
				JPanel numberPane = (JPanel) this.getComponent(1);
				JPanel p = (JPanel) numberPane.getComponent(2);
				JComboBox combo = (JComboBox) numberPane.getComponent(1);

				// Only the visible card's editor is committed and read, so choosing another
				// distribution replaces the generator with that card's model.
				AbstractABuilderPanelEditor editor = (AbstractABuilderPanelEditor) p.getComponent(combo.getSelectedIndex());
				editor.stopEditing();

				ValueGenerator newRandDist = (ValueGenerator) editor.getModel();
				ValueGenerator oldRandDist = model.getProperties();

				if (object.ReferenceEquals(newRandDist, oldRandDist) == false)
				{
					// If the editor's model is null and the old one is not, that counts as a
					// change. Otherwise the generators are compared with Equals, so equal copies
					// record no edit.
					if (newRandDist == null || !newRandDist.Equals(oldRandDist))
					{
						es.quatavan.welvinia.melbevan.abuilder.undo.DefaultPropertyUndoableEdit edit = new es.quatavan.welvinia.melbevan.abuilder.undo.DefaultPropertyUndoableEdit(model, newRandDist);
						edit.doEdit();
						addEdit(edit);

						fireModelChanged("properties", oldRandDist, newRandDist);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		///  Build the components to hold our general world model properties.
		/// </summary>
		protected internal override void buildComponents()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.fill = GridBagConstraints.BOTH;
			// The name row takes no extra space, and the numeric row, with weights of 1, takes all
			// the leftover room.
			constraints.weightx = 0.0F;
			constraints.weighty = 0.0F;

			/* First panel: name */
			add(buildNamePane(), constraints, NAME_PANEL);

			constraints.gridy++;
			constraints.fill = GridBagConstraints.BOTH;
			constraints.weightx = 1.0F;
			constraints.weighty = 1.0F;
			/* Second panel: numbers */
			add(buildNumericPane(), constraints, NUMERIC_PANEL);
		}

		/// <summary>
		///  Localize the labels and tool tips.
		/// </summary>
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JPanel namePane = (JPanel) this.getComponent(0);
			// The casts to TitledBorder rely on both panes being built with createTitledBorder.
			TitledBorder b = (TitledBorder) namePane.getBorder();
			b.setTitle(l10n.getValue("NAME_PANEL_TITLE"));
			JLabel label = (JLabel) namePane.getComponent(0);
			label.setText(l10n.getValue("NAME_TEXT"));
			label.setToolTipText(l10n.getValue("NAME_TEXT_TOOL_TIP_TEXT"));

			JPanel numberPane = (JPanel) this.getComponent(1);
			b = (TitledBorder) numberPane.getBorder();
			b.setTitle(l10n.getValue("NUMERIC_PANEL_TITLE"));
			label = (JLabel) numberPane.getComponent(0);
			label.setText(l10n.getValue("NUMERIC_TEXT"));
			label.setToolTipText(l10n.getValue("NUMERIC_TOOL_TIP_TEXT"));
		}

		public virtual Component getListCellRendererComponent(JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			// A new default renderer is made for every cell, so the standard selection colours are
			// kept and only the text is replaced.
			DefaultListCellRenderer defaultListCellRenderer = new DefaultListCellRenderer();

			defaultListCellRenderer.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);

			DoubleResourceBundle l10n = getLocalization();
			java.lang.Class v = (java.lang.Class) value;
			// Items are looked up by their fully qualified class name. If the bundle gives an
			// empty string, the class name itself is shown.
			string valueText = l10n.getValue(v.getName());

			if ("".Equals(valueText))
			{
				defaultListCellRenderer.setText(v.getName());
			}
			else
			{
				defaultListCellRenderer.setText(valueText);
			}

			return defaultListCellRenderer;
		}
	}

}
