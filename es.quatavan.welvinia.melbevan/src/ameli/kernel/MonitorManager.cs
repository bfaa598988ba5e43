/*
 * Turns the events an institution publishes into calls on the monitors that watch it. Each monitor
 * is wrapped in a MonitorLayer that is kept in a shared list. Events arriving on the informer
 * thread before activeMonitorManager() are held back, and that method replays them in order once
 * the layers are started. After activation, informed() takes a snapshot of the layers and makes
 * one callback per layer, chosen by the event's type. shutDown() stops the layers but keeps them
 * in the list, then runs the base shutdown, which drops any events still queued.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.kernel.monitor;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// Tells the monitors of an institution what happens in it: each event the manager is informed
    /// of becomes the matching EInstitutionMonitor callback, made on the MonitorLayer of every
    /// monitor (the layer delivers it on its own thread). The layers start delivering once the
    /// manager is activated.
    /// </summary>
    public class MonitorManager : Manager
    {
        /// <summary>the layers (MonitorLayer), one a monitor.</summary>
        protected internal java.util.List layers;

        /// <summary>
        /// True only between activeMonitorManager() and shutDown(). It is read and written only
        /// while holding the lock on layers, so the check in informed() and the replay of pending
        /// cannot interleave.
        /// </summary>
        protected internal bool active;

        /// <summary>the events informed before the manager is active (the scenes an institution starts with).</summary>
        protected internal java.util.List pending = new java.util.ArrayList();

        /// <summary>
        /// Nothing shown in this class publishes, so the publisher is only handed on to the base
        /// class.
        /// </summary>
        public MonitorManager(EInstitutionEventPublisher publisher) : base(publisher)
        {
            // A synchronized list, because layers are added and removed from caller threads while
            // informed() reads them on the informer thread. Every multi-step use, such as
            // iterating or checking and then adding, also locks the list itself.
            layers = java.util.Collections.synchronizedList(new java.util.ArrayList());
            active = false;
        }

        /// <summary>
        /// Builds a manager without a publisher; this class receives events through inform() and
        /// never sends any.
        /// </summary>
        public MonitorManager() : this(null)
        {
        }

        /// <summary>
        /// Returns false for a null monitor and true otherwise. Adding the same monitor twice
        /// creates two layers, so it then receives every callback twice.
        /// </summary>
        public virtual bool add(EInstitutionMonitor monitor)
        {
            if (monitor == null)
            {
                return false;
            }
            // The layer is built outside the lock; only the insertion and the start need to be
            // atomic with respect to active.
            MonitorLayer layer = new MonitorLayer(monitor);
            lock (layers)
            {
                layers.add(layer);
                // Once the manager is already active, a new layer is started at once. Otherwise
                // activeMonitorManager() starts it along with the rest.
                if (active)
                {
                    layer.start();
                }
            }
            return true;
        }

        /// <summary>
        /// Matches by reference, not equals(), and stops at the first match. A monitor added twice
        /// therefore needs two calls, and each call returns true while a layer for it remains.
        /// </summary>
        public virtual bool remove(EInstitutionMonitor monitor)
        {
            lock (layers)
            {
                for (int i = 0; i < layers.size(); i++)
                {
                    MonitorLayer layer = (MonitorLayer)layers.get(i);
                    if (layer.eInstitutionMonitor == monitor)
                    {
                        // The layer is stopped before it leaves the list. A callback already
                        // running on a snapshot taken by getLayers() can still reach this layer.
                        layer.stop();
                        layers.remove(i);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Stops and drops every layer but leaves active unchanged, so monitors added afterwards
        /// start immediately if the manager is active.
        /// </summary>
        public virtual void clear()
        {
            lock (layers)
            {
                for (int i = 0; i < layers.size(); i++)
                {
                    ((MonitorLayer)layers.get(i)).stop();
                }
                layers.clear();
            }
        }

        /// <summary>
        /// Starts the delivery to the monitors (events informed before are delivered then).
        /// </summary>
        public virtual void activeMonitorManager()
        {
            // Holding the lock makes informed() on the informer thread wait until the replay ends.
            // Without it, a new event could reach the layers before older pending ones.
            lock (layers)
            {
                active = true;
                // Layers are started before the replay so that the replayed callbacks have a
                // running layer to go to.
                for (int i = 0; i < layers.size(); i++)
                {
                    ((MonitorLayer)layers.get(i)).start();
                }
                // Each replayed event passes the active check in informed(), because active is
                // already true. The nested lock on layers is re-entrant, so it does not block this
                // thread.
                for (int i = 0; i < pending.size(); i++)
                {
                    informed((EInstitutionEvent)pending.get(i));
                }
                // Cleared after the replay. Events queued after shutDown() and a later activation
                // would otherwise be delivered twice.
                pending.clear();
            }
        }

        /// <summary>
        /// Layers are stopped but kept, so a later activeMonitorManager() starts the same monitors
        /// again. The base shutdown then clears the queue and ends the informer thread.
        /// </summary>
        public override bool shutDown()
        {
            lock (layers)
            {
                active = false;
                for (int i = 0; i < layers.size(); i++)
                {
                    ((MonitorLayer)layers.get(i)).stop();
                }
            }
            return base.shutDown();
        }

        /// <summary>
        /// The layers to inform of an event.
        /// </summary>
        protected internal virtual MonitorLayer[] getLayers()
        {
            // Returns a copy of the list taken under the lock. Callers can iterate it without
            // holding the lock while monitors are added or removed.
            lock (layers)
            {
                return (MonitorLayer[])layers.toArray(new MonitorLayer[layers.size()]);
            }
        }

        /// <summary>
        /// Whether a conversation is a transition (its type is AND, OR or ORX) and not a scene.
        /// </summary>
        protected internal static bool isTransition(ConversationAttribute conversation)
        {
            // A null conversation or a null type gives false, so that conversation is treated as a
            // scene.
            string type = conversation == null ? null : conversation.getType();
            // The comparison ignores case: "and", "Or" and "ORX" are all transitions, while "ORXX"
            // or an empty type is not.
            return "AND".Equals(type, global::System.StringComparison.OrdinalIgnoreCase) || "OR".Equals(type, global::System.StringComparison.OrdinalIgnoreCase) || "ORX".Equals(type, global::System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs on the informer thread. The lock covers only the active check and the append to
        /// pending; callbacks are made outside it, so a slow monitor does not block add() or
        /// remove().
        /// </summary>
        protected internal override void informed(EInstitutionEvent @event)
        {
            lock (layers)
            {
                if (!active)
                {
                    pending.add(@event);
                    return;
                }
            }
            // The event's own time stamp is read once, so every layer gets the same time, and a
            // replayed pending event keeps the time at which it happened.
            long time = @event.getTimeStamp();
            MonitorLayer[] all = getLayers();
            for (int i = 0; i < all.Length; i++)
            {
                // A callback that throws ends the loop for the remaining layers. The exception
                // then reaches the informer thread, which logs it and moves on to the next event.
                inform(all[i], @event, time);
            }
        }

        /// <summary>
        /// Makes on the layer the callback that matches the event.
        /// </summary>
        protected internal virtual void inform(MonitorLayer layer, EInstitutionEvent @event, long time)
        {
            // The branches are tested in order and the first match wins, so a type placed earlier
            // is preferred over a later one it may also match. An event that matches no branch is
            // ignored without any notice.
            if (@event is StayedAndGoneEvent)
            {
                // The agent and the scene being left come from the original action. The scene the
                // agent goes on to comes from the result event.
                ExitSceneEvent action = (ExitSceneEvent)((StayedAndGoneEvent)@event).getAction();
                layer.stayedAndGone(action.getConversation(), ((StayedAndGoneEvent)@event).getGoneScene(), action.getAgent().getName(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitedSceneEvent)
            {
                // Only the agent's name is passed on, not the whole attribute.
                ExitSceneEvent action = (ExitSceneEvent)((ResultEvent)@event).getAction();
                layer.exitedScene(action.getConversation(), action.getAgent().getName(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SaidMessageEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SaidMessageEvent said = (es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SaidMessageEvent)@event;
                SayMessageEvent action = (SayMessageEvent)said.getAction();
                // Passes the state the message led to, as given by the result event, along with
                // the original message.
                layer.saidMessage(action.getConversation(), action.getMessage(), said.getTarget(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageFailedEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageFailedEvent)@event;
                SayMessageEvent action = (SayMessageEvent)failed.getAction();
                // Passes the state the scene was in and the reason the message was refused.
                layer.sayMessageFailed(action.getConversation(), action.getMessage(), failed.getState(), failed.getReason(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent timeout = (es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent)@event;
                // Reported once for each player removed. SceneManager publishes one such event per
                // player.
                layer.sceneNodeTimeout(timeout.getConversation(), timeout.getAgent(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent timeout = (es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent)@event;
                // The target is the state the timeout moved the scene to.
                layer.timeout(timeout.getConversation(), timeout.getTarget(), time);
            }
            else if (@event is CreatedSubPerformativeStructureEvent)
            {
                // Tested before CreatedSceneEvent, which it is cast to, so creating a
                // sub-structure is reported as its start rather than as a new scene.
                layer.startedPerformativeStructure(((CreatedSceneEvent)@event).getScene(), time);
            }
            else if (@event is CreatedSceneEvent)
            {
                CreatedSceneEvent created = (CreatedSceneEvent)@event;
                // A created transition and a created scene go to different callbacks, and only a
                // scene reports its state.
                if (isTransition(created.getScene()))
                    layer.createdTransition(created.getScene(), time);
                else
                    layer.createdScene(created.getScene(), created.getState(), time);
                // The agents that asked for a new scene are its first players.
                CreateNodeEvent create = created.getAction() as CreateNodeEvent;
                // Only a CreateNodeEvent action carries players. For example, a creation requested
                // by two agents yields createdScene followed by two enteredScene calls, each
                // taking the action's conversation as the place the agent came from.
                AgentAttribute[] players = create == null ? null : create.getAgents();
                for (int i = 0; players != null && i < players.Length; i++)
                    layer.enteredScene(create.getConversation(), created.getScene(), players[i], time);
            }
            else if (@event is EnterTransitionFailedEvent)
            {
                EnterTransitionFailedEvent failed = (EnterTransitionFailedEvent)@event;
                EnterTransitionEvent action = (EnterTransitionEvent)failed.getAction();
                layer.moveToTransitionFailed(action.getFrom(), action.getConversation(), action.getAgent().getName(), failed.getReason(), time);
            }
            else if (@event is EnteredAgentsEvent)
            {
                EnteredAgentsEvent entered = (EnteredAgentsEvent)@event;
                EnterAgentsEvent action = (EnterAgentsEvent)entered.getAction();
                // The agents that entered now, not every player already in the scene.
                AgentAttribute[] players = action.getAgents();
                for (int i = 0; players != null && i < players.Length; i++)
                {
                    // The event's own type decides the callback for every player. A sub-structure
                    // exit or entry is reported as a performative-structure callback, and anything
                    // else as enteredScene.
                    if (@event is ExitedSubPerformativeStructureEvent)
                        layer.exitedPerformativeStructure(action.getScene(), players[i], time);
                    else if (@event is EnteredSubPerformativeStructureEvent)
                        layer.enteredPerformativeStructure(action.getScene(), players[i], time);
                    else
                        layer.enteredScene(action.getConversation(), action.getScene(), players[i], time);
                }
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredTransitionEvent)
            {
                EnterTransitionEvent action = (EnterTransitionEvent)((ResultEvent)@event).getAction();
                // Reports the scene the agent came from, the transition it entered, and the
                // agent's name.
                layer.enteredTransition(action.getFrom(), action.getConversation(), action.getAgent().getName(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent exited = (es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent)@event;
                layer.exitedTransition(exited.getConversation(), exited.getAgentName(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesFailedEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesFailedEvent failed = (es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesFailedEvent)@event;
                es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent action = (es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent)failed.getAction();
                // Tested before MoveToScenesEvent so that a failed move is not reported as a move.
                layer.moveToScenesFailed(action.getConversation(), action.getWays(), action.getAgentName(), failed.getReason(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent move = (es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent)@event;
                layer.moveToScenes(move.getConversation(), move.getWays(), move.getAgentName(), time);
            }
            else if (@event is SynchronizedMoveToScenesEvent)
            {
                SynchronizedMoveToScenesEvent move = (SynchronizedMoveToScenesEvent)@event;
                string[] agents = move.getAgents();
                // One callback per agent name, each carrying the same synchronized ways. A null
                // list of agents produces no calls.
                for (int i = 0; agents != null && i < agents.Length; i++)
                {
                    layer.synchronizedMoveToScenes(move.getConversation(), move.getSynchronizedWays(), agents[i], time);
                }
            }
            else if (@event is DefaultChangedAgentPropertyEvent)
            {
                // Agent and conversation property changes are tested before
                // DefaultChangedPropertyEvent, so each reaches the overload that names its owner.
                DefaultChangedAgentPropertyEvent changed = (DefaultChangedAgentPropertyEvent)@event;
                layer.changedPropertyValue(changed.getAgent(), changed.getProperty(), changed.getValue(), time);
            }
            else if (@event is DefaultChangedConversationPropertyEvent)
            {
                DefaultChangedConversationPropertyEvent changed = (DefaultChangedConversationPropertyEvent)@event;
                layer.changedPropertyValue(changed.getConversation(), changed.getProperty(), changed.getValue(), time);
            }
            else if (@event is DefaultChangedPropertyEvent)
            {
                DefaultChangedPropertyEvent changed = (DefaultChangedPropertyEvent)@event;
                // The overload without an owner, used for a change to the institution's own
                // properties.
                layer.changedPropertyValue(changed.getProperty(), changed.getValue(), time);
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedPerformativeStructureEvent)
            {
                // Tested before FinishedConversationEvent, so the end of a performative structure
                // is not reported as a destroyed scene.
                layer.finishedPerformativeStructure(((ConversationEvent)@event).getConversation(), time);
            }
            else if (@event is FinishedConversationEvent)
            {
                ConversationAttribute conversation = ((ConversationEvent)@event).getConversation();
                // The type of the finished conversation decides between destroyedTransition and
                // destroyedScene, as it does when the conversation is created.
                if (isTransition(conversation))
                    layer.destroyedTransition(conversation, time);
                else
                    layer.destroyedScene(conversation, time);
            }
            else if (@event is SubPerformativeStructureNodeTimeoutEvent)
            {
                SubPerformativeStructureNodeTimeoutEvent timeout = (SubPerformativeStructureNodeTimeoutEvent)@event;
                // A single callback carries all the agents, unlike the per-player scene node
                // timeout.
                layer.finishedSubPerformativeStructureNodeByTimeout(timeout.getConversation(), timeout.getAgents(), time);
            }
            else if (@event is NormativePositionAddedEvent)
            {
                // Normative position callbacks are given no time stamp.
                layer.normativePositionAdded(((DefaultNormativePositionEvent)@event).getNormativePosition());
            }
            else if (@event is NormativePositionRemovedEvent)
            {
                layer.normativePositionRemoved(((DefaultNormativePositionEvent)@event).getNormativePosition());
            }
        }
    }
}
