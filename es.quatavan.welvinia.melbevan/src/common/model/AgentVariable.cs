/*
 * A Named, Comparable item that is both a PSComponent and a SceneTypeComponent. Its one extra
 * datum is a Role, read by getRole and replaced by setRole.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PSComponent", "es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent"})]
    public interface AgentVariable : PSComponent, Named, java.lang.Comparable, SceneTypeComponent {
        Role getRole();

        void setRole(Role r);
    }

}
