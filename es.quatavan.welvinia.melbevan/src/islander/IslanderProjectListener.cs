/*
 * Callbacks for an IslanderProject: a change to the whole structure, and changes, insertions and
 * removals of elements. Each element callback has a one-object and a two-object overload, and
 * every callback receives the project as its first argument.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander {
    /**
     * IslanderProjectListener listens for changes on the component elements of an Islander project
     */
    public interface IslanderProjectListener {
        void structureChanged(IslanderProject ip);

        void elementChanged(IslanderProject ip, Object obj);

        void elementChanged(IslanderProject ip, Object obj1, Object obj2);
        void elementInserted(IslanderProject ip, Object obj);

        void elementInserted(IslanderProject ip, Object obj1, Object obj2);

        void elementRemoved(IslanderProject ip, Object obj);

        void elementRemoved(IslanderProject ip, Object obj1, Object obj2);
    }

}
