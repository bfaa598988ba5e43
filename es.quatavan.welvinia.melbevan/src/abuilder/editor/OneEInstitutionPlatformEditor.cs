/*
 * Edits, in a Swing form, a platform's name, the name of its first federation, the name and
 * specification file of that federation's first e-institution, and two service toggles.
 * buildComponents lays out eleven components at fixed indices, and localize gives them text.
 * setModel clears the form and fills it from a PlatformProperties object. Each stopEditing* method
 * compares one control with the model; when they differ, it applies an undoable edit, records it
 * with addEdit and fires a model-changed event carrying the old and new values. actionPerformed
 * and focusLost route control events to these methods, and stopEditing runs all six in turn.
 */
using System;
using ikvm.lang;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.text;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.dummy;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.undo;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{

    /// <summary>
    /// The class is its own ActionListener and FocusListener. buildComponents registers this
    /// instance on its controls, so each handler below must tell controls apart by comparing the
    /// event source with getComponent at each index.
    /// </summary>
    [Serializable]
    public class OneEInstitutionPlatformEditor : AbstractABuilderPanelEditor, ActionListener, EventListener, FocusListener
    {

        /// <summary>
        /// These constants are the indices passed to add in buildComponents and read back through
        /// getComponent everywhere else. Components are added in ascending order 0 to 10, so each
        /// index equals the component's position; adding, removing or reordering a component means
        /// renumbering these to match.
        /// </summary>
        protected internal const int PLATFORM_LABEL = 0;

        protected internal const int PLATFORM_TEXT_FIELD = 1;

        protected internal const int FEDERATION_LABEL = 2;

        protected internal const int FEDERATION_TEXT_FIELD = 3;

        protected internal const int EINSTITUTION_LABEL = 4;

        protected internal const int EINSTITUTION_TEXT_FIELD = 5;

        protected internal const int EINSTITUTION_SPECIFICATION_LABEL = 6;

        protected internal const int EINSTITUTION_SPECIFICATION_TEXT_FIELD = 7;

        /// <summary>
        /// The browse button sits on the same grid row as the specification field, right after it.
        /// </summary>
        protected internal const int EINSTITUTION_SPECIFICATION_BUTTON = 8;

        /// <summary>
        /// Both check boxes map to services: monitoring to a SimpleEInstitutionMonitor on the first
        /// e-institution, dummy to a DummyAgent on the platform itself.
        /// </summary>
        protected internal const int MONITORING_CHECK_BOX = 9;

        protected internal const int DUMMY_CHECK_BOX = 10;

        /// <summary>
        /// The platform being edited, assigned in setModel; null means the form is blank and
        /// locked. Every stopEditing* method reads and edits through it, and the nested ones only
        /// touch federation 0 and its e-institution 0.
        /// </summary>
        protected internal PlatformProperties model;

        /// <summary>
        /// Always empties text and unticks boxes, whatever enabled is, so nothing from a previous
        /// model survives. With enabled false, the text fields become read-only rather than
        /// disabled, while the button and check boxes are disabled.
        /// </summary>
        protected internal virtual void clearEditorComponents(bool enabled)
        {
            JTextField component = (JTextField)getComponent(PLATFORM_TEXT_FIELD);
            component.setText("");
            component.setEditable(enabled);
            component = (JTextField)getComponent(FEDERATION_TEXT_FIELD);
            component.setText("");
            component.setEditable(enabled);
            component = (JTextField)getComponent(EINSTITUTION_TEXT_FIELD);
            component.setText("");
            component.setEditable(enabled);
            component = (JTextField)getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD);
            component.setText("");
            component.setEditable(enabled);
            JButton jButton = (JButton)getComponent(EINSTITUTION_SPECIFICATION_BUTTON);
            jButton.setEnabled(enabled);
            JCheckBox jCheckBox = (JCheckBox)getComponent(MONITORING_CHECK_BOX);
            jCheckBox.setSelected(false);
            jCheckBox.setEnabled(enabled);
            jCheckBox = (JCheckBox)getComponent(OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX);
            jCheckBox.setSelected(false);
            jCheckBox.setEnabled(enabled);
        }

        /// <summary>
        /// Shows a Named object's name, or an empty field when the name is null, so a null name is
        /// never rendered as the text "null".
        /// </summary>
        protected internal virtual void setTextTo(int index, Named component)
        {
            JTextField jTextField = (JTextField)getComponent(index);
            string name = component.getName();
            if (name == null)
                jTextField.setText("");
            else
                jTextField.setText(name);
        }

        /// <summary>
        /// Returns true only when an edit was made. Trimmed empty text becomes null, so clearing
        /// the field stores a null name rather than an empty string.
        /// </summary>
        public virtual bool stopEditingPlatformName()
        {
            if (model != null)
            {
                JTextField text = (JTextField)getComponent(PLATFORM_TEXT_FIELD);
                string newName = text.getText().Trim();
                if (newName == "")
                    newName = null;
                string name = model.getName();
                // The name differs unless both are null or the strings are equal. For example:
                // null and null gives no edit; "A" and "A" gives no edit even for different
                // instances; "A" and null gives an edit; null and "B" gives an edit.
                if (!object.ReferenceEquals(name, newName) && (name == null || !name.Equals(newName)))
                {
                    ChangeNameUndoableEdit nameUndoableEdit = new ChangeNameUndoableEdit(model, newName);
                    // The edit is applied before fireModelChanged, so listeners already see the
                    // new name; the event still carries the old name taken above.
                    nameUndoableEdit.doEdit();
                    addEdit(nameUndoableEdit);
                    // A repeat call with unchanged text falls through to return false, so pressing
                    // Enter and then leaving the field records only one undo edit.
                    fireModelChanged("name", name, newName);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same compare-and-edit steps as the platform name, applied to federation 0. Without a
        /// model or any federation, it does nothing and returns false, even if the field holds
        /// text.
        /// </summary>
        public virtual bool stopEditingFederationName()
        {
            if (this.model != null && this.model.hasFederations())
            {
                FederationProperties federation = this.model.getFederation(0);
                JTextField textEditor = this.getFederationTextEditor();
                string newName = textEditor.getText().Trim();
                if (newName == "")
                    newName = null;
                string name = federation.getName();
                if (!object.ReferenceEquals(name, newName) && (name == null || !name.Equals(newName)))
                {
                    ChangeNameUndoableEdit nameUndoableEdit = new ChangeNameUndoableEdit(federation, newName);
                    nameUndoableEdit.doEdit();
                    this.addEdit(nameUndoableEdit);
                    // Unlike the platform-name event, this one names the federation as the changed
                    // object, so listeners can tell which level of the tree was renamed.
                    this.listeners.fireModelChanged(federation, "name", name, newName);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reaches e-institution 0 of federation 0 and renames it the same way; each missing level
        /// yields false with no edit.
        /// </summary>
        public virtual bool stopEditingEInstitutionName()
        {
            if (this.model != null && this.model.hasFederations())
            {
                FederationProperties federation = this.model.getFederation(0);
                if (federation.hasEInstitutions())
                {
                    EInstitutionProperties institution = federation.getEInstitution(0);
                    JTextField textEditor = this.getEInstitutionTextEditor();
                    string newName = textEditor.getText().Trim();
                    if (newName == "")
                        newName = null;
                    string name = institution.getName();
                    if (!object.ReferenceEquals(name, newName) && (name == null || !name.Equals(newName)))
                    {
                        ChangeNameUndoableEdit nameUndoableEdit = new ChangeNameUndoableEdit(institution, newName);
                        nameUndoableEdit.doEdit();
                        this.addEdit(nameUndoableEdit);
                        this.listeners.fireModelChanged(institution, "name", name, newName);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Works on the same e-institution as the name editor. The trimmed text is compared as is,
        /// with no empty-to-null step, so an empty field against a null specification counts as a
        /// change and stores an empty string.
        /// </summary>
        public virtual bool stopEditingEInstitutionSpecification()
        {
            if (this.model != null && this.model.hasFederations())
            {
                FederationProperties federation = this.model.getFederation(0);
                if (federation.hasEInstitutions())
                {
                    EInstitutionProperties institution = federation.getEInstitution(0);
                    JTextField textEditor = this.getEInstitutionSpecificationTextEditor();
                    string specification = institution.getSpecification();
                    string newSpecification = textEditor.getText().Trim();
                    if (!object.ReferenceEquals(specification, newSpecification) && (specification == null || !specification.Equals(newSpecification)))
                    {
                        ChangeEInstitutionSpecificationUndoableEdit specificationUndoableEdit = new ChangeEInstitutionSpecificationUndoableEdit(institution, newSpecification);
                        specificationUndoableEdit.doEdit();
                        this.addEdit(specificationUndoableEdit);
                        this.listeners.fireModelChanged(institution, "specification", specification, newSpecification);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Keeps the monitor service in step with the check box. No service and ticked inserts one;
        /// a service and unticked removes it; the two agreeing cases return false with no edit.
        /// </summary>
        public virtual bool stopEditingMonitoring()
        {
            if (this.model != null && this.model.hasFederations())
            {
                FederationProperties federation = this.model.getFederation(0);
                if (federation.hasEInstitutions())
                {
                    EInstitutionProperties institution = federation.getEInstitution(0);
                    JCheckBox jCheckBox = (JCheckBox)this.getComponent(MONITORING_CHECK_BOX);
                    ServiceProperties service = institution.getService(ClassLiteral<SimpleEInstitutionMonitor>.Value);
                    if (service == null)
                    {
                        if (jCheckBox.isSelected())
                        {
                            // The new service is built from the monitor class alone, with null for
                            // the second constructor argument.
                            ServiceProperties serviceProperties = new ServiceProperties(ClassLiteral<SimpleEInstitutionMonitor>.Value, null);
                            InsertServiceUndoableEdit serviceUndoableEdit = new InsertServiceUndoableEdit(institution, serviceProperties);
                            serviceUndoableEdit.doEdit();
                            this.addEdit(serviceUndoableEdit);
                            // An insertion is reported as old value null and new value the
                            // service; a removal below reports the reverse.
                            this.listeners.fireModelChanged(institution, "services", null, serviceProperties);
                            return true;
                        }
                        return false;
                    }
                    if (!jCheckBox.isSelected())
                    {
                        RemoveServiceUndoableEdit serviceUndoableEdit = new RemoveServiceUndoableEdit(institution, service);
                        serviceUndoableEdit.doEdit();
                        this.addEdit(serviceUndoableEdit);
                        this.listeners.fireModelChanged(institution, "services", service, null);
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same insert/remove logic as stopEditingMonitoring, but the DummyAgent service lives on
        /// the platform model itself rather than on an e-institution. There is no null check on
        /// model here; setModel disables the box when there is no model, and stopEditing checks
        /// before calling.
        /// </summary>
        public virtual bool stopEditingDummy()
        {
            JCheckBox jCheckBox = (JCheckBox)this.getComponent(OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX);
            ServiceProperties service = this.model.getService(ClassLiteral<DummyAgent>.Value);
            if (service == null)
            {
                if (jCheckBox.isSelected())
                {
                    ServiceProperties serviceProperties = new ServiceProperties(ClassLiteral<DummyAgent>.Value, null);
                    InsertServiceUndoableEdit serviceUndoableEdit = new InsertServiceUndoableEdit(this.model, serviceProperties);
                    serviceUndoableEdit.doEdit();
                    this.addEdit(serviceUndoableEdit);
                    this.listeners.fireModelChanged(this.model, "services", null, serviceProperties);
                    return true;
                }
                return false;
            }
            if (!jCheckBox.isSelected())
            {
                RemoveServiceUndoableEdit serviceUndoableEdit = new RemoveServiceUndoableEdit(this.model, service);
                serviceUndoableEdit.doEdit();
                this.addEdit(serviceUndoableEdit);
                this.listeners.fireModelChanged(this.model, "services", service, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The chooser opens in the directory stored under the preference key and filters by the
        /// extension taken from the localization bundle.
        /// </summary>
        protected internal virtual void showEInstitutionSpecificationFileChooser()
        {
            DoubleResourceBundle localization = this.getLocalization();
            ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
            RENVILORFileChooser renvilorFileChooser = new RENVILORFileChooser(userPreferences.getWorkingDirectoryOf("aBuilder.platform.eInstitution.working.directory"), localization.getLocale());
            renvilorFileChooser.addFilterByExtension(localization.getValue("EINSTITUTION_SPECIFICATION_EXTENSION"), localization.getValue("EINSTITUTION_SPECIFICATION_EXTENSION_DESCRIPTION"));
            // showLoadDialog returns null when the user cancels, and in that case the preference,
            // the field and the model are all left unchanged.
            java.io.File file = renvilorFileChooser.showLoadDialog(this.getComponent(EINSTITUTION_SPECIFICATION_BUTTON));
            if (file == null)
                return;
            // The chosen file's folder is saved as the new working directory, so the next dialog
            // opens there.
            userPreferences.put("aBuilder.platform.eInstitution.working.directory", file.getParentFile());
            ((JTextField)this.getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD)).setText(file.toString());
            // The specification is committed right away as an undoable edit, instead of waiting
            // for Enter or a focus change on the field.
            this.stopEditingEInstitutionSpecification();
        }

        public OneEInstitutionPlatformEditor(AgentBuilder agentBuilder, PlatformProperties platform)
          : base(agentBuilder, platform)
        {
        }

        /// <summary>
        /// Lays out label/field rows with GridBagLayout. gridwidth REMAINDER ends a row. RELATIVE
        /// leaves room for the browse button next to the specification field.
        /// </summary>
        protected internal override void buildComponents()
        {
            // A single constraints object is reused for every add. GridBagLayout copies the
            // constraints when a component is added, so the later mutations only shape the
            // components that follow.
            GridBagConstraints constraints = new GridBagConstraints();
            constraints.insets = new Insets(5, 5, 5, 5);
            constraints.anchor = GridBagConstraints.WEST;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridy = 0;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.weighty = 0.0f;
            constraints.gridwidth = 1;
            this.add(new JLabel(), constraints, PLATFORM_LABEL);
            JTextField component1 = new JTextField();
            component1.addActionListener(this);
            component1.addFocusListener(this);
            ++constraints.gridx;
            // Only the text fields get weightx 1 and horizontal fill, so they take up all extra
            // width while labels, button and check boxes keep their preferred size.
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component1, constraints, PLATFORM_TEXT_FIELD);
            ++constraints.gridy;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = 1;
            this.add(new JLabel(), constraints, FEDERATION_LABEL);
            JTextField component2 = new JTextField();
            component2.addActionListener(this);
            component2.addFocusListener(this);
            ++constraints.gridx;
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component2, constraints, FEDERATION_TEXT_FIELD);
            ++constraints.gridy;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = 1;
            this.add(new JLabel(), constraints, EINSTITUTION_LABEL);
            JTextField component3 = new JTextField();
            component3.addActionListener(this);
            component3.addFocusListener(this);
            ++constraints.gridx;
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component3, constraints, EINSTITUTION_TEXT_FIELD);
            ++constraints.gridy;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = 1;
            this.add(new JLabel(), constraints, EINSTITUTION_SPECIFICATION_LABEL);
            JTextField component4 = new JTextField();
            component4.addActionListener(this);
            component4.addFocusListener(this);
            ++constraints.gridx;
            constraints.weightx = 1f;
            constraints.fill = GridBagConstraints.HORIZONTAL;
            // RELATIVE makes this field the next-to-last cell of its row, leaving the final cell
            // for the button added next.
            constraints.gridwidth = GridBagConstraints.RELATIVE;
            this.add(component4, constraints, EINSTITUTION_SPECIFICATION_TEXT_FIELD);
            JButton component5 = new JButton();
            component5.addActionListener(this);
            ++constraints.gridx;
            constraints.weightx = 0.0f;
            constraints.fill = GridBagConstraints.NONE;
            constraints.gridwidth = 1;
            this.add(component5, constraints, EINSTITUTION_SPECIFICATION_BUTTON);
            JCheckBox component6 = new JCheckBox();
            component6.addActionListener(this);
            // fill is still NONE from the button's settings, so each check box keeps its natural
            // width while REMAINDER gives it a whole row.
            ++constraints.gridy;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component6, constraints, MONITORING_CHECK_BOX);
            JCheckBox component7 = new JCheckBox();
            component7.addActionListener(this);
            ++constraints.gridy;
            constraints.gridx = 0;
            constraints.weightx = 0.0f;
            constraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(component7, constraints, OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX);
        }

        /// <summary>
        /// Labels and check boxes get their text and tooltip from the bundle. The browse button
        /// gets only an icon and a tooltip, and the text fields are left alone because their
        /// content comes from the model.
        /// </summary>
        protected internal override void localize(DoubleResourceBundle l10n)
        {
            JLabel component1 = (JLabel)this.getComponent(PLATFORM_LABEL);
            component1.setText(l10n.getValue("PLATFORM_TEXT"));
            component1.setToolTipText(l10n.getValue("PLATFORM_TOOL_TIP_TEXT"));
            JLabel component2 = (JLabel)this.getComponent(FEDERATION_LABEL);
            component2.setText(l10n.getValue("FEDERATION_TEXT"));
            component2.setToolTipText(l10n.getValue("FEDERATION_TOOL_TIP_TEXT"));
            JLabel component3 = (JLabel)this.getComponent(EINSTITUTION_LABEL);
            component3.setText(l10n.getValue("EINSTITUTION_TEXT"));
            component3.setToolTipText(l10n.getValue("EINSTITUTION_TOOL_TIP_TEXT"));
            JLabel component4 = (JLabel)this.getComponent(EINSTITUTION_SPECIFICATION_LABEL);
            component4.setText(l10n.getValue("EINSTITUTION_SPECIFICATION_TEXT"));
            component4.setToolTipText(l10n.getValue("EINSTITUTION_SPECIFICATION_TOOL_TIP_TEXT"));
            JButton component5 = (JButton)this.getComponent(EINSTITUTION_SPECIFICATION_BUTTON);
            JButton jButton = component5;
            jButton.setIcon(new ImageIcon(l10n.getResource("EINSTITUTION_SPECIFICATION_BUTTON_ICON")));
            component5.setToolTipText(l10n.getValue("EINSTITUTION_SPECIFICATION_BUTTON_TOOL_TIP_TEXT"));
            JCheckBox component6 = (JCheckBox)this.getComponent(MONITORING_CHECK_BOX);
            component6.setText(l10n.getValue("MONITORING_TEXT"));
            component6.setToolTipText(l10n.getValue("MONITORING_TOOL_TIP_TEXT"));
            JCheckBox component7 = (JCheckBox)this.getComponent(OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX);
            component7.setText(l10n.getValue("DUMMY_TEXT"));
            component7.setToolTipText(l10n.getValue("DUMMY_TOOL_TIP_TEXT"));
        }

        public virtual JTextField getPlatformTextEditor()
        {
            return (JTextField)this.getComponent(PLATFORM_TEXT_FIELD);
        }

        public virtual JTextField getFederationTextEditor()
        {
            return (JTextField)this.getComponent(FEDERATION_TEXT_FIELD);
        }

        public virtual JTextField getEInstitutionTextEditor()
        {
            return (JTextField)this.getComponent(EINSTITUTION_TEXT_FIELD);
        }

        public virtual JTextField getEInstitutionSpecificationTextEditor()
        {
            return (JTextField)this.getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD);
        }

        /// <summary>
        /// Whether model is null or not, the form is cleared first and then enabled or locked to
        /// match, so switching from a platform to null leaves an empty, locked form.
        /// </summary>
        public override void setModel(object model)
        {
            this.model = (PlatformProperties)model;
            base.setModel(model);
            // A 0/1 flag: 1 when a model is present.
            int enabled = this.model == null ? 0 : 1;
            this.clearEditorComponents(enabled != 0);
            if (enabled == 0)
                return;
            this.setTextTo(PLATFORM_TEXT_FIELD, this.model);
            // Only federation 0 and its e-institution 0 are shown. Missing levels leave their
            // fields empty but still editable, and their stopEditing* methods then do nothing.
            if (this.model.hasFederations())
            {
                FederationProperties federation = this.model.getFederation(0);
                this.setTextTo(FEDERATION_TEXT_FIELD, federation);
                if (federation.hasEInstitutions())
                {
                    EInstitutionProperties institution = federation.getEInstitution(0);
                    this.setTextTo(EINSTITUTION_TEXT_FIELD, institution);
                    JTextField component1 = (JTextField)this.getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD);
                    object specification = institution.getSpecification();
                    if (specification == null)
                        component1.setText("");
                    else
                        component1.setText(specification.ToString());
                    // The box is ticked only when a monitor service exists. Since
                    // clearEditorComponents already unticked it, no else branch is needed.
                    ServiceProperties service = institution.getService(ClassLiteral<SimpleEInstitutionMonitor>.Value);
                    if (service != null)
                    {
                        JCheckBox component2 = (JCheckBox)this.getComponent(MONITORING_CHECK_BOX);
                        component2.setSelected(true);
                    }
                }
            }
            // The dummy box is checked at platform level, so it is set even when the platform has
            // no federations.
            ServiceProperties service1 = this.model.getService(ClassLiteral<DummyAgent>.Value);
            if (service1 == null)
                return;
            JCheckBox component = (JCheckBox)this.getComponent(OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX);
            component.setSelected(true);
        }

        /// <summary>
        /// Commits every control in a fixed order and ignores the individual results. It returns
        /// true whenever a model exists, even if nothing changed, and false only when there is no
        /// model.
        /// </summary>
        public override bool stopEditing()
        {
            if (this.model == null)
                return false;
            this.stopEditingPlatformName();
            this.stopEditingFederationName();
            this.stopEditingEInstitutionName();
            this.stopEditingEInstitutionSpecification();
            this.stopEditingMonitoring();
            this.stopEditingDummy();
            return true;
        }

        /// <summary>
        /// Text fields fire on Enter, the button on click and check boxes on toggle. Each source is
        /// sent to its own commit method, and the button opens the file chooser instead.
        /// </summary>
        public virtual void actionPerformed(ActionEvent @event)
        {
            object source = @event.getSource();
            if (source == this.getComponent(PLATFORM_TEXT_FIELD))
                this.stopEditingPlatformName();
            else if (source == this.getComponent(FEDERATION_TEXT_FIELD))
                this.stopEditingFederationName();
            else if (source == this.getComponent(EINSTITUTION_TEXT_FIELD))
                this.stopEditingEInstitutionName();
            else if (source == this.getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD))
                this.stopEditingEInstitutionSpecification();
            else if (source == this.getComponent(EINSTITUTION_SPECIFICATION_BUTTON))
                this.showEInstitutionSpecificationFileChooser();
            else if (source == this.getComponent(MONITORING_CHECK_BOX))
                this.stopEditingMonitoring();
            else if (source == this.getComponent(OneEInstitutionPlatformEditor.DUMMY_CHECK_BOX))
            {
                this.stopEditingDummy();
            }
            else
            {
                // Any other source is only logged. Checking the WARN level first avoids building
                // the message string when it would be discarded.
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (!logger.isEnabledFor(Level.WARN))
                    return;
                logger.warn("Unexpected event :" + @event);
            }
        }

        /// <summary>
        /// Required by FocusListener; gaining focus changes nothing.
        /// </summary>
        public virtual void focusGained(FocusEvent @event)
        {
        }

        /// <summary>
        /// Leaving a text field commits it, so typed values reach the model without Enter. Only the
        /// four text fields have this listener, and the change check in each stopEditing* method
        /// makes a later Enter or focus loss a no-op.
        /// </summary>
        public virtual void focusLost(FocusEvent @event)
        {
            object source = @event.getSource();
            if (source == this.getComponent(PLATFORM_TEXT_FIELD))
                this.stopEditingPlatformName();
            else if (source == this.getComponent(FEDERATION_TEXT_FIELD))
                this.stopEditingFederationName();
            else if (source == this.getComponent(EINSTITUTION_TEXT_FIELD))
                this.stopEditingEInstitutionName();
            else if (source == this.getComponent(EINSTITUTION_SPECIFICATION_TEXT_FIELD))
            {
                this.stopEditingEInstitutionSpecification();
            }
            else
            {
                // Focus events from any other source are logged at WARN and otherwise ignored.
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (!logger.isEnabledFor(Level.WARN))
                    return;
                logger.warn("Unexpected event :" + @event);
            }
        }
    }
}
