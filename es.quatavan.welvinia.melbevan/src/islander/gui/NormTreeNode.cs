/*
 * Leaf tree node for a Norm; getNorm returns the stored user object cast back to Norm, the type
 * its constructor takes.
 */
namespace es.quatavan.welvinia.melbevan.islander.gui {
    using System;
    using javax.swing.tree;

    [Serializable()]
    public class NormTreeNode : LeafProjectTreeNode {
        public NormTreeNode(es.quatavan.welvinia.melbevan.common.model.Norm norm) : base(norm) {
        }

        public virtual es.quatavan.welvinia.melbevan.common.model.Norm getNorm() {
            return (es.quatavan.welvinia.melbevan.common.model.Norm)userObject;
        }
    }
}
