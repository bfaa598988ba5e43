/*
 * Contract for the state held by a transition: the players who enter or join, their moves toward
 * destination states, and the node instances attached to it. Player queries are keyed by a
 * userTime and a transition state string. Node instances are looked up by a creation time and a
 * state. enterOrWaitPlayer and joinOrWaitPlayer each take the corresponding transition event and
 * return an untyped List.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    public interface TransitionEnvironment
    {
        ConversationAttribute getConversation();

        List enterOrWaitPlayer(EnterTransitionEvent ete);
        
        List joinOrWaitPlayer(JoinTransitionEvent jte);

        int move(long userTime, string destinationTransitionState, WayAttribute[] waarr);

        WayAttribute[] removePlayer(long userTime, string transitionState);

        WayAttribute[] movedWays(long userTime, string transitionState);

        Map movedAgents(long userTime, string transitionState);

        void addNodeInstance(ConversationAttribute ca);

        void removeNodeInstance(ConversationAttribute ca);

        ConversationAttribute getNodeInstance(long createdTime, string state);

        void clear();

        PerformativeStructure getPerformativeStructure();

        bool hasPlayers();

        void setNormEngine(NormEngine ne);
    }
}
