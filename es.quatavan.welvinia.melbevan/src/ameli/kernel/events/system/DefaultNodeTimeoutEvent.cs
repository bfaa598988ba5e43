using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default node timeout event.
/// 
/// Reification of <br/>
/// <pre> 
/// EIDAmeli(NodeTimeout(performativeStructureInstance, 
/// node),t)
/// </pre>
/// fact.
/// 
/// <br/><br/>
/// Represents the fact that the node of an scene became timeout. The node
/// can be a state or a scene script.
/// </summary>
public class DefaultNodeTimeoutEvent : DefaultConversationEvent, NodeTimeoutEvent
{
		/// <summary>
		/// No fields are added and equals is not overridden, so equality and hashing come unchanged
		/// from DefaultConversationEvent.
		/// </summary>
		public DefaultNodeTimeoutEvent(long timeStamp, ConversationAttribute conversation) : base(timeStamp, conversation)
		{
		}

		public DefaultNodeTimeoutEvent() : base()
		{
		}

		public DefaultNodeTimeoutEvent(ConversationAttribute conversation) : base(conversation)
		{
		}


		public override string toString()
		{
			// The output reads "NodeTimeoutEvent(conversation:c,timeStamp: 12)", with no space
			// after the comma before timeStamp.
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append("NodeTimeoutEvent(conversation:");
			sb.append(conversation);
			sb.append(",timeStamp: ");
			sb.append(timeStamp);
			sb.append(")");
			return sb.toString();
		}
}
}
