/*
 * Reports that an unblock-agent-properties action failed, pairing that action with a reason. All
 * three constructors pass their arguments straight to DefaultFailEvent, which holds the action,
 * the reason and the time stamp. Equality adds only an interface type check to the inherited
 * comparison, and toString prints the action, reason and time stamp.
 */
using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default event that reifies the following fact:
/// 
/// <pre>
/// EIDAssistant(s, UnblockAgentPropertiesfailedEvent(uape,
/// reason)):-   
///     EIDAssistant(s, UnblockAgentPropertiesEvent(uape))
///     m_EIDAssistant(s, UnableToUnblockAgentProperties(failed,
///     reason))
/// 
/// </pre>
/// </summary>
public class DefaultUnblockAgentPropertiesFailedEvent : DefaultFailEvent, UnblockAgentPropertiesFailedEvent
{

		public DefaultUnblockAgentPropertiesFailedEvent(UnblockAgentPropertiesEvent action, Reason reason) : base(action, reason)
		{
		}

		public DefaultUnblockAgentPropertiesFailedEvent() : base()
		{
		}

		public DefaultUnblockAgentPropertiesFailedEvent(long timeStamp, UnblockAgentPropertiesEvent action, Reason reason) : base(timeStamp, action, reason)
		{
		}

		/// <summary>
		/// Objects that do not implement this failure interface never match, even if their action
		/// and reason are equal.
		/// </summary>
		public override bool equals(object @object)
		{
				return (@object is UnblockAgentPropertiesFailedEvent) && base.equals(@object);
		}

		public override string toString()
		{
			return (new java.lang.StringBuilder()).append("UnblockAgentPropertiesFailedEvent(action:").append(action).append(", reason:").append(reason).append(", timeStamp:").append(timeStamp).append(")").toString();
		}
}
}
