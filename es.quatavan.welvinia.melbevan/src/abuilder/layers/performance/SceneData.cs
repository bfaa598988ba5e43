/*
 * Holds one agent's view of a scene: its own attribute, a state string and the set of other
 * players present. Players live in a synchronized HashSet. Single operations rely on the set's own
 * locking, while the lookups that iterate take the set's lock explicitly. The agent is stored
 * before players are loaded so that setPlayers can leave it out of the set.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	using System;
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;
	using ikvm.@internal;
	using ikvm.lang;

	public class SceneData : java.lang.Object
	{
		/// <summary>
		/// The agent this data belongs to. setPlayers excludes any entry equal to it, but changing
		/// it later does not remove players already added.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent;

		protected internal string state;

		/// <summary>
		/// Membership and duplicates are decided by AgentAttribute equality. Every method tests
		/// this for null, and add() recreates it if it is missing.
		/// </summary>
		protected internal java.util.Set players;

		[LineNumberTable(new byte[] { 73, 136, 103, 103, 112, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneData(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			// setAgent must run before setPlayers; otherwise the agent's own attribute would not
			// be filtered out.
			setAgent(agent);
			setState(state);
			this.players = java.util.Collections.synchronizedSet(new java.util.HashSet());
			setPlayers(players);
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		/// <summary>
		/// Null players are ignored, and a missing set is recreated before adding. Adding a player
		/// already present leaves the count unchanged.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 182, 131, 136, 144, 173 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void add(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
			if (player != null)
			{
				if (players == null)
				{
					this.players = java.util.Collections.synchronizedSet(new java.util.HashSet());
				}
				players.add(player);
			}
		}

		[LineNumberTable(new byte[] { 160, 201, 136, 162 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool remove(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
			if (players == null)
			{
				return false;
			}
			return players.remove(player);
		}

		public virtual string getState()
		{
			return state;
		}

		public virtual void setAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			this.agent = agent;
		}

		/// <summary>
		/// A null array leaves the current players untouched; any other array, even an empty one,
		/// replaces them. Example: with agent X and array [X, Y, Z], the set becomes {Y, Z}. Null
		/// entries are dropped by add().
		/// </summary>
		[LineNumberTable(new byte[]
		{
			121, 131, 136, 171, 143, 150, 231, 60, 230, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setPlayers(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			if (agents != null)
			{
				if (players != null)
				{
					players.clear();
				}
				es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array = agents;
				int count = array.Length;
				int i = 0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player = array[i];
					if (agent == null || !agent.equals(player))
					{
						add(player);
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Builds an instance with no agent, no state and an empty player set, since setPlayers
		/// ignores a null array.
		/// </summary>
		[LineNumberTable(new byte[] { 57, 137 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneData()
			: this(null, null, null)
		{
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getAgent()
		{
			return agent;
		}

		[LineNumberTable(new byte[] { 160, 85, 104, 167 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers()
		{
			if (players == null)
			{
				return new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[0];
			}
			return (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])players.toArray(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[players.size()]);
		}

		/// <summary>
		/// Returns an empty array for a null role or when there are no players. Iteration holds the
		/// set's lock because a synchronized set does not lock its iterator by itself. Matches are
		/// copied into a local set, so the returned array is independent of later changes.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 107, 152, 199, 134, 173, 108, 136, 108, 110,
			168, 130, 143
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers(string role)
		{
			if (role == null || players == null || players.isEmpty())
			{
				return new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[0];
			}
			java.util.HashSet hashSet = new java.util.HashSet();
			java.util.Set lockedPlayers = players;
			System.Threading.Monitor.Enter(lockedPlayers);
			try
			{
				java.util.Iterator iterator = players.iterator();
				while (iterator.hasNext())
				{
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)iterator.next();
					if (role.Equals(agentAttribute.getRole()))
					{
						hashSet.add(agentAttribute);
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(lockedPlayers);
			}
			return (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])hashSet.toArray(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[hashSet.size()]);
		}

		/// <summary>
		/// Returns the first player whose name matches, or null. When several players share a name,
		/// which one is returned depends on HashSet order.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 146, 152, 194, 98, 173, 108, 136, 108, 110,
			98, 162, 130, 143
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getPlayer(string name)
		{
			if (name == null || players == null || players.isEmpty())
			{
				return null;
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute result = null;
			java.util.Set lockedPlayers = players;
			System.Threading.Monitor.Enter(lockedPlayers);
			try
			{
				java.util.Iterator iterator = players.iterator();
				while (iterator.hasNext())
				{
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = (es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)iterator.next();
					if (name.Equals(agentAttribute.getName()))
					{
						result = agentAttribute;
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(lockedPlayers);
			}
			return result;
		}

		[LineNumberTable(new byte[] { 160, 216, 136, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getPlayersCount()
		{
			if (players == null)
			{
				return 0;
			}
			return players.size();
		}
	}
}
