/*
 * One method: stopEditing, which returns a bool result to the caller.
 */
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.renvilor.app {
    public interface Editor {
        bool stopEditing();
    }
}
