using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface SayMessageFailedEvent.</p>
    /// </summary>
    public interface SayMessageFailedEvent : SceneEvent, FailEvent
    {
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
    }
}
