/*
 * Marks leaving a registered federation. It adds no state to RegisteredFederationEventImpl and
 * keeps its federation and timestamp handling.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitRegisteredFederation" +
	"Event" })]
	public class ExitRegisteredFederationEventImpl : RegisteredFederationEventImpl, ExitRegisteredFederationEvent
	{
		// Runs the base parameterless constructor, so the federation and timestamp are whatever
		// that constructor sets.
		public ExitRegisteredFederationEventImpl()
		{
		}

		public ExitRegisteredFederationEventImpl(string federation) : base(federation)
		{
		}

		public ExitRegisteredFederationEventImpl(long timeStamp, string federation) : base(timeStamp, federation)
		{
		}

		// Accepts any ExitRegisteredFederationEvent implementation that passes the base check;
		// hashCode is inherited unchanged.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitRegisteredFederationEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		// Only the timestamp is printed; the federation name is left out.
		public override string toString()
		{
			return new StringBuilder().append("ExitRegisteredFederationEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
