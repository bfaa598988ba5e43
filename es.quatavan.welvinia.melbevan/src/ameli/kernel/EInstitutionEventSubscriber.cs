using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface EInstitutionEventSubscriber.</p>
    /// </summary>
    public interface EInstitutionEventSubscriber
    {
        /// <summary>
        ///  <p>inform.</p>
        /// </summary>
        /// <param name="eie">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent} object.</param>
        void inform(EInstitutionEvent eie);
    }
}
