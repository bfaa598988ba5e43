using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// An arc running from a transition to a protocol node.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc"})]
    public interface TransitionToProtocolArc : PerformativeStructureArc, PSComponent, Named, java.lang.Comparable, Describable {
        // Values for setDestinationMode.
        // Kept in a nested class: an interface of this target cannot hold constants.
        public static class __Fields {
            public const int NEW = 1;
            public const int ONE = 2;
            public const int SOME = 3;
            public const int ALL = 4;
        }
        // The protocol node at the end of the arc.
        ProtocolNode getTargetProtocol();
        /**
     * A transition to protocol arc has one transition to protocol
     * node as source node (i.e., TransitionNode) and one target node
     * which may be a MultipleProtocolNode.
     * @param pn
     */
        void setTargetProtocol(ProtocolNode pn);
        int getDestinationMode();
        void setDestinationMode(int i);
        // The transition at the start of the arc.
        TransitionNode getSourceTransition();
        void setSourceTransition(TransitionNode tn);

    }

}
