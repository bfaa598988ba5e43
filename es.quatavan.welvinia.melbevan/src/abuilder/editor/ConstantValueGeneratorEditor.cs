using System;
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using ConstantUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.ConstantUndoableEdit;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using Level = org.apache.log4j.Level;
	using Logger = org.apache.log4j.Logger;
	using Component = java.awt.Component;
	using GridBagConstraints = java.awt.GridBagConstraints;
	using Insets = java.awt.Insets;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;
	using FocusEvent = java.awt.@event.FocusEvent;
	using FocusListener = java.awt.@event.FocusListener;
	using EventObject = java.util.EventObject;
	using EventListener = java.util.EventListener;
	using JLabel = javax.swing.JLabel;
	using JTextComponent = javax.swing.text.JTextComponent;
	using JTextField = javax.swing.JTextField;

	[Serializable]
	public class ConstantValueGeneratorEditor : AbstractABuilderPanelEditor, ActionListener, FocusListener
	{
		protected internal const int CONSTANT_LABEL = 0;
		protected internal const int CONSTANT_TEXT_FIELD = 1;

		/// <summary>
		///  The node within our tree that we are editing.
		/// </summary>
		protected internal ConstantNumericValueGenerator model;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public ConstantValueGeneratorEditor(AgentBuilder agentBuilder, ConstantNumericValueGenerator platform) : base(agentBuilder, platform)
		{
		}

		/// <summary>
		/// Applies the typed constant to the model when it differs from the current value,
		/// recording an undo edit and announcing the change. Returns true only when the model
		/// changed; with no model set it returns false.
		/// </summary>
		public virtual bool stopEditingConstantValue()
		{
			if (model != null)
			{
				JTextField comp = (JTextField) this.getComponent(CONSTANT_TEXT_FIELD);

				// Text that is not a number records no edit.
				double newValue;
				try
				{
					newValue = java.lang.Double.valueOf(comp.getText()).doubleValue();
				}
				catch (java.lang.NumberFormatException)
				{
					return false;
				}
				double oldValue = (double) model.getConstantValue();
				// Equal values produce no undo edit and no event, so pressing Enter or leaving
				// focus without a change does not clutter the undo history.
				if (oldValue != newValue)
				{
					ConstantUndoableEdit edit = new ConstantUndoableEdit(model, newValue);
					// The edit is applied before it is recorded, so the undo history only holds
					// edits that have already happened.
					edit.doEdit();
					addEdit(edit);

					// The change is announced under the property name "mean" even though this
					// editor holds a constant value.
					fireModelChanged("mean", new java.lang.Double(oldValue), new java.lang.Double(newValue));
					return true;
				}

				return false;
			}
			return false;
		}

		/// <summary>
		///  Build the components to hold our general world model properties.
		/// </summary>
		protected internal override void buildComponents()
		{
			GridBagConstraints constraints = new GridBagConstraints();

			constraints.insets = new Insets(5, 5, 5, 5);
			constraints.anchor = GridBagConstraints.WEST;
			constraints.fill = GridBagConstraints.NONE;
			constraints.gridy = 0;
			constraints.gridx = 0;
			constraints.weightx = 0.0F;
			constraints.weighty = 0.0F;
			constraints.gridwidth = 1;

			// Components are added at fixed indexes, which the getComponent lookups elsewhere
			// depend on.
			add(new JLabel(), constraints, CONSTANT_LABEL);
			JTextField comp = new JTextField();
			// Enter and loss of focus both commit the value, so it is applied however typing ends.
			comp.addActionListener(this);
			comp.addFocusListener(this);
			constraints.gridx++;
			constraints.weightx = 1.0F;
			constraints.fill = GridBagConstraints.HORIZONTAL;
			constraints.gridwidth = GridBagConstraints.REMAINDER;
			add(comp, constraints, CONSTANT_TEXT_FIELD);
		}

		/// <summary>
		///  Localize the labels and tool tips.
		/// </summary>
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JLabel label = (JLabel) this.getComponent(CONSTANT_LABEL);
			label.setText(l10n.getValue("CONSTANT_TEXT"));
			label.setToolTipText(l10n.getValue("CONSTANT_TOOL_TIP_TEXT"));
		}

		/// <summary>
		///  Set the model to be edited and update the components accordingly.
		/// </summary>
		public override void setModel(object model)
		{
			this.model = (ConstantNumericValueGenerator) model;
			base.setModel(model);

			// With no model the field shows 0.0, so it always holds text that parses as a number.
			JTextField text = (JTextField) this.getComponent(CONSTANT_TEXT_FIELD);
			if (this.model == null)
			{
				text.setText(java.lang.Double.toString(0.0));
			}
			else
			{
				text.setText(java.lang.Double.toString(this.model.getConstantValue()));
			}
		}

		/// <summary>
		///  Stop editing changes that the user may be currently typing. Return true unless the editor is
		///  empty and therefore no editor has been set yet.
		/// </summary>
		public override bool stopEditing()
		{
			if (model != null)
			{
				// Calls stopEditingConstantValue but returns true whatever it reports, because the
				// result only says whether a model is set.
				stopEditingConstantValue();
				return true;
			}
			return false;
		}

		/// <summary>
		///  Invoked when an action occurs.
		/// </summary>
		public virtual void actionPerformed(ActionEvent @event)
		{
			object source = @event.getSource();

			// Only the text field is expected to send events here; anything else is logged as a
			// warning.
			if (source == this.getComponent(CONSTANT_TEXT_FIELD))
			{
				stopEditingConstantValue();
				return;
			}

			Logger logger = Logger.getLogger(getClass());
			if (logger.isEnabledFor(Level.WARN))
			{
				logger.warn("Unexpected event :" + @event);
			}
		}

		public virtual void focusGained(FocusEvent @event)
		{
		}

		/// <summary>
		///  Invoked when a component loses the keyboard focus.
		/// </summary>
		public virtual void focusLost(FocusEvent @event)
		{
			object source = @event.getSource();

			if (source == this.getComponent(CONSTANT_TEXT_FIELD))
			{
				stopEditingConstantValue();
				return;
			}

			Logger logger = Logger.getLogger(getClass());
			if (logger.isEnabledFor(Level.WARN))
			{
				logger.warn("Unexpected event :" + @event);
			}
		}
	}

}
