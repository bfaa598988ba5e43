using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// The node where agents leave a performative structure.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.ProtocolNode"})]
    public interface FinalNode : ProtocolNode, PerformativeStructureNode, PSComponent, Named, java.lang.Comparable, Describable {
    }
}
