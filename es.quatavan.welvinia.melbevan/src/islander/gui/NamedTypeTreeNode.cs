/*
 * Leaf tree node for a NamedType; getNamedType returns the stored user object cast back to
 * NamedType, the type the constructor takes.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using javax.swing.tree;

    [Serializable()]
    public class NamedTypeTreeNode : LeafProjectTreeNode {
        public NamedTypeTreeNode(es.quatavan.welvinia.melbevan.common.model.NamedType namedType) : base(namedType) {
        }

        public virtual es.quatavan.welvinia.melbevan.common.model.NamedType getNamedType() {
            return (es.quatavan.welvinia.melbevan.common.model.NamedType)userObject;
        }
    }
}
