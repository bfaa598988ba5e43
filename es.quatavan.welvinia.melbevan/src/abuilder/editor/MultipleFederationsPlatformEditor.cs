/*
 * A Swing panel edits one platform's properties: its name, its federations, and two optional
 * services, a monitor and a dummy agent, that check boxes switch on or off. buildComponents
 * creates the controls and stores each under one of the index constants, localize fills in their
 * texts, and setModel loads a PlatformProperties into them. Changes flow back either all at once
 * through stopEditing or one at a time from the listeners: Enter or focus loss in the name field,
 * or a check box click. Each change is an undoable edit that is applied, passed to addEdit and
 * then announced as a model change. The federations list is handled by a
 * PlatformFederationsEditor, which only stopEditing asks to commit.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
    using System;
    using System.Runtime.Serialization;
    using global::IKVM.Attributes;
    using global::ikvm.@internal;
    using global::es.quatavan.welvinia.melbevan.abuilder.undo;
    using global::es.quatavan.welvinia.melbevan.common.model.undo;
    using global::es.quatavan.welvinia.melbevan.ameli.configuration;
    using global::es.quatavan.welvinia.melbevan.ameli.dummy;
    using global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
    using global::es.quatavan.welvinia.renvilor.properties;
    using global::java.awt;
    using global::java.awt.@event;
    using global::java.lang;
    using global::java.util;
    using global::javax.swing;
    using global::javax.swing.border;
    using global::javax.swing.text;
	using global::org.apache.log4j;

    [Implements(new string[] {"java.awt.event.ActionListener","java.awt.event.FocusListener"})]
    [Serializable]
    public class MultipleFederationsPlatformEditor : AbstractABuilderPanelEditor, ActionListener, global::java.util.EventListener, FocusListener
    {
        [LineNumberTable(new byte[] { 159, 67, 67, 109, 107, 135, 141, 103, 135, 109, 103, 135, 109, 103, 135 })]
        protected internal virtual void clearEditorComponents(bool enabled)
        {
            JTextField component = (JTextField) this.getComponent(PLATFORM_TEXT_FIELD);
            component.setText("");
            component.setEditable(enabled);
            PlatformFederationsEditor editor = (PlatformFederationsEditor) this.getComponent(FEDERATIONS_LIST);
            editor.setEnabled(enabled);
            // Passing null detaches the federations editor from the previous platform, so its rows
            // do not outlive the model.
            editor.setModel(null);
            JCheckBox box = (JCheckBox) this.getComponent(MONITORING_CHECK_BOX);
            box.setSelected(false);
            box.setEnabled(enabled);
            box = (JCheckBox) this.getComponent(DUMMY_CHECK_BOX);
            box.setSelected(false);
            box.setEnabled(enabled);
        }

        [LineNumberTable(new byte[] { 160, 213, 109, 103, 131, 205, 167 })]
        protected internal virtual void setTextTo(int index, es.quatavan.welvinia.melbevan.common.model.Named component)
        {
            JTextField field = (JTextField) this.getComponent(index);
            string name = component.getName();
            if (name == null)
            {
                field.setText("");
            }
            else
            {
                field.setText(name);
            }
        }

        [LineNumberTable(new byte[] { 
            161, 57, 0x8b, 0x8d, 0x6c, 0x8d, 0xa2, 0x6c, 0xd0, 0x8d, 0x66, 0x68, 110, 0xc2, 0xe2, 0x45
         })]
        public virtual bool stopEditingPlatformName()
        {
            // With no model loaded the field's text is ignored and nothing is recorded.
            if (this.model != null)
            {
                JTextField field = (JTextField) this.getComponent(PLATFORM_TEXT_FIELD);
                // Text is trimmed before comparison, so "  P1 " and "P1" count as the same name.
                string newName = java.lang.String.instancehelper_trim(field.getText());
                // C# string == compares values, so a blank field becomes a null name. For example,
                // "   " trims to "" and is stored as null.
                if ("" == newName)
                {
                    newName = null;
                }
                string name = this.model.getName();
                // A change is recorded only when old and new names differ. For example, old null
                // with a blank field gives null versus null, so no edit; old "P1" with field " P1
                // " gives no edit; old "P1" with field "P2" gives one edit and true.
                if ((name != newName) && ((name == null) || !name.Equals(newName)))
                {
                    ChangeNameUndoableEdit edit = new ChangeNameUndoableEdit(this.model, newName);
                    // The edit is applied before addEdit records it for undo, and listeners are
                    // told last, with old and new values, so they see the model already changed.
                    edit.doEdit();
                    this.addEdit(edit);
                    this.fireModelChanged("name", name, newName);
                    return true;
                }
                return false;
            }
            return false;
        }

        [LineNumberTable(new byte[] { 
            161, 0x65, 0x8b, 0x8d, 0x91, 0x83, 0x88, 0x6c, 0x8d, 0x66, 0x68, 110, 0xc2, 0xa2, 0x88, 0x8d, 
            0x66, 0x68, 110, 0xc2, 0xe2, 0x45
         })]
        public virtual bool stopEditingMonitoring()
        {
            if (this.model != null)
            {
                JCheckBox box = (JCheckBox) this.getComponent(MONITORING_CHECK_BOX);
                // Whether the service is present in the model is the only state compared with the
                // box. Its ServiceProperties object is not inspected.
                ServiceProperties property = this.model.getService(ClassLiteral<SimplePlatformMonitor>.Value);
                if (property == null)
                {
                    // A missing service with an unchecked box means nothing changed, so the method
                    // returns false without creating an edit.
                    if (box.isSelected())
                    {
                        // A new monitor service is created with null as its second argument, and
                        // the edit inserts it into the model.
                        property = new ServiceProperties(ClassLiteral<SimplePlatformMonitor>.Value, null);
                        InsertServiceUndoableEdit edit = new InsertServiceUndoableEdit(this.model, property);
                        edit.doEdit();
                        this.addEdit(edit);
                        this.fireModelChanged("services", null, property);
                        return true;
                    }
                    return false;
                }
                // A present service with a checked box is already in agreement, so false is
                // returned. Only unchecking removes it.
                if (!box.isSelected())
                {
                    RemoveServiceUndoableEdit edit2 = new RemoveServiceUndoableEdit(this.model, property);
                    edit2.doEdit();
                    this.addEdit(edit2);
                    this.fireModelChanged("services", null, property);
                    return true;
                }
                return false;
            }
            return false;
        }

        // Same insert or remove rule as stopEditingMonitoring, but for the dummy-agent service and
        // its box. This method reads the model without checking it for null first, so callers must
        // not reach it with no model. stopEditing checks this; actionPerformed does not.
        [LineNumberTable(new byte[] { 
            161, 0x9b, 0x6d, 0x71, 0x83, 0x88, 0x6c, 0x8d, 0x66, 0x68, 0x79, 0xc2, 0xa2, 0x88, 0x8d, 0x66, 
            0x68, 0x79, 0xc2
         })]
        public virtual bool stopEditingDummy()
        {
            JCheckBox box = (JCheckBox) this.getComponent(DUMMY_CHECK_BOX);
            ServiceProperties property = this.model.getService(ClassLiteral<DummyAgent>.Value);
            if (property == null)
            {
                if (box.isSelected())
                {
                    property = new ServiceProperties(ClassLiteral<DummyAgent>.Value, null);
                    InsertServiceUndoableEdit edit = new InsertServiceUndoableEdit(this.model, property);
                    edit.doEdit();
                    this.addEdit(edit);
                    this.listeners.fireModelChanged(this.model, "services", null, property);
                    return true;
                }
                return false;
            }
            if (!box.isSelected())
            {
                RemoveServiceUndoableEdit edit2 = new RemoveServiceUndoableEdit(this.model, property);
                edit2.doEdit();
                this.addEdit(edit2);
                this.listeners.fireModelChanged(this.model, "services", property, null);
                return true;
            }
            return false;
        }

        [LineNumberTable(new byte[] { 160, 72, 136 })]
        public MultipleFederationsPlatformEditor(AgentBuilder agentBuilder, PlatformProperties platform) : base(agentBuilder, platform)
        {
        }

        [LineNumberTable(new byte[] { 
            160, 87, 0x86, 0x6f, 0x88, 0x67, 0x67, 0x67, 0x6c, 0x6c, 0x67, 0x8d, 0x66, 0x67, 0x67, 110, 
            0x6c, 0x67, 0x67, 0x89, 0x91, 176, 110, 0x67, 0x6c, 0x6c, 0x67, 0x67, 0x89, 0x66, 0x67, 110, 
            0x67, 0x6c, 0x6c, 0x67, 0x67, 0x89, 0x67, 0x68, 110, 0x8a
         })]
        protected internal override void buildComponents()
        {
            // The grid has four rows: the label and name field, then the federations editor, then
            // the monitoring box, then the dummy box. One constraints object is reused, so every
            // field that differs from the previous row is reset explicitly before each add.
            GridBagConstraints constraints = new GridBagConstraints();
            constraints.insets = new Insets(5, 5, 5, 5);
            constraints.anchor = 0x11;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridy = 0;
            constraints.gridx = 0;
            constraints.weightx = 0f;
            constraints.weighty = 0f;
            constraints.gridwidth = 1;
            // The index given to add here is the one later passed to getComponent and cast, so
            // each control's type must match the casts elsewhere in the class.
            this.add(new JLabel(), constraints, PLATFORM_LABEL);
            JTextField component = new JTextField();
            // The name field listens for both action and focus events, so Enter and leaving the
            // field each commit the name. The check boxes below register only for action events.
            component.addActionListener(this);
            component.addFocusListener(this);
            constraints.gridx++;
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component, constraints, PLATFORM_TEXT_FIELD);
            PlatformFederationsEditor editor2 = new PlatformFederationsEditor(this.agentBuilder);
            editor2.setBorder(BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder()));
            constraints.gridy++;
            constraints.gridx = 0;
            constraints.weightx = 1f;
            // The federations editor is the only control with weighty 1 and fill BOTH, so it takes
            // all extra vertical space when the panel grows.
            constraints.weighty = 1f;
            constraints.fill = GridBagConstraints.BOTH;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(editor2, constraints, FEDERATIONS_LIST);
            JCheckBox box = new JCheckBox();
            box.addActionListener(this);
            constraints.gridy++;
            constraints.gridx = 0;
            constraints.weightx = 0f;
            constraints.weighty = 0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(box, constraints, MONITORING_CHECK_BOX);
            JCheckBox box2 = new JCheckBox();
            box2.addActionListener(this);
            // The dummy box reuses the monitoring box's constraints unchanged, moving only one row
            // down.
            constraints.gridy++;
            this.add(box2, constraints, DUMMY_CHECK_BOX);
        }

        [LineNumberTable(new byte[] { 
            160, 0x92, 0x6d, 0x71, 0x91, 0x8d, 0x6c, 0xd1, 0x6d, 0x71, 0x91, 110, 0x72, 146
         })]
        protected internal override void localize(DoubleResourceBundle l10n)
        {
            // The label's tooltip describes the name field next to it. The field itself gets no
            // tooltip.
            JLabel label = (JLabel) this.getComponent(PLATFORM_LABEL);
            label.setText(l10n.getValue("PLATFORM_TEXT"));
            label.setToolTipText(l10n.getValue("PLATFORM_TOOL_TIP_TEXT"));
            PlatformFederationsEditor editor = (PlatformFederationsEditor) this.getComponent(FEDERATIONS_LIST);
            // This cast holds because buildComponents gave the editor a border from
            // createTitledBorder. Replacing that border would break localize.
            TitledBorder border = (TitledBorder) editor.getBorder();
            border.setTitle(l10n.getValue("FEDERATIONS_LIST_BORDER_TITLE"));
            JCheckBox box = (JCheckBox) this.getComponent(MONITORING_CHECK_BOX);
            box.setText(l10n.getValue("MONITORING_TEXT"));
            box.setToolTipText(l10n.getValue("MONITORING_TOOL_TIP_TEXT"));
            box = (JCheckBox) this.getComponent(DUMMY_CHECK_BOX);
            box.setText(l10n.getValue("DUMMY_TEXT"));
            box.setToolTipText(l10n.getValue("DUMMY_TOOL_TIP_TEXT"));
        }

        [LineNumberTable(0x120)]
        public virtual JTextField getPlatformTextEditor()
        {
            return (JTextField) this.getComponent(PLATFORM_TEXT_FIELD);
        }

        [LineNumberTable(new byte[] { 
            160, 0xee, 0x6c, 0x87, 0x6d, 0x87, 0x86, 0x8d, 0xcd, 140, 0x91, 0x83, 0x8d, 0xa7, 0x72, 0x84, 
            110, 200
         })]
        public override void setModel(object model)
        {
            // The typed field is assigned before base.setModel, so it already holds the new value
            // or null by the time the base class runs. A model of any other type fails this cast.
            this.model = (PlatformProperties) model;
            base.setModel(model);
            // A flag of 1 means a model exists. It both enables the controls and selects the fill
            // step below.
            int hasModel = (this.model == null) ? 0 : 1;
            this.clearEditorComponents(hasModel != 0);
            if (hasModel != 0)
            {
                this.setTextTo(PLATFORM_TEXT_FIELD, this.model);
                PlatformFederationsEditor editor = (PlatformFederationsEditor) this.getComponent(FEDERATIONS_LIST);
                editor.setModel(this.model);
                ServiceProperties property = this.model.getService(ClassLiteral<SimplePlatformMonitor>.Value);
                // The boxes were unchecked by clearEditorComponents, so only present services need
                // to be ticked here.
                if (property != null)
                {
                    JCheckBox box = (JCheckBox) this.getComponent(MONITORING_CHECK_BOX);
                    box.setSelected(true);
                }
                ServiceProperties properties2 = this.model.getService(ClassLiteral<DummyAgent>.Value);
                if (properties2 != null)
                {
                    JCheckBox box = (JCheckBox) this.getComponent(DUMMY_CHECK_BOX);
                    box.setSelected(true);
                }
            }
        }

        [LineNumberTable(new byte[] { 161, 0x1f, 0x88, 0x67, 0x8d, 0x67, 0x67, 0x67, 0xa2 })]
        public override bool stopEditing()
        {
            // Commits the name, the federations list, the monitor and the dummy service, in that
            // order, each as its own undoable edit. True means a model was present, not that
            // anything changed.
            if (this.model != null)
            {
                this.stopEditingPlatformName();
                PlatformFederationsEditor editor = (PlatformFederationsEditor) this.getComponent(FEDERATIONS_LIST);
                editor.stopEditing();
                this.stopEditingMonitoring();
                this.stopEditingDummy();
                return true;
            }
            return false;
        }

        [LineNumberTable(new byte[] { 
            161, 0xcc, 0x67, 0x8a, 0x8c, 0x8a, 0x89, 0x8a, 0xc9, 0x6c, 0x8d, 0xdf, 1
         })]
        public virtual void actionPerformed(ActionEvent @event)
        {
            // Sources are compared by reference against the stored controls. Any other source is
            // only logged at WARN level.
            object source = @event.getSource();
            if (source == this.getComponent(PLATFORM_TEXT_FIELD))
            {
                // Pressing Enter commits the name right away, without waiting for stopEditing.
                this.stopEditingPlatformName();
            }
            else if (source == this.getComponent(MONITORING_CHECK_BOX))
            {
                // A check box click applies the matching service change at once, so each toggle
                // becomes its own undo step.
                this.stopEditingMonitoring();
            }
            else if (source == this.getComponent(DUMMY_CHECK_BOX))
            {
                this.stopEditingDummy();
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

        // Nothing happens when focus arrives. Edits are committed only when the field is left.
        public virtual void focusGained(FocusEvent @event)
        {
        }

        [LineNumberTable(new byte[] { 161, 250, 103, 0x8a, 0xc9, 0x6c, 0x8d, 0xdf, 1 })]
        public virtual void focusLost(FocusEvent @event)
        {
            object source = @event.getSource();
            // Only the name field registered for focus events, so any other source is unexpected
            // and is just logged.
            if (source == this.getComponent(PLATFORM_TEXT_FIELD))
            {
                this.stopEditingPlatformName();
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

        // These indices identify the controls passed to add and getComponent. They must stay
        // distinct and match the casts used with them.
        protected internal const int PLATFORM_LABEL = 0;
        protected internal const int PLATFORM_TEXT_FIELD = 1;
        protected internal const int FEDERATIONS_LIST = 2;
        protected internal const int MONITORING_CHECK_BOX = 3;
        protected internal const int DUMMY_CHECK_BOX = 4;

        [HideFromJava]
        protected MultipleFederationsPlatformEditor(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

		// This holds the platform being edited, or null when none is loaded. It is set only in
		// setModel, and each stopEditing method except stopEditingDummy checks it before touching
		// the controls.
		protected internal PlatformProperties model;
	}
}
