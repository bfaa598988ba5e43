using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Parent and child links that form a type or role hierarchy. Both lists are read-only, so
    /// change them only through the owner's add and remove methods.
    /// </summary>
    public interface Extendible {
        /**
     * Returns a read-only list with the parent roles of this role.
     * 
     * @return a read-only list with the parent roles of this role
     */
        /* readonly */ java.util.List getParents();

        /**
     * Returns a read-only list with the children roles of this role.
     * 
     * @return a read-only list with the children roles of this role
     */
        /* readonly */ java.util.List getChildren();
    }
}
