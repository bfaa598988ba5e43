using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface StayedAndGoneEvent.</p>
    /// </summary>
    public interface StayedAndGoneEvent : ExitedSceneEvent, ResultEvent
    {
        /// <summary>
        ///  <p>getGoneScene.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</returns>
        ConversationAttribute getGoneScene();
        /// <summary>
        ///  <p>setGoneScene.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setGoneScene(ConversationAttribute ca);
    }
}
