/*
 * Factory with one build method, taking no arguments, per institution interface event. The events
 * cover node access, moves, joins, leaving a scene, saying messages, stay-and-go and possible
 * messages.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public interface EInstitutionInterfaceEventFactory
	{
		AccessProtocolNodesEvent buildAccessProtocolNodesEvent();
		
		AccessTransitionNodesEvent buildAccessTransitionNodesEvent();
		
		ExitFromSceneEvent buildExitFromSceneEvent();
		
		MoveToProtocolNodesEvent buildMoveToProtocolNodesEvent();

		MoveToTransitionEvent buildMoveToTransitionEvent();

		JoinToTransitionEvent buildJoinToTransitionEvent();

		SaySceneMessageEvent buildSaySceneMessageEvent();

		StayAndGoSceneEvent buildStayAndGoSceneEvent();

		PossibleMessagesInSceneEvent buildPossibleMessagesInSceneEvent();

	    /// <summary>
	    /// MoveToEvent combines the node, agent and destination data of the other move events with
	    /// a try count and a delay.
	    /// </summary>
	    MoveToEvent buildMoveToEvent();
	}
}
