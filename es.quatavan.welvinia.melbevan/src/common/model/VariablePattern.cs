/*
 * A TypePattern holding two Strings, a variable name and a type name, each with a getter and a
 * setter. PatternFactory.buildVariablePattern builds one from two Strings.
 */
using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.TypePattern"})]
    public interface VariablePattern : TypePattern, Pattern {
        String getVariableName();

        String getTypeName();

        void setVariableName(String str);

        void setTypeName(String str);

    }

}
