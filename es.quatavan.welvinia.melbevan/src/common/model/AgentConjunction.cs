using System;
using System.Collections.Generic;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// Adding Comparable and Named lets conjunctions be ordered and looked up by name.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.PSComponent"})]
    public interface AgentConjunction : PSComponent, Named, java.lang.Comparable {
        /**
     * An agent conjunction is a list of AgentVariables. Components should
     * not change the contents of the list. Instead they have to use the
     * buildXXX methods provided by the framework to build new AgentConjunctions.
     * Notice also that, instead of removing elements from the list of agent variables
     * a component might construct a new one for each agent variable removed and
     * discard the old one.
     * 
     * @return a read only list of agent variables
     */
        /* readonly */ java.util.List getAgentVariables();
        /**
     * 
     * @param s the string with the agent variable name
     * @return the agent variable with the given name or null
     */
        AgentVariable getAgentVariable(String s);
        /**
     * 
     * @param s the string with the name of the role of the agent variable
     *          to return
     * @return the agent variable with the given role name, if more than one
     *         has the same role then whichever one is returned, and if there
     *         are no agent variables with the given role then null is returned
     */
        AgentVariable getAgentVariableByRoleName(String s);

        /**
     * A read-only list of Constraints.
     * 
     * @return a read-only list with the constraints for this agent conjunction
     */
        /* readonly */ java.util.List getConstraints();
        /**
     * A read-only list of Actions.
     *
     * @return a read-only list with the actions for this agent conjunction
     */
        /* readonly */ java.util.List getActions();
    }
}
