/*
 * Shows one dialogical framework in an inspector pane and lets the user edit its name, ontology,
 * language and particle list. The constructor builds the grid of components and localizes it.
 * updatePane then loads a framework into the controls with listeners detached, and updateData or
 * updateMasData writes the edited values back to the framework and reports it to the tree view.
 * Components are found by their index in the container, so the index constants and the order of
 * adds in buildComponents must agree. Language is passed to the model as an int (1 for Prolog, 2
 * for Lisp, otherwise no language) and converted to and from the localized combo text.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt.@event;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using java.lang;
using javax.swing;
using java.awt;
using javax.swing.border;
using javax.swing.text;
using java.lang.reflect;
using javax.swing.@event;
namespace es.quatavan.welvinia.melbevan.islander {
    /// <summary>
    /// Registers itself as an ActionListener only on the language combo box, so that changing the
    /// language refreshes the example label.
    /// </summary>
    [Serializable]
    [ImplementsAttribute(new string[] {"java.awt.event.ActionListener"})]
    [ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
    internal sealed class InspectDialogicalFrameworkPane : AbstractInspectPane, java.awt.@event.ActionListener, java.util.EventListener
    {
        private const long serialVersionUID = 1L;

        // The framework currently shown; null means nothing is loaded, the controls are disabled
        // and updateMasData does nothing.
        private DialogicalFramework dFramework;

        // These constants are container indices passed to add and getComponent, so each must equal
        // the position at which buildComponents inserts that component.
        protected internal const int NAME_LABEL = 0;

        protected internal const int NAME_TEXT_FIELD = 1;

        protected internal const int ONTOLOGY_LABEL = 2;

        protected internal const int ONTOLOGY_COMBO_BOX = 3;

        protected internal const int LANGUAGE_LABEL = 4;

        protected internal const int LANGUAGE_COMBO_BOX = 5;

        protected internal const int LANGUAGE_EXAMPLE_LABEL = 6;

        protected internal const int PARTICLES_SCROLL = 7;


        [LineNumberTableAttribute(new byte[] { 
        160, 115, 139, 102, 111, 104, 135, 103, 103, 103, 
        110, 108, 108, 141, 103, 103, 110, 108, 141, 103, 
        103, 103, 110, 108, 108, 141, 103, 103, 110, 108, 
        102, 103, 137, 103, 103, 103, 110, 108, 108, 141, 
        103, 103, 110, 108, 141, 103, 103, 110, 108, 108, 
        141, 110, 103, 103, 103, 103, 108, 108, 112, 181, 
        137 })]
        private void buildComponents()
        {
            // A GridBagLayout with one shared constraints object; each row resets fill, gridwidth,
            // gridx and the weights before adding, because values left over from the previous
            // component would otherwise carry over.
            setLayout(new java.awt.GridBagLayout());

            java.awt.GridBagConstraints c = new java.awt.GridBagConstraints();

            c.insets = new java.awt.Insets(5, 5, 5, 5);
            c.anchor = java.awt.GridBagConstraints.WEST;
            // Starting at -1 means the first gridy++ places the name row at row 0.
            c.gridy = -1;
            c.fill = java.awt.GridBagConstraints.NONE;

            c.gridwidth = 1;
            c.gridx = 0;
            c.gridy++;
            c.weightx = 0;
            c.weighty = 0;
            // Adding with an explicit index keeps the component at that position, which
            // getComponent relies on; components are added in index order 0 to 7 so each index is
            // valid when used.
            add(new javax.swing.JLabel(), c, NAME_LABEL);
            c.fill = java.awt.GridBagConstraints.HORIZONTAL;
            // RELATIVE makes the field the second-to-last cell of its row, and weightx 1 lets it
            // take the spare width while the label keeps its preferred size.
            c.gridwidth = java.awt.GridBagConstraints.RELATIVE;
            c.gridx++;
            c.weightx = 1;
            add(new javax.swing.JTextField(), c, NAME_TEXT_FIELD);

            c.fill = java.awt.GridBagConstraints.NONE;
            c.gridwidth = 1;
            c.gridx = 0;
            c.gridy++;
            c.weightx = 0;
            c.weighty = 0;
            add(new javax.swing.JLabel(), c, ONTOLOGY_LABEL);
            c.fill = java.awt.GridBagConstraints.HORIZONTAL;
            c.gridwidth = java.awt.GridBagConstraints.RELATIVE;
            c.gridx++;
            c.weightx = 1;
            JComboBox comboBox = new JComboBox();
            // Editable so the user can type an ontology name that is not in the list;
            // getSelectedOntology creates an ontology for such a name.
            comboBox.setEditable(true);
            add(comboBox, c, ONTOLOGY_COMBO_BOX);

            c.fill = java.awt.GridBagConstraints.NONE;
            c.gridwidth = 1;
            c.gridx = 0;
            c.gridy++;
            c.weightx = 0;
            c.weighty = 0;
            add(new javax.swing.JLabel(), c, LANGUAGE_LABEL);
            c.fill = java.awt.GridBagConstraints.HORIZONTAL;
            c.gridwidth = java.awt.GridBagConstraints.RELATIVE;
            c.gridx++;
            c.weightx = 1;
            add(new JComboBox(), c, LANGUAGE_COMBO_BOX);

            c.fill = java.awt.GridBagConstraints.NONE;
            c.gridwidth = 1;
            // The example label sits in column 2 of the language row, after the combo box, rather
            // than starting a new row.
            c.gridx++;
            c.weightx = 0;
            c.weighty = 0;
            add(new JLabel(), c, LANGUAGE_EXAMPLE_LABEL);
            JScrollPane scroll = new JScrollPane(new JTextArea());
            // The title starts empty and is set in localize, which casts this border to
            // TitledBorder, so the border type must stay a TitledBorder.
            scroll.setBorder(javax.swing.BorderFactory.createTitledBorder(BorderFactory.createEtchedBorder(), ""));
            c.gridy++;
            c.gridx = 0;
            c.fill = java.awt.GridBagConstraints.BOTH;
            c.gridwidth = java.awt.GridBagConstraints.REMAINDER;
            // The particles area spans every remaining column and row, and weighty 1 gives it all
            // spare height when the pane grows.
            c.gridheight = java.awt.GridBagConstraints.REMAINDER;
            c.weightx = 1;
            c.weighty = 1;
            add(scroll, c, PARTICLES_SCROLL);
        }


        [LineNumberTableAttribute(new byte[] { 
        161, 132, 109, 113, 209, 109, 113, 209, 109, 113, 
        209, 109, 108, 113, 209, 104, 103, 136, 135 })]
        protected internal override void localize(DoubleResourceBundle localization)
        {
            // Name
            JLabel label = (JLabel) getComponent(NAME_LABEL);
            label.setText(localization.getValue("NAME_LABEL_TEXT"));
            label.setToolTipText(localization.getValue("NAME_LABEL_TOOL_TIP_TEXT"));
            // Ontology
            label = (JLabel) getComponent(ONTOLOGY_LABEL);
            label.setText(localization.getValue("ONTOLOGY_LABEL_TEXT"));
            label.setToolTipText(localization.getValue("ONTOLOGY_LABEL_TOOL_TIP_TEXT"));
            // Language
            label = (JLabel) getComponent(LANGUAGE_LABEL);
            label.setText(localization.getValue("LANGUAGE_LABEL_TEXT"));
            label.setToolTipText(localization.getValue("LANGUAGE_LABEL_TOOL_TIP_TEXT"));
            // Particles
            JScrollPane scroll = (JScrollPane) getComponent(PARTICLES_SCROLL);
            TitledBorder border = (TitledBorder) scroll.getBorder();
            border.setTitle(localization.getValue("PARTICLES_SCROLL_TITLE"));
            scroll.setToolTipText(localization.getValue("PARTICLES_SCROLL_TOOL_TIP_TEXT"));
            // The selection is saved by index because repopulating replaces the item texts with
            // the new locale's words, so matching by text would fail.
            int index = ((JComboBox) getComponent(LANGUAGE_COMBO_BOX)).getSelectedIndex();
            // Index 1 is the Lisp item and maps to 2, index 2 is the Prolog item and maps to 1,
            // and the empty item at index 0 (or -1 for no selection) maps to -1, which
            // setSelectedLanguage treats as no language.
            int lang = index == 1 ? 2 : (index == 2 ? 1 : -1);
            populateLanguageComboBox(localization);
            setSelectedLanguage(localization, lang);
            // The example label is refreshed after the selection is restored so that its text is
            // in the new locale.
            upDateLanguageExample(localization);
        }


        [LineNumberTableAttribute(new byte[] { 
        160, 221, 109, 108, 145, 109, 108, 255, 6, 69, 
        109, 108, 103, 255, 6, 69, 109, 114, 146 })]
        private void removeListenersToComponents()
        {
            JTextField field;

            field = (JTextField) getComponent(NAME_TEXT_FIELD);
            // Listeners are taken off before updatePane refills and sets the controls, so these
            // programmatic changes are not reported to changeListener or to this pane.
            field.removeActionListener(changeListener);
            field.getDocument().removeDocumentListener(changeListener);

            JComboBox combo = (JComboBox) getComponent(ONTOLOGY_COMBO_BOX);
            combo.removeActionListener(changeListener);
            ((JTextField) ((javax.swing.plaf.basic.BasicComboBoxEditor) combo.getEditor()).getEditorComponent()).getDocument().removeDocumentListener(changeListener);

            combo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            combo.removeActionListener(changeListener);
            // The pane itself is also removed, mirroring the extra registration in
            // addListenersToComponents.
            combo.removeActionListener(this);
            ((JTextField) ((javax.swing.plaf.basic.BasicComboBoxEditor) combo.getEditor()).getEditorComponent()).getDocument().removeDocumentListener(changeListener);

            JScrollPane scroll = (JScrollPane) getComponent(PARTICLES_SCROLL);
            JTextArea text = (JTextArea) scroll.getViewport().getView();
            text.getDocument().removeDocumentListener(changeListener);
        }


        [LineNumberTableAttribute(new byte[] { 
        162, 34, 109, 102, 140, 131, 103, 139, 103, 136, 
        111, 237, 61, 232, 73, 139 })]
        protected internal void populateOntologyComboBox()
        {
            JComboBox combo = (JComboBox) getComponent(ONTOLOGY_COMBO_BOX);
            // Clearing first means repeated calls do not duplicate names.
            combo.removeAllItems();

            ElectronicInstitution eInstitution = islander.getCurrentEInstitution();
            if (eInstitution != null)
            {
                // Names are added in list order; a null institution or a null or empty list leaves
                // only the trailing empty item.
                List ontologies = eInstitution.getOntologies();
                if (ontologies != null && !ontologies.isEmpty())
                {
                    int n = ontologies.size();
                    for (int index = 0; index < n; index++)
                    {
                        Ontology ontology = (Ontology) ontologies.get(index);
                        combo.addItem(ontology.getName());
                    }
                }
            }
            // The empty item at the end is the "no ontology" choice; updatePane selects it and
            // getSelectedOntology returns null for it.
            combo.addItem("");
        }


        [LineNumberTableAttribute(new byte[] { 
        162, 20, 109, 102, 107, 113, 145 })]
        protected internal void populateLanguageComboBox(DoubleResourceBundle localization)
        {
            JComboBox combo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            combo.removeAllItems();

            // The empty first item stands for "no language", matching NONE from
            // getSelectedLanguage.
            combo.addItem("");
            // The item order, empty then Lisp then Prolog, is what the index mapping in localize
            // depends on.
            combo.addItem(localization.getValue("LANGUAGE_LISP"));
            combo.addItem(localization.getValue("LANGUAGE_PROLOG"));
        }


        [LineNumberTableAttribute(new byte[] { 
        161, 236, 109, 109, 213, 113, 113, 177, 194, 113, 
        113, 177, 194, 107, 107, 235, 69 })]
        protected internal void setSelectedLanguage(DoubleResourceBundle localization, int language)
        {
            JComboBox combo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            JLabel exampleLabel = (JLabel) getComponent(LANGUAGE_EXAMPLE_LABEL);
            // Selects the combo item by its localized text and sets the matching example; 1
            // selects Prolog, 2 selects Lisp, and any other value clears both the selection and
            // the example.
            switch (language)
            {
                case 1: combo.setSelectedItem(localization.getValue("LANGUAGE_PROLOG")); exampleLabel.setText(localization.getValue("LANGUAGE_PROLOG_EXAMPLE_TEXT")); exampleLabel.setToolTipText(localization.getValue("LANGUAGE_PROLOG_EXAMPLE_TOOL_TIP_TEXT")); break;
                case 2: combo.setSelectedItem(localization.getValue("LANGUAGE_LISP")); exampleLabel.setText(localization.getValue("LANGUAGE_LISP_EXAMPLE_TEXT")); exampleLabel.setToolTipText(localization.getValue("LANGUAGE_LISP_EXAMPLE_TOOL_TIP_TEXT")); break;
                default: combo.setSelectedItem(""); exampleLabel.setText(""); exampleLabel.setToolTipText(""); break;
            }
        }


        [LineNumberTableAttribute(new byte[] { 
        160, 194, 109, 108, 145, 109, 108, 191, 6, 109, 
        108, 103, 191, 6, 109, 114, 146 })]
        private void addListenersToComponents()
        {
            JTextField field;

            field = (JTextField) getComponent(NAME_TEXT_FIELD);
            // The action listener covers pressing Enter and the document listener covers every
            // edit, so changeListener hears about both.
            field.addActionListener(changeListener);
            field.getDocument().addDocumentListener(changeListener);

            JComboBox combo = (JComboBox) getComponent(ONTOLOGY_COMBO_BOX);
            combo.addActionListener(changeListener);
            ((JTextField) ((javax.swing.plaf.basic.BasicComboBoxEditor) combo.getEditor()).getEditorComponent()).getDocument().addDocumentListener(changeListener);

            combo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            combo.addActionListener(changeListener);
            // Besides changeListener, the pane listens here so actionPerformed can update the
            // example label when the language changes.
            combo.addActionListener(this);
            ((JTextField) ((javax.swing.plaf.basic.BasicComboBoxEditor) combo.getEditor()).getEditorComponent()).getDocument().addDocumentListener(changeListener);

            JScrollPane scroll = (JScrollPane) getComponent(PARTICLES_SCROLL);
            JTextArea text = (JTextArea) scroll.getViewport().getView();
            text.getDocument().addDocumentListener(changeListener);
        }


        [LineNumberTableAttribute(new byte[] { 
        161, 84, 139, 109, 108, 141, 206, 172, 145, 247, 
        69, 108, 131, 102, 109, 146, 110, 105, 137, 240, 
        69, 182 })]
        public void updateMasData()
        {
            // With no framework loaded there is nothing to write back, so the edited controls are
            // ignored.
            if (dFramework != null)
            {
                JTextField field = (JTextField) getComponent(NAME_TEXT_FIELD);
                string text = (field.getText()).Trim();
                // A name that is empty after trimming is stored as null rather than as an empty
                // string.
                if (text.Equals(""))
                {
                    dFramework.setName(null);
                }
                else
                {
                    dFramework.setName(text);
                }
                // getSelectedOntology can add a new ontology to the project when the typed name is
                // unknown, so this write-back may change the project as well as the framework.
                dFramework.setOntology(getSelectedOntology());
                dFramework.setLanguage(getSelectedLanguage(getLocalization()));
                List particles = dFramework.getParticles();
                if (particles != null)
                {
                    // The framework's own list is cleared and refilled in place, not replaced.
                    particles.clear();
                    JScrollPane scroll = (JScrollPane) getComponent(PARTICLES_SCROLL);
                    JTextArea area = (JTextArea) scroll.getViewport().getView();
                    text = area.getText().Trim();
                    // StringTokenizer with default delimiters splits on spaces, tabs and line
                    // breaks, so "ask\n tell  inform" becomes the three particles ask, tell and
                    // inform, and blank lines are dropped.
                    StringTokenizer st = new StringTokenizer(text);
                    while (st.hasMoreTokens())
                    {
                    particles.add(st.nextToken());
                    }
                }
                // After the framework has changed, the tree model view is told so it can refresh
                // the node for this framework.
                islander.getTreeModelView().updated(dFramework);
            }
        }

        [LineNumberTableAttribute(new byte[] { 162, 66, 98, 141, 113, 109, 108, 131, 109, 131, 242, 69 })]
        protected internal Ontology getSelectedOntology()
        {
            Ontology aOntology = null;
            JComboBox combo = (JComboBox)getComponent(ONTOLOGY_COMBO_BOX);
            // The selected item is cast to string, which holds for the names and the empty item
            // added by populateOntologyComboBox and for text typed into the editor.
            string text = ((string)combo.getSelectedItem()).Trim();

            if (!"".Equals(text))
            {
                //First search the ontology in the electronicInstitution selected in the project.
                IslanderProject project = islander.getIslanderProject();
                // With no project loaded, the result stays null even when a name was entered.
                if (project != null)
                {
                    // The lookup uses the project's institution, while the combo list is filled
                    // from islander.getCurrentEInstitution().
                    aOntology = project.getEInstitution().getOntology(text);
                    //The ontology is not defined. Create new ontology
                    if (aOntology == null)
                    {
                        // An unknown name creates and returns a new ontology in the project, so
                        // each write-back with a new name adds it.
                        aOntology = islander.getIslanderProject().addNewOntology(text);
                    }
                }
            }
            return aOntology;
        }

        [LineNumberTableAttribute(new byte[] { 161, 210, 109, 108, 147, 130, 147, 194 })]
        protected internal int getSelectedLanguage(DoubleResourceBundle localization)
        {
            JComboBox combo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            string selectedItem = (string) combo.getSelectedItem();
            // The comparison is against the current locale's text, so it only works while the
            // combo items were filled with the same localization.
            if (localization.getValue("LANGUAGE_LISP").Equals(selectedItem))
            {
                return 2;
            }
            else if (localization.getValue("LANGUAGE_PROLOG").Equals(selectedItem))
            {
                // The returned codes match those read by setSelectedLanguage and
                // upDateLanguageExample: 1 for Prolog, 2 for Lisp.
                return 1;
            }
            else
            {
                // Empty or unrecognised selections yield NONE, the model's "no language".
                return DialogicalFramework.__Fields.NONE;
            }
        }

        [LineNumberTableAttribute(new byte[] { 
        161, 172, 109, 216, 113, 177, 194, 113, 177, 194, 
        107, 235, 69 })]
        protected internal void upDateLanguageExample(DoubleResourceBundle localization)
        {
            JLabel exampleLabel = (JLabel) getComponent(LANGUAGE_EXAMPLE_LABEL);
            // The language is read back from the combo text rather than from the framework, so the
            // example follows unsaved selections too.
            switch (getSelectedLanguage(localization))
            {
                case 2: exampleLabel.setText(localization.getValue("LANGUAGE_LISP_EXAMPLE_TEXT")); exampleLabel.setToolTipText(localization.getValue("LANGUAGE_LISP_EXAMPLE_TOOL_TIP_TEXT")); break;
                case 1: exampleLabel.setText(localization.getValue("LANGUAGE_PROLOG_EXAMPLE_TEXT")); exampleLabel.setToolTipText(localization.getValue("LANGUAGE_PROLOG_EXAMPLE_TOOL_TIP_TEXT")); break;
                default: exampleLabel.setText(""); exampleLabel.setToolTipText(""); break;
            }
        }


        [LineNumberTableAttribute(new byte[] { 160, 97, 138, 102, 140 })]
        public InspectDialogicalFrameworkPane(Islander islander, InspectPane selectionPane) : 
        base(islander, selectionPane)
        {
            // Components must exist before localize, which fetches them by index and casts them to
            // their concrete types.
            buildComponents();
            localize(getLocalization());
        }


        [LineNumberTableAttribute(new byte[] { 
        160, 253, 103, 134, 102, 140, 109, 141, 141, 141, 
        136, 103, 103, 103, 204, 103, 103, 103, 135, 140, 
        223, 0, 248, 70, 171, 247, 70, 103, 109, 105, 
        137, 118, 237, 61, 232, 71, 114, 174, 134 })]
        public void updatePane(DialogicalFramework dFramework)
        {
            // The field is set first because the later steps, including the listener
            // re-registration, follow the new framework.
            this.dFramework = dFramework;
            removeListenersToComponents();
            // Both combo boxes are refilled on each call, so ontologies added since the last
            // update appear in the list.
            populateOntologyComboBox();
            populateLanguageComboBox(getLocalization());
            JTextField nameField = (JTextField) getComponent(NAME_TEXT_FIELD);
            JComboBox ontologyCombo = (JComboBox) getComponent(ONTOLOGY_COMBO_BOX);
            JComboBox languageCombo = (JComboBox) getComponent(LANGUAGE_COMBO_BOX);
            JScrollPane particlesScroll = (JScrollPane) getComponent(PARTICLES_SCROLL);
            // A null framework disables the controls but leaves their refilled contents, and
            // listeners are still re-attached at the end.
            if (this.dFramework == null)
            {
                nameField.setEnabled(false);
                ontologyCombo.setEnabled(false);
                languageCombo.setEnabled(false);
            particlesScroll.setEnabled(false);
            }
            else
            {
                nameField.setEnabled(true);
                ontologyCombo.setEnabled(true);
                languageCombo.setEnabled(true);
                particlesScroll.setEnabled(true);
                // Name
                nameField.setText(dFramework.getName());
                // Ontology
                if (dFramework.getOntology() != null && dFramework.getOntology().getName() != null)
                {
                    // The name is selected as an item even if it is not in the refilled list; the
                    // editable combo then shows it as typed text.
                    ontologyCombo.setSelectedItem(dFramework.getOntology().getName());
                }
                else
                {
                    // A missing ontology or one without a name selects the trailing empty item.
                    ontologyCombo.setSelectedItem("");
                }
                // Language
                setSelectedLanguage(getLocalization(), this.dFramework.getLanguage());
                // Particles
                StringBuffer str = new StringBuffer();
                // Particles are written one per line, which updateMasData splits back on
                // whitespace, so a particle that contains spaces comes back as several particles.
                List particles = dFramework.getParticles();
                int n = particles.size();
                for (int i = 0; i < n; i++)
                {
                    str.append((string)particles.get(i));
                    str.append("\n");
                }
                JTextArea area = (JTextArea) particlesScroll.getViewport().getView();
                area.setText(str.ToString());
            }
            // Listeners are attached only after all controls hold the framework's values, so
            // loading never reports a change.
            addListenersToComponents();
        }


        [LineNumberTableAttribute(new byte[] { 161, 70, 102, 134 })]
        public override void updateData()
        {
            // The framework is written back before dataUpdated is called on the base pane, so that
            // call sees the updated values.
            updateMasData();
            dataUpdated();
        }

        [LineNumberTableAttribute(new byte[] { 162, 93, 140 })]
        public void actionPerformed(java.awt.@event.ActionEvent aE)
        {
            // Fires on every action of the language combo while the pane is registered, including
            // selections made by code such as setSelectedLanguage in localize.
            upDateLanguageExample(getLocalization());
        }
        [HideFromJava]
        static InspectDialogicalFrameworkPane()
        {
        }

        // Passes the serialization data to the base constructor and, unlike the public
        // constructor, does not build or localize any components.
        [HideFromJava]
        protected InspectDialogicalFrameworkPane(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
