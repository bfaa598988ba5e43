/*
 * Wraps a single scene node as an event value. Unlike its sibling event classes here, its base is
 * EInstitutionInterfaceEventImpl, which supplies the timestamp and the base equality and hash. The
 * constructors store the node through a virtual setter. equals first requires the base comparison
 * and then the null-aware node check. hashCode and toString add the node after the base result.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.StayAndGoSceneEvent" })]
	public class StayAndGoSceneEventImpl : EInstitutionInterfaceEventImpl, StayAndGoSceneEvent, EInstitutionInterfaceEvent, EInstitutionEvent, MELBEVANEvent
	{
		protected internal ConversationAttribute sceneNode;

		// Leaves the node null, with the timestamp set by the base class's parameterless
		// constructor.
		[LineNumberTable(new byte[] { 37, 135 })]
		public StayAndGoSceneEventImpl() : this((ConversationAttribute)null)
		{
		}

		[LineNumberTable(new byte[] { 48, 136, 135 })]
		public StayAndGoSceneEventImpl(ConversationAttribute sceneNode)
		{
			setSceneNode(sceneNode);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		// A null argument gives false. A null node here matches only a null node there. Otherwise
		// the node's own equals decides.
		[LineNumberTable(new byte[] { 160, 76, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(StayAndGoSceneEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if ((object)sceneNode == null)
			{
				return (@event.getSceneNode() != null ? 0 : 1) != 0;
			}
			return sceneNode.equals((object)@event.getSceneNode());
		}

		[LineNumberTable(new byte[] { 66, 105, 135 })]
		public StayAndGoSceneEventImpl(long timeStamp, ConversationAttribute sceneNode) : base(timeStamp)
		{
			setSceneNode(sceneNode);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		// Accepts any StayAndGoSceneEvent implementation, but only after base.equals agrees.
		[LineNumberTable(new byte[] { 110, 132, 130, 209, 167, 202 })]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is StayAndGoSceneEvent && base.equals(@object))
			{
				StayAndGoSceneEvent @event = (StayAndGoSceneEvent)@object;
				return equalsSceneNode(@event);
			}
			return false;
		}

		// For example, base hash 2 and node hash 5 give 2*31+5 = 67. With a null node the result
		// is 62.
		[LineNumberTable(new byte[] { 160, 102, 135, 101, 136, 174 })]
		public override int hashCode()
		{
			int @int = base.hashCode();
			@int *= 31;
			if ((object)sceneNode != null)
			{
				@int += sceneNode.hashCode();
			}
			return @int;
		}

		// A null node is printed as null.
		[LineNumberTable(234)]
		public override string toString()
		{
			return new StringBuilder().append("StayAndGoSceneEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append((object)sceneNode)
				.append(")")
				.toString();
		}
	}
}
