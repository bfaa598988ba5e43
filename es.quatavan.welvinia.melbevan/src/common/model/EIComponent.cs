using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named, described part of an electronic institution (ontology, dialogical framework, scene type, performative structure, illocution scheme, norm, world).
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface EIComponent : Named, java.lang.Comparable, Describable {
    }
}
