/*
 * Holds a platform name and a federation name on top of the timestamped base event. The names can
 * be given at construction or later through the setters. equals needs the base equality to hold
 * and then compares both names as case-sensitive text, with null matching only null. hashCode and
 * toString use the same two names on top of the base.
 */
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements("es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredFederationEvent")]
	public class EnteredFederationEventImpl : FederationHelperEventImpl, EnteredFederationEvent, FederationHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		protected internal string platform;

		protected internal string federation;

		/// <summary>
		/// Without a timestamp the base runs its parameterless constructor; the values go through
		/// virtual setters, so subclass overrides run here.
		/// </summary>
		public EnteredFederationEventImpl(string platform, string federation)
		{
			this.setPlatform(platform);
			this.setFederation(federation);
		}

		public virtual void setPlatform(string platform)
		{
			this.platform = platform;
		}

		public virtual void setFederation(string federation)
		{
			this.federation = federation;
		}

		/// <summary>
		/// A null event gives false; a null own platform matches only a null platform; otherwise
		/// the text must be equal character for character.
		/// </summary>
		public virtual bool equalsPlatform(EnteredFederationEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.platform == null)
			{
				result = (@event.getPlatform() == null);
			}
			else
			{
				result = String.instancehelper_equals(this.platform, @event.getPlatform());
			}
			return result;
		}

		public virtual bool equalsFederation(EnteredFederationEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.federation == null)
			{
				result = (@event.getFederation() == null);
			}
			else
			{
				result = String.instancehelper_equals(this.federation, @event.getFederation());
			}
			return result;
		}

		public EnteredFederationEventImpl() : this(null, null)
		{
		}

		public EnteredFederationEventImpl(long timeStamp, string platform, string federation) : base(timeStamp)
		{
			this.setPlatform(platform);
			this.setFederation(federation);
		}

		public virtual string getPlatform()
		{
			return this.platform;
		}

		public virtual string getFederation()
		{
			return this.federation;
		}

		public override bool equals(object @object)
		{
			bool result;
			if (this == @object)
			{
				result = true;
			}
			else if (@object is EnteredFederationEvent && base.equals(@object))
			{
				EnteredFederationEvent @event = (EnteredFederationEvent)@object;
				// Both names must match, after the base fields and the interface type have already
				// matched.
				result = (this.equalsPlatform(@event) && this.equalsFederation(@event));
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Each name is folded in as hash * 31 + nameHash, with 0 for null. For example, base 1,
		/// platform hash 2 and federation hash 3 give (1*31+2)*31+3 = 1026. Overflow wraps
		/// silently.
		/// </summary>
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.platform != null)
			{
				hash += String.instancehelper_hashCode(this.platform);
			}
			hash *= 31;
			if (this.federation != null)
			{
				hash += String.instancehelper_hashCode(this.federation);
			}
			return hash;
		}

		public override string toString()
		{
			// Null names print as the text null, e.g. EnteredFederationEvent(timeStamp:5,
			// platform:null, federation:null).
			return new StringBuilder().append("EnteredFederationEvent(timeStamp:").append(this.timeStamp).append(", platform:").append(this.platform).append(", federation:").append(this.federation).append(")").toString();
		}
	}
}
