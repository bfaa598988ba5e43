using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
    /// <summary>
    ///  <p>Interface ConversationEvent.</p>
    /// </summary>
    public interface ConversationEvent : EInstitutionEvent
    {
        /// <summary>
        ///  <p>getConversation.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</returns>
        ConversationAttribute getConversation();
        /// <summary>
        ///  <p>setConversation.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setConversation(ConversationAttribute ca);
    }
}
