/*
 * Extends PSNodeListener with callbacks for a ProtocolNodeModel: transitions becoming available,
 * moves and joins to a TransitionNodeModel, and a failure callback for each. Each failure callback
 * receives the AgentAttribute array involved and a Reason.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners
{
	public interface ProtocolNodeListener : 
		PSNodeListener
	{
			void accessTransitionsAvailable(ProtocolNodeModel pnm);
			
			void movedToTransition(ProtocolNodeModel pnm, TransitionNodeModel tnm);

			void moveToTransitionFailed(ProtocolNodeModel pnm, String str, AgentAttribute[] aaarr, Reason r);

            void joinedToTransition(ProtocolNodeModel pnm, TransitionNodeModel tnm);

			void joinToTransitionFailed(ProtocolNodeModel pnm, ConversationAttribute ca, AgentAttribute[] aaarr, Reason r);
	}
}
