using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface EInstitutionTimer.</p>
    /// </summary>
    public interface EInstitutionTimer
    {
        /// <summary>
        ///  <p>startTimerFor.</p>
        /// </summary>
        /// <param name="eventIds">a long.</param>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void startTimerFor(long eventIds, ConversationAttribute ca);

        /// <summary>
        ///  <p>endsTimerFor.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void endsTimerFor(ConversationAttribute ca);
    }
}
