using System;
using System.Text;
using System.Collections;

using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	
	/// <summary>A concrete implementation of the MoveToScenesEvent simple interface.</summary>
	/// <seealso cref="MoveToScenesEvent">
	/// </seealso>
	/// <seealso cref="Institution">
	/// </seealso>
	/// <version>1.0</version>
	public class DefaultMoveToScenesEvent:DefaultConversationEvent, ameli.kernel.events.transition.MoveToScenesEvent
	{
		
		/// <summary>Identifier of the agent moving to a new scene in the scene structure.</summary>
		protected internal System.String agentName;
		
		/// <summary>The ways in which the agent wants to move.</summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;
		
		/// <summary> Build a DefaultMoveToScenesEvent from a conversation, an agent name and an array of ways.
		/// <p/>
		/// The time stamp of the event is left undefined.
		/// <p/>
		/// <b>NOTE:</b> Since the spirit of the Event is that it is immutable no setter is implemented.
		/// 
		/// </summary>
		/// <param name="conversation">the conversation where the action takes place.
		/// </param>
		/// <param name="agentName">Identifier of the agent moving to a new scene in the scene structure.
		/// </param>
		/// <param name="ways">the ways in which the agent wants to move.
		/// 
		/// </param>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		/// <seealso cref="WayAttribute">
		/// </seealso>
		public DefaultMoveToScenesEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, System.String agentName, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(conversation)
		{
			// The array is stored as given, not copied, so later changes by the caller show
			// through in equals, hashCode and toString.
			this.agentName = agentName;
			this.ways = ways;
		}
		
		/// <summary>Build a DefaultMoveToScenesEvent with all components undefined. </summary>
		public DefaultMoveToScenesEvent()
		{
			agentName = null;
			ways = null;
		}
		
		/// <summary> Build a DefaultMoveToScenesEvent from a conversation, an agent name and a way.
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
		/// <param name="agentName">Identifier of the agent moving to a new scene in the scene structure.
		/// </param>
		/// <param name="ways">the ways in which the agent wants to move.
		/// 
		/// </param>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		/// <seealso cref="WayAttribute">
		/// </seealso>
		public DefaultMoveToScenesEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, System.String agentName, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(timeStamp, conversation)
		{
			this.agentName = agentName;
			this.ways = ways;
		}
		
		/// <summary>Return the name of the agent wanting to move to a new scene in the scene structure.
		/// 
		/// </summary>
		/// <returns> the name of the agent wanting to move to a new scene in the scene structure
		/// </returns>
		public virtual System.String getAgentName()
		{
			return agentName;
		}
		
		/// <summary>Set the agent name wanting to move to a new scene in the scene structure.
		/// 
		/// </summary>
		/// <param name="agentName">the agent name wanting to move to a new scene in the scene structure 
		/// </param>
		public virtual void setAgentName(System.String agentName)
		{
			this.agentName = agentName;
		}
		
		/// <summary>Get the ways in which the agent wants to move.
		/// 
		/// </summary>
		/// <returns> the ways in which the agent wants to move
		/// 
		/// </returns>
		/// <seealso cref="WayAttribute">
		/// </seealso>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getWays()
		{
			return ways;
		}
		
		/// <summary>Set ways in which the agent wants to move.
		/// 
		/// </summary>
		/// <param name="ways">ways in which the agent wants to move 
		/// 
		/// </param>
		/// <seealso cref="WayAttribute">
		/// </seealso>
		public virtual void  setWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			this.ways = ways;
		}
		
		/// <summary>
		/// Objects of this class are considered equal to the receiver if all the following
		/// conditions are true:
		/// <ul type="disc">
		/// <li>the timeStamp is the same <br/>
		/// <li>the object is also an MoveToScenesEvent <br/> 
		/// <li>the conversations are equal <br/>
		/// <li>the performative are equal <br/>
		/// <li>the names of the agents moving to new scenes are equal <br/> 
		/// <li>the ways in which the agents want to move are equals and position independent <br/>
		/// </ul>
		/// @return true if the object is an equal MoveToScenesEvent or
		///  false otherwise
		/// </summary>
		/// <seealso cref="Object.hashCode()">
		/// </seealso>
		/// <seealso cref="Object.equals(Object)">
		/// </seealso>
		public  override bool equals(System.Object @object)
		{
			if (!(@object is MoveToScenesEvent) || !base.equals(@object))
				return false;
			
			System.String agent = ((MoveToScenesEvent) @object).getAgentName();
			
			// Agent names must both be null or be equal strings; a null name never equals a
			// non-null one.
			if (!((agentName == null && agent == null) || (agentName != null && agentName.Equals(agent))))
				return false;
			
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways = ((MoveToScenesEvent) @object).getWays();
			
			// Two events with no ways are equal once conversation, time stamp and agent name
			// already match.
			if (this.ways == null && ways == null)
				return true;
			
			if ((this.ways == null && ways != null) || ((this.ways != null && ways == null) || (this.ways.Length != ways.Length)))
				return false;
			
			// Matching removes one element per hit from a copy of the other array, so duplicates
			// are counted: [a, a, b] matches [b, a, a] but not [a, b, b].
			java.util.ArrayList list = new java.util.ArrayList(java.util.Arrays.asList(ways));
			for (int i = 0; i < this.ways.Length; i++)
			{
				// Each way is removed by its own equals, so the order of the ways never matters,
				// only how many of each there are.
				if (!(list.remove(this.ways[i])))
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
			// The base hash is mixed first so events with the same agent and ways but a different
			// conversation or time stamp still spread apart.
			int hash = base.hashCode();
			hash += agentName != null?java.lang.String.instancehelper_hashCode(agentName):0;
			hash *= 31;
			// The hashes of the ways are summed, so their order does not change the hash, just as
			// equals ignores it.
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
			// Null ways print as "null" rather than as an empty list, keeping "no ways" apart from
			// "zero ways" in the text form.
			System.String ways = null;
			if (this.ways != null)
				ways = java.util.Arrays.asList(this.ways).ToString();
			return new java.lang.StringBuilder()
				.append("MoveToScenesEvent(from:").append(conversation)
				.append(", agentName: ").append(agentName)
				.append(", ways:").append(ways)
				.append(", timeStamp: ").append(timeStamp)
				.append(")").toString();
		}
	}
}
