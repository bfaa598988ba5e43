/*
 * Bundles a scene node with a reason as an event value, on top of the AgentInterfaceEventImpl base
 * and its timestamp. The constructors set both fields through virtual setters. equalsSceneNode and
 * equalsReason do per-field checks that allow for null, and equals runs them only after the base
 * comparison passes. hashCode and toString use the same field order: node, then reason.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.StayAndGoSceneFailedEvent" })]
	public class StayAndGoSceneFailedEventImpl : AgentInterfaceEventImpl, StayAndGoSceneFailedEvent, AgentInterfaceEvent, EInstitutionEvent, MELBEVANEvent
	{
		protected internal ConversationAttribute sceneNode;
		protected internal Reason reason;

		// Leaves both fields null, with the timestamp left to the base class's parameterless
		// constructor.
		[LineNumberTable(new byte[] { 44, 136 })]
		public StayAndGoSceneFailedEventImpl() : this((ConversationAttribute)null, (Reason)null)
		{
		}

		[LineNumberTable(new byte[] { 59, 136, 103, 135 })]
		public StayAndGoSceneFailedEventImpl(ConversationAttribute sceneNode, Reason reason)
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

		// A null argument gives false, and two null nodes count as equal. Otherwise the node's own
		// equals decides.
		[LineNumberTable(new byte[] { 160, 117, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(StayAndGoSceneFailedEvent @event)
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

		// Same rule as equalsSceneNode, applied to the reason through the reason's own equals.
		[LineNumberTable(new byte[] { 160, 142, 131, 130, 136, 205 })]
		public virtual bool equalsReason(StayAndGoSceneFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if ((object)reason == null)
			{
				return (@event.getReason() != null ? 0 : 1) != 0;
			}
			return reason.equals((object)@event.getReason());
		}

		[LineNumberTable(new byte[] { 81, 105, 103, 135 })]
		public StayAndGoSceneFailedEventImpl(long timeStamp, ConversationAttribute sceneNode, Reason reason) : base(timeStamp)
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

		// The other object must implement StayAndGoSceneFailedEvent and pass base.equals. The node
		// is compared before the reason, and the check stops at the first mismatch.
		[LineNumberTable(new byte[] { 160, 86, 132, 130, 209, 167, 247, 69 })]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is StayAndGoSceneFailedEvent && base.equals(@object))
			{
				StayAndGoSceneFailedEvent @event = (StayAndGoSceneFailedEvent)@object;
				return (!equalsSceneNode(@event) || !equalsReason(@event) ? 0 : 1) != 0;
			}
			return false;
		}

		// For example, base 1, node 2 and reason 3 give (1*31+2)*31+3 = 1026. A null node changes
		// this to 31*31+3 = 964.
		[LineNumberTable(new byte[] { 160, 168, 135, 101, 136, 174, 101, 136, 174 })]
		public override int hashCode()
		{
			int @int = base.hashCode();
			@int *= 31;
			if ((object)sceneNode != null)
			{
				@int += sceneNode.hashCode();
			}
			@int *= 31;
			if ((object)reason != null)
			{
				@int += reason.hashCode();
			}
			return @int;
		}

		// Null fields print as null, for example StayAndGoSceneFailedEvent(timeStamp:7,
		// sceneNode:null, reason:null).
		[LineNumberTable(306)]
		public override string toString()
		{
			return new StringBuilder().append("StayAndGoSceneFailedEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append((object)sceneNode).append(", reason:")
				.append((object)reason)
				.append(")")
				.toString();
		}
	}
}
