using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Elements that carry named properties.
    /// </summary>
    public interface Propertyable {
        /**
     * Returns a reference to a read only list with the properties of this propertyable object.
     * 
     * @return a reference to a read only list of properties
     */
        /* readonly */ java.util.List getProperties();

        /**
     * Returns the property with the given name in this propertyable object.
     * 
     * @param name the property name
     * 
     * @return the property with the given name or null if not defined
     */
        Property getProperty(String str);
    }
}
