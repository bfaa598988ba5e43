/*
 * Records a successful join-transition action as a kind of entered-transition event; it adds no
 * fields, and its equals narrows the base's by also requiring the JoinedTransitionEvent interface.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	public class DefaultJoinedTransitionEvent : DefaultEnteredTransitionEvent, JoinedTransitionEvent
	{

		public DefaultJoinedTransitionEvent(JoinTransitionEvent action) : base(action)
		{
		}

		public DefaultJoinedTransitionEvent()
		{
		}

		public DefaultJoinedTransitionEvent(long timeStamp, JoinTransitionEvent action) : base(timeStamp, action)
		{
		}

		public override bool equals(object @object)
		{
			if (!(@object is JoinedTransitionEvent) || !base.equals(@object))
			{
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return "JoinedTransition" + "(" + "action:" + java.lang.String.valueOf(action) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
