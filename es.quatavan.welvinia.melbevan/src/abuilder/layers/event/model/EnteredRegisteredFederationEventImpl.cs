/*
 * Marks entry into a registered federation. It adds no state to RegisteredFederationEventImpl,
 * only a narrower type check in equals and its own text form.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredRegisteredFederation" +
	"Event" })]
	public class EnteredRegisteredFederationEventImpl : RegisteredFederationEventImpl, EnteredRegisteredFederationEvent
	{
		public EnteredRegisteredFederationEventImpl()
		{
		}

		public EnteredRegisteredFederationEventImpl(string federation) : base(federation)
		{
		}

		public EnteredRegisteredFederationEventImpl(long timeStamp, string federation) : base(timeStamp, federation)
		{
		}

		// The object must implement EnteredRegisteredFederationEvent. All field comparison is left
		// to the base, and the inherited hashCode stays consistent with it.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is EnteredRegisteredFederationEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			// Only the timeStamp appears in the text, not the inherited federation.
			return new StringBuilder().append("EnteredRegisteredFederationEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
