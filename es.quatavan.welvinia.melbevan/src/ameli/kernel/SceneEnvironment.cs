using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.norms;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// Holds the runtime state of one scene instance: its players, current state, properties and
    /// timers.
    /// </summary>
    public interface SceneEnvironment
    {
        /// <summary>
        ///<p>addPlayers.</p> 
        /// </summary>
        /// <param name="aaarr">a{@link es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute}
        /// object.</param>
        /// <returns>a boolean.</returns>
        bool addPlayers(AgentAttribute[] aaarr);

        ConversationAttribute getConversation();

        string getState();

        /// <summary>
        /// The properties, manager and norm engine are set through these calls before start.
        /// </summary>
        void setPropertiesService(PropertiesService ps);

        void setManager(SceneManager sm);
        void setNormEngine(NormEngine ne);

        /// <summary>
        /// Starts the scene after its collaborators are set.
        /// </summary>
        void start();

        /// <summary>
        /// Time value for the scene node timer; its unit is not fixed by this interface.
        /// </summary>
        long getSceneNodeTimerTime();

        /// <summary>
        ///  <p>say.</p>
        /// </summary>
        /// <param name="sm">a {@link es.quatavan.welvinia.melbevan.ameli.content.SceneMessage} object.</param>
        /// <returns>a {@link java.lang.String} object.</returns>
        string say(SceneMessage sm);

        /// <summary>
        ///  <p>removePlayer.</p>
        /// </summary>
        /// <param name="aa">a {@link es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute} object.</param>
        /// <returns>a boolean.</returns>
        bool removePlayer(AgentAttribute aa);

        /// <summary>
        ///   <p>getPlayers.</p>
        /// </summary>
        /// <returns>an array of {@link es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute}
        /// objects.</returns>
        AgentAttribute[] getPlayers();

        /// <summary>
        ///  <p>isFinished.</p>
        /// </summary>
        /// <returns>a boolean.</returns>
        bool isFinished();

        /// <summary>
        ///  <p>isFinalState.</p>
        /// </summary>
        /// <returns>a boolean.</returns>
        bool isFinalState();

        /// <summary>
        ///  <p>agentsToPlay.</p>
        /// </summary>
        /// <returns>an array of {@link java.lang.String} objects.</returns>
        string[] agentsToPlay();

        /// <summary>
        ///  <p>stayAndGoPlayer.</p>
        /// </summary>
        /// <param name="aa">a {@link es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute} object.</param>
        /// <returns>a boolean.</returns>
        bool stayAndGoPlayer(AgentAttribute aa);

        /// <summary>
        ///  <p>timeout.</p>
        /// </summary>
        /// <returns>a {@link java.lang.String} object.</returns>
        string timeout();

        /// <summary>
        /// Returns the scene properties that apply in the given state.
        /// </summary>
        List getSceneProperties(string state);

        void clear();

        void doSceneNodeTimerActions();

        void stop();

        /// <summary>
        /// Replaces the current value of the named property.
        /// </summary>
        void changePropertyValue(string name, object value);

        /// <summary>
        /// Returns the current values of the properties, keyed by name.
        /// </summary>
        Map getCurrentPropertyValues();
    }
}
