using System;
using System.Text;

using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>A concrete implementation of the SynchronizedMoveToScenesEvent simple interface.</summary>
	/// <seealso cref="SynchronizedMoveToScenesEvent">
	/// </seealso>
	/// <seealso cref="Institution">
	/// </seealso>
	/// <version>1.0</version>
	public class DefaultSynchronizedMoveToScenesEvent:DefaultConversationEvent, SynchronizedMoveToScenesEvent
	{
		
		/// <summary>Map with the agent names and the scene id in which the agent are.</summary>
		protected internal java.util.Map agents;
		
		/// <summary>The ways where aggents want to move</summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;
		
		/// <summary> Build a DefaultSynchronizedMoveToScenesEvent from a conversation and an agent & id .
		/// <p/>
		/// The time stamp of the event is left undefined.
		/// <p/>
		/// <b>NOTE:</b> Since the spirit of the Event is that it is immutable no setter is implemented.
		/// 
		/// </summary>
		/// <param name="conversation">the conversation where the action takes place.
		/// </param>
		/// <param name="agents">Map with the agent names and the scene id in which the agent are.
		/// </param>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		/// <seealso cref="WayAttribute[]">
		/// </seealso>
		public DefaultSynchronizedMoveToScenesEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, java.util.Map agents, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(conversation)
		{
			// The map is kept by reference; putAgent and removeAgent change the caller's map in
			// place.
			this.agents = agents;
			this.ways = ways;
		}
		
		/// <summary>Gets the frame identification for the agent.  </summary>
		public virtual long getFrom(System.String agent)
		{
			// Zero is returned both for an unknown agent and for a null map, so a stored id of
			// zero cannot be told apart from no entry.
			if (agent == null || agents == null)
				return 0;
			
			// Values are expected to be Long; any other value type in the map makes this cast
			// throw.
			java.lang.Long id = (java.lang.Long) agents.get(agent);
			if (id == null)
				return 0;
			
			else
				return id.longValue();
		}
		
		/// <summary>Build a DefaultSynchronizedMoveToScenesEvent with all components undefined. </summary>
		public DefaultSynchronizedMoveToScenesEvent()
		{
			agents = null;
			ways = null;
		}
		
		/// <summary> Build a DefaultSynchronizedMoveToScenesEvent from a conversation and agent & id.
		/// <p/>
		/// The time stamp is set to 'timeStamp' param value.
		/// <p/>
		/// <b>NOTE:</b> Since the spirit of the Event is that it is immutable no setter is implemented.
		/// 
		/// </summary>
		/// <param name="timeStamp">the chronological timeStamp of the event.
		/// </param>
		/// <param name="conversation">the conversation where the action takes place.
		/// </param>
		/// <param name="agents">Map with the agent names and the scene id in which the agent are.
		/// </param>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		/// <seealso cref="WayAttribute[]">
		/// </seealso>
		public DefaultSynchronizedMoveToScenesEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, java.util.Map agents, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(timeStamp, conversation)
		{
			this.agents = agents;
			this.ways = ways;
		}
		
		/// <summary>Get agents in this institution event.
		/// 
		/// </summary>
		/// <returns> an array with the names of the agents involved in this institution event.
		/// 
		/// </returns>
		public virtual System.String[] getAgents()
		{
			if (agents == null || agents.isEmpty())
				return new System.String[]{};
			
			java.util.Set keys = agents.keySet();
			return (System.String[]) keys.toArray(new System.String[keys.size()]);
		}
		
		/// <summary>Add an agent to the institution event.
		/// 
		/// </summary>
		/// <param name="id">attribute of the agent.
		/// </param>
		/// <param name="agent">the name of the agent.
		/// 
		/// </param>
		/// <returns> the value associated with the agent's name.
		/// </returns>
		public virtual bool putAgent(long id, System.String agent)
		{
			// An existing agent is never overwritten: a second put for the same name returns false
			// and keeps the first id.
			if (agents == null || agent == null || agents.containsKey(agent))
				return false;
			
			agents.put(agent, java.lang.Long.valueOf(id));
			return true;
		}
		
		/// <summary>Remove the agent from the institution event, if the agent was in the institution event.
		/// 
		/// </summary>
		/// <param name="agent">an agent being part of the institution event.
		/// 
		/// </param>
		/// <returns> the value associated with the agent's name.
		/// </returns>
		public virtual long removeAgent(string agent)
		{
			if (agent == null || agents == null)
				return 0;
			java.lang.Long id = (java.lang.Long) agents.remove(agent);
			if (id == null)
				return 0;
			return id.longValue();
		}
		
		/// <summary>Return the ways estructures. </summary>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getSynchronizedWays()
		{
			return this.ways;
		}
		
		/// <summary>Set the ways structures.</summary>
		public virtual void  setSynchronizedWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			this.ways = ways;
		}
		
		/// <summary>
		/// Objects of this class are considered equal to the receiver if all the following
		/// conditions are true:
		/// <ul type="disc">
		/// <li>the timeStamp is the same <br/>
		/// <li>the object is also an SynchronizedMoveToScenesEvent <br/> 
		/// <li>they are events of the same conversation <br/>
		/// <li>the events have the same agents in to the same scenes <br/>
		/// <li>the events have the same ways
		/// </ul>
		/// @return true if the object is an equal SynchronizedMoveToScenesEvent 
		///  or false otherwise
		/// </summary>
		/// <seealso cref="Object.hashCode()">
		/// </seealso>
		/// <seealso cref="Object.equals(Object)">
		/// </seealso>
		public  override bool equals(System.Object @object)
		{
			if (!(@object is SynchronizedMoveToScenesEvent) || !base.equals(@object))
				return false;
			
			SynchronizedMoveToScenesEvent other = (SynchronizedMoveToScenesEvent) @object;
			System.String[] agents = other.getAgents();
			if (this.agents == null || this.agents.isEmpty())
			{
				// A null map and an empty map count the same here, so both equal an event whose
				// getAgents returns an empty array.
				if (agents.Length != 0)
					return false;
			}
			else
			{
				if (agents.Length != this.agents.size())
					return false;
				
				for (int i = 0; i < agents.Length; i++)
				{
					// Each agent must be known here and carry the same id on both sides; an id of
					// zero matches a missing entry through getFrom.
					if (!this.agents.containsKey(agents[i]) || getFrom(agents[i]) != other.getFrom(agents[i]))
						return false;
				}
			}
			
			//comprobamos las formas
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] eventWays = other.getSynchronizedWays();
			if (this.ways == null)
			{
				if (eventWays != null)
					return false;
			}
			else if ((eventWays == null) || (this.ways.Length != eventWays.Length))
			{
				return false;
			}
			else
			{
				// Copies of both arrays are sorted by hash code so order stops mattering; the
				// stored ways of both events are left as they are.
				HashCodeComparator comparator = new HashCodeComparator();
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] thisWays = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[]) this.ways.Clone();
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] otherWays = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[]) eventWays.Clone();
				java.util.Arrays.sort(thisWays, comparator);
				java.util.Arrays.sort(otherWays, comparator);
				// After sorting, ways with equal hash codes keep their earlier relative order, so
				// equal ways listed in different orders can still compare unequal.
				if (!java.util.Arrays.equals(thisWays, otherWays))
					return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns the sum of:
		/// <ul type="disc">
		/// <li>the hash code of the timeStamp to ensure a partition among events
		/// and <br/> 
		/// <li>the hash code of the object attribute and <br/>
		/// <li>the hash code of the receiver.
		/// </ul>
		/// @return an integer being the sum of the hash codes
		///  of the timeStamp and the receiver.
		/// </summary>
		/// <seealso cref="Object.equals(Object)">
		/// </seealso>
		public  override int hashCode()
		{
			int hash = base.hashCode();
			// The map's hash depends only on its entries, and the hashes of the ways are summed,
			// so neither depends on order, just as equals ignores it.
			hash += agents != null?agents.GetHashCode():0;
			hash *= 31;
			if (this.ways != null)
				for (int i = 0; i < this.ways.Length; i++)
					hash += this.ways[i] != null?this.ways[i].GetHashCode():0;
			hash *= 31;
			return hash;
		}
		
		/// <summary>Returns a string representation of this agent identification event.</summary>
		/// <returns> a string representation of this object
		/// </returns>
		public  override System.String toString()
		{
			System.String ways = null;
			if (this.ways != null)
				ways = java.util.Arrays.asList(this.ways).ToString();
			return new java.lang.StringBuilder()
				.append("SynchronizedMoveToScenesEvent(").append("conversation:").append(conversation)
				.append(", agent/instance:").append(agents)
				.append(", ways:").append(ways)
				.append(", timeStamp: ").append(timeStamp)
				.append(")").toString();
		}
	}
}
