/*
 * Records a successful enter-transition action; it adds no fields, so the time stamp, the action
 * and the hashing all come from the base result event.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	public class DefaultEnteredTransitionEvent : DefaultResultEvent, EnteredTransitionEvent
	{

		public DefaultEnteredTransitionEvent(EnterTransitionEvent action) : base(action)
		{
		}

		public DefaultEnteredTransitionEvent()
		{
		}

		public DefaultEnteredTransitionEvent(long timeStamp, EnterTransitionEvent action) : base(timeStamp, action)
		{
		}

		public override bool equals(object @object)
		{
			// Beyond base equality, the other object must implement EnteredTransitionEvent.
			if (!(@object is EnteredTransitionEvent) || !base.equals(@object))
			{
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return "EnteredTransitionEvent" + "(" + "action:" + java.lang.String.valueOf(action) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
