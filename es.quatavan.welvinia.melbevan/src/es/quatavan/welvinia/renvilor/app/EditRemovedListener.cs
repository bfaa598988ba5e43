/*
 * An event listener, extending ApplicationUndoManagerListener and java.util.EventListener, with
 * one callback that receives an ApplicationUndoManagerEvent when an edit is removed.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.renvilor.app {
    [Implements(new String[]{"es.quatavan.welvinia.renvilor.app.ApplicationUndoManagerListener"})]
    public interface EditRemovedListener : ApplicationUndoManagerListener, java.util.EventListener {
        void editRemoved(ApplicationUndoManagerEvent aume);
    }
}
