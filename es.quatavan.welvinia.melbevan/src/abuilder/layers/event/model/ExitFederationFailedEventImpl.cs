/*
 * Records a failed attempt to leave the federation. It has the same shape as
 * ExitFederationEventImpl and differs only in the interface it implements and checks in equals.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFederationFailedEvent" })]
	public class ExitFederationFailedEventImpl : FederationHelperEventImpl, ExitFederationFailedEvent
	{
		public ExitFederationFailedEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		// Uses the current time in milliseconds as the timestamp.
		public ExitFederationFailedEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		// The type test keeps this event unequal to other kinds of federation events unless they
		// also implement ExitFederationFailedEvent.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitFederationFailedEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new StringBuilder().append("ExitFederationFailedEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
