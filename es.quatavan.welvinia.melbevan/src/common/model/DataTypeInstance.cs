using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// A concrete value of a data type, held as a map from element key to value.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface DataTypeInstance : Named, java.lang.Comparable {
        // Setting a key that is already present replaces its value.
        void setElementValue(String key, Object value);
        /**
     * Returns an array with the keys of the elements of this DataTypeInstance.
     * 
     * @return an array with the keys of the elements.
     */
        /* readonly */ String[] getElementKeys();
        Object getElementValue(String key);

        // Returns the removed value, or null when the key is absent.
        Object removeElement(String key);
    }
}
