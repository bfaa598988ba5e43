/*
 * Extends ProtocolNodeListener with callbacks for a SceneModel. They cover possible messages,
 * messages said or received, leaving the scene, stay-and-go, other agents entering or leaving,
 * state changes and timeouts. Each failed action has its own callback that carries a Reason.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners
{
	public interface SceneListener : 
		ProtocolNodeListener
	{
			void possibleMessagesAvailable(SceneModel sm);
			
			void said(SceneModel sm, SceneMessage msg, String agentFullName,String agentFIPA);

			void sayFailed(SceneModel sm, SceneMessage msg, Reason r);
			
			void exited(SceneModel sm);
			
			void exitFailed(SceneModel sm,  Reason r);

            void stayedAndGone(SceneModel sm1, SceneModel sm2);

			void stayAndGoFailed(SceneModel sm,  Reason r);
			
			void entered(SceneModel sm, AgentAttribute aa);

			/// <summary>
			/// This overload takes an AgentAttribute and is separate from exited(SceneModel), so
			/// implementers must handle both.
			/// </summary>
			void exited(SceneModel sm, AgentAttribute aa);
			
			void received(SceneModel sm, SceneMessage msg, String agentFullName,String agentFIPA);
			
			void changedState(SceneModel sm, String s);

			void timeout(SceneModel sm, String messageContent, String agentName);

			void nodeTimeout(SceneModel sm);
	}
}
