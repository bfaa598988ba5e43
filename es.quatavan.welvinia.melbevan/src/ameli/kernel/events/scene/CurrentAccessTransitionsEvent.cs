using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface CurrentAccessTransitionsEvent.</p>
    /// </summary>
    public interface CurrentAccessTransitionsEvent : SceneEvent, ReplyEvent
    {
        /// <summary>
        ///  <p>getTransitions.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</returns>
        ConversationAttribute[] getTransitions();
        /// <summary>
        ///  <p>setTransitions.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setTransitions(ConversationAttribute[] ca);
    }
}
