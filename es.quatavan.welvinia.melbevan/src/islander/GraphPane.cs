/*
 * Shows each opened graph component in its own tab of a tabbed pane, each tab holding a scroll
 * pane around a graph editor, and keeps that view in step with the selection held by the Islander
 * object. The identity map tabExtraInfoTable ties each graph component to a TabExtraInfo record of
 * its editor and scroll pane, and the lookup helpers scan its values to find a record by
 * component, scroll pane or graph data. Selection flows both ways: Islander listener calls open
 * tabs and select elements, while editor update callbacks and tab switches push the current
 * selection back to Islander. To stop these paths feeding each other, the pane detaches itself
 * from Islander, or detaches the change listener from the tabbed pane, around each call that would
 * echo back. While no tab is open, a placeholder label takes the center of the layout in place of
 * the tabbed pane.
 */
using System;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using java.awt;
using javax.swing;
using javax.swing.@event;

namespace es.quatavan.welvinia.melbevan.islander
{
    /// <summary>
    /// Implements IslanderListener to follow selection and modification in the model, and
    /// GraphEditorUpdateListener to receive selection changes from each tab's editor.
    /// </summary>
    [Serializable()]
    public class GraphPane : javax.swing.JPanel, IslanderListener, GraphEditorUpdateListener
    {
        /// <param name="islander"></param>
        public GraphPane(Islander islander)
        {
            this.islander = islander;
            tabExtraInfoTable = new java.util.IdentityHashMap();
            isGConstants = new IslanderGraphConstants();
            // initGUI must run after islander is assigned, because it passes islander to the
            // palette toolbar and reads icons from islander.imageResource.
            initGUI();
        }

        /// <summary>
        /// Fits the shared palette toolbar to the selected tab: it attaches that tab's editor,
        /// resets the editor to select/modify mode and picks the toolbar mode from the component's
        /// type. A component matching none of the three types leaves the toolbar in whatever mode
        /// it already had.
        /// </summary>
        private void updatePaletteToolBar()
        {
            TabExtraInfo tInfo = getTabExtraInfobyScrollPane((javax.swing.JScrollPane)tabbedPane.getSelectedComponent());
            // With no tab selected the lookup gets a null scroll pane, which no record holds, so
            // the toolbar is detached from any editor.
            if (tInfo == null)
            {
                pToolBar.setGraphEditor(null);
                return;
            }
            tInfo.gEditor.setSelectModifyMode();
            pToolBar.setGraphEditor(tInfo.gEditor);
            if (tInfo.graphComponent is PerformativeStructure)
            {
                pToolBar.setToPerformativeStructureMode();
            }
            else if (tInfo.graphComponent is SceneType)
            {
                pToolBar.setToSceneMode();
            }
            else if (tInfo.graphComponent is DialogicalFramework)
            {
                pToolBar.setToRoleHierarchyMode();
            }
        }

        private void initGUI()
        {
            setLayout(new BorderLayout());
            // The tabbed pane is built here but not added to the layout; showGraph swaps it in for
            // the placeholder label when the first tab opens.
            tabbedPane = new javax.swing.JTabbedPane(SwingConstants.__Fields.TOP);
            tabbedPaneChangeListener = new TabbedPaneChangeListener(this);
            tabbedPane.addChangeListener(tabbedPaneChangeListener);
            tabbedPane.addMouseListener(new TabbedPaneMouseListener(this));
            voidLabel = new javax.swing.JLabel("No graph element selected");
            voidLabel.setAlignmentX(0.5f);
            voidLabel.setAlignmentY(0.5f);
            add(voidLabel, BorderLayout.CENTER);
            pToolBar = new PaletteToolBar(islander);
            add(pToolBar, BorderLayout.NORTH);
            sceneIcon = islander.imageResource.getImageIcon("scene16");
            dialogicalFrameworkIcon = islander.imageResource.getImageIcon("framework16");
            performativeStructureIcon = islander.imageResource.getImageIcon("performativeStructure16");
        }

        /// <param name="ige"></param>
        /// <returns></returns>
        public virtual TabExtraInfo getTabExtraInfoByEIGraphComponent(EIGraphComponent ige)
        {
            // Compares by reference over all records. Each record is stored under its own
            // component, so this finds the same record a direct identity lookup on the map would.
            java.util.Iterator iter = tabExtraInfoTable.values().iterator();
            while (iter.hasNext())
            {
                TabExtraInfo tInfo = (TabExtraInfo)iter.next();
                if (tInfo.graphComponent == ige)
                {
                    return tInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Pushes the selected tab's state to Islander: the editor's selected element within its
        /// component, the component alone when nothing is selected, or null when no tab is open.
        /// The pane unregisters itself first so Islander's selection callbacks do not come back
        /// into elementSelected and reopen or reselect tabs.
        /// </summary>
        public virtual void updateIslander()
        {
            islander.removeIslanderListener(this);
            if (tabbedPane.getTabCount() != 0)
            {
                TabExtraInfo tInfo = getTabExtraInfobyScrollPane((javax.swing.JScrollPane)tabbedPane.getSelectedComponent());
                if (tInfo != null)
                {
                    GraphElement ge = tInfo.gEditor.getSelectedGraphElement();
                    if (ge != null)
                    {
                        islander.setSelectedElement(tInfo.graphComponent, ge.getUserObject());
                    }
                    else
                    {
                        islander.setSelectedElement(tInfo.graphComponent);
                    }
                }
            }
            else
            {
                islander.setSelectedElement(null);
            }
            islander.addIslanderListener(this);
        }

        /// <returns></returns>
        public virtual TabExtraInfo getCurrentTabExtraInfo()
        {
            // Returns null when no tab is selected; the cast holds because every tab is added by
            // showGraph as a scroll pane.
            javax.swing.JComponent currentComp = (javax.swing.JComponent)tabbedPane.getSelectedComponent();
            if (currentComp == null)
            {
                return null;
            }
            TabExtraInfo tInfo = getTabExtraInfobyScrollPane((JScrollPane)currentComp);
            return tInfo;
        }

        /// <param name="gEditor"></param>
        public virtual void saveGraphImage(GraphEditor gEditor)
        {
            JFileChooser jfc = new JFileChooser();
            // Disabling the accept-all filter leaves only the three extension filters, which is
            // what lets the chosen filter be cast to FileFilterByExtension below.
            jfc.setAcceptAllFileFilterUsed(false);
            jfc.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("svg", "Scalable Vector Graphics"));
            jfc.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("png", "Portable Network Graphics"));
            jfc.addChoosableFileFilter(new es.quatavan.welvinia.renvilor.gui.FileFilterByExtension("jpg", "JPEG image"));
            if (jfc.showSaveDialog(this) == JFileChooser.APPROVE_OPTION)
            {
                java.io.File f = jfc.getSelectedFile();
                var extFilter = (es.quatavan.welvinia.renvilor.gui.FileFilterByExtension)jfc.getFileFilter();
                // A file name the chosen filter rejects is passed through appendExtension, so the
                // saved file carries the extension of the selected format.
                if (!extFilter.accept(f))
                {
                    f = extFilter.appendExtension(f);
                }
                try
                {
                    gEditor.storeImage(f);
                }
                catch (Exception e)
                {
                    // A failed save is reported on the error stream and in a dialog; the chooser
                    // is not reopened.
                    Console.Error.WriteLine(e);
                    JOptionPane.showMessageDialog(this, e.Message, "Can't save image.", JOptionPane.ERROR_MESSAGE);
                }
            }
        }

        /// <param name="scrollPane"></param>
        /// <returns></returns>
        public virtual TabExtraInfo getTabExtraInfobyScrollPane(JScrollPane scrollPane)
        {
            // Finds the record whose scroll pane is the given component, by reference; a null
            // argument matches nothing.
            java.util.Iterator iter = tabExtraInfoTable.values().iterator();
            while (iter.hasNext())
            {
                TabExtraInfo tInfo = (TabExtraInfo)iter.next();
                if (tInfo.scrollPane == scrollPane)
                {
                    return tInfo;
                }
            }
            return null;
        }

        /// <param name="graphComponent"></param>
        public virtual void showGraph(EIGraphComponent graphComponent)
        {
            // An already open component is only brought to the front, and the toolbar is refitted
            // only when the tab actually changes.
            TabExtraInfo tInfo = (TabExtraInfo)tabExtraInfoTable.get(graphComponent);
            if (tInfo != null)
            {
                if (tabbedPane.getSelectedComponent() != tInfo.scrollPane)
                {
                    tabbedPane.setSelectedComponent(tInfo.scrollPane);
                    updatePaletteToolBar();
                }
                return;
            }

            GraphData gData = graphComponent.getGraphData();
            // A component with no graph data opens no tab.
            if (gData == null)
            {
                return;
            }
            ImageIcon icon = null;
            GraphEditor gEditor;
            // Each known graph type gets its own editor subclass, wired to the controller that the
            // project holds for that graph; any other component gets a plain editor with the four
            // strokes registered by name.
            if (graphComponent is PerformativeStructureGraph)
            {
                icon = performativeStructureIcon;
                gEditor = new PerformativeStructureGraphEditor(isGConstants);
                var pGraph = ((PerformativeStructureGraph)graphComponent);
                var pGraphController = islander.getIslanderProject().getControllerOf(pGraph);
                ((PerformativeStructureGraphEditor)gEditor).setGraphEditorListener(pGraphController);
            }
            else if (graphComponent is SceneTypeGraph)
            {
                icon = sceneIcon;
                gEditor = new SceneTypeGraphEditor(isGConstants);
                var stGraph = ((SceneTypeGraph)graphComponent);
                var stGraphController = islander.getIslanderProject().getControllerOf(stGraph);
                ((SceneTypeGraphEditor)gEditor).setGraphEditorListener(stGraphController);
            }
            else if (graphComponent is DialogicalFrameworkGraph)
            {
                icon = dialogicalFrameworkIcon;
                gEditor = new DialogicalFrameworkGraphEditor(isGConstants);
                var dfGraph = ((DialogicalFrameworkGraph)graphComponent);
                var dfGraphController = islander.getIslanderProject().getControllerOf(dfGraph);
                ((DialogicalFrameworkGraphEditor)gEditor).setGraphEditorListener(dfGraphController);
            }
            else
            {
                gEditor = new GraphEditor();
                gEditor.addStroke("thinStroke", IslanderGraphConstants.thinStroke);
                gEditor.addStroke("thikStroke", IslanderGraphConstants.thikStroke);
                gEditor.addStroke("thinDashedStroke", IslanderGraphConstants.thinDashedStroke);
                gEditor.addStroke("thikDashedStroke", IslanderGraphConstants.thikDashedStroke);
            }
            // The pane listens to every editor so the selection made inside a tab reaches Islander
            // through selectedGraphNode, selectedGraphEdge and selectedNothing.
            gEditor.setGraphEditorUpdateListener(this);
            JScrollPane scrollPane = new JScrollPane(gEditor);

            tInfo = new TabExtraInfo(this);
            tInfo.graphComponent = graphComponent;
            tInfo.gEditor = gEditor;
            tInfo.scrollPane = scrollPane;
            // The record is stored before the tab is added, so change events fired by addTab or
            // setSelectedComponent already find it by scroll pane.
            tabExtraInfoTable.put(graphComponent, tInfo);

            // Checked before addTab, so only the first tab swaps the placeholder label for the
            // tabbed pane.
            if (tabbedPane.getTabCount() == 0)
            {
                remove(voidLabel);
                add(tabbedPane, BorderLayout.CENTER);
                repaint();
            }
            tabbedPane.addTab(graphComponent.getName(), icon, scrollPane);
            tabbedPane.setSelectedComponent(scrollPane);

            // The toolbar is fitted before the graph data is set; the editor is then put back into
            // select/modify mode once it holds the data.
            updatePaletteToolBar();

            // Set graph structure to graph editor.
            gEditor.setGraphData(gData);

            // Select Modify mode.
            gEditor.setSelectModifyMode();
        }

        /// <param name="gData"></param>
        /// <returns></returns>
        public virtual TabExtraInfo getTabExtraInfoByGraphData(GraphData gData)
        {
            // Used by the editor callbacks, which know only the editor's graph data; a record
            // matches when its component's getGraphData returns that same object.
            java.util.Iterator iter = tabExtraInfoTable.values().iterator();
            while (iter.hasNext())
            {
                TabExtraInfo tInfo = (TabExtraInfo)iter.next();
                if (tInfo.graphComponent.getGraphData() == gData)
                {
                    return tInfo;
                }
            }
            return null;
        }

        public virtual void clearPane()
        {
            // Clearing the map first means any change event fired while tabs are removed finds no
            // record for them.
            tabExtraInfoTable.clear();
            int n = tabbedPane.getTabCount();
            // The count is read once and tab 0 is removed on each pass, because the remaining tabs
            // shift down after every removal.
            for (int i = 0; i < n; ++i)
            {
                tabbedPane.removeTabAt(0);
            }
            remove(tabbedPane);
            add(voidLabel, BorderLayout.CENTER);
            repaint();
        }

        /// <param name="ige"></param>
        public virtual void hideGraph(EIGraphComponent ige)
        {
            // Unknown components are ignored; otherwise the record and its tab are dropped
            // together.
            TabExtraInfo tInfo = getTabExtraInfoByEIGraphComponent(ige);
            if (tInfo == null)
            {
                return;
            }
            tabExtraInfoTable.remove(ige);
            tabbedPane.remove(tInfo.scrollPane);
            // Closing the last tab restores the placeholder label.
            if (tabbedPane.getTabCount() == 0)
            {
                remove(tabbedPane);
                add(voidLabel, BorderLayout.CENTER);
                repaint();
            }
            // Islander and the toolbar are then brought in line with whichever tab is now
            // selected, or with no tab at all.
            updateIslander();
            updatePaletteToolBar();
        }

        /// <param name="element"></param>
        /// <returns></returns>
        public virtual bool isGraphVisible(EIGraphComponent element)
        {
            // False for a null element, before the tabbed pane exists, or for a component with no
            // open tab.
            if (element == null || tabbedPane == null)
            {
                return false;
            }
            TabExtraInfo tInfo = getTabExtraInfoByEIGraphComponent(element);
            if (tInfo == null)
            {
                return false;
            }
            return tabbedPane.indexOfComponent(tInfo.scrollPane) >= 0;
        }

        /// <param name="graph"></param>
        /// <param name="element"></param>
        public virtual void elementModified(EIGraphComponent graph, object element)
        {
            // Refreshes one drawn item of an open graph: the model object is first looked up as a
            // node, and only when no node holds it as an edge. Graphs without a tab are ignored.
            if (graph == null || element == null)
            {
                return;
            }
            var tInfo = getTabExtraInfoByEIGraphComponent(graph);
            if (tInfo != null)
            {
                var gData = graph.getGraphData();
                var gNode = gData.getNodeByUserObject(element);
                if (gNode != null)
                {
                    tInfo.gEditor.updateNode(gNode);
                }
                else
                {
                    var gEdge = gData.getEdgeByUserObject(element);
                    if (gEdge != null)
                    {
                        tInfo.gEditor.updateEdge(gEdge);
                    }
                }
            }
        }

        public virtual void saveCurrentGraphImage()
        {
            // Does nothing when no tab is selected.
            TabExtraInfo tInfo = getCurrentTabExtraInfo();
            if (tInfo != null)
            {
                saveGraphImage(tInfo.getGraphEditor());
            }
        }

        /// <param name="islander"></param>
        /// <param name="element"></param>
        public virtual void elementSelected(Islander islander, object element)
        {
            // Only graph components are handled. The change listener is detached so the tab switch
            // made by showGraph does not push selection back to Islander while Islander is still
            // making it.
            if (element is EIGraphComponent)
            {
                tabbedPane.removeChangeListener(tabbedPaneChangeListener);
                showGraph((EIGraphComponent)element);
                tabbedPane.addChangeListener(tabbedPaneChangeListener);
            }
        }

        /// <param name="islander"></param>
        /// <param name="parentElement"></param>
        /// <param name="element"></param>
        public virtual void elementSelected(Islander islander, object parentElement, object element)
        {
            // The change listener stays detached for the whole method, covering both the tab
            // switch and the element selection in the editor.
            tabbedPane.removeChangeListener(tabbedPaneChangeListener);
            // With a graph parent, that graph is opened or brought forward and the element is then
            // selected in its editor; otherwise the element itself is opened when it is a graph.
            if (parentElement is EIGraphComponent)
            {
                showGraph((EIGraphComponent)parentElement);
                TabExtraInfo tInfo = getTabExtraInfoByEIGraphComponent((EIGraphComponent)parentElement);
                if (tInfo != null && tInfo.getGraphEditor() != null)
                {
                    tInfo.getGraphEditor().setSelectedGraphElementByUserObject(element);
                }
            }
            else if (element is EIGraphComponent)
            {
                showGraph((EIGraphComponent)element);
            }
            tabbedPane.addChangeListener(tabbedPaneChangeListener);
        }

        /// <param name="gEditor"></param>
        /// <param name="gNode"></param>
        public virtual void addedGraphNode(GraphEditor gEditor, GraphNode gNode)
        {
        }

        /// <param name="gEditor"></param>
        /// <param name="gEdge"></param>
        public virtual void addedGraphEdge(GraphEditor gEditor, GraphEdge gEdge)
        {
        }

        /// <param name="gEditor"></param>
        /// <param name="gNode"></param>
        public virtual void removedGraphNode(GraphEditor gEditor, GraphNode gNode)
        {
        }

        /// <param name="gEditor"></param>
        /// <param name="gEdge"></param>
        public virtual void removedGraphEdge(GraphEditor gEditor, GraphEdge gEdge)
        {
        }

        /// <param name="gEditor"></param>
        /// <param name="gNode"></param>
        public virtual void selectedGraphNode(GraphEditor gEditor, GraphNode gNode)
        {
            // Maps the editor back to its component through the graph data and reports the node's
            // model object as the selection. The pane unregisters from Islander around the call so
            // the resulting selection event does not come back into elementSelected.
            TabExtraInfo tInfo = getTabExtraInfoByGraphData(gEditor.getGraphData());
            if (tInfo != null)
            {
                islander.removeIslanderListener(this);
                islander.setSelectedElement(tInfo.graphComponent, gNode.getUserObject());
                islander.addIslanderListener(this);
            }
        }

        /// <param name="gEditor"></param>
        /// <param name="gEdge"></param>
        public virtual void selectedGraphEdge(GraphEditor gEditor, GraphEdge gEdge)
        {
            // Same as selectedGraphNode, reporting the edge's model object.
            TabExtraInfo tInfo = getTabExtraInfoByGraphData(gEditor.getGraphData());
            if (tInfo != null)
            {
                islander.removeIslanderListener(this);
                islander.setSelectedElement(tInfo.graphComponent, gEdge.getUserObject());
                islander.addIslanderListener(this);
            }
        }

        /// <param name="gEditor"></param>
        public virtual void selectedNothing(GraphEditor gEditor)
        {
            // Reports the graph component alone as selected when the editor's selection is
            // cleared.
            TabExtraInfo tInfo = getTabExtraInfoByGraphData(gEditor.getGraphData());
            if (tInfo != null)
            {
                islander.removeIslanderListener(this);
                islander.setSelectedElement(tInfo.graphComponent);
                islander.addIslanderListener(this);
            }
        }

        /// <param name="element"></param>
        public virtual void upDateTabTitle(EIGraphComponent element)
        {
            // Refreshes the tab title from the component's current name; components without a tab
            // are ignored.
            if (element == null || tabbedPane == null)
            {
                return;
            }
            TabExtraInfo tInfo = getTabExtraInfoByEIGraphComponent(element);
            if (tInfo != null)
            {
                int n = tabbedPane.indexOfComponent(tInfo.scrollPane);
                tabbedPane.setTitleAt(n, element.getName());
            }
        }

        /// <summary>
        /// Model and selection hub, also the source of icons.
        /// </summary>
        private Islander islander;
        /// <summary>
        /// One toolbar shared by all tabs, retargeted to the selected tab's editor by
        /// updatePaletteToolBar.
        /// </summary>
        private PaletteToolBar pToolBar;
        private JTabbedPane tabbedPane;
        private JLabel voidLabel;
        /// <summary>
        /// Identity map from graph component to TabExtraInfo, so distinct component objects always
        /// get separate tabs even if they compare equal.
        /// </summary>
        private java.util.IdentityHashMap tabExtraInfoTable;
        /// <summary>
        /// One constants instance shared by all specialized editors.
        /// </summary>
        private IslanderGraphConstants isGConstants;
        private ImageIcon sceneIcon;
        private ImageIcon dialogicalFrameworkIcon;
        private ImageIcon performativeStructureIcon;
        /// <summary>
        /// Kept in a field so it can be detached and reattached around tab changes the pane makes
        /// itself.
        /// </summary>
        private TabbedPaneChangeListener tabbedPaneChangeListener;


        /// <summary>
        /// Per-tab record linking a graph component to its editor and the scroll pane shown in the
        /// tab; showGraph fills the fields right after construction.
        /// </summary>
        public class TabExtraInfo : java.lang.Object
        {
            internal EIGraphComponent graphComponent;
            internal GraphEditor gEditor;
            internal JScrollPane scrollPane;

            public TabExtraInfo(GraphPane gp)
            {
                this.gp = gp;

            }

            /// <returns></returns>
            public virtual GraphEditor getGraphEditor()
            {
                return gEditor;
            }


            private GraphPane gp;
        }


        /// <summary>
        /// Runs on every selection change of the tabbed pane while attached, pushing the newly
        /// selected tab's selection to Islander and then refitting the toolbar.
        /// </summary>
        internal sealed class TabbedPaneChangeListener : java.lang.Object, ChangeListener
        {
            /// <param name="gp"></param>
            internal TabbedPaneChangeListener(GraphPane gp)
            {
                this.gp = gp;
            }

            public void stateChanged(ChangeEvent e)
            {
                gp.updateIslander();
                gp.updatePaletteToolBar();
            }


            private GraphPane gp;
        }


        /// <summary>
        /// Context menu for the tab strip, with two items told apart by their action command
        /// strings.
        /// </summary>
        internal sealed class TabbedPaneMouseListener : java.awt.@event.MouseAdapter, java.awt.@event.ActionListener
        {
            internal JPopupMenu popupMenu;
            /// <param name="gp"></param>
            internal TabbedPaneMouseListener(GraphPane gp)
            {
                this.gp = gp;
                this.popupMenu = new JPopupMenu();
                JMenuItem menuItem = new JMenuItem("Close graph", gp.islander.imageResource.getImageIcon("closeFile16"));
                menuItem.setActionCommand("Close graph");
                menuItem.addActionListener(this);
                popupMenu.add(menuItem);
                menuItem = new JMenuItem("Save to image", gp.islander.imageResource.getImageIcon("saveFile16"));
                menuItem.setActionCommand("Save to image");
                menuItem.addActionListener(this);
                popupMenu.add(menuItem);
                popupMenu.add(menuItem);
            }

            /// <param name="e"></param>
            public override void mousePressed(java.awt.@event.MouseEvent e)
            {
                // The press event is checked for the popup trigger here. Platforms that fire
                // the trigger on release are handled in mouseReleased.
                if (e.isPopupTrigger())
                {
                    popupMenu.show(e.getComponent(), e.getX(), e.getY());
                }
            }

            /// <param name="e"></param>
            public override void mouseReleased(java.awt.@event.MouseEvent e)
            {
                // Covers platforms that fire the popup trigger on release.
                if (e.isPopupTrigger())
                {
                    popupMenu.show(e.getComponent(), e.getX(), e.getY());
                }
            }

            /// <param name="e"></param>
            public void actionPerformed(java.awt.@event.ActionEvent e)
            {
                // Both commands act on the currently selected tab, whichever tab the popup was
                // opened over, and do nothing when no tab is selected.
                if ("Close graph".Equals(e.getActionCommand()))
                {
                    TabExtraInfo tInfo = gp.getTabExtraInfobyScrollPane((JScrollPane)gp.tabbedPane.getSelectedComponent());
                    if (tInfo == null)
                    {
                        return;
                    }
                    gp.hideGraph(tInfo.graphComponent);
                }
                else if ("Save to image".Equals(e.getActionCommand()))
                {
                    TabExtraInfo tInfo = gp.getTabExtraInfobyScrollPane((JScrollPane)gp.tabbedPane.getSelectedComponent());
                    if (tInfo == null)
                    {
                        return;
                    }
                    gp.saveGraphImage(tInfo.gEditor);
                }
            }


            private GraphPane gp;
        }
    }
}
