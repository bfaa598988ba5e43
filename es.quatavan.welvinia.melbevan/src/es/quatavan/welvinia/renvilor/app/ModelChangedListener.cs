/*
 * A java.util.EventListener with one callback, modelChanged, which receives a ModelChangedEvent.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.renvilor.app {
    [Implements(new String[]{"java.util.EventListener"})]
    public interface ModelChangedListener : java.util.EventListener {
        void modelChanged(ModelChangedEvent mce);
    }
}
