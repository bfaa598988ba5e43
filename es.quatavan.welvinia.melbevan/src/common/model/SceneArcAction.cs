using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// An action on a scene arc, with constraints and further actions.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent", "es.quatavan.welvinia.melbevan.common.model.Named"})]
    public interface SceneArcAction : SceneTypeComponent, Named, java.lang.Comparable {
        /**
     * Returns a read-only list of SceneConstraints
     * 
     * @return a read-only list of SceneConstraints
     */
        /* readonly */ java.util.List getConstraints();
        /**
     * Returns a read-only list with the scene's arc actions
     * 
     * @return a read-only list with the arc action of this scene arc
     */
        /* readonly */ java.util.List getActions();
    }
}
