/*
 * Reports a failed stay-and-go request by pairing the StayAndGoEvent that failed with a Reason.
 * The exit-scene failure base stores both, along with the time stamp.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
	using java.lang;

	public class DefaultStayAndGoFailedEvent : DefaultExitSceneFailedEvent, StayAndGoFailedEvent, ExitSceneFailedEvent, FailEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent, SceneEvent
	{
		public DefaultStayAndGoFailedEvent(StayAndGoEvent action, Reason reason)
			: base(action, reason)
		{
		}

		public DefaultStayAndGoFailedEvent()
		{
		}

		public DefaultStayAndGoFailedEvent(long timeStamp, StayAndGoEvent action, Reason reason)
			: base(timeStamp, action, reason)
		{
		}

		public override bool equals(object @object)
		{
			// Equality adds no field of its own: the other object must be a StayAndGoFailedEvent
			// and then pass the base comparison. hashCode is inherited.
			return @object is StayAndGoFailedEvent && base.equals(@object);
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = stringBuilder.append("StayAndGoFailedEvent(action:").append(this.action).append(", reason: ").append(this.reason).append(", timeStamp: ").append(this.timeStamp)
				.append(")");
			return stringBuilder2.toString();
		}
	}
}
