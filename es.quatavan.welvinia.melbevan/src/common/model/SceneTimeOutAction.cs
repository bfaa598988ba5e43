/*
 * A scene arc action that carries a String time-out expression with a getter and a setter, besides
 * the inherited constraints and actions lists.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneArcAction"})]
    public interface SceneTimeOutAction : SceneArcAction, SceneTypeComponent, Named, java.lang.Comparable {
        String getTimeOutExpression();

        void setTimeOutExpression(String str);
    }

}
