/*
 * Factory with one build method per agent interface event type. The events cover scenes,
 * transitions, protocol nodes, sub performative structures, timeouts and normative positions. None
 * of the build methods takes arguments, so callers fill in each returned event through its
 * setters.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface AgentInterfaceEventFactory
	{
	    /// <summary>
	    /// The returned event exposes setTransitionNode and setWays for the caller to fill in.
	    /// </summary>
	    CurrentAccessProtocolNodesEvent buildCurrentAccessProtocolNodesEvent();

	    CurrentAccessTransitionNodesEvent buildCurrentAccessTransitionNodesEvent();

        CurrentSceneStateEvent buildCurrentSceneStateEvent();

		EnteredAgentInSceneEvent buildEnteredAgentInSceneEvent();

		ExitedAgentFromSceneEvent buildExitedAgentFromSceneEvent();

	    ExitedEInstitutionEvent buildExitedEInstitutionEvent();

		ExitedFromSceneEvent buildExitedFromSceneEvent();

        ExitedFromTransitionEvent buildExitedFromTransitionEvent();

		/// <summary>
		/// Failure counterpart of buildExitedFromSceneEvent; the returned event also holds a Reason
		/// next to the scene node.
		/// </summary>
		ExitFromSceneFailedEvent buildExitFromSceneFailedEvent();

		MovedToSceneEvent buildMovedToSceneEvent();
				
	    MoveToProtocolNodesFailedEvent buildMoveToProtocolNodesFailedEvent();

		MovedToTransitionEvent buildMovedToTransitionEvent();

		MoveToTransitionFailedEvent buildMoveToTransitionFailedEvent();

		JoinedToTransitionEvent buildJoinedToTransitionEvent();

		/// <summary>
		/// Failure counterpart of buildJoinedToTransitionEvent; its event adds a Reason to the
		/// protocol node, transition node and agents.
		/// </summary>
		JoinToTransitionFailedEvent buildJoinToTransitionFailedEvent();

        ReceivedSceneMessageEvent buildReceivedSceneMessageEvent();
		
        SaidSceneMessageEvent buildSaidSceneMessageEvent();

        SaySceneMessageFailedEvent buildSaySceneMessageFailedEvent();

        SceneTimeoutEvent buildSceneTimeoutEvent();
        
        StayAndGoSceneFailedEvent buildStayAndGoSceneFailedEvent();
		
        StayedAndGoneSceneEvent buildStayedAndGoneSceneEvent();

		CurrentPossibleMessagesInSceneEvent buildCurrentPossibleMessagesInSceneEvent();

        MovedToSubPerformativeStructureEvent buildMovedToSubPerformativeStructureEvent();

        /// <summary>
        /// The returned event carries the transition node, final node, role and agents, each set
        /// separately.
        /// </summary>
        ExitedSubPerformativeStructureEvent buildExitedSubPerformativeStructureEvent();

        SceneNodeTimeoutEvent buildSceneNodeTimeoutEvent();

        SubPerformativeStructureNodeTimeoutEvent buildSubPerformativeStructureNodeTimeoutEvent();

        NormativePositionAddedEvent buildNormativePositionAddedEvent();

        NormativePositionRemovedEvent buildNormativePositionRemovedEvent();
	}
}
