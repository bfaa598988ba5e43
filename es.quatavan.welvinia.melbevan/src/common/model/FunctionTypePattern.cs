using System;
using System.Collections.Generic; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Matches a function value by its name and by a pattern for each argument.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface FunctionTypePattern : TypePattern, Pattern {
        // The function name to match.
        String getFunctionName();

        /**
     * Returns a read-only list with the arguments patterns of this FunctionTypePattern.
     * <p>
     * @return the read-only list
     */
        /* readonly */ java.util.List getArgumentPatterns();

        // Only the name can be set here; the argument patterns come through the read-only list.
        void setFunctionName(String str);
    }

}
