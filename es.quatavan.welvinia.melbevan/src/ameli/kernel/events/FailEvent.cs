using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
    /// <summary>
    ///  <p>Interface FailEvent.</p>
    /// </summary>
    public interface FailEvent : ResultEvent, MELBEVANFailedEvent
    {
        /// <summary>
        ///  <p>getReason.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.Reason} object.</returns>
        Reason getReason();
        /// <summary>
        ///  <p>setReason.</p>
        /// </summary>
        /// <param name="r">a {@link es.quatavan.welvinia.melbevan.ameli.content.Reason} object.</param>
        void setReason(Reason r);
    }
}
