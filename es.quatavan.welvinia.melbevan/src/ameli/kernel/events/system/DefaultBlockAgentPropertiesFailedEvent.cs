/*
 * Reports that a request to block agent properties failed. The BlockAgentPropertiesEvent that
 * failed and its Reason are kept in the generic fail-event base along with the time stamp.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using java.lang;

	public class DefaultBlockAgentPropertiesFailedEvent : DefaultFailEvent, BlockAgentPropertiesFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, SystemEvent
	{
		public DefaultBlockAgentPropertiesFailedEvent(BlockAgentPropertiesEvent action, Reason reason)
			: base(action, reason)
		{
		}

		public DefaultBlockAgentPropertiesFailedEvent()
		{
		}

		public DefaultBlockAgentPropertiesFailedEvent(long timeStamp, BlockAgentPropertiesEvent action, Reason reason)
			: base(timeStamp, action, reason)
		{
		}

		public override bool equals(object @object)
		{
			// The type check stops this from equalling other fail events that have the same action
			// and reason. Everything else, including hashCode, comes from the base.
			return @object is BlockAgentPropertiesFailedEvent && base.equals(@object);
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = stringBuilder.append("BlockAgentPropertiesFailedEvent(action:").append(this.action).append(", reason:").append(this.reason).append(", timeStamp:")
				.append(this.timeStamp)
				.append(")");
			return stringBuilder2.toString();
		}

	}
}
