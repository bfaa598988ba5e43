/*
 * Simplest platform-helper event: it carries only the base timestamp, and equality also requires
 * the PlatformHelperEvent type.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class PlatformHelperEventImpl : es.quatavan.welvinia.melbevan.common.events.MELBEVANEventImpl
	{
		public PlatformHelperEventImpl(long timeStamp) : base(timeStamp)
		{
		}

		/// <summary>
		/// Sets the timestamp to the current time in milliseconds.
		/// </summary>
		public PlatformHelperEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The ternary reduces to "is a PlatformHelperEvent and base equality holds".
			return !(@object is PlatformHelperEvent) || !base.equals(@object) ? false : true;
		}

		public override string toString()
		{
			return "PlatformHelperEvent(timeStamp:" + timeStamp + ")";
		}
	}
}
