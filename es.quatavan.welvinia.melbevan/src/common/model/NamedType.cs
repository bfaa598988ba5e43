using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A type with a name, such as the data, function, enumeration and extended types of an ontology, and properties.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Type", "es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface NamedType : Type, Named, java.lang.Comparable {
    }
}
