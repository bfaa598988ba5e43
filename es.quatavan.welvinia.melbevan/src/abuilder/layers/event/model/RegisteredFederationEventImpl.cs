/*
 * Holds a timestamped event for a federation registering, whose only own field is the federation
 * name, and layers that name onto the base event's equality, hash and text form. Construction goes
 * through the virtual setter. equals needs the RegisteredFederationEvent interface and the base
 * comparison to pass before it calls equalsFederation, and hashCode folds the name in after the
 * base hash so that equal events hash alike.
 */
using ikvm.lang;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Event raised when a federation registers, identified only by its federation name.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.RegisteredFederationEvent" })]
	public class RegisteredFederationEventImpl : es.quatavan.welvinia.melbevan.common.events.MELBEVANEventImpl, RegisteredFederationEvent, PlatformHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// The name goes through the virtual setter; the timestamp comes from the base's
		// parameterless constructor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			46,
			136,
			135
		})]
		public RegisteredFederationEventImpl(string federation)
		{
			this.setFederation(federation);
		}

		// Stores the reference as given; null is allowed and then matches only another null name.
		public virtual void setFederation(string federation)
		{
			this.federation = federation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			69,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsFederation(RegisteredFederationEvent @event)
		{
			bool result;
			// A null argument never matches; two null federation names count as equal.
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
				// Java string equality is exact and case-sensitive, so "Fed" and "fed" do not
				// match.
				result = java.lang.String.instancehelper_equals(this.federation, @event.getFederation());
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			36,
			135
		})]
		public RegisteredFederationEventImpl() : this(null)
		{
		}

		// The timestamp reaches the base constructor before the setter runs.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			60,
			105,
			135
		})]
		public RegisteredFederationEventImpl(long timeStamp, string federation) : base(timeStamp)
		{
			this.setFederation(federation);
		}

		public virtual string getFederation()
		{
			return this.federation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			103,
			132,
			130,
			209,
			167,
			202
		})]
		public override bool equals(object @object)
		{
			bool result;
			if (this == @object)
			{
				result = true;
			}
			else
			{
				RegisteredFederationEvent registeredFederationEvent;
				// The type check plus the base comparison must both pass before the federation
				// name is compared.
				if (((registeredFederationEvent = (@object as RegisteredFederationEvent)) != null) && base.equals(@object))
				{
					result = this.equalsFederation(registeredFederationEvent);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			95,
			135,
			101,
			136,
			174
		})]
		public override int hashCode()
		{
			// Example: base hash h with a null federation gives h * 31. A non-null name adds its
			// Java string hash, with overflow wrapping.
			int hash = base.hashCode();
			hash *= 31;
			if (this.federation != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.federation);
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(227)]
		public override string toString()
		{
			// Java StringBuilder prints a null federation as "null".
			return new java.lang.StringBuilder().append("RegisteredFederationEvent(timeStamp:").append(this.timeStamp).append(", federation:").append(this.federation).append(")").toString();
		}

		// Protected internal, so subclasses and the assembly can write it directly and skip any
		// setter override.
		protected internal string federation;
	}
}
