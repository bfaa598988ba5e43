/*
 * Extends Type with four settings, each with a getter and a setter: whether the value is a list,
 * an inner Type, whether a value is required, and a default Object value.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Type"})]
    public interface ListableType : Type {
        bool isList();

        Type getType();

        bool isRequired();

        void setList(bool b);

        void setType(Type t);

        void setRequired(bool b);

        Object getDefaultValue();

        void setDefaultValue(Object obj);
    }
}
