/*
 * Institution interface event that combines a protocol node, a transition node, an agent array and
 * WayAttribute destinations with an int try count and a long time between tries. Each of these six
 * values has its own getter and setter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface MoveToEvent : 
		EInstitutionInterfaceEvent
	{
	    ConversationAttribute getProtocolNode();

	    ConversationAttribute getTransitionNode();

	    AgentAttribute[] getAgents();

	    WayAttribute[] getDestinations();

	    int getTries();

	    long getTimeBetweenTries();

		void setProtocolNode(ConversationAttribute ca);

		void setTransitionNode(ConversationAttribute ca);

		void setAgents(AgentAttribute[] aaarr);

		void setDestinations(WayAttribute[] waarr);

	    void setTries(int i);

	    void setTimeBetweenTries(long l);
	}
}
