/*
 * A named, describable state of a scene type. It holds a read-only list of SceneIOAction entries
 * and two separate boolean flags, one marking it initial and one marking it final, each with its
 * own getter and setter. SceneArc links these states as source and target.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent", "es.quatavan.welvinia.melbevan.common.model.Describable", "es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface SceneState : SceneTypeComponent, Describable, Named, java.lang.Comparable {
        /**
     * Returns a read-only list of SceneIOAction
     * 
     * @return a read-only list of SceneIOAction
     */
        /* readonly */ java.util.List getIOActions();

        bool isInitialState();

        bool isFinalState();

        void setInitialState(bool b);
        void setFinalState(bool b);
    }

    ;
}
