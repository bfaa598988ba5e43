using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named argument of an operation: its type, whether it is required or a list, and its default value.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.ListableType", "es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface OperationArgument : ListableType, Type, Named, java.lang.Comparable {
    }
}
