using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /**
     * A specific pattern to match with a given instance.Object
     * 
     * @data 17/08/2005
     * @version 1.0
     */
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface InstancePattern : TypePattern, Pattern {
        // The exact object this pattern must match.
        Object getInstance();

        // Changing it changes what the pattern accepts.
        void setInstance(Object obj);
    }
}
