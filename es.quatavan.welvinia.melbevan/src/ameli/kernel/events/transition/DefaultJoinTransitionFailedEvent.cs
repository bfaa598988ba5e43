/*
 * Records a failed join-transition action; it adds no fields and inherits the action, the reason
 * for the failure and the time stamp from the enter-transition failure it extends.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;

	public class DefaultJoinTransitionFailedEvent : DefaultEnterTransitionFailedEvent, JoinTransitionFailedEvent
	{

		public DefaultJoinTransitionFailedEvent(JoinTransitionEvent action, Reason reason) : base(action, reason)
		{
		}

		public DefaultJoinTransitionFailedEvent()
		{
		}

		public DefaultJoinTransitionFailedEvent(long timeStamp, JoinTransitionEvent action, Reason reason) : base(timeStamp, action, reason)
		{
		}

		public override bool equals(object @object)
		{
			// Besides base equality, the other object must implement JoinTransitionFailedEvent.
			if (!(@object is JoinTransitionFailedEvent) || !base.equals(@object))
			{
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return "JoinTransitionFailedEvent" + "(" + "action:" + java.lang.String.valueOf(action) + ", " + "reason:" + java.lang.String.valueOf(reason) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
