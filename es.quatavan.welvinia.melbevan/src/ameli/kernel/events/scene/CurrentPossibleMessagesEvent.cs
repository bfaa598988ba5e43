using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface CurrentPossibleMessagesEvent.</p>
    /// </summary>
    public interface CurrentPossibleMessagesEvent : SceneEvent, ReplyEvent
    {
        /// <summary>
        ///  <p>getMessages.</p>
        /// </summary>
        /// <returns>an array of {@link es.quatavan.welvinia.melbevan.ameli.content.SceneMessage}
        /// objects.</returns>
        SceneMessage[] getMessages();

        /// <summary>
        ///  <p>setMessages.</p>
        /// </summary>
        /// <param name="smarr">an array of {@link es.quatavan.welvinia.melbevan.ameli.content.SceneMessage}
        /// objects.</param>
        void setMessages(SceneMessage[] smarr);
    }
}
