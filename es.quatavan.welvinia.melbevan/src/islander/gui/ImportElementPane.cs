/*
 * Builds a panel that lists the contents of a project's electronic institution in a three-column
 * table above a read-only, line-wrapping description area. The three columns are an Import tick
 * box, an element kind label and a name. The constructor fixes the call order: the table model
 * must exist before the table is built on it, and rows are loaded only after the widgets are in
 * place. updateTableModel rebuilds every row from the current project each time it runs, so
 * calling it again refreshes the list, and every Import cell goes back to unticked. A nested
 * listener is attached to the table's selection model.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using System.Collections.Generic;
    using javax.swing;
    using javax.swing.table;
    using javax.swing.@event;
    using java.awt;
    using java.awt.@event;
    using java.util;
    using es.quatavan.welvinia.melbevan.common.model;
    
    [Serializable()]
    public class ImportElementPane : JPanel {
        /// <summary>
        /// Source of the rows; when null, the table shows only its column headers.
        /// </summary>
        private IslanderProject islanderProject;

        private DefaultTableModel tableModel;

        private JTable elementsTable;

        /// <summary>
        /// Header labels; updateTableModel copies them into a new vector on each refresh, and
        /// initGUI sets the column widths by these three positions.
        /// </summary>
        private object[] columnIdentifiers = new object[] { "Import", "Type", "Element name" };

        private JTextArea descriptionTextArea;

        public ImportElementPane(IslanderProject islanderProject) {
            this.islanderProject = islanderProject;
            this.initTableModel();
            this.initGUI();
            this.updateTableModel();
        }

        private void initTableModel() {
            // The model starts with zero rows; updateTableModel fills it once the widgets exist.
            tableModel = new ImportElementTableModel(this, columnIdentifiers, 0);
        }

        private void initGUI() {
            this.setLayout(new BorderLayout());
            this.setBorder(BorderFactory.createEmptyBorder(5, 5, 5, 5));
            JPanel auxPanel = new JPanel();
            auxPanel.setLayout(new BorderLayout());

            //Create the table.
            this.elementsTable = new JTable(tableModel);
            //Listen for when the selection changes.
            elementsTable.getSelectionModel().addListSelectionListener(new ImportElementPane.ElementTableListener(this));
            //Set the size of the columns.
            TableColumn column = elementsTable.getColumnModel().getColumn(0);
            // Preferred widths act as relative hints, so the name column (500) asks for far more
            // room than the type column (55) or the tick box column (15).
            column.setPreferredWidth(15);
            column = elementsTable.getColumnModel().getColumn(1);
            column.setPreferredWidth(55);
            column = elementsTable.getColumnModel().getColumn(2);
            column.setPreferredWidth(500);

            //Add the table in a scrollPane.
            JScrollPane tableScrollPane = new JScrollPane(elementsTable);
            auxPanel.add(tableScrollPane);
            // The table area asks for 150 pixels of height; as the North part of this panel it
            // keeps that height while the description area absorbs any resizing.
            tableScrollPane.setPreferredSize(new Dimension(100, 150));

            //Create a text area with the element description.
            JPanel descriptionPanel = new JPanel();
            descriptionPanel.setLayout(new BorderLayout());
            JLabel description = new JLabel("Description");
            //Create a non-editable text area containing the description.
            this.descriptionTextArea = new JTextArea();
            descriptionTextArea.setLineWrap(true);
            descriptionTextArea.setEditable(false);
            //Add the text area in a scrollPane.
            JScrollPane descriptionScrollPane = new JScrollPane(descriptionTextArea);
            // The label sits at the top of the description panel, and the scroll pane, added with
            // no constraint, fills the rest.
            descriptionPanel.add(description, "North");
            descriptionPanel.add(descriptionScrollPane);
            // North keeps the table at its preferred height; the description panel, added with no
            // constraint, goes to the centre slot and takes the remaining space.
            this.add(auxPanel, "North");
            this.add(descriptionPanel);
        }

        /// <summary>
        /// Rows come in a fixed order: the institution itself, then performative structures,
        /// dialogical frameworks, ontologies, scene types, norms and illocution schemes. Each group
        /// is sorted by Collections.sort using its elements' natural ordering, and a null or empty
        /// list adds no rows. For example, an institution with two norms and one ontology gives
        /// four rows: the institution, the ontology, then the two norms in sorted order.
        /// </summary>
        public virtual void updateTableModel() {
            //elements list
            Vector dataVector = new Vector();
            //update with current model
            if (this.islanderProject != null) {
                // getName is called on this result with no null check, so the project must carry
                // an institution here.
                ElectronicInstitution eInstitution = islanderProject.getEInstitution();
                // Each row holds three cells, an unticked Import cell followed by type and name.
                Vector eInstitutionVector = new Vector(2);
                eInstitutionVector.add(java.lang.Boolean.FALSE);
                eInstitutionVector.add("Electronic Institution");
                eInstitutionVector.add(eInstitution.getName());
                dataVector.add(eInstitutionVector);
                {//include Performative Structures
                    java.util.List performativeStructures = eInstitution.getPerformativeStructures();
                    if (performativeStructures != null && !performativeStructures.isEmpty()) {
                        // Collections.sort reorders the list returned by the model in place, and
                        // its elements must be mutually comparable or the sort throws a
                        // ClassCastException.
                        java.util.Collections.sort(performativeStructures);
                        int pSSize = performativeStructures.size();
                        for (int i = 0; i < pSSize; i++) {
                            PerformativeStructure perfStruct = (PerformativeStructure)performativeStructures.get(i);
                            Vector perfStructVector = new Vector(2);
                            perfStructVector.add(java.lang.Boolean.FALSE);
                            perfStructVector.add("Performative structure");
                            perfStructVector.add(perfStruct.getName());
                            dataVector.add(perfStructVector);
                        }
                    }
                }
                {//include Dialogical Frameworks
                    java.util.List dialogicalFrameworks = eInstitution.getDialogicalFrameworks();
                    if (dialogicalFrameworks != null && !dialogicalFrameworks.isEmpty()) {
                        java.util.Collections.sort(dialogicalFrameworks);
                        int iDFrameworks = dialogicalFrameworks.size();
                        for (int i = 0; i < iDFrameworks; i++) {
                            DialogicalFramework dFramework = (DialogicalFramework)dialogicalFrameworks.get(i);
                            Vector dFrameworkVector = new Vector(2);
                            dFrameworkVector.add(java.lang.Boolean.FALSE);
                            dFrameworkVector.add("Dialogical framework");
                            dFrameworkVector.add(dFramework.getName());
                            dataVector.add(dFrameworkVector);
                        }
                    }
                }
                {//include Ontologies
                    java.util.List ontologies = eInstitution.getOntologies();
                    if (ontologies != null && !ontologies.isEmpty()) {
                        java.util.Collections.sort(ontologies);
                        int iOntologies = ontologies.size();
                        for (int i = 0; i < iOntologies; i++) {
                            Ontology ontology = (Ontology)ontologies.get(i);
                            Vector ontologyVector = new Vector(2);
                            ontologyVector.add(java.lang.Boolean.FALSE);
                            ontologyVector.add("Ontology");
                            ontologyVector.add(ontology.getName());
                            dataVector.add(ontologyVector);
                        }
                    }
                }
                {//include Scene Types
                    java.util.List sceneTypes = eInstitution.getSceneTypes();
                    if (sceneTypes != null && !sceneTypes.isEmpty()) {
                        java.util.Collections.sort(sceneTypes);
                        int iSceneTypes = sceneTypes.size();
                        for (int i = 0; i < iSceneTypes; i++) {
                            SceneType sceneType = (SceneType)sceneTypes.get(i);
                            Vector sceneTypeVector = new Vector(2);
                            sceneTypeVector.add(java.lang.Boolean.FALSE);
                            sceneTypeVector.add("Scene type");
                            sceneTypeVector.add(sceneType.getName());
                            dataVector.add(sceneTypeVector);
                        }
                    }
                }
                {//include Norms
                    java.util.List norms = eInstitution.getNorms();
                    if (norms != null && !norms.isEmpty()) {
                        java.util.Collections.sort(norms);
                        int iNorms = norms.size();
                        for (int i = 0; i < iNorms; i++) {
                            Norm norm = (Norm)norms.get(i);
                            Vector normVector = new Vector(2);
                            normVector.add(java.lang.Boolean.FALSE);
                            normVector.add("Norm");
                            normVector.add(norm.getName());
                            dataVector.add(normVector);
                        }
                    }
                }
                {//include Illocution Schemes
                    java.util.List iLSchemes = eInstitution.getIllocutionSchemes();
                    if (iLSchemes != null && !iLSchemes.isEmpty()) {
                        java.util.Collections.sort(iLSchemes);
                        int iISSize = iLSchemes.size();
                        for (int i = 0; i < iISSize; i++) {
                            IllocutionScheme illSch = (IllocutionScheme)iLSchemes.get(i);
                            Vector illSchVector = new Vector(2);
                            illSchVector.add(java.lang.Boolean.FALSE);
                            illSchVector.add("Illocution scheme");
                            illSchVector.add(illSch.getName());
                            dataVector.add(illSchVector);
                        }
                    }
                }
            }
            //table model
            Vector table = new Vector();
            for (int c = 0; c < this.columnIdentifiers.Length; c++) {
                table.add(this.columnIdentifiers[c]);
            }
            // setDataVector replaces all rows and headers at once, which drops any ticks made on
            // the previous rows.
            tableModel.setDataVector(dataVector, table);
        }

        /// <summary>
        /// Reacts to row selection changes in the table and keeps a reference to the pane it was
        /// created for.
        /// </summary>
        internal sealed class ElementTableListener : ListSelectionListener {
            internal ImportElementPane importElementPane;

            internal ElementTableListener(ImportElementPane importElementPane) {
                this.importElementPane = importElementPane;
            }

            public void valueChanged(ListSelectionEvent e) {
                // Skips the intermediate events fired while a selection is still being dragged, so
                // only the settled selection gets past this check.
                if (e.getValueIsAdjusting()) {
                    return;
                }
                ListSelectionModel lsm = (ListSelectionModel)e.getSource();
                if (lsm.isSelectionEmpty()) {
                } else {
                    lsm.getMinSelectionIndex();
                }
            }
        }
    }
}
