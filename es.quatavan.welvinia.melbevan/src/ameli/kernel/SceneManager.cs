/*
 * Applies the actions agents take in a single scene to its SceneEnvironment, one at a time on the
 * informer thread, and publishes a result event for each one. A success publishes the matching
 * result; a refusal or an EnvironmentException publishes a failure with a reason. Exit, say, scene
 * timeout and node timeout then call checkFinished(), which publishes the end of the conversation
 * the first time the environment reports that it is finished. A close request stops the
 * environment and shuts the manager down.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using Level = org.apache.log4j.Level;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// Runs one scene: the agent actions on the scene (enter, exit, stay and go, say) are applied
    /// to its environment, in the order they arrive on the informer thread, and their results are
    /// published. When the scene finishes, the end of its conversation is published once.
    /// </summary>
    public abstract class SceneManager : PropertiesManager
    {
        protected internal SceneEnvironment environment;

        /// <summary>
        /// Set only by checkFinished(), and never reset, so the end of a scene is published at most
        /// once.
        /// </summary>
        protected internal bool finished;

        public SceneManager(SceneEnvironment environment, EInstitutionEventPublisher publisher)
            : base(publisher)
        {
            this.environment = environment;
            this.finished = false;
            // Replaces the logger made by the base class with one named by class and conversation,
            // so that each scene's messages can be told apart.
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + environment.getConversation());
        }

        public virtual ConversationAttribute getConversation()
        {
            return (environment.getConversation());
        }

        public virtual SceneEnvironment getEnvironment()
        {
            return (environment);
        }

        /// <summary>
        /// Called by the scene's timer when a timeout has moved the scene from state to exchange.
        /// </summary>
        public virtual void timeoutSucceed(string state, string exchange)
        {
            // Publishes a copy of the conversation together with the player names current at that
            // moment, then checks whether the timeout ended the scene.
            publisher.publish(new DefaultSceneTimeoutEvent(new ConversationAttribute(environment.getConversation()), state, exchange, getPlayerNames()));
            checkFinished();
        }

        /// <summary>
        /// The first matching type wins. A property change is applied to the environment and
        /// nothing is published from here. Any other event is only logged, at warn level.
        /// </summary>
        protected internal override void informed(EInstitutionEvent @event)
        {
            if (logger.isDebugEnabled())
                logger.debug("Received the event '" + @event + "'.");

            if (@event is EnterAgentsEvent)
                informed((EnterAgentsEvent) @event);
            else if (@event is StayAndGoEvent)
                informed((StayAndGoEvent) @event);
            else if (@event is ExitSceneEvent)
                informed((ExitSceneEvent) @event);
            else if (@event is SayMessageEvent)
                informed((SayMessageEvent) @event);
            else if (@event is NodeTimeoutEvent)
                informed((NodeTimeoutEvent) @event);
            else if (@event is CloseConversationEvent)
                informed((CloseConversationEvent) @event);
            else if (@event is DefaultChangedPropertyEvent)
                environment.changePropertyValue(((DefaultChangedPropertyEvent) @event).getProperty(), ((DefaultChangedPropertyEvent) @event).getValue());
            else if (logger.isEnabledFor(Level.WARN))
                logger.warn("Unexpected event '" + @event + "'.");
        }

        protected internal virtual void informed(EnterAgentsEvent @event)
        {
            try
            {
                // A false result is published as UNREACHABLE_CONVERSATION. An exception's own
                // reason is used instead. A successful entry reports the state and the full list
                // of players after the new agents were added.
                if (environment.addPlayers(@event.getAgents()))
                {
                    publisher.publish(new DefaultEnteredAgentsEvent(@event, environment.getState(), environment.getPlayers()));
                    return;
                }
                publisher.publish(new DefaultEnterAgentsFailedEvent(@event, new Reason(Reason.UNREACHABLE_CONVERSATION)));
            }
            catch (EnvironmentException e)
            {
                publisher.publish(new DefaultEnterAgentsFailedEvent(@event, e.getReason()));
            }
        }

        protected internal virtual void informed(ExitSceneEvent @event)
        {
            // The state is read before the removal, so the published scene properties are those of
            // the state the agent left from.
            string state = environment.getState();
            try
            {
                // False means the agent was not playing, which is published as NOT_PLAY_AGENT.
                // Only a successful exit can finish the scene.
                if (environment.removePlayer(@event.getAgent()))
                {
                    publisher.publish(new DefaultExitedSceneEvent(@event, environment.getSceneProperties(state)));
                    checkFinished();
                    return;
                }
                publisher.publish(new DefaultExitSceneFailedEvent(@event, new Reason(Reason.NOT_PLAY_AGENT)));
            }
            catch (EnvironmentException e)
            {
                publisher.publish(new DefaultExitSceneFailedEvent(@event, e.getReason()));
            }
        }

        protected internal virtual void informed(StayAndGoEvent @event)
        {
            // A stay-and-go does not call checkFinished(); it publishes a copy of the conversation
            // together with the properties of the state it came from.
            string state = environment.getState();
            try
            {
                if (environment.stayAndGoPlayer(@event.getAgent()))
                {
                    publisher.publish(new DefaultStayedAndGoneEvent(@event, new ConversationAttribute(environment.getConversation()), environment.getSceneProperties(state)));
                    return;
                }
                publisher.publish(new DefaultStayAndGoFailedEvent(@event, new Reason(Reason.NOT_PLAY_AGENT)));
            }
            catch (EnvironmentException e)
            {
                publisher.publish(new DefaultStayAndGoFailedEvent(@event, e.getReason()));
            }
        }

        protected internal virtual void informed(SayMessageEvent @event)
        {
            // The source is read before say() moves the scene. A failure reports the state in
            // which the message was refused.
            string source = environment.getState();
            try
            {
                // say() returns the state the message led to. It is published together with the
                // current player names before the scene is checked for its end.
                string target = environment.say(@event.getMessage());
                publisher.publish(new DefaultSaidMessageEvent(@event, source, target, getPlayerNames()));
                checkFinished();
            }
            catch (EnvironmentException e)
            {
                publisher.publish(new DefaultSayMessageFailedEvent(@event, source, e.getReason()));
            }
        }

        /// <summary>
        /// The scene node's time is over: its timer actions are done and every player is put out
        /// of the scene.
        /// </summary>
        protected internal virtual void informed(NodeTimeoutEvent @event)
        {
            // The state and scene properties are captured once, before the timer actions and the
            // removals, and are shared by every published event.
            string state = environment.getState();
            environment.doSceneNodeTimerActions();
            java.util.List sceneProperties = environment.getSceneProperties(state);
            // Iterates over a snapshot of the players taken before any removal. Each player
            // produces one removal and one timeout event, and the result of removePlayer() is not
            // checked.
            AgentAttribute[] players = environment.getPlayers();
            for (int i = 0; players != null && i < players.Length; i++)
            {
                environment.removePlayer(players[i]);
                publisher.publish(new DefaultSceneNodeTimeoutEvent(new ConversationAttribute(environment.getConversation()), players[i], sceneProperties));
            }
            checkFinished();
        }

        protected internal virtual void informed(CloseConversationEvent @event)
        {
            // The environment is stopped before shutDown(), which drops any actions still queued.
            // No end of conversation is published on this path.
            environment.stop();
            shutDown();
        }

        /// <summary>
        /// Publishes, once, that the conversation of the scene has finished.
        /// </summary>
        protected internal virtual void checkFinished()
        {
            // For example, if a message ends the scene, the end is published. A later timeout or
            // exit on the same scene finds finished set and publishes nothing.
            if (!finished && environment.isFinished())
            {
                finished = true;
                publisher.publish(new DefaultFinishedConversationEvent(new ConversationAttribute(environment.getConversation())));
            }
        }

        protected internal virtual string[] getPlayerNames()
        {
            // A null player array gives an empty array, so callers never receive null.
            AgentAttribute[] players = environment.getPlayers();
            if (players == null)
                return (new string[0]);

            string[] names = new string[players.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = players[i].getName();
            return (names);
        }

        public override string toString()
        {
            return ("SceneManager(" + environment.getConversation() + ")");
        }
    }
}
