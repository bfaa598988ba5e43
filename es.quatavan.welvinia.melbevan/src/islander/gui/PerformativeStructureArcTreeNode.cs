/*
 * Leaf tree node for a PerformativeStructureArc; its getter returns the stored user object cast
 * back to PerformativeStructureArc, the type its constructor takes.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using javax.swing.tree;

    [Serializable()]
    public class PerformativeStructureArcTreeNode : LeafProjectTreeNode {
        public PerformativeStructureArcTreeNode(es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc arc) : base(arc) {
        }

        public virtual es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc getPerformativeStructureArc() {
            return (es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc)userObject;
        }
    }
}
