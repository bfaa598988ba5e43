/*
 * Collects the players and protocol properties gathered when agents enter a transition, and keeps
 * each list free of repeated names. Single adds go through addPlayer and addProtocolProperty,
 * which look the name up first and refuse a repeat. The batch adders and append run those single
 * adds item by item and report whether every item was accepted. All lookups scan a list from the
 * start and return the first match. hasCompatiblePlayers pairs the players of two results by
 * variable name.
 */
using System;
using System.Collections.Generic;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	public class EnteredTransitionResult : System.Object
	{
		/// <summary>
		/// A player only matches when both its name and its transition id agree. Players added
		/// through addPlayer have unique names, so a name with a different transition id yields
		/// null rather than a later entry.
		/// </summary>
		virtual public TransitionPlayer getPlayer(long instance, System.String name)
		{
			if (players.isEmpty())
			{
				return null;
			}
			int size = players.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) players.get(i);
				if (java.lang.String.instancehelper_equals(player.getName(), name) && player.getTransitionId() == instance)
				{
					return player;
				}
			}
			return null;
		}
		/// <summary>
		/// Uniqueness is by name only, so a player with a known name is refused even if its
		/// variable or transition id differ. Otherwise the list's add result is returned.
		/// </summary>
		virtual public bool addPlayer(TransitionPlayer player)
		{
			if (getPlayer(player.getName()) != null)
			{
				return false;
			}
			return players.add(player);
		}
		/// <summary>
		/// The non-short-circuit &amp;= still merges the properties when some player was refused.
		/// For example, merging players [p, q] where p's name already exists adds q and returns
		/// false.
		/// </summary>
		virtual public bool append(EnteredTransitionResult result)
		{
			bool result2 = true;
			result2 &= addPlayers(result.players);
			result2 &= addProtocolProperties(result.protocolProperties);
			return result2;
		}
		/// <summary>
		/// A null or empty list counts as success. Every item is tried: repeated names are skipped
		/// and make the result false, while the others are still added.
		/// </summary>
		virtual public bool addProtocolProperties(java.util.List properties)
		{
			if (properties == null || properties.isEmpty())
			{
				return true;
			}
			bool result = true;
			int size = properties.size();
			for (int i = 0; i < size; i++)
			{
				PropertyVariable prop = (PropertyVariable) properties.get(i);
				result &= addProtocolProperty(prop);
			}
			return result;
		}
		virtual public TransitionPlayer getPlayer(System.String name)
		{
			if (players.isEmpty())
			{
				return null;
			}
			int size = players.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) players.get(i);
				if (java.lang.String.instancehelper_equals(player.getName(), name))
				{
					return player;
				}
			}
			return null;
		}
		/// <summary>
		/// Does the same lookup as getPlayerByVariable, returning the first player whose variable
		/// name is equal.
		/// </summary>
		virtual public TransitionPlayer getAgentByVariable(System.String variableName)
		{
			if (players.isEmpty())
			{
				return null;
			}
			int size = players.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) players.get(i);
				if (java.lang.String.instancehelper_equals(player.getVariableName(), variableName))
				{
					return player;
				}
			}
			return null;
		}
		virtual public bool hasCompatiblePlayers(EnteredTransitionResult result)
		{
			
			// If either side has no players there is nothing to conflict, so the results count as
			// compatible.
			if (result == null || result.players == null || result.players.isEmpty() || players == null || players.isEmpty())
			{
				return true;
			}
			
			// Only players present on both sides under the same variable name are compared. A
			// player on one side only never affects the result, and the first incompatible pair
			// returns false.
			int size = players.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) players.get(i);
				TransitionPlayer otherPlayer = result.getPlayerByVariable(player.getVariableName());
				if (otherPlayer != null && !player.isCompatible(otherPlayer))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// The first property added under a name wins, and later ones with that name are refused
		/// with false.
		/// </summary>
		virtual public bool addProtocolProperty(PropertyVariable protocolProperty)
		{
			if (getProtocolProperty(protocolProperty.getName()) != null)
			{
				return false;
			}
			return protocolProperties.add(protocolProperty);
		}
		virtual public PropertyVariable getProtocolProperty(System.String name)
		{
			if (protocolProperties.isEmpty())
			{
				return null;
			}
			int size = protocolProperties.size();
			for (int i = 0; i < size; i++)
			{
				PropertyVariable prop = (PropertyVariable) protocolProperties.get(i);
				if (java.lang.String.instancehelper_equals(prop.getName(), name))
				{
					return prop;
				}
			}
			return null;
		}
		virtual public bool addPlayers(java.util.List properties)
		{
			if (properties == null || properties.isEmpty())
			{
				return true;
			}
			bool result = true;
			int size = properties.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) properties.get(i);
				result &= addPlayer(player);
			}
			return result;
		}
		virtual public TransitionPlayer getPlayerByVariable(System.String variableName)
		{
			if (players.isEmpty())
			{
				return null;
			}
			int size = players.size();
			for (int i = 0; i < size; i++)
			{
				TransitionPlayer player = (TransitionPlayer) players.get(i);
				if (java.lang.String.instancehelper_equals(player.getVariableName(), variableName))
				{
					return player;
				}
			}
			return null;
		}
		/// <summary>
		/// Empties both lists but keeps the same list objects.
		/// </summary>
		virtual public void  clear()
		{
			protocolProperties.clear();
			players.clear();
		}
		/// <summary>
		/// Both lists start empty and non-null, so the lookups and adds can call them directly.
		/// </summary>
		public EnteredTransitionResult()
		{
			protocolProperties = new java.util.ArrayList(0);
			players = new java.util.ArrayList(0);
		}
		protected internal java.util.List protocolProperties;
		protected internal java.util.List players;
	}
}
