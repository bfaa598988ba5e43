using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named part of a performative structure (nodes, arcs, agent conjunctions and variables).
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface PSComponent : Named, java.lang.Comparable {
    }
}
