/*
 * Marks that a conversation has been closed, reusing the conversation and time stamp held by its
 * conversation-event base; it adds only its own equality check and text form.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultCloseConversationEvent : DefaultConversationEvent, CloseConversationEvent, ConversationEvent, EInstitutionEvent, MELBEVANEvent, SystemEvent
    {
        public DefaultCloseConversationEvent(long timeStamp, ConversationAttribute conversation)
            : base(timeStamp, conversation)
        {
        }

        public DefaultCloseConversationEvent()
        {
        }

        public DefaultCloseConversationEvent(ConversationAttribute conversation)
            : base(conversation)
        {
        }

        /// <summary>
        /// The same instance is equal at once. Otherwise the other object must itself be a
        /// CloseConversationEvent, so a different conversation event with the same conversation is
        /// not equal from this side. hashCode is inherited unchanged.
        /// </summary>
        public override bool equals(object @object)
        {
            return this == @object || (@object is CloseConversationEvent && base.equals(@object));
        }

        public override string toString()
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("CloseConversationEvent(conversation:");
            stringBuffer.append(conversation);
            stringBuffer.append(",timeStamp: ");
            stringBuffer.append(timeStamp);
            stringBuffer.append(")");
            return stringBuffer.toString();
        }
    }
}
