/*
 * Records a failed attempt to leave a platform. It adds no fields and differs from
 * ExitPlatformEventImpl only in its interface and its text form.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitPlatformFailedEvent" })]
	public class ExitPlatformFailedEventImpl : PlatformHelperEventImpl, ExitPlatformFailedEvent
	{
		public ExitPlatformFailedEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		// Uses the current wall-clock time in milliseconds as the timestamp.
		public ExitPlatformFailedEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		// An ExitPlatformEvent that does not also implement ExitPlatformFailedEvent fails this
		// test.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitPlatformFailedEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new StringBuilder().append("ExitPlatformFailedEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
