using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// An arc running from a protocol node to a transition.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc"})]
    public interface ProtocolToTransitionArc : PerformativeStructureArc, PSComponent, Named, java.lang.Comparable, Describable {
        // The transition at the end of the arc.
        TransitionNode getTargetTransition();
        /**
     * A protocol to transition arc has two protocol nodes as a source
     * node (MultipleProtocolNode and InitialNode) and one target node
     * which is a TransitionNode.
     * @param tn
     */
        void setTargetTransition(TransitionNode tn);
        // Either a MultipleProtocolNode or an InitialNode.
        ProtocolNode getSourceProtocol();
        /**
     * A protocol to transition arc has two protocols nodes as a source
     * node, i.e., either MultipleProtocolNode or InitialNode.
     * 
     * @param pn
     */
        void setSourceProtocol(ProtocolNode pn);
    }
}
