using System; 
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Holds the named types of an institution.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent"})]
    public interface Ontology : EIComponent, Named, java.lang.Comparable, Describable {
        /**
     * Returns a copy of the list of types defined in this Ontology.
     * 
     * @return a read-only list with the types defined in this ontology
     */
        /* readonly */ java.util.List getTypes();
        /**
     * Returns the NamedType with the given name.
     * 
     * @param name the string with the type name
     * @return the NamedType whose name is the given name, or null if there is no such type
     */
        NamedType getTypeByName(String str);

        // The bool result tells whether the type was added, so a clash can give false.
        bool addType(NamedType nt);

        // Checks by name.
        bool isDefined(String str);

        // The bool result tells whether the type was present.
        bool removeType(NamedType nt);
        // Checks by the type itself rather than by its name.
        bool isDefined(NamedType nt);
    }

}
