using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A pattern that matches values of a type (bound, data type, function type, instance, list or variable pattern).
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Pattern"})]
    public interface TypePattern : Pattern {
    }
}
