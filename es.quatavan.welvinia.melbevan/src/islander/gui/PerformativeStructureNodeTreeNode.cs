/*
 * Leaf tree node for a PerformativeStructureNode; its getter returns the stored user object cast
 * back to PerformativeStructureNode, the type its constructor takes.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using javax.swing.tree;

    [Serializable()]
    public class PerformativeStructureNodeTreeNode : LeafProjectTreeNode {
        public PerformativeStructureNodeTreeNode(es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode node) : base(node) {
        }

        public virtual es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode getPerformativeStructureNode() {
            return (es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode)userObject;
        }
    }
}
