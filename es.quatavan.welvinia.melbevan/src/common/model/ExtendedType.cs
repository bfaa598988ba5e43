/*
 * A named type that joins NamedType, ListableType, Describable and Operationable. It carries a
 * name, list, required and default-value settings, a description and operations, and adds only a
 * String constructor with a getter and a setter.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.NamedType", "es.quatavan.welvinia.melbevan.common.model.ListableType", "es.quatavan.welvinia.melbevan.common.model.Describable", "es.quatavan.welvinia.melbevan.common.model.Operationable"})]
    public interface ExtendedType : NamedType, Type, Named, java.lang.Comparable, ListableType, Describable, Operationable {
        String getConstructor();

        void setConstructor(String str);
    }

}
