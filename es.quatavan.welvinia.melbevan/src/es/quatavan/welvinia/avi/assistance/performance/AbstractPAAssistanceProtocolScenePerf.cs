/*
 * Routes incoming assistance protocol scene messages to one of two abstract handlers. received
 * first reads the particle, then requires the content to be a FunctionInstance and matches its
 * name. An inform holding close goes to receivedInformClose, and a request holding par goes to
 * receivedRequestPar with the par function's two arguments. A null message throws
 * IllegalArgumentException, as does every other particle, content type or function name.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractPAAssistanceProtocolScenePerf : AbstractAssistanceProtocolScenePerf
	{
		
		
		public AbstractPAAssistanceProtocolScenePerf()
		{
		}
		
		
		public override void received(SceneMessage message)
		{
			if (message == null)
			{
				throw new IllegalArgumentException("Unexpected 'null' message");
			}
			AgentAttribute sender = message.getSender();
			string particle = message.getParticle();
			object content = message.getContent();
			// The particle strings match DialogicalFramework.INFORM and REQUEST. The function
			// names match Ontology.CLOSE and PAR.
			if (String.instancehelper_equals("inform", particle))
			{
				if (content is FunctionInstance)
				{
					FunctionInstance fi = (FunctionInstance)content;
					string name = fi.getName();
					if (String.instancehelper_equals("close", name))
					{
						this.receivedInformClose(sender);
						return;
					}
					// The error text embeds the whole message rather than only the function name.
					throw new IllegalArgumentException(new StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
				}
				else
				{
					throw new IllegalArgumentException(new StringBuilder("Unexpected message content '").append(message).append("'.").toString());
				}
			}
			else
			{
				if (!String.instancehelper_equals("request", particle))
				{
					throw new IllegalArgumentException(new StringBuilder("Unexpected message particle '").append(message).append("'.").toString());
				}
				if (content is FunctionInstance)
				{
					FunctionInstance fi2 = (FunctionInstance)content;
					string name2 = fi2.getName();
					if (String.instancehelper_equals("par", name2))
					{
						// Ontology.buildPar stores the string at index 0 and the list at index 1.
						// Arguments of another type make these casts throw InvalidCastException
						// instead of IllegalArgumentException.
						string argument = (string)fi2.getArgument(0);
						List argument2 = (List)fi2.getArgument(1);
						this.receivedRequestPar(sender, argument, argument2);
						return;
					}
					throw new IllegalArgumentException(new StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
				}
				else
				{
					throw new IllegalArgumentException(new StringBuilder("Unexpected message content '").append(message).append("'.").toString());
				}
			}
		}
		
		
		/// <summary>
		/// Called once received has checked an inform message whose content is the close function;
		/// only the sender is passed on.
		/// </summary>
		public abstract void receivedInformClose(AgentAttribute aa);
		
		
		/// <summary>
		/// Receives the sender, the par function's string argument and its list argument, in that
		/// order.
		/// </summary>
		public abstract void receivedRequestPar(AgentAttribute aa, string str, List l);
	}
}
