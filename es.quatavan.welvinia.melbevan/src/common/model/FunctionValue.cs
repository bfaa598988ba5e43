using System; 
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A function value made of a name and an argument list.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface FunctionValue : Named, java.lang.Comparable {
        /**
     * The reference to the list of arguments.
     * 
     * @return a read-only list
     */
        /* readonly */ java.util.List getArguments();

        // Replaces the whole argument list.
        void setArguments(java.util.List l);
    }
}
