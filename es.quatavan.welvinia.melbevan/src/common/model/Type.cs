/*
 * Base contract for model types: test whether an Object is a valid value, and turn a String into a
 * value.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface Type {
        bool isValidValue(Object obj);

        /// <summary>
        /// Callers must handle the declared TypeFormatException.
        /// </summary>
        [IKVM.Attributes.Throws(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypeFormatException"})]
        Object valueOf(String str);
    }
}
