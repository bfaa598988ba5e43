/*
 * An agent-interface event that carries a scene node and a state string. Every constructor stores
 * both values through the public setters. The timestamp constructor also passes its value to the
 * base. Two events are equal only when the base agrees and both fields match under null-aware
 * comparisons, and the hash is built the same way.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using StringBuilder = java.lang.StringBuilder;
	using System = java.lang.System;

	public class CurrentSceneStateEventImpl : AgentInterfaceEventImpl, CurrentSceneStateEvent
	{
		protected internal ConversationAttribute sceneNode;
		protected internal string state;

		public CurrentSceneStateEventImpl() : this((ConversationAttribute)null, (string)null)
		{
		}

		public CurrentSceneStateEventImpl(ConversationAttribute sceneNode, string state)
		{
			setSceneNode(sceneNode);
			setState(state);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		/// <summary>
		/// Returns false for a null event and true when both scene nodes are null. Otherwise this
		/// node's equals decides, so a null node never matches a non-null one.
		/// </summary>
		public virtual bool equalsSceneNode(CurrentSceneStateEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.sceneNode == null)
			{
				return (@event.getSceneNode() != null ? 0 : 1) != 0;
			}
			return this.sceneNode.equals((object)@event.getSceneNode());
		}

		public virtual bool equalsState(CurrentSceneStateEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Same null rule as the scene node: a null state matches only another null state.
			if (this.state == null)
			{
				return (@event.getState() != null ? 0 : 1) != 0;
			}
			return java.lang.String.instancehelper_equals(this.state, (object)@event.getState());
		}

		public CurrentSceneStateEventImpl(long timeStamp, ConversationAttribute sceneNode, string state) : base(timeStamp)
		{
			setSceneNode(sceneNode);
			setState(state);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}

		public virtual string getState()
		{
			return this.state;
		}

		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The type test is on the interface, so any CurrentSceneStateEvent implementation that
			// the base also accepts can compare equal.
			if (@object is CurrentSceneStateEvent && base.equals(@object))
			{
				CurrentSceneStateEvent currentSceneStateEvent = (CurrentSceneStateEvent)@object;
				return (!this.equalsSceneNode(currentSceneStateEvent) || !this.equalsState(currentSceneStateEvent) ? 0 : 1) != 0;
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// 31 is added before each field even when that field is null. For example, a null
			// scene node and a null state give the base hash plus 62.
			hash += 31;
			if (this.sceneNode != null)
			{
				hash += this.sceneNode.hashCode();
			}
			hash += 31;
			if (this.state != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.state);
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("CurrentSceneStateEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).append(", state:").append(this.state)
				.append(")")
				.toString();
		}
	}
}
