/*
 * Builds value objects: a copy of any Object, a default instance for a given Type, and
 * DataTypeInstance and FunctionInstance objects. These are built bare, from a String, or, for
 * functions, from a String and a java.util.List.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface InstanceFactory {
        Object buildCopyOf(Object obj);

        Object buildDefaultInstanceOf(Type t);

        DataTypeInstance buildDataTypeInstance(String str);

        FunctionInstance buildFunctionInstance(String str);

        DataTypeInstance buildDataTypeInstance();

        FunctionInstance buildFunctionInstance();

        FunctionInstance buildFunctionInstance(String str, java.util.List l);
    }
}
