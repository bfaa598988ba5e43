/*
 * Institution helper event whose only own data is the agent, held as an AgentAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterEInstitutionEvent : 
		EInstitutionHelperEvent
	{
			AgentAttribute getAgent();
			
			void setAgent(AgentAttribute aa);
	}
}
