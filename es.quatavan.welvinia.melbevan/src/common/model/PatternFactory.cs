/*
 * Builds the pattern types: bound, agent, data type, function type, instance, list, illocution and
 * variable patterns. Each builder takes the String or Object its pattern is built around;
 * buildVariablePattern takes two Strings.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface PatternFactory {
        BoundPattern buildBoundPattern(String str);

        AgentPattern buildAgentPattern();

        DataTypePattern buildDataTypePattern(String str);

        FunctionTypePattern buildFunctionTypePattern(String str);

        InstancePattern buildInstancePattern(Object obj);

        ListPattern buildListPattern();

        IllocutionPattern buildIllocutionPattern();

        VariablePattern buildVariablePattern(String str1, String str2);
    }
}
