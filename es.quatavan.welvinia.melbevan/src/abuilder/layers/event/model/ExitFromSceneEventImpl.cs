/*
 * Models leaving a scene, holding the conversation node of that scene on top of the
 * EInstitutionInterfaceEventImpl base. Equality and hashing extend the base with that node, where
 * null is allowed and matches only null.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFromSceneEvent" })]
	public class ExitFromSceneEventImpl : EInstitutionInterfaceEventImpl, ExitFromSceneEvent
	{
		// May be null; equalsSceneNode, hashCode and toString all handle that case.
		protected internal ConversationAttribute sceneNode;
		public ExitFromSceneEventImpl() : this(null)
		{
		}

		// Chains to the base parameterless constructor, so any timestamp comes from the base
		// default.
		public ExitFromSceneEventImpl(ConversationAttribute sceneNode)
		{
			setSceneNode(sceneNode);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		// Returns false for a null event, true when both nodes are null, and otherwise calls the
		// node's Java-style equals.
		public virtual bool equalsSceneNode(ExitFromSceneEvent @event)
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

		public ExitFromSceneEventImpl(long timeStamp, ConversationAttribute sceneNode) : base(timeStamp)
		{
			setSceneNode(sceneNode);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		// Interface type test and base check come first, then the node comparison.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is ExitFromSceneEvent && base.equals(@object))
			{
				ExitFromSceneEvent e = (ExitFromSceneEvent) @object;
				if (!equalsSceneNode(e))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		// For example, a base hash of 2 and a null node gives 62, and a non-null node adds its own
		// hash to that 62.
		public override int hashCode()
		{
			int h = base.hashCode();
			h *= 31;
			if (sceneNode != null)
			{
				h += sceneNode.hashCode();
			}
			return h;
		}

		public override string toString()
		{
			return new StringBuilder().append("ExitFromSceneEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append(sceneNode).append(")").toString();
		}
	}
}
