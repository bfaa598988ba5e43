/*
 * Holds a scene node and an agent on top of the timestamped base event, and gives it value
 * equality, a hash code and a text form. Constructors store both values through the overridable
 * setters, with or without a timestamp for the base. equals needs the base equality to hold and
 * then compares each field with its null-aware helper. hashCode folds the same two fields into the
 * base hash.
 */
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements("es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredAgentInSceneEvent")]
	public class EnteredAgentInSceneEventImpl : AgentInterfaceEventImpl, EnteredAgentInSceneEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		/// <summary>
		/// May be null; null counts as a value in equality, hashing and text, and it matches only
		/// another null.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent;

		/// <summary>
		/// Passes nulls to the two-value constructor, so the base runs its parameterless
		/// constructor and no timestamp is given.
		/// </summary>
		public EnteredAgentInSceneEventImpl() : this(null, null)
		{
		}

		public EnteredAgentInSceneEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			// These setters are virtual, so a subclass override of them runs here, before the
			// subclass constructor body.
			this.setSceneNode(sceneNode);
			this.setAgent(agent);
		}

		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			this.agent = agent;
		}

		public virtual bool equalsSceneNode(EnteredAgentInSceneEvent @event)
		{
			bool result;
			// A null event gives false; a null own node matches only a null node; otherwise the
			// node's own equals decides.
			if (@event == null)
			{
				result = false;
			}
			else if (this.sceneNode == null)
			{
				result = (@event.getSceneNode() == null);
			}
			else
			{
				result = this.sceneNode.equals(@event.getSceneNode());
			}
			return result;
		}

		public virtual bool equalsAgent(EnteredAgentInSceneEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.agent == null)
			{
				result = (@event.getAgent() == null);
			}
			else
			{
				result = this.agent.equals(@event.getAgent());
			}
			return result;
		}

		public EnteredAgentInSceneEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) : base(timeStamp)
		{
			this.setSceneNode(sceneNode);
			this.setAgent(agent);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getAgent()
		{
			return this.agent;
		}

		public override bool equals(object @object)
		{
			bool result;
			if (this == @object)
			{
				result = true;
			}
			else if (@object is EnteredAgentInSceneEvent && base.equals(@object))
			{
				// Reached only when the object implements the event interface and the base fields
				// match. Fields are read through the interface getters, so another implementation
				// with equal values also counts as equal.
				EnteredAgentInSceneEvent @event = (EnteredAgentInSceneEvent)@object;
				result = (this.equalsSceneNode(@event) && this.equalsAgent(@event));
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Each field is folded in as hash * 31 + fieldHash, with a null field adding 0. For
		/// example, base 1, sceneNode hash 2 and null agent give (1*31+2)*31 = 1023. Overflow wraps
		/// silently.
		/// </summary>
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.sceneNode != null)
			{
				hash += this.sceneNode.hashCode();
			}
			hash *= 31;
			if (this.agent != null)
			{
				hash += this.agent.hashCode();
			}
			return hash;
		}

		public override string toString()
		{
			// StringBuilder.append writes a null field as the text null, e.g.
			// EnteredAgentInSceneEvent(timeStamp:5, sceneNode:null, agent:null).
			return new StringBuilder().append("EnteredAgentInSceneEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append(this.sceneNode).append(", agent:").append(this.agent).append(")").toString();
		}
	}
}
