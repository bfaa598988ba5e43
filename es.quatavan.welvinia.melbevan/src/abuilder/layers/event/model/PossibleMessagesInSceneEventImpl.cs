/*
 * Event that carries a ConversationAttribute scene node on top of the e-institution interface
 * event it extends. Equality requires the PossibleMessagesInSceneEvent type, base equality, and
 * then an equal scene node, with two nulls counting as equal. The hash adds the node's hash to 31
 * times the base hash.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class PossibleMessagesInSceneEventImpl : EInstitutionInterfaceEventImpl, PossibleMessagesInSceneEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		public PossibleMessagesInSceneEventImpl() : this(null)
		{
		}

		/// <summary>
		/// This constructor sets no timestamp of its own, so the base class's no-argument
		/// constructor supplies it.
		/// </summary>
		public PossibleMessagesInSceneEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			setSceneNode(sceneNode);
		}

		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		/// <summary>
		/// A null event gives false and two null nodes match; otherwise
		/// ConversationAttribute.equals decides.
		/// </summary>
		public virtual bool equalsSceneNode(PossibleMessagesInSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (sceneNode == null)
			{
				return @event.getSceneNode() == null;
			}
			return sceneNode.equals(@event.getSceneNode());
		}

		public PossibleMessagesInSceneEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode) : base(timeStamp)
		{
			setSceneNode(sceneNode);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PossibleMessagesInSceneEvent && base.equals(@object))
			{
				PossibleMessagesInSceneEvent @event = (PossibleMessagesInSceneEvent) @object;
				return equalsSceneNode(@event);
			}
			return false;
		}

		public override int hashCode()
		{
			// Same 31-multiplier scheme as the sibling events: a null node leaves the hash at
			// base*31, and otherwise the node's hash is added.
			int code = base.hashCode();
			code *= 31;
			if (sceneNode != null)
			{
				code += sceneNode.hashCode();
			}
			return code;
		}

		public override string toString()
		{
			return "PossibleMessagesInSceneEvent(timeStamp:" + timeStamp +  ", sceneNode:" + sceneNode + ")";
		}
	}
}
