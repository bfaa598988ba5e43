/*
 * Adds a list of agent names to a sub-structure monitor event and treats it as an unordered
 * multiset in equality and hashing. The constructor, setter, getter and copy constructor all share
 * the array rather than copy it, so a change made through any of them shows in every event holding
 * it. equals and hashCode agree because both ignore order: equals compares counts per name, and
 * hashCode sums the names' hashes.
 */
using System;
using Jstring = System.String;
	
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	public class FinishedSubPerformativeStructureNodeByTimeoutEvent : SubPerformativeStructureMonitorEvent
	{
		/// <summary>
		/// Returns the stored array itself, so callers can change the event's names in place.
		/// </summary>
		virtual public Jstring[] getAgentNames()
		{
			return agentNames;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 70, 241, 73, 136 })]
		public FinishedSubPerformativeStructureNodeByTimeoutEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructureNodeByTimeoutRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute myConversationAttribute, string[] agentNames):base(timeStamp, platform, federation, eInstitution, subPerformativeStructureNodeByTimeoutRef, myConversationAttribute)
		{
			// Keeps the caller's array, not a copy. Later changes to it affect this event.
			this.agentNames = agentNames;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 41, 136, 135 })]
		public FinishedSubPerformativeStructureNodeByTimeoutEvent():base()
		{
			// No names yet, so equals matches only events that also have none.
			agentNames = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 95, 137, 99, 172 })]
		public FinishedSubPerformativeStructureNodeByTimeoutEvent(FinishedSubPerformativeStructureNodeByTimeoutEvent event_):base(event_)
		{
			if (event_ != null)
			{
				// Shares the source's array rather than copying it.
				agentNames = event_.getAgentNames();
			}
		}

		/// <summary>
		/// Built from a plain sub-structure event, which has no names to carry over, so the list
		/// starts null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 113, 137, 135 })]
		public FinishedSubPerformativeStructureNodeByTimeoutEvent(SubPerformativeStructureMonitorEvent event_):base(event_)
		{
			agentNames = null;
		}

		virtual public void setAgentNames(Jstring[] agentNames)
		{
			// Stores the reference as given, so setting names after the event is in a hash-based
			// collection changes its hash.
			this.agentNames = agentNames;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 95, 132, 130, 244, 69, 135, 103, 136, 136, 206, 162, 107, 102, 239, 69 })]
		public override bool equals(object object_)
		{
			// Returns early on the same reference.
			if (this == object_)
			{
				return true;
			}
			// The type test comes first, so base.equals is reached only for events of this class.
			if (object_ is FinishedSubPerformativeStructureNodeByTimeoutEvent && base.equals(object_))
			{
				FinishedSubPerformativeStructureNodeByTimeoutEvent event_ = (FinishedSubPerformativeStructureNodeByTimeoutEvent) object_;
				// This local shadows the field, which is reached as this.agentNames.
				Jstring[] agentNames = event_.getAgentNames();
				// A null list equals only another null list.
				if (this.agentNames == null)
				{
					return (agentNames!= null?0:1) != 0;
				}
				// Arrays of different length cannot be equal.
				if (agentNames == null || this.agentNames.Length != agentNames.Length)
				{
					return false;
				}
				// Each name must occur equally often in both arrays, so order does not matter. For
				// example, {"b","a"} equals {"a","b"}. Neither array is changed and null names are
				// allowed.
				foreach (Jstring name in this.agentNames)
				{
					// Checking only this array's names is enough because the lengths already
					// match. For example, {"a","a","b"} against {"a","b","b"} fails on "a" (2
					// against 1), and any name missing from this array would leave some count
					// short.
					if (SimpleSynchronizedMovementEvent.countOf(this.agentNames, name) != SimpleSynchronizedMovementEvent.countOf(agentNames, name))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 137, 135, 101, 104, 179 })]
		public override int hashCode()
		{
			// Combines the names without regard to their order, so events that equals treats as
			// equal hash alike.
			int hashCode = base.hashCode();
			// Example: a base hash of 5 gives 155, then each non-null name adds its hash. Addition
			// ignores order, so {"a","b"} and {"b","a"} hash alike, and null names add nothing.
			hashCode = hashCode * 31;
			if (agentNames != null)
			{
				foreach (Jstring name in agentNames)
				{
					if (name != null)
					{
						hashCode += java.lang.Object.instancehelper_hashCode(name);
					}
				}
			}
			return hashCode;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 157, 103, 108, 136, 178 })]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  agentNames:\t");
			// A null list writes only the label. Otherwise the names print in a Java List's
			// bracketed, comma-separated form, such as [a, b].
			if (agentNames != null)
			{
				buffer.append(java.util.Arrays.asList(agentNames));
			}
		}
		
		protected internal Jstring[] agentNames;
	}
}
