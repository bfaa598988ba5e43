using System;
using System.Text;

using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>A concrete implementation of the TransitionSynchronizedActionEvent simple interface.
	/// 
	/// </summary>
	/// <seealso cref="TransitionSynchronizedActionEvent">
	/// </seealso>
	/// <seealso cref="Institution">
	/// </seealso>
	/// <version>1.0</version>
	public class DefaultTransitionSynchronizedActionEvent:DefaultConversationEvent, TransitionSynchronizedActionEvent
	{
		
		/// <summary>Map with the agent names and the scene id in which the agent are.</summary>
		protected internal java.util.Map agents;
		
		/// <summary>Gets the frame identification for the agent.  </summary>
		public virtual long getFrom(AgentAttribute agent)
		{
			// Zero stands for both an unknown agent and a null map, so a stored id of zero looks
			// the same as no entry.
			if (agent == null || agents == null)
				return 0;
			
			// The map is keyed by AgentAttribute, so lookup relies on that type's equals and
			// hashCode.
			java.lang.Long id = (java.lang.Long) agents.get(agent);
			if (id == null)
				return 0;
			
			else
				return id.longValue();
		}
		
		/// <summary>Build a DefaultTransitionSynchronizedActionEvent with all components undefined. </summary>
		public DefaultTransitionSynchronizedActionEvent()
		{
			agents = null;
		}
		
		/// <summary> Build a DefaultTransitionSynchronizedActionEvent from a conversation and AgentAttribute & id.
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
		/// <seealso cref="AgentAttribute">
		/// </seealso>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		public DefaultTransitionSynchronizedActionEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, java.util.Map agents):base(conversation)
		{
			// The map is stored as passed; putAgent and removeAgent change it in place.
			this.agents = agents;
		}
		
		/// <summary> Build a DefaultTransitionSynchronizedActionEvent from a timeStamp, a conversation and AgentAttribute & id.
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
		/// <seealso cref="AgentAttribute">
		/// </seealso>
		/// <seealso cref="ConversationAttribute">
		/// </seealso>
		public DefaultTransitionSynchronizedActionEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, java.util.Map agents):base(timeStamp, conversation)
		{
			this.agents = agents;
		}
		
		/// <summary>Get agents in this institution event.
		/// 
		/// </summary>
		/// <returns> an array with the names of the agents involved in this institution event.
		/// 
		/// </returns>
		public virtual AgentAttribute[] getAgents()
		{
			if (agents == null || agents.isEmpty())
				return new AgentAttribute[]{};
			
			java.util.Set keys = agents.keySet();
			return (AgentAttribute[]) keys.toArray(new AgentAttribute[keys.size()]);
		}
		
		/// <summary>Add an agent to the institution event.
		/// 
		/// </summary>
		/// <param name="id">attribute of the agent.
		/// </param>
		/// <param name="agent">the name of the agent.
		/// 
		/// </param>
		/// <returns> true if the agent was added, false otherwise.
		/// </returns>
		public virtual bool putAgent(long id, AgentAttribute agent)
		{
			// An agent already present is not replaced: putAgent returns false and the first id
			// stays.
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
		/// <returns> the value associated with the agent's name,
		/// or zero if there is no such value previously associated with the agent's name.
		/// </returns>
		public virtual long removeAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			if (agent == null || agents == null)
				return 0;
			// Removing an absent agent returns zero, the same as removing an agent stored with id
			// zero.
			java.lang.Long id = (java.lang.Long) agents.remove(agent);
			if (id == null)
				return 0;
			return id.longValue();
		}
		
		/// <summary>
		/// Objects of this class are considered equal to the receiver if all the following
		/// conditions are true:
		/// <ul type="disc">
		/// <li>the timeStamp is the same <br/>
		/// <li>the object is also an TransitionSynchronizedActionEvent <br/> 
		/// <li>they are events of the same conversation <br/> 
		/// <li>the events have the same agents/instances <br/>
		/// </ul>
		/// @return true if the object is an equal TransitionSynchronizedActionEvent
		///  or false otherwise
		/// </summary>
		/// <seealso cref="Object.hashCode()">
		/// </seealso>
		/// <seealso cref="Object.equals(Object)">
		/// </seealso>
		public  override bool equals(System.Object @object)
		{
			if (!(@object is TransitionSynchronizedActionEvent) || !base.equals(@object))
				return false;
			
			TransitionSynchronizedActionEvent other = (TransitionSynchronizedActionEvent) @object;
			AgentAttribute[] agents = other.getAgents();
			// A null map and an empty map are treated alike and match an event with no agents.
			if (this.agents == null || this.agents.isEmpty())
			{
				if (agents.Length != 0)
					return false;
			}
			else
			{
				if (agents.Length != this.agents.size())
					return false;
				
				for (int i = 0; i < agents.Length; i++)
				{
					// Besides the key, each agent's id must match; sizes were checked first, so
					// matching every key of the other side covers both maps.
					if (!this.agents.containsKey(agents[i]) || getFrom(agents[i]) != other.getFrom(agents[i]))
						return false;
				}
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
			// Only the base hash and the map entries contribute, since this event carries no ways.
			hash += agents == null?0:agents.GetHashCode();
			hash *= 31;
			return hash;
		}
		
		/// <summary>Returns a string representation of this agent identification event.
		/// 
		/// </summary>
		/// <returns> a string representation of this object
		/// </returns>
		public  override System.String toString()
		{
			return new java.lang.StringBuilder()
				.append("TransitionSynchronizedActionEvent(").append("conversation:").append(conversation)
				.append(", agent/instance:").append(agents)
				.append(", timeStamp: ").append(timeStamp)
				.append(")").toString();
		}
	}
}
