using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A node of a performative structure where agents take part in a protocol: the initial and final nodes and the multiple protocol nodes.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode"})]
    public interface ProtocolNode : PerformativeStructureNode, PSComponent, Named, java.lang.Comparable, Describable {
    }
}
