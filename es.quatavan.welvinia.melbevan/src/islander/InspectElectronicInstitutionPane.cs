/*
 * Shows and edits an electronic institution's name and main performative structure in a
 * four-component Swing form. updatePane loads a model object into the editors with the change
 * listener detached, then reattaches it. updateData later copies the edited values back into the
 * model through updateMasData and reports the change to the base pane. The components are fetched
 * by position, so the add order in buildComponents and the indices used everywhere else must stay
 * in step. Label texts come from a locale-dependent resource bundle that setLocale swaps and
 * updateProperties reapplies.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.awt;
using java.util;
using java.awt.@event;
using javax.swing;
using javax.swing.@event;
using javax.swing.plaf.basic;
using javax.swing.text;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander
{
    [Serializable]
    [Modifiers(Modifiers.Super)]
    internal sealed class InspectElectronicInstitutionPane : AbstractInspectPane
    {
        /// <summary>
        /// The four constants record the container index each component is added at in
        /// buildComponents: the name label, the name field, the main structure label and the main
        /// structure combo box.
        /// </summary>
        private const int EINSTITUTION_NAME_LABEL = 0;
        private const int EINSTITUTION_NAME_EDITOR = 1;
        private const int MAIN_PS_LABEL = 2;
        private const int MAIN_PS_EDITOR = 3;

        /// <summary>
        /// Resource bundle keyed on this pane's runtime class; it supplies the label and tooltip
        /// texts and holds the current locale.
        /// </summary>
        protected internal DoubleResourceBundle properties;
        /// <summary>
        /// Model object being edited; null means nothing is loaded, the editors are hidden and
        /// updateMasData does nothing.
        /// </summary>
        protected internal ElectronicInstitution eInstitution;

        /// <summary>
        /// Lays the four components out in a two-row GridBagLayout, with each label on the left and
        /// its editor on the right. Each component is inserted at an explicit index so that
        /// getComponent(0..3) finds it. One constraints object is reused and changed between adds,
        /// which works because GridBagLayout copies the constraints when a component is added.
        /// </summary>
        [LineNumberTable(new byte[] {
            160, 126, 107, 139, 134, 102, 111, 103, 104, 103, 103, 108, 108, 103, 137, 
            102, 103, 110, 108, 103, 137, 102, 110, 103, 108, 103, 137, 103, 104, 110, 
            108, 103, 138
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buildComponents()
        {
            this.setBorder(GUIConstants.bbj);
            this.setLayout(new GridBagLayout());

            JLabel nameLabel = new JLabel();
            GridBagConstraints gridBagConstraints = new GridBagConstraints();
            gridBagConstraints.insets = new Insets(5, 5, 5, 5);
            // A RELATIVE gridwidth keeps the label next to the last cell in the row.
            gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
            gridBagConstraints.anchor = GridBagConstraints.CENTER;
            gridBagConstraints.gridy = 0;
            gridBagConstraints.gridx = 0;
            // Labels get zero horizontal weight so they keep their preferred width.
            gridBagConstraints.weightx = 0f;
            gridBagConstraints.weighty = 0f;
            gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
            this.add(nameLabel, gridBagConstraints, 0);

            JTextField nameField = new JTextField();
            nameField.setEditable(true);
            gridBagConstraints.gridx++;
            gridBagConstraints.weightx = 1f;
            // A REMAINDER gridwidth ends the row, so the next component starts on a new
            // line. With a weightx of 1 this column takes all the extra width.
            gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(nameField, gridBagConstraints, 1);

            JLabel mainPsLabel = new JLabel();
            // For the second row, gridx goes back to 0 and the weight and width return to the
            // label settings.
            gridBagConstraints.gridy++;
            gridBagConstraints.gridx = 0;
            gridBagConstraints.weightx = 0f;
            gridBagConstraints.gridwidth = GridBagConstraints.RELATIVE;
            this.add(mainPsLabel, gridBagConstraints, 2);

            JComboBox mainPsComboBox = new JComboBox();
            // An editable combo box lets the user type a name that is not yet in the list;
            // updateMasData then creates a structure for it.
            mainPsComboBox.setEditable(true);
            gridBagConstraints.gridx++;
            gridBagConstraints.weightx = 1f;
            gridBagConstraints.gridwidth = GridBagConstraints.REMAINDER;
            this.add(mainPsComboBox, gridBagConstraints, 3);
        }

        /// <summary>
        /// Sets the texts and tooltips of the two labels from the bundle; the casts assume
        /// buildComponents has already run.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 105, 109, 182, 214, 109, 118, 214 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void updateProperties()
        {
            JLabel jLabel = (JLabel)this.getComponent(0);
            jLabel.setText(properties.getValue("EINSTITUTION_NAME_LABEL_TEXT"));
            jLabel.setToolTipText(properties.getValue("EINSTITUTION_NAME_LABEL_TOOL_TIP_TEXT"));
            JLabel mainPsLabel = (JLabel)this.getComponent(2);
            mainPsLabel.setText(properties.getValue("MAIN_PS_LABEL_TEXT"));
            mainPsLabel.setToolTipText(properties.getValue("MAIN_PS_LABEL_TOOL_TIP_TEXT"));
        }

        /// <summary>
        /// True when the bundle's locale is the same reference as locale or equal to it. Two nulls
        /// count as a match, while a null bundle locale with a non-null argument does not.
        /// </summary>
        [LineNumberTable(207)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool equalsLocale(Locale locale)
        {
            return properties.getLocale() == locale
                || (properties.getLocale() != null && properties.getLocale().equals(locale));
        }

        /// <summary>
        /// Detaches changeListener from the action events and document edits of both the name field
        /// and the combo box's editor text. The editor cast assumes the combo box keeps a
        /// BasicComboBoxEditor.
        /// </summary>
        [LineNumberTable(new byte[] {
            160, 192, 141, 108, 145, 109, 140, 140, 108, 
            145
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void removeListenersToComponents()
        {
            JTextField jTextField = (JTextField)this.getComponent(1);
            jTextField.removeActionListener(changeListener);
            jTextField.getDocument().removeDocumentListener(changeListener);
            JComboBox jComboBox = (JComboBox)this.getComponent(3);
            jComboBox.removeActionListener(changeListener);
            BasicComboBoxEditor basicComboBoxEditor = (BasicComboBoxEditor)jComboBox.getEditor();
            ((JTextComponent)basicComboBoxEditor.getEditorComponent()).getDocument().removeDocumentListener(changeListener);
        }

        /// <summary>
        /// Mirror of removeListenersToComponents that attaches the same listener to the same four
        /// event sources. Calls must alternate with removal so the listener is not registered
        /// twice.
        /// </summary>
        [LineNumberTable(new byte[] {
            160, 171, 141, 108, 145, 109, 140, 140, 108, 
            145
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void addListenersToComponents()
        {
            JTextField jTextField = (JTextField)this.getComponent(1);
            jTextField.addActionListener(changeListener);
            jTextField.getDocument().addDocumentListener(changeListener);
            JComboBox jComboBox = (JComboBox)this.getComponent(3);
            jComboBox.addActionListener(changeListener);
            BasicComboBoxEditor basicComboBoxEditor = (BasicComboBoxEditor)jComboBox.getEditor();
            ((JTextComponent)basicComboBoxEditor.getEditorComponent()).getDocument().addDocumentListener(changeListener);
        }

        [LineNumberTable(new byte[]
        {
            161, 59, 139, 141, 108, 141, 206, 172, 109, 
            108, 131, 209, 103, 141, 206, 142, 132, 207, 252, 69, 
            103, 231, 69, 182
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateMasData()
        {
            // There is nothing to write back when no institution is loaded.
            if (eInstitution != null)
            {
                JTextField jTextField = (JTextField)this.getComponent(1);
                // Surrounding spaces are dropped and a blank name is stored as null, so "  Tax
                // Office " becomes "Tax Office" and "   " clears the name.
                string text = java.lang.String.instancehelper_trim(jTextField.getText());
                if ("".Equals((object)text))
                {
                    eInstitution.setName(null);
                }
                else
                {
                    eInstitution.setName(text);
                }
                JComboBox jComboBox = (JComboBox)this.getComponent(3);
                // The item is cast to a string because this code only ever fills the combo box
                // with name strings.
                string selectedName = (string)jComboBox.getSelectedItem();
                if (selectedName == null)
                {
                    eInstitution.setMainPerformativeStructure(null);
                }
                else
                {
                    selectedName = java.lang.String.instancehelper_trim(selectedName);
                    if ("".Equals((object)selectedName))
                    {
                        eInstitution.setMainPerformativeStructure(null);
                    }
                    else
                    {
                        // A non-blank name is looked up among the institution's own structures
                        // first; for example, selecting "Main" links the existing structure named
                        // Main.
                        PerformativeStructure performativeStructure = eInstitution.getPerformativeStructure(selectedName);
                        if (performativeStructure != null)
                        {
                            eInstitution.setMainPerformativeStructure(performativeStructure);
                        }
                        else
                        {
                            // An unknown name creates a new structure in the project under that
                            // name. The name is then added to the list and reselected, so the
                            // combo box shows it as a regular entry.
                            eInstitution.setMainPerformativeStructure(this.islander.getIslanderProject()
                                .addNewPerformativeStructure(selectedName));
                            jComboBox.addItem(selectedName);
                            jComboBox.setSelectedItem(selectedName);
                        }
                    }
                }
                // The tree view is notified only after both values are written.
                this.islander.getTreeModelView().updated(eInstitution);
            }
        }

        /// <summary>
        /// Components must exist before updateProperties labels them, so buildComponents runs
        /// first. The pane stays empty until updatePane is called.
        /// </summary>
        [LineNumberTable(new byte[] { 102, 106, 118, 103, 102, 134 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InspectElectronicInstitutionPane(Islander islander, InspectPane treeNodeParentPane)
            : base(islander, treeNodeParentPane)
        {
            properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
            eInstitution = null;
            this.buildComponents();
            this.updateProperties();
        }

        /// <summary>
        /// Reloads the bundle and relabels only when the locale actually changes; a missing bundle
        /// for the new locale can surface as MissingResourceException.
        /// </summary>
        [Throws(new string[] { "java.util.MissingResourceException" })]
        [LineNumberTable(new byte[] { 160, 65, 105, 109, 166 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void setLocale(Locale locale)
        {
            if (!this.equalsLocale(locale))
            {
                properties.setLocale(locale);
                this.updateProperties();
            }
        }

        /// <summary>
        /// Reports the bundle's locale rather than the component's own.
        /// </summary>
        [LineNumberTable(193)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Locale getLocale()
        {
            return properties.getLocale();
        }

        /// <summary>
        /// Loads electronicInstitution into the editors. Listeners are removed first and added back
        /// last, so filling the field and the combo box from code does not reach changeListener as
        /// if the user had edited them.
        /// </summary>
        [LineNumberTable(new byte[] {
            160, 214, 103, 134, 139, 141, 103, 107, 108, 
            131, 167, 109, 134, 109, 213, 103, 204, 103, 135, 141, 
            135, 105, 103, 137, 144, 105, 132, 234, 57, 232, 76, 
            105, 137, 110, 136, 162, 141, 132, 207, 203, 130, 141, 
            107, 135, 110, 104, 167, 134
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updatePane(ElectronicInstitution electronicInstitution)
        {
            eInstitution = electronicInstitution;
            this.removeListenersToComponents();
            if (eInstitution != null)
            {
                JTextField jTextField = (JTextField)this.getComponent(1);
                jTextField.setVisible(true);
                // The field is cleared before the name is set, so a null name leaves it empty
                // instead of showing the previous institution's name.
                jTextField.setText("");
                string name = eInstitution.getName();
                if (name != null)
                {
                    jTextField.setText(name);
                }
                JComboBox jComboBox = (JComboBox)this.getComponent(3);
                jComboBox.removeAllItems();
                JLabel jLabel = (JLabel)this.getComponent(2);
                // The main structure row is shown unless a project is present and is not an
                // electronic institution project; with no islander it stays visible.
                if (this.islander != null && !this.islander.isEInstitutionProjectType())
                {
                    jComboBox.setVisible(false);
                    jLabel.setVisible(false);
                }
                else
                {
                    jComboBox.setVisible(true);
                    jLabel.setVisible(true);
                    List performativeStructures = eInstitution.getPerformativeStructures();
                    if (performativeStructures != null)
                    {
                        int size = performativeStructures.size();
                        // Names go through a TreeSet, which sorts them and drops duplicates, and
                        // null names are skipped. For structures named "b", "a", "b" the list
                        // shows "a" then "b".
                        TreeSet treeSet = new TreeSet();
                        for (var i = 0; i < size; i++)
                        {
                            PerformativeStructure performativeStructure =
                                (PerformativeStructure)performativeStructures.get(i);
                            string name2 = performativeStructure.getName();
                            if (name2 != null)
                            {
                                treeSet.add(name2);
                            }
                        }
                        Iterator iterator = treeSet.iterator();
                        while (iterator.hasNext())
                        {
                            var nameString = (string)iterator.next();
                            jComboBox.addItem(nameString);
                        }
                    }
                    PerformativeStructure mainPerformativeStructure = eInstitution.getMainPerformativeStructure();
                    if (mainPerformativeStructure != null)
                    {
                        jComboBox.setSelectedItem(mainPerformativeStructure.getName());
                    }
                    else
                    {
                        // With no main structure the empty string is selected, which updateMasData
                        // reads back as no main structure.
                        jComboBox.setSelectedItem("");
                    }
                }
            }
            else
            {
                // With no institution, the name field and combo box are emptied and hidden.
                JTextField jTextField = (JTextField)this.getComponent(1);
                jTextField.setText("");
                jTextField.setVisible(false);

                JComboBox jComboBox = (JComboBox) this.getComponent(3);
                jComboBox.setVisible(false);
                jComboBox.removeAllItems();
            }
            this.addListenersToComponents();
        }

        /// <summary>
        /// Writes the edits into the model first, then runs the base pane's dataUpdated step.
        /// </summary>
        [LineNumberTable(new byte[] { 161, 49, 102, 134 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void updateData()
        {
            this.updateMasData();
            base.dataUpdated();
        }

        [HideFromJava]
        static InspectElectronicInstitutionPane()
        {
        }

        /// <summary>
        /// Serialization constructor that only forwards to the base class.
        /// </summary>
        [HideFromJava]
        protected InspectElectronicInstitutionPane(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
