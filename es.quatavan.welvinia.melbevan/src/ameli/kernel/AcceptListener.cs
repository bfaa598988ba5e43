using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface AcceptListener.</p>
    /// </summary>
    public interface AcceptListener
    {
        /// <summary>
        ///  <p>onAccept.</p>
        /// </summary>
        /// <param name="reply">a {@link java.lang.String} object.</param>
        /// <param name="info">a {@link java.lang.String} object.</param>
        /// <param name="source"> a{@link es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface} object.</param>
        void onAccept(string reply, string info, AgentInterface source);
    }
}
