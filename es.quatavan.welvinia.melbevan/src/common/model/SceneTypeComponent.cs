using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Marks a part of a scene type (states, arcs, arc actions, IO actions, agent variables, role constraints).
    /// </summary>
    public interface SceneTypeComponent {
    }
}
