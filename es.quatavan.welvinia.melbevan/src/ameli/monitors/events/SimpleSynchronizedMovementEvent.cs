/*
 * Extends the simple movement event with an array of agent attributes and compares that array
 * without regard to order. Constructors pass the movement fields to the base and store the array,
 * and the one without a time stamp fills in the current time. The copy constructor builds a new
 * array and a new attribute for each non-null entry, while the other constructors and setAgents
 * keep the caller's array. equals checks the type, then the base fields, then equalsAgents, which
 * counts matches with countOf. hashCode sums the agent hashes to fit that order-free comparison.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.lang;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class SimpleSynchronizedMovementEvent : SimpleMovementEvent
	{
		public virtual AgentAttribute[] getAgents()
		{
			// Returns the stored array itself, so changes the caller makes to it show in this
			// event.
			return this.agents;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			70,
			245,
			75,
			136
		})]
		public SimpleSynchronizedMovementEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute source, ConversationAttribute target, AgentAttribute[] agents) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, source, target)
		{
			// Stores the caller's array as given, without copying it.
			this.agents = agents;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			160,
			131,
			173,
			103,
			136,
			136,
			131,
			130,
			139,
			162,
			107,
			102
		})]
		public virtual bool equalsAgents(SimpleSynchronizedMovementEvent @event)
		{
			bool result;
			// A null other event matches only when this event has no agents. equals never passes
			// null here, but direct callers may.
			if (@event == null)
			{
				result = (this.agents == null);
			}
			else
			{
				AgentAttribute[] otherAgents = @event.getAgents();
				bool noAgents = this.agents == null;
				if (noAgents)
				{
					// Both arrays null count as equal.
					result = (otherAgents == null);
				}
				else
				{
					bool noOtherAgents = otherAgents == null;
					if (noOtherAgents)
					{
						// A null array never equals a non-null one, not even an empty one.
						result = false;
					}
					else
					{
						// Arrays of different length cannot match, so the count below is skipped.
						bool differentLength = this.agents.Length != otherAgents.Length;
						if (differentLength)
						{
							result = false;
						}
						else
						{
							// Each agent must occur equally often in both arrays, so order does
							// not matter. Neither array is changed and null entries are allowed.
							result = true;
							for (int i = 0; i < this.agents.Length && result; i++)
							{
								// Counting only this array's elements is enough. With equal
								// lengths, matching counts for all of them leave no room for other
								// elements. For [a, a, b] against [a, b, b], a gives 2 against 1,
								// so the result is false. The work grows with the square of the
								// length.
								result = countOf(this.agents, this.agents[i]) == countOf(otherAgents, this.agents[i]);
							}
						}
					}
				}
			}
			return result;
		}

		// How often the element occurs in the array, nulls included; monitor events compare
		// arrays in any order by these counts.
		internal static int countOf(object[] array, object element)
		{
			int count = 0;
			for (int i = 0; i < array.Length; i++)
			{
				object item = array[i];
				// A null item matches only a null element. Otherwise Java equals decides, and the
				// element check stops a null element from matching a non-null item.
				if (item == null ? element == null : (element != null && java.lang.Object.instancehelper_equals(item, element)))
				{
					count++;
				}
			}
			return count;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			39,
			136,
			135
		})]
		public SimpleSynchronizedMovementEvent() : base()
		{
			// Starts with no agent array, which the equality, hash and text methods all accept.
			this.agents = null;
		}

		/// <summary>
		/// Takes the time stamp from the Java clock at construction, in milliseconds since the
		/// epoch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			110,
			248,
			76
		})]
		public SimpleSynchronizedMovementEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute source, ConversationAttribute target, AgentAttribute[] agents) : this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructureRef, agent, source, target, agents)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			71,
			137,
			102,
			103,
			131,
			169,
			99,
			108,
			134,
			101,
			132,
			171,
			239,
			56,
			230,
			79
		})]
		public SimpleSynchronizedMovementEvent(SimpleSynchronizedMovementEvent @event) : base(@event)
		{
			// A null source leaves agents at null after the base copy.
			if (@event != null)
			{
				AgentAttribute[] sourceAgents = @event.getAgents();
				bool noSourceAgents = sourceAgents == null;
				if (noSourceAgents)
				{
					this.agents = null;
				}
				else
				{
					int count = sourceAgents.Length;
					// The new array keeps the source's length and order, so the copy shares no
					// array with the source.
					this.agents = new AgentAttribute[count];
					int i = 0;
					while (i < count)
					{
						AgentAttribute agentAttribute = sourceAgents[i];
						bool agentMissing = agentAttribute == null;
						if (agentMissing)
						{
							this.agents[i] = null;
						}
						else
						{
							// Rebuilds each attribute with its copy constructor, while null
							// entries stay null.
							this.agents[i] = new AgentAttribute(agentAttribute);
						}
						i++;
					}
				}
			}
		}
		public virtual void setAgents(AgentAttribute[] agents)
		{
			// Keeps the given array as it is, null included, with no copy.
			this.agents = agents;
		}

		[LineNumberTable(new byte[]
		{
			160,
			137,
			177,
			162,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The type test runs first, so the cast is reached only for this type. The agent
			// comparison runs only when the base fields already match.
			return @object is SimpleSynchronizedMovementEvent && base.equals(@object) && this.equalsAgents((SimpleSynchronizedMovementEvent)@object);
		}
		[LineNumberTable(new byte[]
		{
			160,
			192,
			135,
			101,
			104,
			179
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// The agent hashes are summed, so the result does not depend on element order, as
			// equals ignores order too.
			hash *= 31;
			bool hasAgents = this.agents != null;
			if (hasAgents)
			{
				for (int i = 0; i < this.agents.Length; i++)
				{
					// Null entries add zero. For example, a base of 1 with agent hashes 5 and 7
					// gives 31 + 12 = 43 in either order.
					hash += (this.agents[i] == null) ? 0 : java.lang.Object.instancehelper_hashCode(this.agents[i]);
				}
			}
			return hash;
		}
		[LineNumberTable(new byte[]
		{
			160,
			212,
			103,
			108,
			136,
			180,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendProperties(StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  agents:\t");
			bool hasAgents = this.agents != null;
			if (hasAgents)
			{
				// Wrapping the array as a list gives its bracketed, comma-separated text form
				// instead of the array's default text.
				buffer.append(Arrays.asList(this.agents));
			}
			else
			{
				// Writes the text null, so a missing array still shows in the output.
				buffer.append("null");
			}
		}

		/// <summary>
		/// Shared with subclasses. It may be null or contain null entries, and each method here
		/// accepts both.
		/// </summary>
		protected internal AgentAttribute[] agents;
	}
}
