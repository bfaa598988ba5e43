/*
 * Holds the messages (SceneMessage values) that can be sent from a given state of a scene, built
 * either from a PossibleMessagesEvent or from explicit values. The state and the identifying
 * fields live in SceneStateEvent, and this class adds the message array, which takes part in
 * equals, hashCode and the printed properties.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	public class CurrentPossibleMessagesEvent : SceneStateEvent
	{
		protected internal SceneMessage[] messages;

		[LineNumberTable(new byte[]
		{
			160,
			81,
			104,
			99,
			108,
			108,
			108,
			140,
			103,
			135
		})]
		public CurrentPossibleMessagesEvent(PossibleMessagesEvent action, string state, SceneMessage[] messages)
		{
			// The base is built with its no-argument constructor, and the identifying fields are
			// copied by hand here. A null action leaves platform, federation, eInstitution and
			// conversation as that constructor set them, while state and messages are assigned in
			// both cases. This constructor does not set timeStamp itself.
			if (action != null)
			{
				platform = action.getPlatform();
				federation = action.getFederation();
				eInstitution = action.getEInstitution();
				conversation = action.getConversation();
			}
			this.state = state;
			// The array object is kept as passed, not copied.
			this.messages = messages;
		}

		[LineNumberTable(new byte[]
		{
			70,
			113,
			136
		})]
		public CurrentPossibleMessagesEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, string state, SceneMessage[] messages)
			: base(platform, federation, eInstitution, performativeStructure, scene, state)
		{
			this.messages = messages;
		}

		public virtual SceneMessage[] getMessages()
		{
			return messages;
		}

		[LineNumberTable(new byte[]
		{
			41,
			136,
			135
		})]
		public CurrentPossibleMessagesEvent()
		{
			messages = null;
		}

		[LineNumberTable(new byte[]
		{
			101,
			243,
			73,
			136
		})]
		public CurrentPossibleMessagesEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, string state, SceneMessage[] messages)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, scene, state)
		{
			this.messages = messages;
		}

		[LineNumberTable(new byte[]
		{
			123,
			105,
			99,
			172
		})]
		public CurrentPossibleMessagesEvent(CurrentPossibleMessagesEvent @event)
			: base(@event)
		{
			if (@event != null)
			{
				// Shares the source's array; a null source leaves messages null.
				messages = @event.getMessages();
			}
		}

		public virtual void setMessages(SceneMessage[] messages)
		{
			this.messages = messages;
		}

		[LineNumberTable(new byte[]
		{
			160,
			127,
			209,
			135,
			104,
			173,
			212
		})]
		public override bool equals(object @object)
		{
			if (base.equals(@object) && (@object is CurrentPossibleMessagesEvent))
			{
				CurrentPossibleMessagesEvent currentPossibleMessagesEvent = (CurrentPossibleMessagesEvent)@object;
				// A null messages array equals only another null array, never an empty one.
				if (messages == null)
				{
					return currentPossibleMessagesEvent.getMessages() == null;
				}
				// Elements are compared pairwise with equals, in order, and the lengths must
				// match.
				return java.util.Arrays.equals(messages, currentPossibleMessagesEvent.getMessages());
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			160,
			151,
			106,
			104,
			179
		})]
		public override int hashCode()
		{
			// Base hash × 31, plus the list hash of messages when present. For example, a base
			// hash of 2 with an empty array gives 62 + 1 = 63, and with null it gives 62.
			int hash = base.hashCode() * 31;
			if (messages != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(messages));
			}
			return hash;
		}

		[LineNumberTable(new byte[]
		{
			160,
			170,
			103,
			108,
			104,
			179,
			183
		})]
		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  messages:\t");
			if (messages == null)
			{
				// Null and empty arrays both print as [], even though equals and hashCode treat
				// them differently.
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
				return;
			}
			buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(messages)));
		}
	}
}
