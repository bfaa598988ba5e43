/*
 * A named ListableType. It redeclares the default-value and required accessors that ListableType
 * already declares, so it adds no members of its own.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.NamedType", "es.quatavan.welvinia.melbevan.common.model.ListableType"})]
    public interface Property : NamedType, Type, Named, java.lang.Comparable, ListableType {
        void setDefaultValue(Object obj);

        Object getDefaultValue();

        bool isRequired();

        void setRequired(bool b);
    }
}
