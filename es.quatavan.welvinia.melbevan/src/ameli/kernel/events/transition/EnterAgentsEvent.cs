using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
    /// <summary>
    ///  <p>Interface EnterAgentsEvent.</p>
    /// </summary>
    public interface EnterAgentsEvent : TransitionSynchronizedActionEvent
    {
        /// <summary>
        /// Names the scene the agents enter.
        /// </summary>
        ConversationAttribute getScene();
        /// <summary>
        ///  <p>setScene.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setScene(ConversationAttribute ca);
    }
}
