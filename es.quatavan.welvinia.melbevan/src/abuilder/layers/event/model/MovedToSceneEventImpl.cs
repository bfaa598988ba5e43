/*
 * Records an agent's move into a scene: a transition node, a scene node, a role, a state and a
 * players array, stored on top of a timestamped AgentInterfaceEventImpl base. Each constructor
 * sets the five fields through the virtual setters, in the same order, and the getters return them
 * as stored. equals requires the base class check and then five per-field helpers; the node and
 * string helpers treat two nulls as a match, and the players helper compares arrays as multisets.
 * hashCode folds the base hash and each field into one value with a factor of 31 and hashes a
 * sorted copy of the players, so player order never affects the result.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <seealso cref="MovedToSceneEvent"/>
	public class MovedToSceneEventImpl : AgentInterfaceEventImpl, MovedToSceneEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;
		protected internal string role;
		protected internal string state;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players;

		/// <summary>
		/// Every field starts null; the timestamp is left to the base class's parameterless
		/// constructor.
		/// </summary>
		public MovedToSceneEventImpl() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (string)null, (string)null, 
			(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[])null)
		{
		}

		public MovedToSceneEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, string role, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			this.setTransitionNode(transitionNode);
			this.setSceneNode(sceneNode);
			this.setRole(role);
			this.setState(state);
			this.setPlayers(players);
		}
		
		public virtual void setTransitionNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}
		
		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}
		
		public virtual void setRole(string role)
		{
			this.role = role;
		}
		
		public virtual void setState(string state)
		{
			this.state = state;
		}
		
		/// <summary>
		/// Keeps the reference to the caller's array, so later edits to it change this event's
		/// equality, hash and printed form.
		/// </summary>
		public virtual void setPlayers(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			this.players = players;
		}
		
		public virtual bool equalsTransitionNode(MovedToSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Both null is a match; a null node here against a non-null node on the other side is
			// a mismatch.
			if ((object)this.transitionNode == null)
			{
				return !((object)@event.getTransitionNode() != null);
			}
			else
			{
				return this.transitionNode.equals((object)@event.getTransitionNode());
			}
		}
		
		public virtual bool equalsSceneNode(MovedToSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// The scene node follows the same null rule as the transition node, and otherwise
			// defers to the node's own equals.
			if ((object)this.sceneNode == null)
			{
				return !((object)@event.getSceneNode() != null);
			}
			else
			{
				return this.sceneNode.equals((object)@event.getSceneNode());
			}
		}
		
		public virtual bool equalsRole(MovedToSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// A null role here matches only a null role; with a non-null role, string.Equals
			// returns false for a null on the other side.
			if (this.role == null)
			{
				return !(@event.getRole() != null);
			}
			else
			{
				return this.role.Equals(@event.getRole());
			}
		}
		
		public virtual bool equalsState(MovedToSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// The state follows the same rule as the role: a null only matches a null, and
			// otherwise ordinal string equality decides.
			if (this.state == null)
			{
				return !(@event.getState() != null);
			}
			else
			{
				return this.state.Equals(@event.getState());
			}
		}
		
		/// <summary>
		/// Players compare as a multiset. Example: [p, q, p] equals [p, p, q] because each of the
		/// three removals finds a match, but [p, q, p] against [q, q, p] fails on the second q,
		/// since the copy holds only one q.
		/// </summary>
		public virtual bool equalsPlayers(MovedToSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// If only one of the two arrays is null, the result is false; two null arrays are
			// equal.
			if (this.players == null)
			{
				return !(@event.getPlayers() != null);
			}
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] eventPlayers = @event.getPlayers();
			if (eventPlayers == null)
			{
				return false;
			}
			int n = eventPlayers.Length;
			// Equal lengths are checked first, so n successful removals always leave the copy
			// empty.
			if (n != this.players.Length)
			{
				return false;
			}
			// Removals act on a copy so the stored players stay intact; each remove deletes only
			// the first element that equals the given one.
			java.util.ArrayList players = new java.util.ArrayList(java.util.Arrays.asList((object[])this.players));

			for (int i = 0; i < n; ++i)
			{
				if (!players.remove((object)eventPlayers[i]))
				{
					return false;
				}
			}
			return players.isEmpty();
		}

		public MovedToSceneEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transitionNode, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, string role, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players) : base(timeStamp)
		{
			this.setTransitionNode(transitionNode);
			this.setSceneNode(sceneNode);
			this.setRole(role);
			this.setState(state);
			this.setPlayers(players);
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTransitionNode()
		{
			return this.transitionNode;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}
		
		public virtual string getRole()
		{
			return this.role;
		}
		
		public virtual string getState()
		{
			return this.state;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers()
		{
			return this.players;
		}
		
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The other object needs only to implement MovedToSceneEvent, since its values are
			// read through getters; the base class check must pass as well.
			if (@object is MovedToSceneEvent && base.equals((object)@object))
			{
				MovedToSceneEvent that = (MovedToSceneEvent)@object;
				// Fields are checked in declaration order, and the && stops at the first one that
				// differs.
				return this.equalsTransitionNode(that) && this.equalsSceneNode(that) && this.equalsRole(that) && this.equalsState(that) && this.equalsPlayers(that);
			}
			return false;
		}

		public override int hashCode()
		{
			int result = base.hashCode();
			// The multiply by 31 happens before every slot, even for null fields, so a null adds 0
			// but each field keeps its own weight in the result.
			result *= 31;
			if ((object)this.transitionNode != null)
			{
				result += this.transitionNode.hashCode();
			}
			result *= 31;
			if ((object)this.sceneNode != null)
			{
				result += this.sceneNode.hashCode();
			}
			result *= 31;
			// Role and state strings use the Java string hash, so the same text always gives the
			// same contribution.
			if (this.role != null)
			{
				result += java.lang.String.instancehelper_hashCode(this.role);
			}
			result *= 31;
			if (this.state != null)
			{
				result += java.lang.String.instancehelper_hashCode(this.state);
			}
			result *= 31;
			if (this.players != null)
			{
				// Hashing a sorted copy makes player order irrelevant, which keeps the hash
				// consistent with the order-insensitive equalsPlayers; the players must be
				// mutually comparable for the sort.
				java.util.ArrayList list = new java.util.ArrayList(java.util.Arrays.asList((object[])this.players));
				java.util.Collections.sort(list);
				result += list.hashCode();
			}
			return result;
		}

		public override string toString()
		{
			string str = null;
			if (this.players != null)
			{
				// A list view prints the players in brackets; a null array leaves str null, and
				// the builder prints it as "null".
				str = java.util.Arrays.asList((object[])this.players).ToString();
			}
			return new java.lang.StringBuilder().append("MovedToSceneEvent(timeStamp:").append(this.timeStamp).append(", transitionNode:").append((object)this.transitionNode).append(", sceneNode:").append((object)this.sceneNode).append(", role:").append(this.role).append(", state:").append(this.state).append(", players:").append(str).append(")").toString();
		}
	}
}
