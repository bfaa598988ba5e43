/*
 * Marks leaving a platform. It carries only the timestamp from PlatformHelperEventImpl and narrows
 * equality to ExitPlatformEvent implementations.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitPlatformEvent" })]
	public class ExitPlatformEventImpl : PlatformHelperEventImpl, ExitPlatformEvent
	{
		public ExitPlatformEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		// Defaults the timestamp to the current time in milliseconds.
		public ExitPlatformEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		// Beyond the type test, equality rests entirely on the base.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitPlatformEvent && base.equals(@object))
			{
				return true;
			}
			return false;
		}

		public override string toString()
		{
			return new StringBuilder().append("ExitPlatformEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
