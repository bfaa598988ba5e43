/*
 * A String name with a getter and a setter. Because it extends java.lang.Comparable, every
 * implementer must also supply compareTo.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"java.lang.Comparable"})]
    public interface Named : java.lang.Comparable {
        String getName();

        void setName(String str);
    }
}
