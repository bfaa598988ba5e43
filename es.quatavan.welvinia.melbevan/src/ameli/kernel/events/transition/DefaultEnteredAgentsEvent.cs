/*
 * Reports the result of an EnterAgentsEvent action: a state string and the players, alongside the
 * action and time stamp held by the base result event. equals matches players as a multiset by
 * removing each of this event's players from a list copy of the other's, so order is ignored but
 * repeat counts must agree. hashCode folds in the state and the hash of a HashSet built from the
 * players, which stays equal for any two events that equals accepts.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;
using java.util;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent"
	})]
	public class DefaultEnteredAgentsEvent : DefaultResultEvent, EnteredAgentsEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, TransitionEvent
	{
		// May be null, and two null states compare equal.
		protected internal string state;

		protected internal AgentAttribute[] players;

		[LineNumberTable(new byte[]
		{
			93, 106, 103, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnteredAgentsEvent(long timeStamp, EnterAgentsEvent action, string state, AgentAttribute[] players) : base(timeStamp, action)
		{
			this.state = state;
			this.players = players;
		}

		[LineNumberTable(new byte[]
		{
			70, 105, 103, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnteredAgentsEvent(EnterAgentsEvent action, string state, AgentAttribute[] players) : base(action)
		{
			this.state = state;
			this.players = players;
		}

		[LineNumberTable(new byte[]
		{
			49, 136, 103, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnteredAgentsEvent()
		{
			state = null;
			players = null;
		}

		public virtual string getState()
		{
			return state;
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		public virtual AgentAttribute[] getPlayers()
		{
			return players;
		}

		public virtual void setPlayers(AgentAttribute[] players)
		{
			this.players = players;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 77, 177, 162, 135, 103, 191, 8, 
			103, 223, 2, 226, 69, 108, 142, 113, 
			226, 61, 232, 72, 194
		})]
		public override bool equals(object @object)
		{
			if (!(@object is EnteredAgentsEvent) || !base.equals(@object))
			{
				return false;
			}
			EnteredAgentsEvent enteredAgentsEvent = (EnteredAgentsEvent)@object;
			string text = enteredAgentsEvent.getState();
			// Mismatch unless both states are null or they hold equal text. A non-null state
			// against a null one fails the string comparison.
			if ((state != null || text != null) && (state == null || !java.lang.String.instancehelper_equals(state, text)))
			{
				return false;
			}
			AgentAttribute[] otherPlayers = enteredAgentsEvent.getPlayers();
			if (players == null && otherPlayers == null)
			{
				return true;
			}
			// Past the both-null case, one null side or a length difference ends the comparison
			// before any element is checked.
			if (players == null && otherPlayers != null || (players != null && otherPlayers == null) || players.Length != otherPlayers.Length)
			{
				return false;
			}
			// Copied into an ArrayList because the list from Arrays.asList is fixed-size and its
			// remove would throw.
			ArrayList arrayList = new ArrayList(java.util.Arrays.asList(otherPlayers));
			for (int i = 0; i < players.Length; i++)
			{
				// remove takes out one equal element per call, so [a, a, b] against [a, b, b]
				// fails on the second a.
				if (!arrayList.remove(players[i]))
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 122, 135, 101, 104, 174, 101, 104, 
			179
		})]
		public override int hashCode()
		{
			// The multiply comes before the state is added. With base hash 1 and both state and
			// players null, the result is 1 * 31 * 31 = 961.
			int hash = base.hashCode();
			hash *= 31;
			if (state != null)
			{
				hash += java.lang.String.instancehelper_hashCode(state);
			}
			hash *= 31;
			if (players != null)
			{
				// The set hash ignores order, matching equals, so two equal events whose players
				// are in different orders hash the same.
				hash += java.lang.Object.instancehelper_hashCode(new java.util.HashSet(java.util.Arrays.asList(players)));
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 144, 98, 104, 145
		})]
		public override string toString()
		{
			// A null players array prints as null, and an empty one as [].
			string text = null;
			if (players != null)
			{
				text = java.lang.Object.instancehelper_toString(java.util.Arrays.asList(players));
			}
			return new java.lang.StringBuilder().append("EnteredAgentsEvent(action:").append(this.action).append(", state:").append(state).append(", players:").append(text).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}
	}
}
