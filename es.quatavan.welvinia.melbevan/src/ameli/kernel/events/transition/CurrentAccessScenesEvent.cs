using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
    /// <summary>
    ///  <p>Interface CurrentAccessScenesEvent.</p>
    /// </summary>
    public interface CurrentAccessScenesEvent : TransitionEvent, ReplyEvent
    {
        /// <summary>
        ///  <p>getScenes.</p>
        /// </summary>
        /// <returns>an array of {@link es.quatavan.welvinia.melbevan.ameli.content.WayAttribute}
        /// objects.</returns>
        WayAttribute[] getScenes();
        /// <summary>
        ///  <p>setScenes.</p>
        /// </summary>
        /// <param name="waarr">an array of {@link es.quatavan.welvinia.melbevan.ameli.content.WayAttribute}
        /// objects.</param>
        void setScenes(WayAttribute[] waarr);
    }
}
