/*
 * One callback that reports a property change as a String and an Object.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan {
    public interface OMSWorldListener {
        void propertyValueChanged(String str, Object obj);
    }
}
