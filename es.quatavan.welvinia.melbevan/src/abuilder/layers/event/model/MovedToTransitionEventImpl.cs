using java.lang;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;

	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.common.events;
	
	/// <summary> Event notifying that a participant has moved to a transition.
	/// 
	/// </summary>
	public class MovedToTransitionEventImpl : AgentInterfaceEventImpl, MovedToTransitionEvent
	{
		/// <summary> Constructor needed to be used as a JavaBean.</summary>
		public MovedToTransitionEventImpl():this(null, null, null)
		{
		}
		
		/// <summary> Full constructor.
		/// 
		/// </summary>
		/// <param name="protocolNode">The node representing the protocol in which the transition took place.
		/// </param>
		/// <param name="transitionNode">The node representing the state to which the participant moved.
		/// </param>
		/// <param name="agents">Agents being moved to the node.
		/// </param>
		public  MovedToTransitionEventImpl(ConversationAttribute protocolNode, ConversationAttribute transitionNode, AgentAttribute[] agents)
		{
			// The setters are virtual, so a subclass override runs here before its own constructor
			// body has initialised its fields.
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
		}

		public virtual void  setProtocolNode(ConversationAttribute protocolNode)
		{
			this.protocolNode = protocolNode;
		}
		
		public virtual void  setTransitionNode(ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}
		
		public virtual void  setAgents(AgentAttribute[] agents)
		{
			this.agents = agents;
		}
		
		public virtual bool equalsProtocolNode(MovedToTransitionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			else if (protocolNode == null)
			{
				return (@event.getProtocolNode() == null);
			}
			else
			{
				return protocolNode.Equals(@event.getProtocolNode());
			}
		}

		public virtual bool equalsTransitionNode(MovedToTransitionEvent @event)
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
		
		public virtual bool equalsAgents(MovedToTransitionEvent @event)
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
				// Different lengths cannot match as multisets, so this exits before any copying.
				int len = aAgents.Length;
				if (len != agents.Length)
				{
					return false;
				}
				// Agents compare as a multiset: each agent of the other event removes one equal
				// entry from this copy, so order is ignored but duplicate counts must agree. For
				// example [a, b] equals [b, a] but [a, a] does not equal [a, b].
				ArrayList state2 = new ArrayList(Arrays.asList(agents));
				for (int i = 0; i < len; i++)
				{
					if (!state2.remove(aAgents[i]))
					{
						return false;
					}
				}
				return state2.isEmpty();
			}
		}

		/// <summary> Full constructor with time stamp.
		/// 
		/// </summary>
		/// <param name="timeStamp">as a Date object.
		/// </param>
		/// <param name="protocolNode">The node representing the protocol in which the transition took place.
		/// </param>
        /// <param name="transitionNode">The node representing the state to which the agent moved.
        /// </param>
        /// <param name="agents">Agents being moved to the node.
        /// </param>
		public MovedToTransitionEventImpl(long timeStamp, ConversationAttribute protocolNode, ConversationAttribute transitionNode, AgentAttribute[] agents)
				: base(timeStamp)
		{
			setProtocolNode(protocolNode);
			setTransitionNode(transitionNode);
			setAgents(agents);
		}

        /// <returns> Node representing the protocol in which the transition took place.</returns>
		public virtual ConversationAttribute getProtocolNode()
		{
			return protocolNode;
		}
		
		/// <returns> the transitionNode.</returns>
		public virtual ConversationAttribute getTransitionNode()
		{
			return transitionNode;
		}
		
		/// <returns> the agents.</returns>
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
			// The base comparison covers inherited state such as the time stamp, so equal nodes
			// and agents with different stamps are still unequal.
			if ((@object is MovedToTransitionEvent) && base.equals(@object))
			{
				MovedToTransitionEvent mtevent = (MovedToTransitionEvent) @object;
				return (equalsProtocolNode(mtevent) && equalsTransitionNode(mtevent) && equalsAgents(mtevent));
			}
			return false;
		}
		
		/// <see cref="Object.hashCode"/>
		public override int hashCode()
		{
			// Each field adds to the running value after a multiply by 31; a null field adds
			// nothing but keeps its multiply so field positions stay distinct.
			int result = base.hashCode();
			result *= 31;
			if (protocolNode != null)
				result += protocolNode.GetHashCode();
			result *= 31;
			if (transitionNode != null)
				result += transitionNode.GetHashCode();
			result *= 31;
			if (agents != null)
			{
				// Sorting a copy makes the hash independent of agent order, matching the
				// order-blind equals; the agents must be mutually comparable.
				ArrayList list = new ArrayList(Arrays.asList(agents));
				Collections.sort(list);
				result = result + list.GetHashCode();
			}
			return result;
		}
		
		/// <see cref="Object.toString"/>
		public override System.String toString()
		{
			System.String strAgents = null;
			if (agents != null)
			{
				// A null agent array prints as "null", distinct from an empty list "[]".
				strAgents = (Arrays.asList(agents)).ToString();
			}
			return "MovedToTransitionEvent(timeStamp:" + timeStamp + ", protocolNode:" + java.lang.String.valueOf(protocolNode) + ", transitionNode:" + java.lang.String.valueOf(transitionNode) + ", agents:" + java.lang.String.valueOf(strAgents) + ")";
        }

        /// <summary> The node representing the protocol in which the transition</summary>
        /// <summary> took place.
        /// </summary>
        protected internal ConversationAttribute protocolNode;
        
        protected internal ConversationAttribute transitionNode;
        
        /// <summary> Agents being moved to the node.</summary>
        protected internal AgentAttribute[] agents;
	}
}
