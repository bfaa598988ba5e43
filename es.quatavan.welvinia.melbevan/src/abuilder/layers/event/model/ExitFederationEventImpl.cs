/*
 * Marks leaving the federation. The event carries only the timestamp held by
 * FederationHelperEventImpl and adds an interface-based type check to equality.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFederationEvent" })]
	public class ExitFederationEventImpl : FederationHelperEventImpl, ExitFederationEvent
	{
		public ExitFederationEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		// Stamps the event with the current wall-clock time in milliseconds.
		public ExitFederationEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		// Accepts any ExitFederationEvent implementation that also passes the base check.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitFederationEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new StringBuilder().append("ExitFederationEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
