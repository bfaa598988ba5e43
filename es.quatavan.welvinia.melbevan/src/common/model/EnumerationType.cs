using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A named type whose values are drawn from a listed set of elements of a single base type.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.NamedType", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
    public interface EnumerationType : NamedType, Type, Named, java.lang.Comparable, Describable {
        /**
     * Gets the type of the enumeration type.
     * 
     * @return the type.
     * 
     */
        Type getType();

        // Changing the base type may leave existing elements that are no longer valid for it.
        void setType(Type t);
        /**
     * Returns a read-only list with the elements of this enumeration type. Elements added or removed
     * to this list are directly added to this enumeration type and vice versa.
     * @return a read-only list of elemenst
     */
        /* readonly */ java.util.List getElements();
    }
}
