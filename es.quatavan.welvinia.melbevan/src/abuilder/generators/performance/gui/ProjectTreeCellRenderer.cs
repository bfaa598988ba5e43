/*
 * Renders each cell of the project tree with an icon and label chosen by the type of the node's
 * user object. The icons are loaded once in the constructor from a resource bundle and then reused
 * for every cell. The render method returns this same component each time, overwriting its icon
 * and text on every call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing;
using javax.swing.tree;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui {
    [Serializable]
    public class ProjectTreeCellRenderer : DefaultTreeCellRenderer {
        /// <summary>
        /// These icons are loaded once per renderer and shared by every rendered cell;
        /// getTreeCellRendererComponent picks one by the type of the user object.
        /// </summary>
        private ImageIcon projectIcon;
        private ImageIcon eiAgentIcon;
        private ImageIcon taskIcon;
        private ImageIcon scenePerfIcon;
        private ImageIcon transitionPerfIcon;
        private ImageIcon constantClassIcon;
        private ImageIcon decisionPointIcon;
        private ImageIcon packageIcon;

        [LineNumberTable(new byte[] {71, 168, 209, 187, 187, 187, 187, 187, 187, 187
            , 155})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectTreeCellRenderer()
            : base() {
            // The bundle is keyed by this object's runtime class, so a subclass looks up its own
            // resources; each key below names one icon resource.
            DoubleResourceBundle res = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));

            projectIcon     = new ImageIcon(res.getResource("PROJECT.ICON"));
            eiAgentIcon     = new ImageIcon(res.getResource("EIAGENT.ICON"));
            taskIcon        = new ImageIcon(res.getResource("TASK.ICON"));
            scenePerfIcon      = new ImageIcon(res.getResource("SCENE_PERF.ICON"));
            transitionPerfIcon      = new ImageIcon(res.getResource("TRANSITION_PERF.ICON"));
            constantClassIcon  = new ImageIcon(res.getResource("CONSTANTCLASS.ICON"));
            decisionPointIcon  = new ImageIcon(res.getResource("DECISION_POINT.ICON"));
            packageIcon     = new ImageIcon(res.getResource("PACKAGE.ICON"));
        }

        [LineNumberTable(new byte[] {159, 99, 108, 207, 171, 104, 137, 132, 103, 172, 
            137, 108, 183, 137, 108, 183, 137, 108, 183, 137, 
            108, 183, 137, 108, 183, 137, 108, 180, 233, 69, 
            140, 110, 139, 133, 173, 168})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override java.awt.Component getTreeCellRendererComponent(JTree tree, object value, bool sel, bool expanded, bool leaf, int row, bool hasFocus)
        {
            int @selected_M = (((!sel)) ? (0) : (1));
            int @expanded_M = (((!expanded)) ? (0) : (1));
            int @leaf_M = (((!leaf)) ? (0) : (1));
            int @hasFocus_M = (((!hasFocus)) ? (0) : (1));

            // The base call sets the selection colours, the focus border and a default icon and
            // text. The branches below overwrite icon and text only for the known user-object
            // types, so a cell of any other type keeps those defaults.
            base.getTreeCellRendererComponent(tree, value, ((@selected_M) != (0)), ((@expanded_M) != (0)), ((@leaf_M) != (0)), row, ((@hasFocus_M) != (0)));

            // Forces black text even on selected rows, overriding the selection foreground set by
            // the base call.
            this.setForeground(java.awt.Color.black);

            object @object;
            
            // The cast expects every value to be a DefaultMutableTreeNode; the label comes from
            // the node's user object, not from the node itself.
            DefaultMutableTreeNode node = (DefaultMutableTreeNode )value;

            @object = node.getUserObject();

            // A null user object, as on a root created with no project, gives a blank cell with no
            // icon.
            if (@object == null) {
                setIcon( null);
                setText( null);
            } else if (@object is ProjectGenerator) {
                setIcon(this.projectIcon);
                setText(((ProjectGenerator )@object).getName());

            } else if (@object is EIAgentGenerator) {
                setIcon(this.eiAgentIcon);
                setText(((EIAgentGenerator )@object).getClassName());
            } else if (@object is TaskGenerator) {
                setIcon(this.taskIcon);
                setText(((TaskGenerator )@object).getClassName());
            } else if (@object is SceneGenerator) {
                setIcon(this.scenePerfIcon);
                setText(((SceneGenerator )@object).getClassName());
            } else if (@object is TransitionGenerator) {
                setIcon(this.transitionPerfIcon);
                setText(((TransitionGenerator )@object).getClassName());
            } else if (@object is ConstantClassGenerator) {
                setIcon(this.constantClassIcon);
                setText(((ConstantClassGenerator )@object).getClassName());
            } else if (@object is ClassPackage) {
                setIcon(this.packageIcon);

                // Only the last dotted segment is shown because package nodes are nested one per
                // segment: "a.b.c" shows "c" under its "b" parent, while a name with no dot is
                // shown whole.
                string text = ((ClassPackage)@object).getPackage();
                int lastDotPos = text.LastIndexOf('.');

                if(lastDotPos != -1) {
                    text = text.Substring(lastDotPos+1);
                }
                setText(text);
            }

            // The same label is returned for every cell; the tree paints it before the next call
            // reconfigures it.
            return this;
        }

        [HideFromJava]
        protected ProjectTreeCellRenderer(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

    }
}
