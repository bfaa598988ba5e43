/*
 * Institution helper event for a completed entry. It holds the platform, federation and
 * institution as Strings, the initial node as a ConversationAttribute and the agent as an
 * AgentAttribute. Each value has a setter and a matching getter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnteredEInstitutionEvent : 
		EInstitutionHelperEvent
	{
	    void setPlatform(String str);

        void setFederation(String str);

		void setEInstitution(String str);

	    void setInitialNode(ConversationAttribute ca);

		void setAgent(AgentAttribute aa);

        String getPlatform();

        String getFederation();

		String getEInstitution();

		ConversationAttribute getInitialNode();

		AgentAttribute getAgent();
	}
}
