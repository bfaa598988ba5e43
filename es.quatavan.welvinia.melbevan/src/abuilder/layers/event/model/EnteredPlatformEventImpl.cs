/*
 * Models entry into a platform, with a platform name stored on top of the PlatformHelperEventImpl
 * base. Equality and hashing extend the base versions with that name, using the same null-safe
 * pattern as the other event models.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredPlatformEvent" })]
	public class EnteredPlatformEventImpl : PlatformHelperEventImpl, EnteredPlatformEvent
	{
		protected internal string platform;
		// Chains implicitly to the base parameterless constructor; only the timeStamp overload
		// passes a time explicitly.
		public EnteredPlatformEventImpl(string platform)
		{
			setPlatform(platform);
		}

		public virtual void setPlatform(string platform)
		{
			this.platform = platform;
		}

		// Returns false for a null event, true when both names are null, and otherwise uses the C#
		// string Equals.
		public virtual bool equalsPlatform(EnteredPlatformEvent @event)
		{
			if (@event == null)
			{
				return false;
			}

			if (platform == null)
			{
				return @event.getPlatform() == null;
			}
			else
			{
				return platform.Equals(@event.getPlatform());
			}
		}

		// Leaves the platform null.
		public EnteredPlatformEventImpl() : this(null)
		{
		}

		public EnteredPlatformEventImpl(long timeStamp, string platform) : base(timeStamp)
		{
			setPlatform(platform);
		}

		public virtual string getPlatform()
		{
			return platform;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is EnteredPlatformEvent && base.equals(@object))
			{
				EnteredPlatformEvent e = (EnteredPlatformEvent) @object;
				if (!equalsPlatform(e))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		// A null platform adds nothing after the multiply. For example, a base hash of 7 with a
		// null platform gives 217.
		public override int hashCode()
		{
			int h = base.hashCode();
			h *= 31;
			if (platform != null)
			{
				h += java.lang.String.instancehelper_hashCode(platform);
			}
			return h;
		}

		public override string toString()
		{
			// Only timeStamp and platform are shown.
			return new StringBuilder().append("EnteredPlatformEvent(timeStamp:").append(timeStamp).append(", platform:").append(platform).append(")").toString();
		}
	}
}
