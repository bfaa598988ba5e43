/*
 * Carries the scene message of a say action, on top of the conversation and time stamp kept by
 * DefaultConversationEvent. equals and hashCode extend the base versions with the message, and
 * toString prints all three fields. The no-argument constructor leaves the message null.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An agent says a message in a scene (the conversation); the scene manager answers with a
	/// SaidMessageEvent or a SayMessageFailedEvent.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent" })]
	public class DefaultSayMessageEvent : DefaultConversationEvent, SayMessageEvent
	{
		protected internal SceneMessage message;

		public DefaultSayMessageEvent()
		{
			message = null;
		}

		public DefaultSayMessageEvent(ConversationAttribute conversation, SceneMessage message)
			: base(conversation)
		{
			this.message = message;
		}

		public DefaultSayMessageEvent(long timeStamp, ConversationAttribute conversation, SceneMessage message)
			: base(timeStamp, conversation)
		{
			this.message = message;
		}

		public virtual SceneMessage getMessage()
		{
			return message;
		}

		public virtual void setMessage(SceneMessage message)
		{
			this.message = message;
		}

		public override bool equals(object @object)
		{
			// base.equals settles class, time stamp and conversation first. The message is
			// compared only after that.
			if (!base.equals(@object) || !(@object is SayMessageEvent))
			{
				return false;
			}
			SceneMessage otherMessage = ((SayMessageEvent)@object).getMessage();
			// Two null messages count as equal; otherwise the message's own equals decides.
			return message == otherMessage || (message != null && message.equals(otherMessage));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			// A null message adds nothing, so the hash is then the base hash times 31.
			if (message != null)
			{
				hash += message.hashCode();
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("SayMessageEvent(conversation:").append(conversation).append(", message:").append(message).append(", timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
