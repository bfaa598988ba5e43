/*
 * Ties an institution event to a conversation and adds the conversation to the base equality, hash
 * and text form.
 */
using java.lang;
using java.util;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	public class DefaultConversationEvent : DefaultEInstitutionEvent, ConversationEvent
	{
		protected internal ConversationAttribute conversation;

		/// <summary>
		/// The base no-argument constructor is called implicitly, so the time stamp is whatever it
		/// sets.
		/// </summary>
		public DefaultConversationEvent()
		{
			conversation = null;
		}

		public DefaultConversationEvent(ConversationAttribute conversation)
			: base()
		{
			this.conversation = conversation;
		}

		public DefaultConversationEvent(long timeStamp, ConversationAttribute conversation)
			: base(timeStamp)
		{
			this.conversation = conversation;
		}

		public virtual ConversationAttribute getConversation()
		{
			return conversation;
		}

		public virtual void setConversation(ConversationAttribute conversation)
		{
			this.conversation = conversation;
		}

		public override bool equals(object @object)
		{
			// Any ConversationEvent implementation can match. The conversations count as equal
			// when they are the same reference, which includes both being null, or when equals
			// says so.
			if (!base.equals(@object) || !(@object is ConversationEvent))
			{
				return false;
			}
			ConversationAttribute otherConversation = ((ConversationEvent)@object).getConversation();
			return conversation == otherConversation || (conversation != null && conversation.equals(otherConversation));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Example: base hash 5 and conversation hash 2 give 5*31+2 = 157; a null conversation
			// gives 155.
			hash *= 31;
			if (conversation != null)
			{
				hash += conversation.hashCode();
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("ConversationEvent(conversation: ").append(conversation).append(",timeStamp: ").append(timeStamp).append(")").toString();
		}
	}
}
