using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A node of a performative structure: a transition or a protocol node.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PSComponent", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface PerformativeStructureNode : PSComponent, Named, java.lang.Comparable, Describable {
    }
}
