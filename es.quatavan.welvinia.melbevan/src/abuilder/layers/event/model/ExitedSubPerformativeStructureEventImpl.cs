using System;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Implementation of the event of agent exiting a sub-performative structure 
	/// (<see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/>). 
	/// 
	/// </summary>
	public class ExitedSubPerformativeStructureEventImpl : AgentInterfaceEventImpl, ExitedSubPerformativeStructureEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		protected internal ConversationAttribute transitionNode;
		protected internal ConversationAttribute finalNode;
		protected internal string role;
		
		protected internal AgentAttribute[] agents;
		
		/// <summary> 
		/// Create a new performative structure exit event. 
		/// </summary>
		public ExitedSubPerformativeStructureEventImpl() : this(null, null, null, null)
		{
		}
		
		/// <summary> 
		/// Create a new performative structure exit event with the given parameters. 
		/// </summary>
		public ExitedSubPerformativeStructureEventImpl(ConversationAttribute transitionNode,
			 ConversationAttribute finalNode, string role, AgentAttribute[] agents)
		{
			// The setters are virtual, so a subclass override runs here before that subclass's own
			// constructor body has run.
			setTransitionNode(transitionNode);
			setFinalNode(finalNode);
			setRole(role);
			setAgents(agents);
		}
		
		public virtual void  setTransitionNode(ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}
		
		public virtual void  setFinalNode(ConversationAttribute finalNode)
		{
			this.finalNode = finalNode;
		}
		
		public virtual void  setRole(string role)
		{
			this.role = role;
		}
		
		public virtual void  setAgents(AgentAttribute[] agents)
		{
			this.agents = agents;
		}
		
		/// <summary> 
		/// Check equality of transition nodes.
		/// </summary>
		/// <param name="event">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both event have equal the distinguished transition node. 
		/// </returns>
		public virtual bool equalsTransitionNode(ExitedSubPerformativeStructureEvent
			 @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.transitionNode == null)
			{
				// Two null transition nodes count as equal; a null on only one side does not.
				return ((object) @event.getTransitionNode() == null);
			}
			else
			{
				return this.transitionNode.equals(@event.getTransitionNode());
			}
		}
		
		/// <summary> 
		/// Check equality of final nodes.
		/// </summary>
		/// <param name="event">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both event have equal the distinguished final node. 
		/// </returns>
		public virtual bool equalsFinalNode(ExitedSubPerformativeStructureEvent
			 @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.finalNode == null)
			{
				return ((object) @event.getFinalNode() == null);
			}
			else
			{
				return this.finalNode.equals(@event.getFinalNode());
			}
		}
		
		/// <summary> 
		/// Check equality of roles. 
		/// </summary>
		/// <param name="event">
		/// A <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both event have the same role. 
		/// </returns>
		public virtual bool equalsRole(ExitedSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (role == null)
			{
				return ((object) @event.getRole() == null);
			}
			else
			{
				// Roles compare by string content, not by reference.
				return this.role.Equals(@event.getRole());
			}
		}
		
		/// <summary> 
		/// Check equality of agents. 
		/// </summary>
		/// <param name="event">
		/// A <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both event have the same agents. 
		/// </returns>
		public virtual bool equalsAgents(ExitedSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (agents == null)
			{
				return ((object) @event.getAgents() == null);
			}
			else
			{
				AgentAttribute[] otherArray = @event.getAgents();
				if (otherArray == null)
				{
					return false;
				}
				int otherArrayLength = otherArray.Length;
				if (otherArrayLength != this.agents.Length)
				{
					return false;
				}
				// Agents are compared as a multiset: order is ignored but duplicates count, so [a,
				// a, b] matches [b, a, a] but not [a, b, b]. The copy is needed because removal
				// must not touch the stored array.
				java.util.ArrayList set = new java.util.ArrayList(java.util.Arrays.asList(agents));
				for (int i = 0; i < otherArrayLength; i++)
				{
					// Remove the agents one by one and check that
					// all of them are removed one by one
					bool b = set.remove(otherArray[i]);
					// If one of them cannot be removed, then the sets are different
					if (!b)
					{
						return false;
					}
				}
				// The lengths match and every removal succeeded, so this holds whenever control
				// gets here; it is kept as the final check of the multiset rule.
				return set.isEmpty();
			}
		}
		
		/// <summary> 
		/// Create a new performative structure exit event with the given parameters. 
		/// </summary>
		/// <param name="timeStamp">
		/// The time stamp of the event. The time stamp corresponds to the notification time. 
		/// </param>
		/// <param name="transitionNode">
		/// The transition node of the performative structure into which the agent has entered.
		/// </param>
		/// <param name="finalNode">
		/// The final node of the performative structure into which the agent has entered.
		/// </param>
		public ExitedSubPerformativeStructureEventImpl(long timeStamp, ConversationAttribute
			 transitionNode, ConversationAttribute finalNode, string role, AgentAttribute[]
			 agents) : base(timeStamp)
		{
			setTransitionNode(transitionNode);
			setFinalNode(finalNode);
			setRole(role);
			setAgents(agents);
		}
		
		/// <summary> 
		/// Return the transition node of the performative structure into which theagent has entered.
		/// </summary>
		/// <returns>
		/// The name of the transition node.
		/// </returns>
		public virtual ConversationAttribute getTransitionNode()
		{
			return transitionNode;
		}
		
		/// <summary> 
		/// Return the final node of the performative structure into which the agent has entered.
		/// </summary>
		/// <returns>
		/// The name of the final node.
		/// </returns>
		public virtual ConversationAttribute getFinalNode()
		{
			return finalNode;
		}
		
		/// <summary> 
		/// Return the role with which the agent enters the performative structure.
		/// </summary>
		/// <returns>
		/// The name of the role.
		/// </returns>
		public virtual string getRole()
		{
			return role;
		}
		
		/// <summary> 
		/// Return the agents involed in the performative structure sub-dialog from which the agent is exiting.
		/// </summary>
		/// <returns>
		/// An array of <see cref="es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute"/>.
		/// </returns>
		public virtual AgentAttribute[] getAgents()
		{
			return this.agents;
		}
		
		/// <summary> 
		/// Check object equality with another object. This is to compare if the event
		/// is the same, rather than the reference variable. 
		/// </summary>
		/// <param name="object">
		/// The object to compare against. 
		/// </param>
		/// <returns>
		/// True if the target object is an <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedSubPerformativeStructureEvent"/> and 
		/// both objects have the same value (same as Eclipse generated hashCode). 
		/// </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The base comparison runs first, so the time stamp and other inherited state must
			// match before any field here is compared.
			if (@object is ExitedSubPerformativeStructureEvent && base.equals(@object))
			{
				ExitedSubPerformativeStructureEvent other = (ExitedSubPerformativeStructureEvent
					) @object;
				return (equalsTransitionNode(other) && equalsFinalNode(other) && equalsRole(other
					) && equalsAgents(other));
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> 
		/// Generate a hashcode with all the attributes (same as Eclipse generated hashCode).
		/// </summary>
		/// <returns>
		/// An <code>int</code> with the hashCode. 
		/// </returns>
		public override int hashCode()
		{
			// Each field is folded in as hash = hash * 31 + fieldHash, with a null field adding 0.
			// The multiply still happens for a null field, so the position of each field keeps its
			// weight. The int arithmetic wraps on overflow.
			int @base = base.hashCode();
			@base = @base * 31;
			if (transitionNode != null)
			{
				@base = @base + transitionNode.hashCode();
			}
			@base = @base * 31;
			if (finalNode != null)
			{
				@base = @base + finalNode.hashCode();
			}
			@base = @base * 31;
			if (role != null)
			{
				@base = @base + java.lang.String.instancehelper_hashCode(role);
			}
			@base = @base * 31;
			if (agents != null)
			{
				// The agents are sorted before hashing so that the hash, like equalsAgents,
				// ignores array order; two events equal by value then give the same hash. Sorting
				// needs the agents to be mutually comparable, and a null entry will fail here.
				java.util.ArrayList sorted = new java.util.ArrayList(java.util.Arrays.asList(agents));
				java.util.Collections.sort(sorted);
				// List hashes depend on element order, which is why the sort above comes first.
				@base = @base + sorted.hashCode();
			}
			return @base;
		}
		
		/// <summary> 
		/// Return a textual representation of the target object (same as Eclipse generated toString). 
		/// </summary>
		/// <returns>
		/// The textual representation. 
		/// </returns>
		public override string toString()
		{
			string s = null;
			if (this.agents != null)
			{
				// The agents are printed through a list view so the text shows each element rather
				// than the array reference. A null array prints as "null".
				s = java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.agents));
			}
			return new java.lang.StringBuilder().append("ExitedSubPerformativeStructureEvent(timeStamp:"
				).append(this.timeStamp).append(", transitionNode:").append(transitionNode).append
				(", finalNode:").append(finalNode).append(", role:").append(this.role).append(", agents:"
				).append(s).append(")").toString();
		}
	}
}
