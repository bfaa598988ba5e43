/*
 * Agent interface event for leaving a sub performative structure. It holds the transition node and
 * the final node as ConversationAttribute values, a String role, and an AgentAttribute array of
 * the agents, each with a setter and a getter.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    public interface ExitedSubPerformativeStructureEvent : 
        AgentInterfaceEvent
    {
        void setTransitionNode(ConversationAttribute ca);

        void setFinalNode(ConversationAttribute ca);

        void setRole(String str);

        void setAgents(AgentAttribute[] aaarr);

        ConversationAttribute getTransitionNode();

        ConversationAttribute getFinalNode();

        String getRole();

        AgentAttribute[] getAgents();
    }
}
