/*
 * Marks that a conversation has finished, holding only the conversation and time stamp of its
 * conversation-event base.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
using System.Text;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultFinishedConversationEvent
        : DefaultConversationEvent, FinishedConversationEvent, ConversationEvent, EInstitutionEvent, MELBEVANEvent, SystemEvent
    {
        public DefaultFinishedConversationEvent(ConversationAttribute conversation)
            : base(conversation)
        {
        }

        public DefaultFinishedConversationEvent()
        {
        }

        public DefaultFinishedConversationEvent(long timeStamp, ConversationAttribute conversation)
            : base(timeStamp, conversation)
        {
        }

        /// <summary>
        /// There is no same-instance shortcut. The other object must be a FinishedConversationEvent
        /// and pass the base comparison, and hashCode is inherited unchanged.
        /// </summary>
        public override bool equals(object @object)
        {
            return @object is FinishedConversationEvent && base.equals(@object);
        }

        public override string toString()
        {
            return new java.lang.StringBuilder().append("FinishedConversationEvent(conversation:").append(conversation).append(", timeStamp: ").append(timeStamp).append(")").toString();
        }
    }
}
