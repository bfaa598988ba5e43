/*
 * A named, describable arc of a scene type. It links a source SceneState to a target SceneState,
 * each with its own setter, and holds a read-only list of arc actions. SceneArcAction declares
 * each such action as a list of constraints plus a list of actions.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent", "es.quatavan.welvinia.melbevan.common.model.Describable", "es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface SceneArc : SceneTypeComponent, Describable, Named, java.lang.Comparable {
        SceneState getSourceState();
        /**
     * Returns a read-only list of SceneArcActions
     * 
     * @return a read-only list of SceneArcActions
     */
        /* readonly */ java.util.List getArcActions();
        SceneState getTargetState();

        void setSourceState(SceneState ss);

        void setTargetState(SceneState ss);
    }

}
