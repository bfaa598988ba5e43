using System;

using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface EInstitutionInterface.</p>
    /// </summary>
    public interface EInstitutionInterface
    {
        //These are dynamic and depend on the current state of the scene in
        //which the agent is.
        void accessTransitions(ConversationAttribute ca);

        //Transition-related methods.
        void moveToTransition(ConversationAttribute ca, string oto, AgentAttribute[] aaarr);

        /// <summary>
        /// Asks to join agents into the transition instance given by the second conversation.
        /// </summary>
        void joinToTransition(ConversationAttribute ca1, ConversationAttribute ca2, AgentAttribute[] aaarr);

        //Scene-related methods.
        void possibleMessages(ConversationAttribute ca);

        /// <summary>
        /// Answers arrive through AgentInterface, as saidSceneMessage or saySceneMessageFailed.
        /// </summary>
        void saySceneMessage(ConversationAttribute ca, SceneMessage sm);

        void exitScene(ConversationAttribute ca);

        /// <summary>
        /// Leaves the scene while staying in it; the result comes back as stayedAndGoneScene or
        /// stayAndGoSceneFailed.
        /// </summary>
        void stayAndGoScene(ConversationAttribute ca);

        void accessScenes(ConversationAttribute ca);

        /// <summary>
        /// Asks to move into one or more scenes through the given ways.
        /// </summary>
        void moveToScenes(ConversationAttribute ca, WayAttribute[] waarr);

        /// <summary>
        /// toState is an int here while the callbacks use state names; fromTime is a long time
        /// value.
        /// </summary>
        void moveTo(ConversationAttribute ca1, ConversationAttribute ca2, AgentAttribute[] aaarr, WayAttribute[] waarr, int toState, long fromTime);
    }
}
