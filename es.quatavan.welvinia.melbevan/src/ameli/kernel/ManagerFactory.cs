using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    ///  <p>Interface ManagerFactory.</p>
    /// </summary>
    public interface ManagerFactory
    {
        /// <summary>
        ///  <p>createSceneManager.</p>
        /// </summary>
        /// <param name="se">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.SceneEnvironment} object.</param>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager} object.</returns>
        SceneManager createSceneManager(SceneEnvironment se);

        /// <summary>
        ///  <p>createTransitionManager.</p>
        /// </summary>
        /// <param name="te">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.TransitionEnvironment} object.</param>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager} object.</returns>
        TransitionManager createTransitionManager(TransitionEnvironment te);

        /// <summary>
        ///  <p>createAgentManager.</p>
        /// </summary>
        /// <param name="ai">a {@link es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface} object.</param>
        /// <param name="aa">a {@link es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute} object.</param>
        /// <returns>a {@link es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager} object.</returns>
        AgentManager createAgentManager(AgentInterface ai, AgentAttribute aa);
    }
}
