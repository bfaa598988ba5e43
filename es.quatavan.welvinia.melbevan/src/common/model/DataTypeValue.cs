using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Value form of a data type, with its elements kept in a key-to-value map.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface DataTypeValue : Named, java.lang.Comparable {
        /**
     * This gives access to the map with the keys and values for the elements
     * of this DataTypeValue.
     * 
     * @return the map with keys and values of this DataTypeValue
     */
        /* readonly */ java.util.Map getElements();
        // Replaces the whole element map at once.
        void setElements(java.util.Map m);
    }
}
