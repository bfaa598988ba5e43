using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /**
     * A bound pattern is a late bound type pattern.
     * 
     * @data 17/08/2005
     * @version 1.0
     */
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface BoundPattern : TypePattern, Pattern {
        // The variable this pattern binds to when it is matched. BoundPattern is a TypePattern and
        // can stand wherever one is expected.
        String getVariableName();
        void setVariableName(String str);
    }
}
