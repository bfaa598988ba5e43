using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// The node where agents enter a performative structure.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.ProtocolNode"})]
    public interface InitialNode : ProtocolNode, PerformativeStructureNode, PSComponent, Named, java.lang.Comparable, Describable {
    }
}
