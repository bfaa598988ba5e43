/*
 * Adds no behaviour of its own: the popup menu for the project tree is built entirely by the
 * JTreePopupMenu constructor, which is given the tree.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java = global::java;
using javax.swing;
using es.quatavan.welvinia.renvilor.gui;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui {
    public class ProjectTreePopupMenu : JTreePopupMenu {
        
        [LineNumberTable(new byte[] {31, 103})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectTreePopupMenu(JTree tree)
            : base(tree) {
        }
    }
}
