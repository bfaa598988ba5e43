/*
 * Records a failed exit from a scene, keeping the scene's conversation node and a Reason on top of
 * AgentInterfaceEventImpl. The constructors set both through virtual setters. equals compares them
 * after the type and base checks, using one null-safe helper for each field. hashCode chains both
 * fields over the base hash with the multiplier 31.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;

	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFromSceneFailedEvent" })]
	public class ExitFromSceneFailedEventImpl : AgentInterfaceEventImpl, ExitFromSceneFailedEvent
	{
		// Scene node of the failed exit; null is allowed.
		protected internal ConversationAttribute sceneNode;
		// Why the exit failed; null is allowed and matches only a null reason in equality.
		protected internal Reason reason;
		public ExitFromSceneFailedEventImpl() : this(null, null)
		{
		}

		// Chains to the base parameterless constructor; the timeStamp overload below sets the time
		// explicitly.
		public ExitFromSceneFailedEventImpl(ConversationAttribute sceneNode, Reason reason)
		{
			setSceneNode(sceneNode);
			setReason(reason);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setReason(Reason reason)
		{
			this.reason = reason;
		}

		// A null argument gives false, and two null nodes count as equal. Otherwise the node's
		// equals decides.
		public virtual bool equalsSceneNode(ExitFromSceneFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}

			if (sceneNode == null)
			{
				return @event.getSceneNode() == null;
			}
			else
			{
				return sceneNode.equals(@event.getSceneNode());
			}
		}

		// Follows the same null rules as equalsSceneNode, applied to the reason.
		public virtual bool equalsReason(ExitFromSceneFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}

			if (reason == null)
			{
				return @event.getReason() == null;
			}
			else
			{
				return reason.equals(@event.getReason());
			}
		}

		public ExitFromSceneFailedEventImpl(long timeStamp, ConversationAttribute sceneNode, Reason reason) : base(timeStamp)
		{
			setSceneNode(sceneNode);
			setReason(reason);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		public virtual Reason getReason()
		{
			return reason;
		}

		// Both helpers must succeed; the first mismatch returns false without checking the other
		// field.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitFromSceneFailedEvent && base.equals(@object))
			{
				ExitFromSceneFailedEvent e = (ExitFromSceneFailedEvent) @object;
				if (!equalsSceneNode(e))
				{
					return false;
				}
				if (!equalsReason(e))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		// The node is folded in before the reason, so the order affects the result. For example,
		// base 1 with both fields null gives 31, then 961.
		public override int hashCode()
		{
			int h = base.hashCode();
			h *= 31;
			if (sceneNode != null)
			{
				h += sceneNode.hashCode();
			}
			h *= 31;
			if (reason != null)
			{
				h += reason.hashCode();
			}
			return h;
		}

		public override string toString()
		{
			// Null node or reason prints as "null".
			return new StringBuilder().append("ExitFromSceneFailedEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append(sceneNode).append(", reason:").append(reason).append(")").toString();
		}
	}
}
