using java.lang;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;

	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.common.events;
	
	/// <summary> Event notifying that a participant has moved to a subPerformativeStructure.
	/// 
	/// </summary>
	public class MovedToSubPerformativeStructureEventImpl : AgentInterfaceEventImpl, MovedToSubPerformativeStructureEvent
	{
		/// <summary> Default constructor needed for bean specification.</summary>
		public MovedToSubPerformativeStructureEventImpl():this(null, null, null, null, null)
		{
		}
		
		/// <summary> Full constructor.
		/// 
		/// </summary>
		/// <param name="transitionNode">The node representing the state in which the participant is moved to.
		/// </param>
		/// <param name="subPerformativeStructureNode">The node representing the subPerformativeStructure to which the participant is moved to.
		/// </param>
		/// <param name="initialNode">The node representing the state in which the subPerformativeStructure begins.
		/// </param>
		/// <param name="role">Role played by the participant.
		/// </param>
		/// <param name="agents">Agents being moved to the node.
		/// </param>
		public  MovedToSubPerformativeStructureEventImpl(ConversationAttribute transitionNode, ConversationAttribute subPerformativeStructureNode, ConversationAttribute initialNode, System.String role, AgentAttribute[] agents)
		{
			// The setters are virtual, so a subclass override runs here before its own constructor
			// body has initialised its fields.
			setTransitionNode(transitionNode);
			setSubPerformativeStructureNode(subPerformativeStructureNode);
			setInitialNode(initialNode);
			setRole(role);
			setAgents(agents);
		}
		
		public virtual void  setTransitionNode(ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}
		
		public virtual void  setSubPerformativeStructureNode(ConversationAttribute subPerformativeStructureNode)
		{
			this.subPerformativeStructureNode = subPerformativeStructureNode;
		}
		
		public virtual void  setInitialNode(ConversationAttribute initialNode)
		{
			this.initialNode = initialNode;
		}
		
		public virtual void  setRole(System.String role)
		{
			this.role = role;
		}
		
		public virtual void  setAgents(AgentAttribute[] agents)
		{
			this.agents = agents;
		}

		/// <summary>
		/// Null-aware field comparison: a null event never matches, and a null local node matches
		/// only a null node on the other event.
		/// </summary>
		public virtual bool equalsTransitionNode(MovedToSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (transitionNode == null)
			{
				return (@event.getTransitionNode() == null);
			}
			else
			{
				return transitionNode.Equals(@event.getTransitionNode());
			}
		}

		public virtual bool equalsSubPerformativeStructureNode(MovedToSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (subPerformativeStructureNode == null)
			{
				return (@event.getSubPerformativeStructureNode() == null);
			}
			else
			{
				return subPerformativeStructureNode.Equals(@event.getSubPerformativeStructureNode());
			}
		}
		
		public virtual bool equalsInitialNode(MovedToSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (initialNode == null)
			{
				return (@event.getInitialNode() == null);
			}
			else
			{
				return initialNode.Equals(@event.getInitialNode());
			}
		}

		public virtual bool equalsRole(MovedToSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
            else if (role == null)
            {
                return (@event.getRole() == null);
            }
			else
			{
				return role.Equals(@event.getRole());
			}
		}

		public virtual bool equalsAgents(MovedToSubPerformativeStructureEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (agents == null)
			{
				return (@event.getAgents() == null);
			}
			else
			{
				AgentAttribute[] aAgents = @event.getAgents();
				if (aAgents == null)
				{
					return false;
				}
				// Different lengths cannot match as multisets, and checking first avoids building
				// the copy.
				int len = aAgents.Length;
				if (len != agents.Length)
				{
					return false;
				}
				// Agents compare as a multiset: each agent of the other event removes one equal
				// entry from this copy, so order is ignored but duplicates must match in number.
				// For example [a, a, b] equals [b, a, a] but not [a, b, b].
				ArrayList state2 = new ArrayList(Arrays.asList(agents));
				for (int i = 0; i < len; i++)
				{
					if (!state2.remove(aAgents[i]))
					{
						return false;
					}
				}
				// Always true once every removal succeeded and the lengths matched; kept as a
				// final guard.
				return state2.isEmpty();
			}
		}


		/// <summary> Full constructor with time stamp.
		/// 
		/// </summary>
		/// <param name="timeStamp">as a Date object.
		/// </param>
		/// <param name="transitionNode">The node representing the state in which the participant is moved to.
		/// </param>
		/// <param name="subPerformativeStructureNode">The node representing the subPerformativeStructure to which the participant is moved to.
		/// </param>
		/// <param name="initialNode">The node representing the state in which the subPerformativeStructure begins.
		/// </param>
		/// <param name="role">Role played by the participant.
		/// </param>
		/// <param name="agents">Agents being moved to the node.
		/// </param>
		public MovedToSubPerformativeStructureEventImpl(long timeStamp, ConversationAttribute transitionNode,
                ConversationAttribute subPerformativeStructureNode, ConversationAttribute initialNode, System.String role, AgentAttribute[] agents)
				: base(timeStamp)
		{
			setTransitionNode(transitionNode);
			setSubPerformativeStructureNode(subPerformativeStructureNode);
			setInitialNode(initialNode);
			setRole(role);
			setAgents(agents);
		}

		/// <returns> the transitionNode.
		/// </returns>
		public virtual ConversationAttribute getTransitionNode()
		{
			return transitionNode;
		}
		
		/// <returns> the subPerformativeStructureNode.
		/// </returns>
		public virtual ConversationAttribute getSubPerformativeStructureNode()
		{
			return subPerformativeStructureNode;
		}
		
		/// <returns> the initialNode.
		/// </returns>
		public virtual ConversationAttribute getInitialNode()
		{
			return initialNode;
		}
		
		/// <returns> the role.
		/// </returns>
		public virtual System.String getRole()
		{
			return role;
		}
		
		/// <returns> the agents.
		/// </returns>
		public virtual AgentAttribute[] getAgents()
		{
			return agents;
		}

		/// <see cref="Object.equals"/>
		public override bool equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The base comparison covers inherited state such as the time stamp, so two events
			// with equal fields but different stamps are unequal.
			if ((@object is MovedToSubPerformativeStructureEvent) && base.equals(@object))
			{
				MovedToSubPerformativeStructureEvent mtsnsevent = (MovedToSubPerformativeStructureEvent) @object;
				// All five parts must match; each helper treats two nulls as equal and a null
				// against a non-null as unequal.
				return (equalsTransitionNode(mtsnsevent) && equalsSubPerformativeStructureNode(mtsnsevent) && equalsInitialNode(mtsnsevent) && equalsRole(mtsnsevent) && equalsAgents(mtsnsevent));
			}
			return false;
		}
		
		/// <see cref="Object.hashCode"/>
		public override int hashCode()
		{
			// Each field adds to the running value after a multiply by 31; a null field adds
			// nothing but still takes its multiply, so the field positions stay distinct. Overflow
			// wraps silently.
			int result = base.hashCode();
			result *= 31;
			if (transitionNode != null)
				result += transitionNode.GetHashCode();
			result *= 31;
			if (subPerformativeStructureNode != null)
				result += subPerformativeStructureNode.GetHashCode();
			result *= 31;
			if (initialNode != null)
				result += initialNode.GetHashCode();
			result *= 31;
			if (role != null)
				result += java.lang.String.instancehelper_hashCode(role);
			result *= 31;
			if (agents != null)
			{
				// Sorting a copy makes the hash independent of agent order, in step with equals;
				// the stored array is left untouched. This requires the agents to be mutually
				// comparable.
				ArrayList list = new ArrayList(Arrays.asList(agents));
				Collections.sort(list);
				result += list.GetHashCode();
			}
			return result;
		}
		
		/// <see cref="Object.toString"/>
		public override System.String toString()
		{
			System.String strAgents = null;
			if (agents != null)
			{
				// A null agent array prints as "null" rather than an empty list, so the two cases
				// stay distinguishable in the text form.
				strAgents = (Arrays.asList(agents)).ToString();
			}
			return "MovedToSubPerformativeStructureEvent(timeStamp:" + timeStamp + ", transitionNode:" + java.lang.String.valueOf(transitionNode) + ", subPerformativeStructureNode:" + java.lang.String.valueOf(subPerformativeStructureNode) + ", initialNode:" + java.lang.String.valueOf(initialNode) + ", role:" + java.lang.String.valueOf(role) + ", agents:" + java.lang.String.valueOf(strAgents) + ")";
		}
		
		/// <summary> Node representing the state in which the participant is moved to.</summary>
		protected internal ConversationAttribute transitionNode;
		
		/// <summary> Node representing the subPerformativeStructure to which the participant</summary>
		/// <summary> is moved to.
		/// </summary>
		protected internal ConversationAttribute subPerformativeStructureNode;

		/// <summary> Node representing the state in which the subPerformativeStructure begins.</summary>
		protected internal ConversationAttribute initialNode;
		
		/// <summary> Role played by the participant.</summary>
		protected internal System.String role;
		
		/// <summary> Agents being moved to the node.</summary>
		protected internal AgentAttribute[] agents;
	}
}
