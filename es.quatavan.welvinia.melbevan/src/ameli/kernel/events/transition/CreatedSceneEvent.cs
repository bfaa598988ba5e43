using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
    /// <summary>
    ///  <p>Interface CreatedSceneEvent.</p>
    /// </summary>
    public interface CreatedSceneEvent : ResultEvent, TransitionEvent
    {
        /// <summary>
        ///  <p>getScene.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</returns>
        ConversationAttribute getScene();
        /// <summary>
        ///  <p>getState.</p>
        /// </summary>
        /// <returns>a {@link java.lang.String} object.</returns>
        string getState();
        /// <summary>
        ///  <p>setState.</p>
        /// </summary>
        /// <param name="s">a {@link java.lang.String} object.</param>
        void setState(string s);
        /// <summary>
        ///  <p>setScene.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setScene(ConversationAttribute ca);
    }
}
