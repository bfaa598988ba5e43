/*
 * A scene arc action whose extra datum is an IllocutionPattern, read by getMessagePattern and
 * replaced by setMessagePattern. It also keeps the inherited constraints and actions lists.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneArcAction"})]
    public interface SceneMessageAction : SceneArcAction, SceneTypeComponent, Named, java.lang.Comparable {
        IllocutionPattern getMessagePattern();

        void setMessagePattern(IllocutionPattern ip);
    }

}
