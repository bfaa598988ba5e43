/*
 * Edits the mean and deviation of a normal numeric value generator through two text fields that
 * commit on Enter or on focus loss. setModel copies the generator's values into the fields. Each
 * stop-editing method parses its field, compares the result with the model, applies an undoable
 * edit, adds it to the undo history and notifies listeners. Components are fetched by the index
 * they were added at, so the add order in buildComponents and the index constants must agree.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
    using System;
    using global::es.quatavan.welvinia.melbevan.abuilder.undo;
    using global::es.quatavan.welvinia.renvilor.properties;
    using global::java.awt;
    using global::java.awt.@event;
    using global::java.lang;
    using global::java.util;
    using global::javax.swing;
    using global::javax.swing.text;
	using global::IKVM.Attributes;
	using global::System.Runtime.Serialization;
	using global::org.apache.log4j;

    /// <summary>
    /// Panel editor for a normal value generator's mean and deviation. Fields sit at indexes 1 and
    /// 3, each with a label before it.
    /// </summary>
    [Serializable]
    [Implements(new string[] {"java.awt.event.ActionListener","java.awt.event.FocusListener"})]
    public class NormalValueGeneratorEditor : AbstractABuilderPanelEditor, ActionListener, global::java.util.EventListener, FocusListener
    {
        // Passes both arguments unchanged to the base constructor and adds nothing of its own.
        [LineNumberTable(new byte[] { 
            105, 0x88
         })]
        public NormalValueGeneratorEditor(AgentBuilder agentBuilder, NormalNumericValueGenerator platform) : base(agentBuilder, platform)
        {
        }

        // Parses the mean field and records an edit only if the value differs from the model. Text
        // that is not a number records no edit.
        [LineNumberTable(new byte[] { 160, 0xb6, 0xab, 0x6d, 0x92, 0x8d, 0x84, 0x6d, 0x66, 0x68, 120, 0xc2, 0xe2, 0x45 })]
        public virtual bool stopEditingMeanValue()
        {
            // With no generator set, neither the field nor the model is touched.
            if ((this.model != null))
            {
                JTextField field = (JTextField) this.getComponent(MEAN_TEXT_FIELD);
                double mean;
                try
                {
                    // Java's Double.valueOf ignores surrounding whitespace, so " 2.5 " gives 2.5,
                    // while empty text or "abc" throws NumberFormatException.
                    mean = java.lang.Double.valueOf(field.getText()).doubleValue();
                }
                catch (java.lang.NumberFormatException)
                {
                    // On bad text the field keeps what the user typed and the model keeps its old
                    // mean. Nothing resets the field here.
                    return false;
                }
                // Because NaN never equals itself, typing "NaN" records a new edit on every
                // commit, even when the model already holds NaN.
                double meanValue = this.model.getMeanValue();
                // Exact double comparison. Retyping "1" over 1.0 parses to an equal value, so no
                // edit is recorded.
                if ((meanValue != mean))
                {
                    // Apply, record, then notify: listeners are called only after the model
                    // already holds the new mean.
                    MeanNormalRandomUndoableEdit edit = new MeanNormalRandomUndoableEdit(this.model, mean);
                    edit.doEdit();
                    this.addEdit(edit);
                    // Old and new values are boxed, since the listeners take objects.
                    this.fireModelChanged("mean", new java.lang.Double(meanValue), new java.lang.Double(mean));
                    // stopEditing ignores this result, so only direct callers such as
                    // actionPerformed and focusLost receive it, and both of them discard it too.
                    return true;
                }
                return false;
            }
            return false;
        }

        // Same rule as stopEditingMeanValue, for the deviation field.
        [LineNumberTable(new byte[] { 160, 220, 0xab, 0x6d, 0x92, 0x8d, 0x84, 0x6d, 0x66, 0x68, 120, 0xc2, 0xe2, 0x45 })]
        public virtual bool stopEditingDeviationValue()
        {
            if ((this.model != null))
            {
                JTextField field = (JTextField) this.getComponent(DEVIATION_TEXT_FIELD);
                double deviation;
                try
                {
                    deviation = java.lang.Double.valueOf(field.getText()).doubleValue();
                }
                catch (java.lang.NumberFormatException)
                {
                    return false;
                }
                // For example, a model deviation of 2.0 and field text "2.00" parse to equal
                // values and record nothing, while "2.5" records an edit from 2.0 to 2.5.
                double deviationValue = this.model.getDeviationValue();
                if ((deviationValue != deviation))
                {
                    // The edit is built from the model and the parsed deviation. The old value is
                    // read above so that listeners can receive it.
                    DeviationNormalUndoableEdit edit = new DeviationNormalUndoableEdit(this.model, deviation);
                    edit.doEdit();
                    this.addEdit(edit);
                    this.fireModelChanged("deviation", new java.lang.Double(deviationValue), new java.lang.Double(deviation));
                    return true;
                }
                return false;
            }
            return false;
        }

        // Two label and field rows. Each row's field gets gridwidth REMAINDER so the next label
        // starts a new row. Add order sets indexes 0 to 3.
        [LineNumberTable(new byte[] { 
            120, 0x86, 0x6f, 0x88, 0x67, 0x67, 0x67, 0x6c, 0x6c, 0x67, 0x8d, 0x66, 0x67, 0x67, 110, 0x6c, 
            0x67, 0x67, 0x89, 110, 0x67, 0x6c, 0x67, 0x67, 0xad, 0x66, 0x67, 0x67, 110, 0x6c, 0x67, 0x67, 
            0x89
         })]
        protected internal override void buildComponents()
        {
            GridBagConstraints constraints = new GridBagConstraints();
            constraints.insets = new Insets(5, 5, 5, 5);
            constraints.anchor = 0x11;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridy = 0;
            constraints.gridx = 0;
            constraints.weightx = 0f;
            constraints.weighty = 0f;
            constraints.gridwidth = 1;
            this.add(new JLabel(), constraints, MEAN_LABEL);
            JTextField component = new JTextField();
            component.addActionListener(this);
            component.addFocusListener(this);
            constraints.gridx++;
            // The fields take all the extra width, and the labels, at weight 0, keep their natural
            // size.
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component, constraints, MEAN_TEXT_FIELD);
            // Moves to the second row and back to the first column before the deviation label is
            // added.
            constraints.gridy++;
            constraints.gridx = 0;
            constraints.weightx = 0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = 1;
            // gridwidth goes back to 1 here, because the field before it left it at REMAINDER.
            this.add(new JLabel(), constraints, DEVIATION_LABEL);
            JTextField field2 = new JTextField();
            field2.addActionListener(this);
            field2.addFocusListener(this);
            constraints.gridx++;
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            // This is added last, so the deviation field sits at index 3, matching
            // DEVIATION_TEXT_FIELD.
            this.add(field2, constraints, DEVIATION_TEXT_FIELD);
        }

        [LineNumberTable(new byte[] { 
            160, 0x68, 0x6d, 0x71, 0x91, 0x6d, 0x71, 0x91
         })]
        protected internal override void localize(DoubleResourceBundle l10n)
        {
            JLabel label = (JLabel) this.getComponent(MEAN_LABEL);
            label.setText(l10n.getValue("MEAN_TEXT"));
            label.setToolTipText(l10n.getValue("MEAN_TOOL_TIP_TEXT"));
            label = (JLabel) this.getComponent(DEVIATION_LABEL);
            label.setText(l10n.getValue("DEVIATION_TEXT"));
            label.setToolTipText(l10n.getValue("DEVIATION_TOOL_TIP_TEXT"));
        }

        [LineNumberTable(new byte[] { 
            160, 0x7e, 0x6c, 0x87, 0x6d, 0xad, 0x88, 0x75, 0xd7, 0x7f, 1, 0xdf, 1
         })]
        public override void setModel(object model)
        {
            // The typed field and the base model are both set before the text fields are
            // refreshed.
            this.model = (NormalNumericValueGenerator) model;
            base.setModel(model);
            JTextField component = (JTextField) this.getComponent(MEAN_TEXT_FIELD);
            JTextField field2 = (JTextField) this.getComponent(DEVIATION_TEXT_FIELD);
            // With no model, both stop-editing methods return before reading the fields, so the
            // "0.0" shown here is never committed.
            if (this.model == null)
            {
                // With no model, both fields show "0.0" (the boxed 0 turned into a string) instead
                // of staying blank.
                component.setText(java.lang.String.valueOf(new java.lang.Double(0f)));
                field2.setText(java.lang.String.valueOf(new java.lang.Double(0f)));
            }
            else
            {
                // Java's Double string form shows 1.0 as "1.0" and 1e7 as "1.0E7". Both parse back
                // to the same value, so committing an untouched field records no edit.
                component.setText(java.lang.String.valueOf(new java.lang.Double(this.model.getMeanValue())));
                field2.setText(java.lang.String.valueOf(new java.lang.Double(this.model.getDeviationValue())));
            }
        }

        // Commits the mean before the deviation. Returns true whenever a model is set.
        [LineNumberTable(new byte[] { 160, 0x9f, 0x88, 0x67, 0x87, 0xa2 })]
        public override bool stopEditing()
        {
            // Returns true even when a field holds text that cannot be parsed and no edit is made.
            if ((this.model != null))
            {
                this.stopEditingMeanValue();
                this.stopEditingDeviationValue();
                return true;
            }
            return false;
        }

        [LineNumberTable(new byte[] { 
            161, 4, 0x67, 0x8a, 0x89, 0x8a, 0xc9, 0x6c, 0x8d, 0xdf, 1
         })]
        public virtual void actionPerformed(ActionEvent @event)
        {
            // Both fields have this panel as their action listener, so the event source tells them
            // apart. Any other source is only logged.
            object source = @event.getSource();
            if (source == this.getComponent(MEAN_TEXT_FIELD))
            {
                this.stopEditingMeanValue();
            }
            else if (source == this.getComponent(DEVIATION_TEXT_FIELD))
            {
                this.stopEditingDeviationValue();
            }
            else
            {
                // The logger is looked up by the runtime class on each call, and the message is
                // only built when WARN is enabled.
                Logger logger = Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(Level.WARN))
                {
                    logger.warn(new StringBuilder().append("Unexpected event :").append(@event).toString());
                }
            }
        }

        // Nothing happens on focus gain. Values are committed only when focus is lost.
        public virtual void focusGained(FocusEvent @event)
        {
        }

        // Both fields commit on focus loss as well as on Enter.
        [LineNumberTable(new byte[] {
            161, 46, 0x67, 0x8a, 0x89, 0x8a, 0xc9, 0x6c, 0x8d, 0xdf, 1
         })]
        public virtual void focusLost(FocusEvent @event)
        {
            // Pressing Enter and then tabbing away commits the same text twice. The second call
            // finds an equal value and records nothing.
            object source = @event.getSource();
            if (source == this.getComponent(MEAN_TEXT_FIELD))
            {
                this.stopEditingMeanValue();
            }
            else if (source == this.getComponent(DEVIATION_TEXT_FIELD))
            {
                this.stopEditingDeviationValue();
            }
            else
            {
                Logger logger = Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(Level.WARN))
                {
                    logger.warn(new StringBuilder().append("Unexpected event :").append(@event).toString());
                }
            }
        }

        // These indexes are positions in the container, so reordering the adds in buildComponents
        // would make the casts in the other methods fail or pick the wrong component.
        protected internal const int MEAN_LABEL = 0;
        protected internal const int MEAN_TEXT_FIELD = 1;
        protected internal const int DEVIATION_LABEL = 2;
        protected internal const int DEVIATION_TEXT_FIELD = 3;

        [HideFromJava]
        protected NormalValueGeneratorEditor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

		// The typed copy of the model that setModel stores. When it is null, no generator is being
		// edited, and every commit method checks it before touching the fields.
		protected internal NormalNumericValueGenerator model;
	}
}
