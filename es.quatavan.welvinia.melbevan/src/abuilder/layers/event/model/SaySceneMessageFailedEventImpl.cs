/*
 * Bundles a scene node, a scene message and a reason into one event value, on top of the timestamp
 * held by the AgentInterfaceEventImpl base. Both constructors store their arguments through the
 * virtual setters. Each equalsX helper compares one field and allows for null. equals, hashCode
 * and toString combine those three fields with the base class's own result, so two events that
 * compare equal also hash alike.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SaySceneMessageFailedEvent" })]
	public class SaySceneMessageFailedEventImpl : AgentInterfaceEventImpl, SaySceneMessageFailedEvent, AgentInterfaceEvent, EInstitutionEvent, MELBEVANEvent
	{
		// These three fields start as null unless a constructor or setter fills them, and every
		// comparison, hash and string form below accepts null as an ordinary value.
		protected internal ConversationAttribute sceneNode;
		protected internal SceneMessage message;
		protected internal Reason reason;

		[LineNumberTable(new byte[] { 50, 137 })]
		public SaySceneMessageFailedEventImpl() : this((ConversationAttribute)null, (SceneMessage)null, (Reason)null)
		{
		}

		[LineNumberTable(new byte[] { 67, 136, 103, 103, 135 })]
		public SaySceneMessageFailedEventImpl(ConversationAttribute sceneNode, SceneMessage message, Reason reason)
		{
			// The setters are virtual, so a subclass override runs here, before that subclass's
			// own constructor body.
			setSceneNode(sceneNode);
			setMessage(message);
			setReason(reason);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setMessage(SceneMessage message)
		{
			this.message = message;
		}

		public virtual void setReason(Reason reason)
		{
			this.reason = reason;
		}

		// A null argument gives false. When this node is null, the result is true only if the
		// other event's node is also null. Otherwise the node's own equals decides.
		[LineNumberTable(new byte[] { 160, 151, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(SaySceneMessageFailedEvent @event)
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

		[LineNumberTable(new byte[] { 160, 176, 131, 130, 136, 205 })]
		public virtual bool equalsMessage(SaySceneMessageFailedEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if ((object)message == null)
			{
				return (@event.getMessage() != null ? 0 : 1) != 0;
			}
			return message.equals((object)@event.getMessage());
		}

		[LineNumberTable(new byte[] { 160, 201, 131, 130, 136, 205 })]
		public virtual bool equalsReason(SaySceneMessageFailedEvent @event)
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

		// Same as the three-argument constructor, except the timestamp goes to the base class
		// first.
		[LineNumberTable(new byte[] { 92, 105, 103, 103, 136 })]
		public SaySceneMessageFailedEventImpl(long timeStamp, ConversationAttribute sceneNode, SceneMessage message, Reason reason) : base(timeStamp)
		{
			setSceneNode(sceneNode);
			setMessage(message);
			setReason(reason);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		public virtual SceneMessage getMessage()
		{
			return message;
		}

		public virtual Reason getReason()
		{
			return reason;
		}

		// The other object only has to implement SaySceneMessageFailedEvent, not be this class,
		// and the base comparison must agree. The fields are then checked in the order scene node,
		// message, reason, stopping at the first mismatch.
		[LineNumberTable(new byte[] { 160, 119, 132, 130, 209, 167, 255, 1, 70 })]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is SaySceneMessageFailedEvent && base.equals(@object))
			{
				SaySceneMessageFailedEvent sceneMessageFailedEvent = (SaySceneMessageFailedEvent)@object;
				return (!equalsSceneNode(sceneMessageFailedEvent) || !equalsMessage(sceneMessageFailedEvent) || !equalsReason(sceneMessageFailedEvent) ? 0 : 1) != 0;
			}
			return false;
		}

		// Null fields add 0 but still take their multiply step, so each field keeps its position.
		// For example, base 1, node 2, null message and reason 3 give ((1*31+2)*31+0)*31+3 =
		// 31716.
		[LineNumberTable(new byte[] { 160, 227, 135, 101, 136, 174, 101, 136, 174, 101, 136, 174 })]
		public override int hashCode()
		{
			int @int = base.hashCode();
			@int *= 31;
			if ((object)sceneNode != null)
			{
				@int += sceneNode.hashCode();
			}
			@int *= 31;
			if ((object)message != null)
			{
				@int += message.hashCode();
			}
			@int *= 31;
			if ((object)reason != null)
			{
				@int += reason.hashCode();
			}
			return @int;
		}

		// Java's StringBuilder prints a null field as null, for example
		// SaySceneMessageFailedEvent(timeStamp:5, sceneNode:null, message:null, reason:null).
		[LineNumberTable(371)]
		public override string toString()
		{
			return new StringBuilder().append("SaySceneMessageFailedEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append((object)sceneNode).append(", message:").append((object)message)
				.append(", reason:")
				.append((object)reason)
				.append(")")
				.toString();
		}
	}
}
