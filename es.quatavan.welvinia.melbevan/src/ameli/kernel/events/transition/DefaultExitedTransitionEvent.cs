/*
 * Records an agent leaving a transition, pairing the base conversation attribute with the agent's
 * name and an array of synchronized ways. The array is stored and returned by reference, so
 * changes made through getSynchronizedWays() alter the event itself. Equality and hashing treat
 * the ways as unordered by sorting copies with one comparator before comparing or hashing them.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;

	using HashCodeComparator = es.quatavan.welvinia.melbevan.common.HashCodeComparator;

	using Arrays = java.util.Arrays;

	public class DefaultExitedTransitionEvent : DefaultConversationEvent, ExitedTransitionEvent
	{

		protected internal string agentName;

		protected internal WayAttribute[] ways;

		public DefaultExitedTransitionEvent(ConversationAttribute conversation, string agentName, WayAttribute[] ways) : base(conversation)
		{
			this.agentName = agentName;
			this.ways = ways;
		}

		public DefaultExitedTransitionEvent()
		{
			agentName = null;
			ways = null;
		}

		public DefaultExitedTransitionEvent(long timeStamp, ConversationAttribute conversation, string agentName, WayAttribute[] ways) : base(timeStamp, conversation)
		{
			this.agentName = agentName;
			this.ways = ways;
		}

		public virtual string getAgentName()
		{
			return agentName;
		}

		public virtual void setAgentName(string agentName)
		{
			this.agentName = agentName;
		}

		public virtual WayAttribute[] getSynchronizedWays()
		{
			return ways;
		}

		public virtual void setSynchronizedWays(WayAttribute[] ways)
		{
			this.ways = ways;
		}

		public override bool equals(object @object)
		{
			if (!(@object is ExitedTransitionEvent) || !base.equals(@object))
			{
				return false;
			}
			ExitedTransitionEvent @event = (ExitedTransitionEvent) @object;
			string otherName = @event.getAgentName();
			// A null name matches only a null name; otherwise ordinal string equality decides.
			if ((agentName == null && otherName != null) || (agentName != null && !agentName.Equals(otherName)))
			{
				return false;
			}
			WayAttribute[] otherWays = @event.getSynchronizedWays();
			if (ways == null)
			{
				if (otherWays != null)
				{
					return false;
				}
			}
			else
			{
				// Arrays of different lengths are rejected before any sorting is done.
				if (otherWays == null || ways.Length != otherWays.Length)
				{
					return false;
				}
				HashCodeComparator comparator = new HashCodeComparator();
				// These sorts work on copies, so neither event's arrays are reordered.
				WayAttribute[] sortedWays = (WayAttribute[]) ways.Clone();
				WayAttribute[] sortedOtherWays = (WayAttribute[]) otherWays.Clone();
				Arrays.sort(sortedWays, comparator);
				Arrays.sort(sortedOtherWays, comparator);
				// Both copies pass through the same comparator before Arrays.equals compares them
				// position by position, so the result depends on the sorted order rather than the
				// stored order.
				return Arrays.equals(sortedWays, sortedOtherWays);
			}
			return true;
		}

		/// <summary>
		/// The name is added before the first multiply, and the ways list is hashed after sorting
		/// a copy by hash code, so the order of the ways does not matter.
		/// </summary>
		public override int hashCode()
		{
			int result = base.hashCode();
			if (agentName != null)
			{
				result += java.lang.String.instancehelper_hashCode(agentName);
			}
			result *= 31;
			if (ways != null)
			{
				WayAttribute[] sortedWays = (WayAttribute[]) ways.Clone();
				Arrays.sort(sortedWays, new HashCodeComparator());
				// Arrays.asList gives a list view whose hash combines the element hashes in sorted
				// order.
				result += java.lang.Object.instancehelper_hashCode(Arrays.asList(sortedWays));
			}
			// The final multiply runs even when ways is null: with a base hash of 3 and both
			// fields null, the result is 3*31*31 = 2883.
			result *= 31;
			return result;
		}

		public override string toString()
		{
			string waysAux = null;
			if (ways != null)
			{
				// The list view prints each way; a null array makes String.valueOf produce "null".
				waysAux = java.lang.Object.instancehelper_toString(Arrays.asList(ways));
			}
			return "ExitedTransitionEvent" + "(" + "from:" + java.lang.String.valueOf(conversation) + ", " + "agentName: " + java.lang.String.valueOf(agentName) + ", " + "timeStamp: " + timeStamp + ", " + "ways:" + java.lang.String.valueOf(waysAux) + ")";
		}
	}

}
