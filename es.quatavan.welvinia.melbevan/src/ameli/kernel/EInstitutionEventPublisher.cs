using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface EInstitutionEventPublisher.</p>
    /// </summary>
    public interface EInstitutionEventPublisher
    {
        /// <summary>
        ///  <p>publish.</p>
        /// </summary>
        /// <param name="eie">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent} object.</param>
        void publish(EInstitutionEvent eie);
    }
}
