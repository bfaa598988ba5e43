/*
 * Models a timestamped event in which the institution interface says a scene message, holding just
 * a scene node and a message. The constructors set both fields through the virtual setters. equals
 * needs a SaySceneMessageEvent that passes the base comparison, then checks both fields through
 * equalsSceneNode and equalsMessage. hashCode folds the same two fields after the base hash, so
 * events that are equal give equal hashes.
 */
using ikvm.lang;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Event for the institution interface saying a scene message, with only a scene node and a
	/// message and no states.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SaySceneMessageEvent" })]
	public class SaySceneMessageEventImpl : EInstitutionInterfaceEventImpl, SaySceneMessageEvent, EInstitutionInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Both fields start null, and the timestamp comes from the base's parameterless
		// constructor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			43,
			136
		})]
		public SaySceneMessageEventImpl() : this(null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			57,
			136,
			103,
			135
		})]
		public SaySceneMessageEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
			// The scene node is set before the message, which matters only to overriding setters.
			this.setSceneNode(sceneNode);
			this.setMessage(message);
		}

		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setMessage(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
			this.message = message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			111,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsSceneNode(SaySceneMessageEvent @event)
		{
			bool result;
			// A null argument never matches; two null scene nodes count as equal.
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
				// ConversationAttribute's equals decides the match, and the value is read through
				// the other event's getter, so an overriding getter on that side is honoured.
				result = this.sceneNode.equals(@event.getSceneNode());
			}
			return result;
		}

		// Same rule as equalsSceneNode, applied to the message: null matches only null, and
		// otherwise SceneMessage's equals decides.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			136,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsMessage(SaySceneMessageEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.message == null)
			{
				result = (@event.getMessage() == null);
			}
			else
			{
				result = this.message.equals(@event.getMessage());
			}
			return result;
		}

		// The timestamp goes to the base constructor before either field is set.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			78,
			105,
			103,
			135
		})]
		public SaySceneMessageEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message) : base(timeStamp)
		{
			this.setSceneNode(sceneNode);
			this.setMessage(message);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.SceneMessage getMessage()
		{
			return this.message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			80,
			132,
			130,
			209,
			167,
			247,
			69
		})]
		public override bool equals(object @object)
		{
			bool result;
			// An event always equals itself through this identity check, which runs before the
			// type or base test.
			if (this == @object)
			{
				result = true;
			}
			else
			{
				SaySceneMessageEvent saySceneMessageEvent;
				// The other object must implement SaySceneMessageEvent and pass the base
				// comparison before its fields are checked.
				if (((saySceneMessageEvent = (@object as SaySceneMessageEvent)) != null) && base.equals(@object))
				{
					// Only the scene node and the message are compared, since this event carries
					// no states.
					result = (this.equalsSceneNode(saySceneMessageEvent) && this.equalsMessage(saySceneMessageEvent));
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			162,
			135,
			101,
			136,
			174,
			101,
			136,
			174
		})]
		public override int hashCode()
		{
			// The hash folds in two fields. Example: base 1 with both fields null gives 1 * 31 *
			// 31 = 961.
			int hash = base.hashCode();
			// Field order changes the result: with base 0, a null scene node and a message hashing
			// to 5 give 5, while a node hashing to 5 and a null message give 155.
			hash *= 31;
			if (this.sceneNode != null)
			{
				hash += this.sceneNode.hashCode();
			}
			hash *= 31;
			if (this.message != null)
			{
				hash += this.message.hashCode();
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(300)]
		public override string toString()
		{
			// Null fields print as "null".
			return new java.lang.StringBuilder().append("SaySceneMessageEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).append(", message:").append((object)this.message).append(")").toString();
		}

		// Protected internal, so subclasses and the assembly can set it directly and skip the
		// setter.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message;
	}
}
