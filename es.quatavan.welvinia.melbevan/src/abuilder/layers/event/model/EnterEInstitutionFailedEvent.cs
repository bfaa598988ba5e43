/*
 * Institution helper event for a failed entry, whose only own data is the agent, held as an
 * AgentAttribute.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EnterEInstitutionFailedEvent : 
		EInstitutionHelperEvent
	{
			void setAgent(AgentAttribute aa);

			AgentAttribute getAgent();
	}
}
