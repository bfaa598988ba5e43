using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// The basic Float type: checks and parses its values.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Type"})]
    public interface FloatType : Type {
    }
}
