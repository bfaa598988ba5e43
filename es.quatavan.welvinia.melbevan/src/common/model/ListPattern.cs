using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Matches a list element by element against an ordered list of patterns.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface ListPattern : TypePattern, Pattern {
        /**
     * Returns a read-only reference to the list of patterns that matches with
     * this ListPattern.
     * 
     * @return a reference to a read-only list of TypePatterns.
     */
        /* readonly */ java.util.List getElementPatterns();

    }

}
