using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named, described part of a dialogical framework (roles and role relations).
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface DFComponent : Named, java.lang.Comparable, Describable {
    }
}
