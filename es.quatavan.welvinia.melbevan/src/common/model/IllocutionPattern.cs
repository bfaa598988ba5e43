using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /**
     * This pattern is used to match/unify illocutions in order to be consumed.
     * 
     * Notice that the matching with the content must be of type TYPE so
     * that all the parsing information is preserved in the pattern.
     * 
     * @data 16/08/2005
     * @version 1.0
     */
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Pattern"})]
    public interface IllocutionPattern : Pattern {
        // Each part of an illocution has its own pattern. All parts must match for the pattern to
        // match.
        AgentPattern getSender();
        /**
     * By default, *
     * <p>
     * @param ap an agent pattern
     */
        void setSender(AgentPattern ap);
        /**
     * Returns the pattern that matches the illocution receivers.
     * Notice that it should be a request of a success or an error message.
     * 
     * @return the agent pattern with the receivers pattern
     * 
     * @see es.quatavan.welvinia.melbevan.common.model.AgentPattern
     * 
     */
        AgentPattern getReceiver();
        // A pattern of * matches any receiver.
        void setReceiver(AgentPattern ap);
        // The particle should be one of the dialogical framework's particles.
        String getIllocutionParticle();
        /**
     * By default *.
     *
     * @param str a string with the illocution particle
     */
        void setIllocutionParticle(String str);
        // The content pattern.
        TypePattern getContent();
        /**
     * By default * : [ ], which matches with the empty action.
     * 
     * @param tp the pattern of the content of the illocution
     */
        void setContent(TypePattern tp);
        // Binds the time of the illocution to a variable, so later steps can refer to it.
        VariablePattern getTimeVariable();
        void setTimeVariable(VariablePattern vp);

    }

}
