using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
    /// <summary>
    ///  <p>Interface ResultEvent.</p>
    /// </summary>
    public interface ResultEvent : EInstitutionEvent
    {
        /// <summary>
        ///  <p>getAction.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent} object.</returns>
        ActionEvent getAction();
        /// <summary>
        ///  <p>setAction.</p>
        /// </summary>
        /// <param name="ae">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent} object.</param>
        void setAction(ActionEvent ae);
    }
}
