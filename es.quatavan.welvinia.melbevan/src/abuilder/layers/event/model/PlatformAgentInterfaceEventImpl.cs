/*
 * Wraps an AgentInterfaceEvent together with the timestamp, federation and eInstitution held by
 * the base class, so the pair can be compared and printed as one value. Constructors hand the
 * shared fields to the base and store the event through the virtual setter. equals first checks
 * identity, type and base equality, then compares the wrapped event through
 * equalsAgentInterfaceEvent. hashCode builds on the base hash the same way, so objects that are
 * equal hash alike.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.abuilder.layers.event.model.PlatformAgentInterfaceEvent"
	})]
	public class PlatformAgentInterfaceEventImpl : PlatformEInstitutionEventImpl, PlatformAgentInterfaceEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(44, 106, 135)]
		public PlatformAgentInterfaceEventImpl(string federation, string eInstitution, AgentInterfaceEvent agentInterfaceEvent) : base(federation, eInstitution)
		{
			// Because the setter is virtual, a subclass override runs here, before that subclass's
			// own constructor body.
			this.setAgentInterfaceEvent(agentInterfaceEvent);
		}

		public virtual void setAgentInterfaceEvent(AgentInterfaceEvent agentInterfaceEvent)
		{
			this.@event = agentInterfaceEvent;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			78,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsAgentInterfaceEvent(PlatformAgentInterfaceEvent platformAgentInterfaceEvent)
		{
			bool result;
			// A null argument yields false instead of throwing.
			if (platformAgentInterfaceEvent == null)
			{
				result = false;
			}
			else
			{
				AgentInterfaceEvent agentInterfaceEvent = this.@event;
				// Two null events count as equal. A null event never equals a non-null one.
				if (agentInterfaceEvent == null)
				{
					result = platformAgentInterfaceEvent.getAgentInterfaceEvent() == null;
				}
				else
				{
					// Delegates to the stored event's own Java-style equals.
					result = java.lang.Object.instancehelper_equals(this.@event, platformAgentInterfaceEvent.getAgentInterfaceEvent());
				}
			}
			return result;
		}

		// Passes null for federation, eInstitution and event alike.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(26, 137)]
		public PlatformAgentInterfaceEventImpl() : this(null, null, null)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			65,
			107,
			136
		})]
		public PlatformAgentInterfaceEventImpl(long timeStamp, string federation, string eInstitution, AgentInterfaceEvent agentInterfaceEvent) : base(timeStamp, federation, eInstitution)
		{
			this.setAgentInterfaceEvent(agentInterfaceEvent);
		}

		public virtual AgentInterfaceEvent getAgentInterfaceEvent()
		{
			return this.@event;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			112,
			132,
			130,
			209,
			167,
			202
		})]
		public override bool equals([MethodParameters(new object[]
		{
			0
		})] object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// The base check compares the shared fields first, and the && short-circuits, so the
			// event is compared only when they match.
			if (obj is PlatformAgentInterfaceEvent && base.equals(obj))
			{
				PlatformAgentInterfaceEvent platformAgentInterfaceEvent = (PlatformAgentInterfaceEvent)obj;
				return this.equalsAgentInterfaceEvent(platformAgentInterfaceEvent);
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			104,
			135,
			101,
			136,
			174
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// For example, a base hash of 7 and an event hash of 5 give 7*31+5 = 222. A null event
			// leaves 217.
			hash *= 31;
			if (this.@event != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(this.@event);
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(236)]
		public override string toString()
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("PlatformAgentInterfaceEvent(timeStamp:");
			stringBuilder.append(this.timeStamp);
			stringBuilder.append(", federation:");
			stringBuilder.append(this.federation);
			stringBuilder.append(", eInstitution:");
			stringBuilder.append(this.eInstitution);
			stringBuilder.append(", agentInterfaceEvent:");
			// The cast selects append(Object), which prints the event's toString, or "null" when
			// no event is set.
			stringBuilder.append((object)this.@event);
			java.lang.StringBuilder stringBuilder2 = stringBuilder.append(")");
			return stringBuilder2.toString();
		}

		// Declared protected internal, so derived classes and the same assembly can reach it
		// without the accessors.
		protected internal AgentInterfaceEvent @event;
	}
}
