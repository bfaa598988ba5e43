/*
 * Event value pairing a scene node (a ConversationAttribute) with an array of SceneMessage values,
 * on top of the agent-interface event base and its time stamp. Constructors store both fields
 * through the public setters, and the getters hand back the stored references. Equality checks
 * identity, the event interface type and the base equality. It then compares the scene node by
 * equals and the messages as an unordered collection in which repeats count. The hash combines the
 * base, the node and a sorted copy of the messages in that order, so message order does not change
 * it.
 */
using IKVM.Attributes;
using java.util;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new String[]{ "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentPossibleMessagesInSceneEvent" })]
	public class CurrentPossibleMessagesInSceneEventImpl:AgentInterfaceEventImpl, CurrentPossibleMessagesInSceneEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;
		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages;

		[LineNumberTable(new byte[]{52, 136})]
		public CurrentPossibleMessagesInSceneEventImpl():this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			)null, (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[])null)
		{
		}

		[LineNumberTable(new byte[]{66, 136, 103, 135})]
		public CurrentPossibleMessagesInSceneEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
            // The virtual setters run here, so a subclass override also applies to constructor
            // values.
            setSceneNode(sceneNode);
			setMessages(messages);
		}

		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 sceneNode)
		{
            this.sceneNode = sceneNode;
		}

		public virtual void setMessages(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages
			)
		{
            // Keeps the caller's array without copying, so changes made to it later show up in
            // this event's equality, hash and text.
            this.messages = messages;
		}

		[LineNumberTable(new byte[]{160, 121, 131, 130, 136, 205})]
		public virtual bool equalsSceneNode(CurrentPossibleMessagesInSceneEvent @event)
		{
            if (@event == null)
			{
				return false;
			}
			if (sceneNode == null)
			{
				// True only when both scene nodes are null.
				return (@event.getSceneNode() != null ? 0 : 1) != 0;
			}
			return this.sceneNode.equals((object)@event.getSceneNode());
		}

		[LineNumberTable(new byte[]{160, 148, 131, 130, 136, 205, 103, 131, 194, 99, 138, 194, 113, 134, 139, unchecked((byte)226), 60, unchecked((byte)230), 73})]
		public virtual bool equalsMessages(CurrentPossibleMessagesInSceneEvent @event)
		{
            if (@event == null)
			{
				return false;
			}
			if (this.messages == null)
			{
				// A null messages array equals only another null, not an empty array.
				return (@event.getMessages() != null ? 0 : 1) != 0;
			}
			es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] otherMessages = @event.getMessages();
			if (otherMessages == null)
			{
				return false;
			}
			int length = otherMessages.Length;
			if (length != this.messages.Length)
			{
				return false;
			}
			// Each message of the other event must remove one equal entry from this copy. With
			// this [m1, m2] and other [m2, m1], both removals succeed and the list empties. Other
			// [m1, m1] fails on its second m1, because the one copy of m1 is already gone.
			ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])this.messages));
			for (int i = 0; i < length; i++)
			{
				if (!arrayList.remove((object)otherMessages[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		[LineNumberTable(new byte[]{87, 105, 103, 135})]
		public CurrentPossibleMessagesInSceneEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute
			 sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages):base(timeStamp
			)
		{
            setSceneNode(sceneNode);
			setMessages(messages);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
            return this.sceneNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] getMessages()
		{
            return this.messages;
		}

		[LineNumberTable(new byte[]{160, 90, 132, 130, 209, 167, 247, 69})]
		public override bool equals(object @object)
		{
            if (System.Object.ReferenceEquals(this, @object))
			{
				return true;
			}
			if (@object is CurrentPossibleMessagesInSceneEvent && base.equals(@object))
			{
				CurrentPossibleMessagesInSceneEvent cast = (CurrentPossibleMessagesInSceneEvent)
					@object;
				// The messages are compared only when the scene nodes match.
				return (this.equalsSceneNode(cast) && this.equalsMessages(cast) ? 1 : 0) != 0;
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 200, 135, 101, 136, 174, 101, 136, 113, 102, 169})]
		public override int hashCode()
		{
            int hash = base.hashCode();
			hash *= 31;
			if (this.sceneNode != null)
			{
				hash += this.sceneNode.hashCode();
			}
			// The second shift by 31 separates the messages from the node. With base 2 and no node
			// the value is 62, then 1922 before the message list hash is added.
			hash *= 31;
			if (messages != null)
			{
				ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])messages));
				// Sorting needs messages that Collections.sort can compare with one another. It
				// makes the hash independent of message order.
				Collections.sort((List)arrayList);
				hash += arrayList.GetHashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[]{160, 226, 98, 136, 177})]
		public override string toString()
		{
			string value = null;

            if (messages != null)
			{
				// Renders the messages as a bracketed, comma-separated list, and a null array
				// prints as null. The scene node is appended through its own text form.
				value = Arrays.asList((object[])messages).ToString();
			}
			return new java.lang.StringBuilder().append("CurrentPossibleMessagesInSceneEvent(timeStamp:"
				).append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).
				append(", messages:").append(value).append(")").ToString();
		}
	}
}
