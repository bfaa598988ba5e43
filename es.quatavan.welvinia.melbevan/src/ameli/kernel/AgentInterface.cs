/*
 * Callback contract through which the kernel reports results to an agent. It covers scene and
 * transition access lists, moves, joins, exits, messages said and received, timeouts and changes
 * to normative positions. Every callback except exitedEInstitution and the two normative position
 * ones takes a ConversationAttribute for the scene, transition or structure instance concerned.
 * Several results come in success and failure pairs, and the failure variant adds a Reason.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface AgentInterface.</p>
    /// </summary>
    public interface AgentInterface
    {
        void currentAccessScenes(ConversationAttribute ca, WayAttribute[] waarr);

        void currentAccessTransitions(ConversationAttribute ca, ConversationAttribute[] caarr);

        void currentSceneState(ConversationAttribute ca, string state);

        void enteredAgent(ConversationAttribute ca, AgentAttribute aa);

        void exitedAgent(ConversationAttribute ca, AgentAttribute aa);

        void exitedEInstitution();

        void exitedScene(ConversationAttribute ca);

        void exitedTransition(ConversationAttribute ca);

        /// <summary>
        /// Failure variant of the EInstitutionInterface.exitScene request, which takes the same
        /// single conversation argument.
        /// </summary>
        void exitSceneFailed(ConversationAttribute ca, Reason r);

        void movedToScene(ConversationAttribute ca1, ConversationAttribute ca2, string fromState, string toState, AgentAttribute[] aaarr);

        /// <summary>
        /// Mirrors the moveToScenes request arguments, a conversation and its WayAttribute array,
        /// and appends the Reason.
        /// </summary>
        void moveToScenesFailed(ConversationAttribute ca, WayAttribute[] waarr, Reason r);

        void movedToTransition(ConversationAttribute ca1, ConversationAttribute ca2, AgentAttribute[] aaarr);

        /// <summary>
        /// Mirrors the moveToTransition request arguments, a conversation, the oto string and the
        /// agents, and appends the Reason.
        /// </summary>
        void moveToTransitionFailed(ConversationAttribute ca, string oto, AgentAttribute[] aaarr, Reason r);

        void joinedToTransition(ConversationAttribute ca1, ConversationAttribute ca2, AgentAttribute[] aaarr);

        /// <summary>
        /// Mirrors the joinToTransition request arguments, two conversations and the agents, and
        /// appends the Reason.
        /// </summary>
        void joinToTransitionFailed(ConversationAttribute ca1, ConversationAttribute ca2, AgentAttribute[] aaarr, Reason r);

        /// <summary>
        /// Both the received and the said callbacks carry two extra strings, oagent and orole,
        /// alongside the message.
        /// </summary>
        void receivedSceneMessage(ConversationAttribute ca, SceneMessage sm, string oagent, string orole);

        void saidSceneMessage(ConversationAttribute ca, SceneMessage sm, string oagent, string orole);

        /// <summary>
        /// Failure variant of saySceneMessage, which keeps the same conversation and message
        /// arguments.
        /// </summary>
        void saySceneMessageFailed(ConversationAttribute ca, SceneMessage sm, Reason r);

        void sceneTimeout(ConversationAttribute ca, string fromState, string toState);

        void stayAndGoSceneFailed(ConversationAttribute ca, Reason r);

        void stayedAndGoneScene(ConversationAttribute ca1, ConversationAttribute ca2);

        void currentPossibleMessages(ConversationAttribute ca, SceneMessage[] smarr);

        /// <summary>
        /// Takes one more conversation instance than movedToScene, along with the state that was
        /// left and the agents moved.
        /// </summary>
        void movedToSubPerformativeStructure(ConversationAttribute ca1, ConversationAttribute ca2, ConversationAttribute ca3, string fromState, AgentAttribute[] aaarr);

        void exitedSubPerformativeStructure(ConversationAttribute ca1, ConversationAttribute ca2, string state, AgentAttribute[] aaarr);

        void sceneNodeTimeout(ConversationAttribute ca);

        void subPerformativeStructureNodeTimeout(ConversationAttribute ca, string state);

        void normativePositionAdded(NormativePosition np);

        void normativePositionRemoved(NormativePosition np);
    }
}
