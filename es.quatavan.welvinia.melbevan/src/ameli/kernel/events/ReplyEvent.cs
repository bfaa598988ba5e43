using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
    /// <summary>
    ///  <p>Interface ReplyEvent.</p>
    /// </summary>
    public interface ReplyEvent : EInstitutionEvent
    {
        /// <summary>
        ///  <p>getQuery.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent} object.</returns>
        QueryEvent getQuery();
        /// <summary>
        ///  <p>setQuery.</p>
        /// </summary>
        /// <param name="qe">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent} object.</param>
        void setQuery(QueryEvent qe);
    }
}
