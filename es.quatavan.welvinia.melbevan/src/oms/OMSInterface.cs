using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms {
    /// <summary>
    /// Simulator controls with initial and current property values.
    /// </summary>
    public interface OMSInterface {
        void setOMSSystem(OMSSystem omss);
        /**
     * Sets an initial value for an OMS property.
     * 
     * @param key the string with the property name
     * @param obj the object to set
     * @return the object set as a property, which may differ from the original
     */
        Object setInitialProperty(String str, Object obj);

        /// <summary>
        /// Initial values are kept apart from the current values that getProperty returns.
        /// </summary>
        Object getInitialProperty(String str);
        /**
     * Sets the value of an OMSproperty.
     * 
     * @param key the string with the property name
     * @param obj the object to set
     * @return the object set as a property, which may differ from the original
     */
        Object setProperty(String str, Object obj);

        Object getProperty(String str);

        /// <summary>
        /// The bool result tells whether start up succeeded.
        /// </summary>
        bool initialize();

        bool shutdown();

        void reset();

        void step();
    }

    ;
}
