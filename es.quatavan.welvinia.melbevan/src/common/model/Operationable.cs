using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Anything that carries named operations.
    /// </summary>
    public interface Operationable {
        /**
     * Returns a reference to the read-only list of the operations. Notice
     * that the returned list may be empty, but may not be null.
     * 
     * @return a reference to a read only list with the operations in this operationable object
     */
        /* readonly */ java.util.List getOperations();

        /**
     * Returns the operation in this Operationable object with the given name
     * 
     * @param name the string with the name of the operation
     * @return the operation with the given name or null if not defined
     */
        Operation getOperation(String str);
    }

}
