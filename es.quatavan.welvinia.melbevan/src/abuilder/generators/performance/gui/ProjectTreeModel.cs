/*
 * Keeps the Swing tree model for the project tree. The root holds the project generator, nested
 * package nodes hold ClassPackage objects (one node per dotted segment), and class generator nodes
 * sit under the node of their package. A map from full package name to node lets a package node be
 * found or reused without walking the tree. setProjectGenerator rebuilds the whole tree from the
 * project's agents, tasks, scenes, transitions and constant class, while addClassGenerator and the
 * removal methods edit it one node at a time through the model's event-firing calls. As an
 * edit-pane listener, it re-renders a node when a pane stores that node's object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui {
    [Implements(new string[]{"es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.EditPaneListener"})]
    [Serializable]
    public class ProjectTreeModel : DefaultTreeModel, EditPaneListener {
        private ProjectGenerator projectGenerator;
        // Maps a full dotted package name such as "a.b" to its node. Every package node created is
        // registered here, and clear and setProjectGenerator empty the map together with the tree
        // so that the two stay in step.
        private java.util.HashMap cPkgTNodeMap;

        [LineNumberTable(new byte[] {160, 175, 183, 131, 162, 108, 102, 136, 203, 147, 
            113, 139, 141, 201, 191, 7, 114, 131, 113, 110, 
            137, 231, 70, 146, 118, 103, 110, 105, 194})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DefaultMutableTreeNode addClassPackageTreeNode(ClassPackage cPkg) {
            // A package already in the map is returned as is, so calling again with the same name
            // does not add another node.
            DefaultMutableTreeNode node = (DefaultMutableTreeNode)this.cPkgTNodeMap.get(cPkg.getPackage());
            if (node != null)
                return node;

            // Handle sub-path
            DefaultMutableTreeNode parentNode = (DefaultMutableTreeNode)getRoot();
            DefaultMutableTreeNode childNode;
            string packageName = "";

            // A null package is rewritten to the empty string on the caller's object, and the
            // empty name resolves to the root.
            if (cPkg.getPackage() == null) {
                cPkg.setPackage("");
            }

            // Dotted names are built up one prefix at a time. For "org.demo" the loop visits "org"
            // and then "org.demo", reusing each existing node or creating it under the previous
            // one, and it ends on the "org.demo" node.
            if (cPkg.getPackage().IndexOf('.') != -1) {
                java.util.StringTokenizer st = new java.util.StringTokenizer(cPkg.getPackage(), ".");

                while (st.hasMoreTokens()) {
                    if (packageName.Equals("")) {
                        packageName = st.nextToken();
                    } else {
                        packageName = packageName + "." + st.nextToken();
                    }

                    // It it exists, jump to it. Otherwise, create it.
                    childNode = (DefaultMutableTreeNode)cPkgTNodeMap.get(packageName);
                    if (childNode == null) {
                        childNode = new DefaultMutableTreeNode(new ClassPackage(packageName));
                        cPkgTNodeMap.put(packageName, childNode);

                        // New package nodes go in at index 0, ahead of any generator nodes, which
                        // keeps packages first under each parent.
                        insertNodeInto(childNode, parentNode, 0);
                    }

                    parentNode = childNode;
                }
            } else {
                // A name without dots becomes a single node under the root. The empty name creates
                // nothing, and the root itself is returned.
                if (!cPkg.getPackage().Equals("")) {

                    childNode = new DefaultMutableTreeNode(new ClassPackage(cPkg.getPackage()));

                    packageName = cPkg.getPackage();
                    cPkgTNodeMap.put(packageName, childNode);

                    insertNodeInto(childNode, parentNode, 0);
                    parentNode = childNode;
                }
            }

            DefaultMutableTreeNode @parent = parentNode;
            return @parent;
        }

        [LineNumberTable(new byte[] {160, 105, 133, 151, 131, 172, 139, 109, 142, 226, 
            59, 230, 73})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DefaultMutableTreeNode getClassGeneratorTreeNode(ClassGenerator classGenerator)
        {
            if (classGenerator == null) {
					return null;
			}

            // The generator's package name picks the parent to search; when that package is not
            // registered, the root is searched instead.
            DefaultMutableTreeNode node = (DefaultMutableTreeNode)cPkgTNodeMap.get(classGenerator.getClassPackage());
            if (node == null) {
                node = (DefaultMutableTreeNode)getRoot();
            }

            // Only the direct children are scanned, matched by equals on the user object; null is
            // returned if the generator is not among them.
            for (int i = 0; i < node.getChildCount(); i ++) {
                DefaultMutableTreeNode childNode = (DefaultMutableTreeNode)node.getChildAt(i);
                if (classGenerator.equals(childNode.getUserObject())) {
                    return childNode;
                }
            }

            return null;
        }

        [HideFromJava]
        protected ProjectTreeModel(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        [LineNumberTable(new byte[] {87, 132, 140, 104, 199, 98, 99, 99, 99, 99, 99, 
            144, 111, 137, 109, 111, 111, 111, 111, 239, 54, 
            235, 77, 131, 136, 171, 136, 171, 136, 174, 136, 
            209, 136, 166, 138})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void addClassGenerator(ClassGenerator cGen) {
            if (cGen == null) {
                return;
            }

            // Wrapping the generator's package name lets addClassPackageTreeNode create any
            // missing package nodes before the generator is placed.
            ClassPackage cPkg = new ClassPackage(cGen.getClassPackage());

            DefaultMutableTreeNode parentNode = addClassPackageTreeNode(cPkg);
            DefaultMutableTreeNode node = new DefaultMutableTreeNode(cGen);

            /*
             * Position the generator element in a rational way: packages
             * first, agents, tasks, scenes and transitions.
             */
            int positionPkg = 0;
            int positionAgent = 0;
            int positionTask = 0;
            int positionScene = 0;
            int positionTransition = 0;
            int positionConstantClass = 0;
            // Counts the children of each kind already under the parent, to work out the insertion
            // index.
            for (int i = 0; i < parentNode.getChildCount(); i ++) {
                DefaultMutableTreeNode  childNode = (DefaultMutableTreeNode)parentNode.getChildAt(i);
                object o = childNode.getUserObject();

                if (o is ClassPackage)
                    positionPkg ++;
                if (o is EIAgentGenerator)
                    positionAgent ++;
                if (o is TaskGenerator)
                    positionTask ++;
                if (o is SceneGenerator)
                    positionScene ++;
                if (o is TransitionGenerator)
                    positionTransition ++;
                if (o is ConstantClassGenerator)
                    positionConstantClass ++;
            }

            // The index is the sum of the counts for the kinds placed before the new one. With 2
            // packages, 1 agent and 3 tasks, a new task goes at 2+1+3=6, after the last task. A
            // constant class goes at the package count plus the constant-class count, and a
            // generator of any other type goes at index 0.
            int position = 0;
            if (cGen is EIAgentGenerator) {
                position = positionPkg + positionAgent;
            } else if (cGen is TaskGenerator) {
                position = positionPkg + positionAgent + positionTask;
            } else if (cGen is SceneGenerator) {
                position = positionPkg + positionAgent + positionTask + positionScene;
            } else if (cGen is TransitionGenerator) {
                position = positionPkg + positionAgent + positionTask + positionScene + positionTransition;
            } else if (cGen is ConstantClassGenerator) {
                position = positionPkg + positionConstantClass;
            }
            insertNodeInto(node, parentNode, position);
        }

        [LineNumberTable(new byte[] {251, 167})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DefaultMutableTreeNode getClassPackageTreeNode(ClassPackage o)
        {
            return (DefaultMutableTreeNode)cPkgTNodeMap.get(o.getPackage());
        }

        [LineNumberTable(new byte[] {48, 110, 103, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectTreeModel(ProjectGenerator projectGenerator)
            : base(new DefaultMutableTreeNode(projectGenerator)) {
            // The constructor builds only the root; children are added later through
            // setProjectGenerator or addClassGenerator.
            this.projectGenerator = projectGenerator;
            cPkgTNodeMap = new java.util.HashMap();
        }

        [LineNumberTable(new byte[] {160, 253, 130, 136, 175, 136, 172, 131, 167})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateElement(object @object)
        {
            DefaultMutableTreeNode node = null;
            // Only a generator's node or the root is refreshed; an object with no node in the tree
            // is ignored.
            if (@object is ClassGenerator) {
                node = getClassGeneratorTreeNode((ClassGenerator)@object);
            } else if (@object is ProjectGenerator) {
                node = (DefaultMutableTreeNode)getRoot();
            }

            if (node != null) {
                // nodeChanged makes the tree re-render the node, so a renamed generator or project
                // shows its new label.
                nodeChanged(node);
            }
        }

        [LineNumberTable(new byte[] {65, 140, 102, 103, 139})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clear() {
            DefaultMutableTreeNode rootNode = (DefaultMutableTreeNode)getRoot();

            // The root node and its project stay. The map is emptied as well, so that later
            // package additions create fresh nodes.
            rootNode.removeAllChildren();
            nodeStructureChanged(rootNode);

            cPkgTNodeMap.clear();
        }

        public virtual void removeClassGenerator(ClassGenerator cGen)
        {
        }

        [LineNumberTable(new byte[] {160, 148, 183, 171, 103, 178})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void removeClassPackageTreeNode(ClassPackage cPkg)
        {
            DefaultMutableTreeNode node = (DefaultMutableTreeNode)cPkgTNodeMap.get(cPkg.getPackage());
            // Only a package with no children is removed, and its parent packages are left in
            // place even if they become empty.
            if (node != null && node.getChildCount() == 0) {
                removeNodeFromParent(node);
                cPkgTNodeMap.remove(cPkg.getPackage());
            }
        }

        [LineNumberTable(new byte[] {161, 27, 103, 139, 135, 135, 196, 116, 211, 116, 
            211, 116, 211, 108, 136, 211, 104, 172})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setProjectGenerator(ProjectGenerator projectGenerator) {
            this.projectGenerator = projectGenerator;

            // The map is emptied before the new root replaces the old tree, because its nodes
            // belong to the discarded tree.
            cPkgTNodeMap.clear();
            DefaultMutableTreeNode rootNode = new DefaultMutableTreeNode(projectGenerator);
            setRoot(rootNode);

            // With no project, the tree is just a root with a null user object, which the renderer
            // draws blank.
            if (projectGenerator == null) {
                return;
            }

            // Generators are added kind by kind: agents first, then tasks, scenes, transitions and
            // finally the single constant class.
            java.util.Iterator it = projectGenerator.getAgents().iterator();
            while (it.hasNext()) {
                addClassGenerator((ClassGenerator)it.next());
            }

            it = projectGenerator.getTasks().iterator();
            while (it.hasNext()) {
                addClassGenerator((ClassGenerator)it.next());
            }

            it = projectGenerator.getScenes().iterator();
            while (it.hasNext()) {
                addClassGenerator((ClassGenerator)it.next());
            }

            it = projectGenerator.getTransitions().iterator();
            while (it.hasNext()) {
                addClassGenerator((ClassGenerator)it.next());
            }

            if (projectGenerator.getConstantClass() != null) {
                addClassGenerator(projectGenerator.getConstantClass());
            }
        }

        [LineNumberTable(438)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DefaultMutableTreeNode addClassPackage(ClassPackage classPkg) {
            // Only looks up an existing package node: it returns null for a package that was never
            // added, and it creates nothing.
            return getClassPackageTreeNode(classPkg);
        }

        [LineNumberTable(new byte[] {161, 82, 133, 103, 104, 174, 140, 133, 103, 104, 
            174})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string getTreeNodeClassPackage(DefaultMutableTreeNode treeNode)
        {
            if (treeNode == null) {
                return null;
            }

            // The node's own package is used if it is a package node; otherwise its parent's
            // package is used, so a generator resolves to the package it sits in. A generator
            // under the root, or the root itself, gives null.
            object o = treeNode.getUserObject();
            if (o is ClassPackage) {
                return ((ClassPackage)o).getPackage();
            }

            DefaultMutableTreeNode parentTreeNode = (DefaultMutableTreeNode)treeNode.getParent();
            if (parentTreeNode == null) {
                return null;
            }

            o = parentTreeNode.getUserObject();
            if (o is ClassPackage) {
                return ((ClassPackage)o).getPackage();
            }

            return null;
        }

        [LineNumberTable(new byte[] {161, 111, 130, 136, 175, 136, 172, 131, 167})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void removeElement(object element)
        {
            DefaultMutableTreeNode node = null;
            // A generator's node is detached from its parent, while a project clears the whole
            // tree. Package nodes left empty by this are not removed here.
            if (element is ClassGenerator) {
                node = getClassGeneratorTreeNode((ClassGenerator)element);
            } else if (element is ProjectGenerator) {
                clear();
            }

            if (node != null) {
                removeNodeFromParent(node);
            }
        }

        [LineNumberTable(new byte[] {161, 138, 135, 9, 230, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void listenEditPanes(EditPane[] editPanes)
        {
            // Registers this model with every pane, so that dataStored is called when a pane
            // stores its object.
            for (int i = 0; i < editPanes.Length; i ++) {
                editPanes[i].addListener(this);
            }
        }

        public virtual void dataChanged(EditPane editPane, object @object)
        {

        }

        [LineNumberTable(new byte[] {161, 167, 196, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void dataStored(EditPane editPane, object @object)
        {
            // A stored null has no node to refresh and is ignored.
            if (@object == null) {
                return;
            }
            updateElement(@object);
        }

        public virtual void paneUpdated(EditPane editPane, object @object)
        {

        }
    }
}
