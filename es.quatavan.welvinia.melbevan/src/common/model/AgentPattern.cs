using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /**
     * This interface can be used as a container for the two agent patterns
     * that are used in agent instances: one for the agent name and the other
     * for the agent role.
     * 
     * @data 12/08/2005
     * @version 1.0
     */
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Pattern"})]
    public interface AgentPattern : Pattern {
        /**
     * The pattern of the agent role: by default, *.
     * 
     * @return the type pattern of the agent role
     */
        TypePattern getAgentRole();
        /**
     * The pattern of the agent name: by default, *.
     * 
     * @return the type pattern of the agent name
     */
        TypePattern getAgentName();
        // A pattern of * matches any agent name.
        void setAgentName(TypePattern tp);
        // A pattern of * matches any role. The two setters are independent, so a caller may
        // constrain only one of them.
        void setAgentRole(TypePattern tp);
    }
}
