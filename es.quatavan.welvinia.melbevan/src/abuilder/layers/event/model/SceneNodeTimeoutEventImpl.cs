/*
 * Wraps a single scene node as an event value, on top of the timestamp kept by the
 * AgentInterfaceEventImpl base. The constructors set the node through a virtual setter.
 * equalsSceneNode does the null-aware field check that equals relies on, after the base comparison
 * has passed. hashCode and toString fold the node in after the base class's own contribution.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SceneNodeTimeoutEvent" })]
	public class SceneNodeTimeoutEventImpl : AgentInterfaceEventImpl, SceneNodeTimeoutEvent, AgentInterfaceEvent, EInstitutionEvent, MELBEVANEvent
	{
		protected internal ConversationAttribute sceneNode;

		[LineNumberTable(new byte[] { 37, 135 })]
		public SceneNodeTimeoutEventImpl() : this((ConversationAttribute)null)
		{
		}

		[LineNumberTable(new byte[] { 47, 136, 135 })]
		public SceneNodeTimeoutEventImpl(ConversationAttribute sceneNode)
		{
			setSceneNode(sceneNode);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		// A null argument gives false. If this node is null, the result is true only when the
		// other's node is null too. Otherwise the node's own equals decides.
		[LineNumberTable(new byte[] { 160, 73, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(SceneNodeTimeoutEvent @event)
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

		[LineNumberTable(new byte[] { 64, 105, 135 })]
		public SceneNodeTimeoutEventImpl(long timeStamp, ConversationAttribute sceneNode) : base(timeStamp)
		{
			setSceneNode(sceneNode);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		// Any SceneNodeTimeoutEvent implementation can match, but only if base.equals agrees
		// first.
		[LineNumberTable(new byte[] { 107, 132, 130, 209, 167, 202 })]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is SceneNodeTimeoutEvent && base.equals(@object))
			{
				SceneNodeTimeoutEvent @event = (SceneNodeTimeoutEvent)@object;
				return equalsSceneNode(@event);
			}
			return false;
		}

		// For example, base hash 4 and node hash 9 give 4*31+9 = 133. A null node gives 124.
		[LineNumberTable(new byte[] { 160, 99, 135, 101, 136, 174 })]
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

		// A null node prints as null.
		[LineNumberTable(231)]
		public override string toString()
		{
			return new StringBuilder().append("SceneNodeTimeoutEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append((object)sceneNode)
				.append(")")
				.toString();
		}
	}
}
