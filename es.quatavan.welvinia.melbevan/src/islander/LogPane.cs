/*
 * Shows verification log messages as a flat list of rows in a Swing tree with a hidden root, and
 * lets the user jump from a message to the element it refers to. Messages are added as children of
 * the one root in a shared DefaultTreeModel, and clear empties that root; both then reload the
 * model. Selecting a row, or double-clicking it, passes the message's element to the owning
 * Islander. Right-clicking opens a "Clear all" popup, and a nested renderer turns each LogMessage
 * into row text and a level icon.
 */
using System;

using javax.swing;
using javax.swing.tree;
using javax.swing.@event;
using java.awt.@event;

using es.quatavan.welvinia.melbevan.islander.verification;

namespace es.quatavan.welvinia.melbevan.islander
{
    [Serializable]
    public class LogPane : JPanel
    {
        private Islander islander;
        private JTree logTree;
        /// <summary>
        /// Its root is an empty node with no user object, and each child holds one LogMessage.
        /// </summary>
        private DefaultTreeModel logTreeModel;
        private JPopupMenu popupMenu;

        public LogPane(Islander islander)
        {
            this.islander = islander;

            // The model is built before initGUI runs, because initGUI hands it to the new JTree.
            logTreeModel = new DefaultTreeModel(
                        new DefaultMutableTreeNode());

            initGUI();
        }

        public virtual void clear()
        {
            // Do not use JTree.getRoot, which has bugs
            DefaultMutableTreeNode root = (DefaultMutableTreeNode)logTreeModel.getRoot();
            root.removeAllChildren();
            // reload reports a structure change from the root, so the tree redraws without the
            // removed rows.
            logTreeModel.reload();
        }

        public virtual void addLogMessage(LogMessage logMessage)
        {
            DefaultMutableTreeNode root = (DefaultMutableTreeNode)logTreeModel.getRoot();

            // Every message becomes a direct child of the root, so the tree is one level deep and
            // rows keep the order in which messages arrived.
            root.add(new DefaultMutableTreeNode(
                       logMessage));

            logTreeModel.reload();
        }

        private void initGUI()
        {
            this.setLayout(new java.awt.BorderLayout());

            this.logTree = new JTree(logTreeModel);
            // With the root hidden and single selection, at most one message drives navigation at
            // a time.
            this.logTree.setRootVisible(false);
            this.logTree.getSelectionModel().setSelectionMode(
                                    TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION);
            // The renderer reads the model root and the Islander's image resource through this
            // pane, so it is created after logTreeModel is set.
            this.logTree.setCellRenderer(new TreeRenderer(this));

            logTree.addMouseListener(new LogTreeMouseListener(this));

            logTree.addTreeSelectionListener(new LogTreeSelectionListener(this));

            JScrollPane logScroll = new JScrollPane(logTree,
                                            ScrollPaneConstants.__Fields.VERTICAL_SCROLLBAR_ALWAYS,
                                            ScrollPaneConstants.__Fields.HORIZONTAL_SCROLLBAR_ALWAYS);

            this.add(logScroll);


            // Build popup menu
            popupMenu = new JPopupMenu();
            JMenuItem menuItem = new JMenuItem("Clear all");
            menuItem.addActionListener(new PaneActionListener(this));
            popupMenu.add(menuItem);
        }


        sealed class LogTreeMouseListener : MouseAdapter {
            LogPane lp;
            internal LogTreeMouseListener(LogPane lp) {
                this.lp = lp;
            }
            public override void mouseClicked(MouseEvent me) {
                // A row other than -1 and a non-null path both mean the click landed on a message
                // row.
                int row = lp.logTree.getRowForLocation(me.getX(), me.getY());
                TreePath path = lp.logTree.getPathForLocation(me.getX(), me.getY());
                if(row != -1 && me.getClickCount() >= 2 && path != null){
                    // This reads the current selection rather than the clicked path, because the
                    // first click of the double-click has already selected the row.
                    DefaultMutableTreeNode node = (DefaultMutableTreeNode)lp.logTree.getLastSelectedPathComponent();

                    object element = ((LogMessage)node.getUserObject()).islanderElement;

                    if (element != null) {
                        if (((LogMessage)node.getUserObject()).subelement != null) {
                            lp.islander.setSelectedElement(element, ((LogMessage)node.getUserObject()).subelement);
                        } else {
                            lp.islander.setSelectedElement(element);
                        }
                    }
                } else if ((me.getModifiers() & MouseEvent.BUTTON3_MASK) == MouseEvent.BUTTON3_MASK) {
                    lp.popupMenu.show(me.getComponent(), me.getX(), me.getY());
                }
            }
        }

        sealed class LogTreeSelectionListener : TreeSelectionListener {
            internal DefaultMutableTreeNode node;
            internal LogMessage logMessage;
            LogPane lp;
            internal LogTreeSelectionListener(LogPane lp) {
                this.lp = lp;
            }
            /// <summary>
            /// Runs on each selection change, so one click already navigates, here with the
            /// component reference. A double-click then repeats the navigation through the mouse
            /// listener, with the subelement.
            /// </summary>
            public void valueChanged(TreeSelectionEvent e)
            {
                // This is null when nothing is selected, for example after clear removes every
                // row.
                node = (DefaultMutableTreeNode)lp.logTree.getLastSelectedPathComponent();
                if(node == null)
                    return;
                logMessage = (LogMessage)node.getUserObject();

                object element = logMessage.islanderElement;

                if (element == null) return;

                object reference = logMessage.getVMessage().getComponentRef();

                if(reference == null){
                    lp.islander.setSelectedElement(element);
                }
                else{
                    lp.islander.setSelectedElement(element, reference);
                }
            }
        }

        sealed class PaneActionListener : ActionListener {
            LogPane lp;
            internal PaneActionListener(LogPane lp) {
                this.lp = lp;
            }
            public void actionPerformed(ActionEvent e) {
                lp.clear();
            }
        }

        [Serializable]
        sealed class TreeRenderer : DefaultTreeCellRenderer {
            private ImageIcon errorIcon, warningIcon, infoIcon;

            private VMFormatter vmFormatter;
            private LogPane lp;
            public TreeRenderer(LogPane lp) {
                this.lp = lp;
                // load the image to be displayed as the icon
                this.errorIcon = lp.islander.imageResource.getImageIcon("error16");
                this.warningIcon = lp.islander.imageResource.getImageIcon("warning16");
                this.infoIcon = lp.islander.imageResource.getImageIcon("info16");
                this.vmFormatter = new VMFormatter();
            }

            /** Returns the a cell renderer.
            *  @param tree  the JTree.
            *  @param value  the value to be rendered
            *  @param selected  wether the cell is selected.
            *  @param expanded  wether the cell is expanded.
            *  @param leaf  wether the cell is a leaf.
            *  @param row  the row of the cell.
            *  @param hasFocus  wether the cell has focus or not.
            *  @return Component  cell renderer.
            */
            public override  java.awt.Component getTreeCellRendererComponent(JTree tree, object value,
                                                    bool selected, bool expanded, bool leaf,
                                                    int row, bool hasFocus) {
                // The base call sets the default colours, font and icon, which the code below then
                // overrides.
                base.getTreeCellRendererComponent(tree, value, selected, expanded, leaf, row, hasFocus);

                // The root holds no LogMessage, so only child nodes are cast and rendered.
                if(value != lp.logTreeModel.getRoot()) { //not root
                    LogMessage newval = (LogMessage)((DefaultMutableTreeNode)value).getUserObject();

                    // Setting log text
                    if (newval.getVMessage() != null) {
                        setText(vmFormatter.format(newval.getVMessage()));
                        // If the formatter returns an empty string, a sentence built from the name
                        // and code is shown. Otherwise the code is appended, so formatted text "X"
                        // with code 42 shows as "X [42]".
                        if(getText().Equals("")) {
                            setText("At " + newval.getVMessage().getName() +
                                                               " success the event with the code " +
                                                               newval.getVMessage().getCode());
                        } else {
                            setText(getText() + " [" + newval.getVMessage().getCode() + "]");
                        }

                        // Any level other than 2, 1 or 0 keeps the icon set by the base call.
                        switch(newval.getVMessage().getLevel()){
                        case 2: setIcon(errorIcon);   break;
                        case 1: setIcon(warningIcon); break;
                        case 0: setIcon(infoIcon);    break;
                        }
                    } else {
                        setIcon(infoIcon);
                        // if it is a general message replace "\n" by "<br>"
                        String showText = newval.getMessage();
                        if(showText != null) {
                            setVerticalTextPosition(SwingConstants.__Fields.TOP);
                            // A label shows plain text on one line, so newlines become HTML
                            // breaks: "a\nb" renders as "<html>a<br>\nb</html>".
                            showText = showText.Replace("\n", "<br>\n");
                            setText("<html>" + showText + "</html>");
                        }
                    }
                }

                return this;  
            }
        }
    }
}
