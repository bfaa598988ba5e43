/*
 * Reports that a request to block conversation properties failed. The BlockPropertiesEvent that
 * failed and its Reason are stored in the generic fail-event base with the time stamp.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using java.lang;

	public class DefaultBlockPropertiesFailedEvent : DefaultFailEvent, BlockPropertiesFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, SystemEvent
	{
		public DefaultBlockPropertiesFailedEvent(long timeStamp, BlockPropertiesEvent action, Reason reason)
			: base(timeStamp, action, reason)
		{
		}

		public DefaultBlockPropertiesFailedEvent()
		{
		}

		public DefaultBlockPropertiesFailedEvent(BlockPropertiesEvent action, Reason reason)
			: base(action, reason)
		{
		}

		public override bool equals(object @object)
		{
			// The type check alone sets this apart from other fail events. The remaining
			// comparison and hashCode stay with the base.
			return @object is BlockPropertiesFailedEvent && base.equals(@object);
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = stringBuilder.append("BlockPropertiesFailedEvent(action:").append(this.action).append(", reason:").append(this.reason).append(", timeStamp:")
				.append(this.timeStamp)
				.append(")");
			return stringBuilder2.toString();
		}
	}
}
