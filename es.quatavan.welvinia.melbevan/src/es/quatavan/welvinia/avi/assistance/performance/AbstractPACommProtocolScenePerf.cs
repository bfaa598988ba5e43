/*
 * Routes incoming comm protocol scene messages to receivedInformComm. Only the inform particle
 * carrying a FunctionInstance named comm is accepted. Its first argument is cast to string and
 * passed along with the sender. A null message throws IllegalArgumentException, as does any other
 * particle, non-function content or other function name; unlike the assistance dispatcher, no
 * request particle is handled.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.assistance.performance
{
	public abstract class AbstractPACommProtocolScenePerf : AbstractCommProtocolScenePerf
	{
		
		
		public AbstractPACommProtocolScenePerf()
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
			if (String.instancehelper_equals("inform", particle))
			{
				if (content is FunctionInstance)
				{
					FunctionInstance fi = (FunctionInstance)content;
					string name = fi.getName();
					if (String.instancehelper_equals("comm", name))
					{
						// Ontology.buildComm puts its single string at index 0. Content of another
						// type makes this cast throw InvalidCastException.
						string argument = (string)fi.getArgument(0);
						this.receivedInformComm(sender, argument);
					}
					else
					{
						throw new IllegalArgumentException(new StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
					}
				}
				else
				{
					throw new IllegalArgumentException(new StringBuilder("Unexpected message content '").append(message).append("'.").toString());
				}
			}
			else
			{
				throw new IllegalArgumentException(new StringBuilder("Unexpected message particle '").append(message).append("'.").toString());
			}
		}
		
		
		public abstract void receivedInformComm(AgentAttribute aa, string str);
	}
}
