using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Base of both arc directions; it carries the agent conjunctions that may travel along the
    /// arc.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PSComponent", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface PerformativeStructureArc : PSComponent, Named, java.lang.Comparable, Describable {
        /**
     * Returns a read-only list of agent conjunctions of this arc.
     * 
     * @return a copy of the list of agent conjunctions
     */
        /* readonly */ java.util.List getAgentConjunctions();
    }
}
