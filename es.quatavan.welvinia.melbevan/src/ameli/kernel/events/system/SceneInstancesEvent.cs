using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    /// <summary>
    ///  <p>Interface SceneInstancesEvent.</p>
    /// </summary>
    public interface SceneInstancesEvent : QueryEvent, SystemEvent
    {
        /// <summary>
        ///  <p>getPerformativeStructureInstance.</p>
        /// </summary>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</returns>
        ConversationAttribute getPerformativeStructureInstance();
        /// <summary>
        ///  <p>getScenes.</p>
        /// </summary>
        /// <returns>an array of {@link java.lang.String} objects.</returns>
        string[] getScenes();

        /// <summary>
        ///  <p>setScenes.</p>
        /// </summary>
        /// <param name="sarr">an array of {@link java.lang.String} objects.</param>
        void setScenes(string[] sarr);

        /// <summary>
        ///  <p>setPerformativeStructureInstance.</p>
        /// </summary>
        /// <param name="ca">a {@link es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute} object.</param>
        void setPerformativeStructureInstance(ConversationAttribute ca);
    }
}
