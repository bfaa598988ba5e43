/*
 * Connects one agent to the institution kernel in both directions. The agent's requests become
 * kernel action events that the manage overloads publish, while events sent to the agent go
 * through inform and add to an informer thread, started on the first queued event, that calls
 * informAgent. informAgent picks a handler by event type; the handler updates this agent's
 * environment tree (main structure, nested structures, transitions, scenes and roles) and then
 * tells the layer. An access-scenes request that needs instances of existing scenes is answered in
 * two steps: accessScenes stores the half-built answer in pendingAccessScenes and publishes a
 * query recorded in askedInstances, and informed finishes the answer when the matching reply comes
 * back. finalExit carries a synthetic exit of a final node from the entered-agents handler to the
 * exited-transition handler, and shutDown stops the informer and clears the environment.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.agent;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using Level = org.apache.log4j.Level;
using Logger = org.apache.log4j.Logger;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    /// <summary>
    /// Institution side of one agent. The agent's actions (through the layer's firewall) become
    /// kernel action events that are managed and published; the events the agent is informed of
    /// are queued on its informer thread, update the agent's environment and are told to the
    /// agent through its layer.
    /// </summary>
    public abstract class AgentManager : java.lang.Object, EInstitutionEventSubscriber
    {
        /// <summary>
        /// Destination of every action event built here, of the scene-instance queries, of the exit
        /// confirmations and of the property block/unblock answers.
        /// </summary>
        protected internal EInstitutionEventPublisher publisher;
        protected internal Logger logger;
        /// <summary>
        /// Localized log texts; null when the bundle can't be loaded, so every use must check for
        /// null and fall back to a fixed text.
        /// </summary>
        protected internal DoubleResourceBundle properties;
        /// <summary>
        /// Root of this agent's environment tree, built in the constructor and cleared by shutDown;
        /// the handlers below add and remove its transition, scene and structure environments.
        /// </summary>
        protected internal AgentEInstitutionEnvironment environment;
        protected internal AgentLayer layer;
        protected internal AgentAttribute agentAttribute;
        protected internal ElectronicInstitution eInstitution;
        protected internal NormEngine normEngine;
        /// <summary>
        /// The initial node's performative structure seeds the environment's main structure;
        /// initial and finalNode are also handed to the layer.
        /// </summary>
        protected internal ConversationAttribute initial;
        protected internal ConversationAttribute finalNode;
        /// <summary>
        /// Thread group named after the agent, created here and handed out by getInformersGroup.
        /// </summary>
        protected internal java.lang.ThreadGroup informersGroup;
        /// <summary>
        /// Created by startInformer and reset to null by shutDown, both under lock(this); while it
        /// is null, add starts a new one.
        /// </summary>
        protected internal AgentInformer informer;
        // Performative structure instances whose scene instances have been asked for.
        protected internal java.util.Set askedInstances;
        /// <summary>
        /// Maps a performative structure instance to an object pair {transition, ways array} that
        /// waits for a scene-instances reply; there is one entry per structure, so a later put for
        /// the same structure replaces the earlier pair.
        /// </summary>
        protected internal java.util.Map pendingAccessScenes;

        /// <summary>
        /// The fields the environment and layer constructors receive are set first, and the layer
        /// is created last, once the environment exists and the role is registered.
        /// </summary>
        public AgentManager(ConversationAttribute initial, ConversationAttribute finalNode, AgentInterface agent, AgentAttribute agentAttribute, ElectronicInstitution eInstitution, EInstitutionEventPublisher publisher, NormEngine normEngine)
        {
            this.publisher = publisher;
            this.agentAttribute = agentAttribute;
            this.eInstitution = eInstitution;
            this.normEngine = normEngine;
            this.initial = initial;
            this.finalNode = finalNode;
            // The logger name is the runtime class name plus the agent name, so a subclass manager
            // for agent "alice" logs under "<subclass>.alice".
            logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + agentAttribute.getName());
            try
            {
                properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<AgentManager>.Value);
            }
            catch (java.util.MissingResourceException e)
            {
                // A missing bundle does not stop construction: the error is logged only when ERROR
                // is enabled, and properties stays null.
                if (logger.isEnabledFor(Level.ERROR))
                    logger.error("It can't loaded the properties file.", e);
                properties = null;
            }
            informersGroup = new java.lang.ThreadGroup(agentAttribute.getName());
            // Both collections are wrapped as synchronized because the agent's calls add to them
            // while the informer thread's reply handling removes from them.
            askedInstances = java.util.Collections.synchronizedSet(new java.util.HashSet());
            pendingAccessScenes = java.util.Collections.synchronizedMap(new java.util.HashMap());
            // The main structure instance comes from the initial node, or is null when no initial
            // node is given.
            environment = new AgentEInstitutionEnvironment(agentAttribute.getName(), eInstitution, initial == null ? null : initial.getPerformativeStructure(), this);
            environment.addRole(agentAttribute.getRole());
            // The agent counts as playing from construction until shutDown sets this back to
            // false.
            environment.setPlaying(true);
            layer = new AgentLayer(initial, finalNode, agent, agentAttribute.getName(), this);
        }

        public virtual EInstitutionInterface getEInstitutionInterface()
        {
            // Null until the layer has been created.
            return (layer == null ? null : layer.getEInstitutionInterface());
        }

        public virtual java.lang.ThreadGroup getInformersGroup()
        {
            return (informersGroup);
        }

        public virtual void startInformer()
        {
            // Locking makes starting idempotent: a second call, or a call racing with add, finds
            // the informer already set and returns.
            lock (this)
            {
                if (informer != null)
                    return;

                informer = new AgentInformer(this, logger);
                informer.start();
            }
        }

        /// <summary>
        /// Queues the event for the informer thread.
        /// </summary>
        public virtual void inform(EInstitutionEvent @event)
        {
            // Returns right away; the event is handled later on the informer thread through
            // informAgent.
            add(@event);
        }

        protected internal virtual void add(EInstitutionEvent @event)
        {
            // The null check is done without the lock; startInformer repeats it under the lock
            // before creating a thread.
            if (informer == null)
                startInformer();
            informer.inform(@event);
        }

        public virtual bool shutDown()
        {
            // The informer is stopped and dropped under the same lock that startInformer uses; any
            // later inform starts a fresh informer.
            lock (this)
            {
                if (informer != null)
                {
                    informer.shutDown();
                    informer = null;
                }
            }
            // The environment is marked not playing and emptied after the thread is stopped, and
            // the method always reports true.
            environment.setPlaying(false);
            environment.clear();
            return (true);
        }

        public override string toString()
        {
            return ("AgentManager(" + agentAttribute + ")");
        }

        // ---------------------------------------------------------------- agent actions

        /// <summary>
        /// The transitions reachable from a scene of the agent's structure, read from the
        /// specification: every transition an arc leaves the scene node for.
        /// </summary>
        public virtual void accessTransitions(ConversationAttribute scene)
        {
            // Without an environment for the scene's structure, or without a node of that name in
            // its model, the agent receives an empty array.
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(scene);
            java.util.ArrayList transitions = new java.util.ArrayList();
            PerformativeStructure ps = psEnvironment == null ? null : psEnvironment.getPerformativeStructure();
            PerformativeStructureNode node = ps == null ? null : ps.getNode(scene.getName());
            if (node != null)
            {
                java.util.List arcs = ps.getArcsBySource(node);
                // Only arcs from the scene to a transition count; any other arc leaving the node
                // is skipped. For a scene with arcs to transitions "t1" and "t2", the agent gets
                // two attributes.
                for (int i = 0; arcs != null && i < arcs.size(); i++)
                {
                    object arc = arcs.get(i);
                    if (arc is ProtocolToTransitionArc)
                    {
                        TransitionNode transition = ((ProtocolToTransitionArc) arc).getTargetTransition();
                        string name = transition.getName();
                        // Each transition is described by id 0, its name in both name fields and
                        // the scene's structure instance as parent, the same shape that
                        // moveToTransition builds.
                        transitions.add(new ConversationAttribute(0L, name, name, new ConversationAttribute(scene.getPerformativeStructure())));
                    }
                }
            }
            // The array is sized to the list so toArray fills it in place.
            ConversationAttribute[] result = new ConversationAttribute[transitions.size()];
            layer.informCurrentAccessTransitions(scene, (ConversationAttribute[]) transitions.toArray(result));
        }

        public virtual void moveToTransition(ConversationAttribute from, string transition, AgentAttribute[] agents)
        {
            // Only the transition's name is known here, so its attribute is built as in
            // accessTransitions; the agent is described with the role it plays in the scene it
            // leaves.
            ConversationAttribute conversation = new ConversationAttribute(0L, transition, transition, new ConversationAttribute(from.getPerformativeStructure()));
            manage(new DefaultEnterTransitionEvent(from, conversation, getAgentIn(from), agents, null));
        }

        public virtual void joinToTransition(ConversationAttribute from, ConversationAttribute transition, AgentAttribute[] agents)
        {
            // Unlike moveToTransition, joining targets a transition attribute the agent already
            // holds.
            manage(new DefaultJoinTransitionEvent(from, transition, getAgentIn(from), agents, null));
        }

        public virtual void possibleMessages(ConversationAttribute scene)
        {
            manage(new DefaultPossibleMessagesEvent(scene));
        }

        public virtual void saySceneMessage(ConversationAttribute scene, SceneMessage message)
        {
            manage(new DefaultSayMessageEvent(scene, message));
        }

        public virtual void exitScene(ConversationAttribute scene)
        {
            manage(new DefaultExitSceneEvent(scene, getAgentIn(scene)));
        }

        public virtual void stayAndGoScene(ConversationAttribute scene)
        {
            manage(new DefaultStayAndGoEvent(scene, getAgentIn(scene)));
        }

        /// <summary>
        /// The scenes reachable from a transition the agent is in, as its transition environment
        /// knows them.
        /// </summary>
        public virtual void accessScenes(ConversationAttribute transition)
        {
            // Without an environment for this transition the agent is not in it, so the request
            // fails with NO_PLAYING_CONVERSATION and an empty set of ways.
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(transition);
            AgentTransitionEnvironment transitionEnvironment = psEnvironment == null ? null : psEnvironment.getTransitionEnvironment(transition);
            if (transitionEnvironment == null)
            {
                manage(new DefaultMoveToScenesFailedEvent(new DefaultMoveToScenesEvent(transition, agentAttribute.getName(), new WayAttribute[0]), new Reason(Reason.NO_PLAYING_CONVERSATION)));
                return;
            }
            // Ways are copied into an array because those to existing scenes are filled in later,
            // in place, by informed.
            java.util.Set ways = transitionEnvironment.getAccessScenes();
            WayAttribute[] result = new WayAttribute[ways == null ? 0 : ways.size()];
            if (ways != null)
                ways.toArray(result);
            java.util.List ones = new java.util.ArrayList();
            // A way whose destination is "ONE" and which has no conversation ids yet needs the
            // live instances of its scene. Example: ways [A: ONE without ids, B: another
            // destination] give ones = [A].
            for (int i = 0; i < result.Length; i++)
                if ("ONE".Equals(result[i].getDestination()) && !result[i].hasConversationIds())
                    ones.add(result[i].getSceneName());
            // When no way needs instances, the answer goes back at once and nothing is queued.
            if (ones.isEmpty())
            {
                layer.informCurrentAccessScenes(transition, result);
                return;
            }
            // ways to existing scenes get their instances before the answer goes back
            pendingAccessScenes.put(transition.getPerformativeStructure(), new object[] { transition, result });
            string[] scenes = new string[ones.size()];
            ones.toArray(scenes);
            askInstances(scenes, transition.getPerformativeStructure());
        }

        public virtual void moveToScenes(ConversationAttribute transition, WayAttribute[] ways)
        {
            // Ways are passed exactly as the agent chose them, after any instance ids were added
            // by informed.
            manage(new DefaultMoveToScenesEvent(transition, agentAttribute.getName(), ways));
        }

        /// <summary>
        /// Every action overload hands its event to the kernel unchanged; only the FailEvent
        /// overload differs and stays local.
        /// </summary>
        protected internal virtual void manage(EnterTransitionEvent @event)
        {
            publisher.publish(@event);
        }

        protected internal virtual void manage(MoveToScenesEvent @event)
        {
            publisher.publish(@event);
        }

        protected internal virtual void manage(SayMessageEvent @event)
        {
            publisher.publish(@event);
        }

        protected internal virtual void manage(ExitSceneEvent @event)
        {
            publisher.publish(@event);
        }

        protected internal virtual void manage(PossibleMessagesEvent @event)
        {
            publisher.publish(@event);
        }

        /// <summary>
        /// A refused action: its failure is told to the agent.
        /// </summary>
        protected internal virtual void manage(FailEvent @event)
        {
            // A failure built locally is queued to this agent's own informer rather than
            // published, so it reaches the agent through informAgent like any kernel answer.
            inform(@event);
        }

        /// <summary>
        /// The agent as it plays in a conversation: its name with the role of the conversation's
        /// environment, or the role it entered with.
        /// </summary>
        protected internal virtual AgentAttribute getAgentIn(ConversationAttribute conversation)
        {
            // Example: agent "bob" who entered as "buyer" but whose environment for this scene
            // holds the role "bidder" is returned as ("bob", "bidder"); without a role environment
            // a copy of his entry attribute is returned.
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(conversation);
            AgentProtocolEnvironment protocol = psEnvironment == null ? null : psEnvironment.getProtocolEnvironment(conversation);
            AgentRoleEnvironment role = protocol == null ? null : protocol.getRoleEnvironment();
            if (role == null)
                return (new AgentAttribute(agentAttribute));
            return (new AgentAttribute(agentAttribute.getName(), role.getRole().getName()));
        }

        protected internal virtual void setAgent(ConversationAttribute conversation, ExitSceneEvent @event)
        {
            // Used to describe the agent in an exit with the role it plays in that conversation.
            @event.setAgent(getAgentIn(conversation));
        }

        protected internal virtual AgentPerformativeStructureEnvironment getPSEnvironmentFor(ConversationAttribute conversation)
        {
            // Without a main environment or a conversation the result is main, which may be null.
            AgentPerformativeStructureEnvironment main = environment.getMainPSEnvironment();
            if (main == null || conversation == null)
                return (main);

            // A conversation of the main structure itself belongs to main.
            if (main.getInstance().equals(conversation.getPerformativeStructure()))
                return (main);

            // Otherwise the conversation's structure instance is looked up through main; a match
            // that is a nested structure environment is used, and anything else falls back to
            // main.
            AgentProtocolEnvironment protocol = main.getProtocolEnvironment(conversation.getPerformativeStructure());
            if (protocol is AgentPerformativeStructureEnvironment)
                return ((AgentPerformativeStructureEnvironment) protocol);
            return (main);
        }

        protected internal virtual void askInstances(string[] scenes, ConversationAttribute psInstance)
        {
            // The query is recorded before publishing so that informed can tell this agent's reply
            // apart from replies to other agents' queries.
            SceneInstancesEvent query = new DefaultSceneInstancesEvent(scenes, psInstance);
            askedInstances.add(query);
            publisher.publish(query);
        }

        /// <summary>
        /// The agent has left a performative structure: its environment goes and the exit is
        /// published; leaving the main structure is leaving the institution, which tells the
        /// agent once it no longer counts it as a player.
        /// </summary>
        protected internal virtual void sendConfirmExitPerformativeStructure(AgentPerformativeStructureEnvironment psEnvironment)
        {
            // The exit of the structure instance is published first; leaving the main structure
            // also publishes the institution exit, whose echo later reaches the layer through
            // informAgent.
            ConversationAttribute instance = psEnvironment.getInstance();
            publisher.publish(new DefaultExitedPerformativeStructureEvent(instance, agentAttribute.getName()));
            if (psEnvironment == environment.getMainPSEnvironment())
                publisher.publish(new DefaultExitedEInstitutionEvent(agentAttribute.getName()));
            else
            {
                // For a nested structure, its environment is detached from its parent and cleared;
                // the main environment is left in place.
                AgentPerformativeStructureEnvironment parent = psEnvironment.getPSEnvironment();
                if (parent != null)
                    parent.removeProtocolEnvironment(psEnvironment);
                psEnvironment.clear();
            }
        }

        // ---------------------------------------------------------------- events told to the agent

        /// <summary>
        /// Called by the informer thread with each queued event.
        /// </summary>
        public virtual void informAgent(EInstitutionEvent @event)
        {
            // Every specific failure listed here is also a FailEvent, so they are excluded from
            // the first branch to reach their own handlers; only other failures, such as one built
            // locally for exit or say, take the generic path. Because branches are tested in
            // order, event types that are subtypes of one another must keep this order.
            if (@event is FailEvent && !(@event is EnterTransitionFailedEvent) && !(@event is MoveToScenesFailedEvent)
                    && !(@event is SayMessageFailedEvent) && !(@event is ExitSceneFailedEvent) && !(@event is EnterAgentsFailedEvent)
                    && !(@event is CreateNodeFailedEvent))
                informAgent((FailEvent) @event);
            else if (@event is EnteredTransitionEvent)
                informAgent((EnteredTransitionEvent) @event);
            else if (@event is EnterTransitionFailedEvent)
                informAgent((EnterTransitionFailedEvent) @event);
            else if (@event is MoveToScenesFailedEvent)
                informAgent((MoveToScenesFailedEvent) @event);
            else if (@event is CreateNodeFailedEvent)
                informAgent((CreateNodeFailedEvent) @event);
            else if (@event is EnterAgentsFailedEvent)
                informAgent((EnterAgentsFailedEvent) @event);
            else if (@event is ExitedTransitionEvent)
                informAgent((ExitedTransitionEvent) @event);
            else if (@event is EnteredAgentsEvent)
                informAgent((EnteredAgentsEvent) @event);
            else if (@event is CreatedSceneEvent)
                informAgent((CreatedSceneEvent) @event);
            else if (@event is StayedAndGoneEvent)
                informAgent((StayedAndGoneEvent) @event);
            else if (@event is ExitedSceneEvent)
                informAgent((ExitedSceneEvent) @event);
            else if (@event is ExitSceneFailedEvent)
                informAgent((ExitSceneFailedEvent) @event);
            else if (@event is SaidMessageEvent)
                informAgent((SaidMessageEvent) @event);
            else if (@event is SayMessageFailedEvent)
                informAgent((SayMessageFailedEvent) @event);
            else if (@event is SceneTimeoutEvent)
                informAgent((SceneTimeoutEvent) @event);
            else if (@event is SceneNodeTimeoutEvent)
                informAgent((SceneNodeTimeoutEvent) @event);
            else if (@event is SubPerformativeStructureNodeTimeoutEvent)
                informAgent((SubPerformativeStructureNodeTimeoutEvent) @event);
            else if (@event is CurrentSceneInstancesEvent)
                informed((CurrentSceneInstancesEvent) @event);
            else if (@event is CurrentPossibleMessagesEvent)
                layer.informCurrentPossibleMessages(((PossibleMessagesEvent) ((ReplyEvent) @event).getQuery()).getConversation(), ((CurrentPossibleMessagesEvent) @event).getMessages());
            else if (@event is BlockAgentPropertiesEvent)
                informAgent((BlockAgentPropertiesEvent) @event);
            else if (@event is UnblockAgentPropertiesEvent)
                informAgent((UnblockAgentPropertiesEvent) @event);
            else if (@event is NormativePositionAddedEvent)
                informAgent((NormativePositionAddedEvent) @event);
            else if (@event is NormativePositionRemovedEvent)
                informAgent((NormativePositionRemovedEvent) @event);
            else if (@event is ExitedEInstitutionEvent)
                layer.informExitedEInstitution();
            else if (logger.isEnabledFor(Level.WARN))
                logger.warn((properties == null ? "Unexpected event " : properties.getValue("UNEXPECTED_EVENT")) + "'" + @event + "'");
        }

        /// <summary>
        /// A failure of one of the agent's own actions that no scene or transition answered.
        /// </summary>
        protected internal virtual void informAgent(FailEvent @event)
        {
            // The refused action decides what the agent hears; stay-and-go is tested inside the
            // exit branch, so it must be a kind of exit event to be told apart.
            object action = @event.getAction();
            Reason reason = @event.getReason();
            if (action is ExitSceneEvent)
            {
                ExitSceneEvent exit = (ExitSceneEvent) action;
                if (action is StayAndGoEvent)
                    layer.informStayAndGoSceneFailed(exit.getConversation(), reason);
                else
                    layer.informExitSceneFailed(exit.getConversation(), reason);
            }
            else if (action is SayMessageEvent)
                layer.informSaySceneMessageFailed(((SayMessageEvent) action).getConversation(), ((SayMessageEvent) action).getMessage(), reason);
            else if (logger.isEnabledFor(Level.WARN))
                logger.warn("Unexpected failure '" + @event + "'.");
        }

        protected internal virtual void informAgent(EnteredTransitionEvent @event)
        {
            // The transition environment is created on first entry and remembers the scene the
            // agent came from.
            EnterTransitionEvent action = (EnterTransitionEvent) @event.getAction();
            ConversationAttribute from = action.getFrom();
            ConversationAttribute transition = action.getConversation();
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(transition);
            if (psEnvironment != null)
            {
                AgentTransitionEnvironment transitionEnvironment = psEnvironment.getTransitionEnvironment(transition);
                if (transitionEnvironment == null)
                    transitionEnvironment = psEnvironment.addTransitionEnvironment(transition);
                transitionEnvironment.joinFrom(from);
                // Bind the agent's variable on the arc it came by: the role it plays where it came
                // from, else the role it entered with and then each parent role.
                AgentProtocolEnvironment fromEnvironment = psEnvironment.getProtocolEnvironment(from);
                // The agent's variable is bound first from the role it plays in the conversation
                // it came from; each role environment of the agent is then tried in order until
                // agentVariableName is set.
                if (transitionEnvironment.agentVariableName == null && fromEnvironment != null && fromEnvironment.getRoleEnvironment() != null)
                    transitionEnvironment.binding(fromEnvironment);
                for (int i = 0; transitionEnvironment.agentVariableName == null && environment.roleEnvironments != null && i < environment.roleEnvironments.size(); i++)
                    transitionEnvironment.binding(new AgentProtocolEnvironment((AgentRoleEnvironment) environment.roleEnvironments.get(i), from, psEnvironment));
                // The transition is marked as played only after binding; the layer is told even
                // when no structure environment was found.
                transitionEnvironment.setPlaying(true);
            }
            // A join is an enter-transition action of a more specific kind, so it is told as a
            // join; anything else is told as a move.
            if (action is JoinTransitionEvent)
                layer.informJoinedToTransition(from, transition, action.getAgents());
            else
                layer.informMovedToTransition(from, transition, action.getAgents());
        }

        protected internal virtual void informAgent(EnterTransitionFailedEvent @event)
        {
            // A failed move is told by transition name because moveToTransition received only a
            // name.
            EnterTransitionEvent action = (EnterTransitionEvent) @event.getAction();
            if (action is JoinTransitionEvent)
                layer.informJoinToTransitionFailed(action.getFrom(), action.getConversation(), action.getAgents(), @event.getReason());
            else
                layer.informMoveToTransitionFailed(action.getFrom(), action.getConversation().getName(), action.getAgents(), @event.getReason());
        }

        protected internal virtual void informAgent(MoveToScenesFailedEvent @event)
        {
            MoveToScenesEvent action = (MoveToScenesEvent) @event.getAction();
            layer.informMoveToScenesFailed(action.getConversation(), action.getWays(), @event.getReason());
        }

        protected internal virtual void informAgent(CreateNodeFailedEvent @event)
        {
            // Failing to create a scene node while leaving a transition is told to the agent as a
            // failed move to scenes, with no ways.
            ConversationAttribute transition = ((ConversationEvent) @event.getAction()).getConversation();
            layer.informMoveToScenesFailed(transition, new WayAttribute[0], @event.getReason());
        }

        protected internal virtual void informAgent(EnterAgentsFailedEvent @event)
        {
            ConversationAttribute transition = ((ConversationEvent) @event.getAction()).getConversation();
            // Same as a failed node creation: the agent hears of a failed move out of the
            // transition, with no ways.
            layer.informMoveToScenesFailed(transition, new WayAttribute[0], @event.getReason());
        }

        protected internal virtual void informAgent(ExitedTransitionEvent @event)
        {
            ConversationAttribute transition = @event.getConversation();
            // Only this agent's own exit changes anything; exits of other agents from the
            // transition are ignored.
            if (!agentAttribute.getName().Equals(@event.getAgentName()))
                return;

            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(transition);
            AgentTransitionEnvironment transitionEnvironment = psEnvironment == null ? null : psEnvironment.getTransitionEnvironment(transition);
            if (transitionEnvironment != null)
            {
                transitionEnvironment.setPlaying(false);
                psEnvironment.removeTransitionEnvironment(transitionEnvironment);
            }
            layer.informExitTransition(transition);
            // A final-node exit kept by the entered-agents handler is released only now, after the
            // agent has heard it left the transition, and is cleared first so it is handled once.
            ExitedSceneEvent exit = finalExit;
            finalExit = null;
            if (exit != null)
                informAgent(exit);
        }

        /// <summary>
        /// Agents entered a scene (or a sub-structure): this agent is moved there, or is told that
        /// others came in.
        /// </summary>
        protected internal virtual void informAgent(EnteredAgentsEvent @event)
        {
            // The agent finds itself in the entered list by name; when it is not listed, the layer
            // hears of each agent who entered.
            EnterAgentsEvent action = (EnterAgentsEvent) @event.getAction();
            ConversationAttribute scene = action.getScene();
            AgentAttribute[] agents = action.getAgents();
            AgentAttribute me = null;
            for (int i = 0; agents != null && i < agents.Length; i++)
            {
                if (agentAttribute.getName().Equals(agents[i].getName()))
                    me = agents[i];
            }
            if (me == null)
            {
                for (int i = 0; agents != null && i < agents.Length; i++)
                    layer.informEnteredAgent(scene, agents[i]);
                return;
            }

            ConversationAttribute from = action.getConversation();
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(scene);
            // The role it enters with is registered in the environment when it is new.
            AgentRoleEnvironment role = environment.getRoleEnvironment(me.getRole());
            if (role == null)
                role = environment.addRole(me.getRole());
            // A sub-structure gets its own structure environment, whose model is looked up only
            // when the parent environment has one; it returns early, so finalExit is never set for
            // a sub-structure.
            if (@event is EnteredSubPerformativeStructureEvent)
            {
                EnteredSubPerformativeStructureEvent sub = (EnteredSubPerformativeStructureEvent) @event;
                if (psEnvironment != null)
                {
                    PerformativeStructure subModel = psEnvironment.getPerformativeStructure() == null ? null : findPerformativeStructure(scene);
                    psEnvironment.addProtocolEnvironment(new AgentPerformativeStructureEnvironment(role, scene, subModel, psEnvironment));
                }
                layer.informMovedToSubPerformativeStructure(from, scene, sub.getInitialNodeInstance(), me.getRole(), @event.getPlayers());
                return;
            }
            // A scene environment is added only once per scene instance, so a repeated entry keeps
            // the existing one.
            if (psEnvironment != null && psEnvironment.getProtocolEnvironment(scene) == null)
                psEnvironment.addProtocolEnvironment(new AgentSceneEnvironment(role, scene, psEnvironment));
            layer.informMovedToScene(from, scene, me.getRole(), @event.getState(), @event.getPlayers());
            // The final node is no scene (nothing is subscribed for it): reaching it is leaving it,
            // once the agent is out of the transition it came by.
            if (psEnvironment != null && psEnvironment.isFinalNode(scene))
                finalExit = new DefaultExitedSceneEvent(java.lang.System.currentTimeMillis(), new DefaultExitSceneEvent(scene, me), null);
        }

        /// <summary>
        /// Written and read only inside informAgent handlers; null when no final-node exit is
        /// waiting.
        /// </summary>
        protected internal ExitedSceneEvent finalExit;

        protected internal virtual PerformativeStructure findPerformativeStructure(ConversationAttribute instance)
        {
            // The first structure in the institution's list whose name equals the instance's type
            // or name is returned; with no institution or no match the result is null.
            java.util.List structures = eInstitution == null ? null : eInstitution.getPerformativeStructures();
            for (int i = 0; structures != null && i < structures.size(); i++)
            {
                PerformativeStructure ps = (PerformativeStructure) structures.get(i);
                if (ps.getName().Equals(instance.getType()) || ps.getName().Equals(instance.getName()))
                    return (ps);
            }
            return (null);
        }

        /// <summary>
        /// A scene was created on the agent's move: the agent enters it with the created state.
        /// </summary>
        protected internal virtual void informAgent(CreatedSceneEvent @event)
        {
            // Only this agent's entry in the action's agent list is acted on, and the loop returns
            // after it; if the agent is not listed, nothing happens.
            CreateNodeEvent action = (CreateNodeEvent) @event.getAction();
            ConversationAttribute scene = @event.getScene();
            AgentAttribute[] agents = action.getAgents();
            for (int i = 0; agents != null && i < agents.Length; i++)
            {
                if (!agentAttribute.getName().Equals(agents[i].getName()))
                    continue;

                AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(scene);
                AgentRoleEnvironment role = environment.getRoleEnvironment(agents[i].getRole());
                if (role == null)
                    role = environment.addRole(agents[i].getRole());
                if (@event is CreatedSubPerformativeStructureEvent)
                {
                    // Here the sub-structure's model is always looked up, without checking for a
                    // model in the parent environment.
                    if (psEnvironment != null)
                        psEnvironment.addProtocolEnvironment(new AgentPerformativeStructureEnvironment(role, scene, findPerformativeStructure(scene), psEnvironment));
                    layer.informMovedToSubPerformativeStructure(action.getConversation(), scene, ((CreatedSubPerformativeStructureEvent) @event).getInitialNodeInstance(), agents[i].getRole(), agents);
                }
                else
                {
                    if (psEnvironment != null && psEnvironment.getProtocolEnvironment(scene) == null)
                        psEnvironment.addProtocolEnvironment(new AgentSceneEnvironment(role, scene, psEnvironment));
                    // The agent enters with the state reported at creation, together with the
                    // whole list of agents of the action.
                    layer.informMovedToScene(action.getConversation(), scene, agents[i].getRole(), @event.getState(), agents);
                }
                return;
            }
        }

        protected internal virtual void informAgent(ExitedSceneEvent @event)
        {
            // Another agent's exit is only told to the layer; the environment changes only for
            // this agent's own exit.
            ExitSceneEvent action = (ExitSceneEvent) @event.getAction();
            ConversationAttribute scene = action.getConversation();
            if (!agentAttribute.getName().Equals(action.getAgent().getName()))
            {
                layer.informExitedAgent(scene, action.getAgent());
                return;
            }
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(scene);
            AgentProtocolEnvironment protocol = psEnvironment == null ? null : psEnvironment.getProtocolEnvironment(scene);
            // The scene environment is detached before it is cleared.
            if (protocol != null)
            {
                psEnvironment.removeProtocolEnvironment(protocol);
                protocol.clear();
            }
            // Leaving the final node of a structure is leaving the structure.
            if (layer.informExitedScene(scene) && psEnvironment != null && psEnvironment.isFinalNode(scene))
                sendConfirmExitPerformativeStructure(psEnvironment);
        }

        protected internal virtual void informAgent(StayedAndGoneEvent @event)
        {
            ExitSceneEvent action = (ExitSceneEvent) @event.getAction();
            // Stay-and-go answers for other agents are ignored.
            if (agentAttribute.getName().Equals(action.getAgent().getName()))
                layer.informStayedAndGoneScene(action.getConversation(), @event.getGoneScene());
        }

        protected internal virtual void informAgent(ExitSceneFailedEvent @event)
        {
            ExitSceneEvent action = (ExitSceneEvent) @event.getAction();
            // Stay-and-go is a kind of exit and is tested first so that it gets its own failure
            // message.
            if (action is StayAndGoEvent)
                layer.informStayAndGoSceneFailed(action.getConversation(), @event.getReason());
            else
                layer.informExitSceneFailed(action.getConversation(), @event.getReason());
        }

        protected internal virtual void informAgent(SaidMessageEvent @event)
        {
            SayMessageEvent action = (SayMessageEvent) @event.getAction();
            SceneMessage message = action.getMessage();
            ConversationAttribute scene = action.getConversation();
            // When this agent is the sender, it hears of its own message as said. Otherwise it
            // receives the message when there is no receiver name, the name is "all", or the name
            // is its own; a message for "carol" never reaches "bob".
            if (message != null && message.getSender() != null && agentAttribute.getName().Equals(message.getSender().getName()))
                layer.informSaidSceneMessage(scene, message, @event.getSource(), @event.getTarget());
            else if (message == null || message.getReceiver() == null || message.getReceiver().getName() == null || "all".Equals(message.getReceiver().getName()) || agentAttribute.getName().Equals(message.getReceiver().getName()))
                // a message naming its receiver goes to that agent only; one to all (or to a role) to every player
                layer.informReceivedSceneMessage(scene, message, @event.getSource(), @event.getTarget());
        }

        protected internal virtual void informAgent(SayMessageFailedEvent @event)
        {
            SayMessageEvent action = (SayMessageEvent) @event.getAction();
            layer.informSaySceneMessageFailed(action.getConversation(), action.getMessage(), @event.getReason());
        }

        protected internal virtual void informAgent(SceneTimeoutEvent @event)
        {
            // Scene timeouts are passed on without changing the environment.
            layer.informSceneTimeout(@event.getConversation(), @event.getSource(), @event.getTarget());
        }

        protected internal virtual void informAgent(SceneNodeTimeoutEvent @event)
        {
            ConversationAttribute scene = @event.getConversation();
            // A node timeout ends the agent's part in the scene, so the scene environment is
            // removed and cleared before the layer is told.
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(scene);
            AgentProtocolEnvironment protocol = psEnvironment == null ? null : psEnvironment.getProtocolEnvironment(scene);
            if (protocol != null)
            {
                psEnvironment.removeProtocolEnvironment(protocol);
                protocol.clear();
            }
            layer.informSceneNodeTimeout(scene);
        }

        protected internal virtual void informAgent(SubPerformativeStructureNodeTimeoutEvent @event)
        {
            ConversationAttribute instance = @event.getConversation();
            // The timeout is told with the role the agent plays in the sub-structure, or with its
            // entry role when no role environment is found.
            AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(instance);
            AgentProtocolEnvironment protocol = psEnvironment == null ? null : psEnvironment.getProtocolEnvironment(instance);
            AgentRoleEnvironment role = protocol == null ? null : protocol.getRoleEnvironment();
            layer.informSubPerformativeStructureTimeout(instance, role == null ? agentAttribute.getRole() : role.getRole().getName());
        }

        /// <summary>
        /// True when the reply answers instances this agent asked for.
        /// </summary>
        protected internal virtual bool informed(CurrentSceneInstancesEvent @event)
        {
            // Removing the query both filters out replies to other agents' queries and makes sure
            // each reply is used only once.
            SceneInstancesEvent query = (SceneInstancesEvent) @event.getQuery();
            // the answer to this agent's own query (other agents ask about the same structure)
            if (!(query != null && askedInstances.remove(query)))
                return (false);
            // The pending pair for the query's structure is taken out, so a second reply for the
            // same structure finds nothing.
            object[] pending = (object[]) pendingAccessScenes.remove(query.getPerformativeStructureInstance());
            if (pending != null)
            {
                WayAttribute[] result = (WayAttribute[]) pending[1];
                // Each "ONE" way for whose scene the reply lists instances gets those ids, in the
                // same array that was stored; the agent then receives the completed answer for the
                // original transition.
                for (int i = 0; i < result.Length; i++)
                    if ("ONE".Equals(result[i].getDestination()) && @event.getInstances(result[i].getSceneName()) != null)
                        result[i].addConversationIds(@event.getInstances(result[i].getSceneName()));
                layer.informCurrentAccessScenes((ConversationAttribute) pending[0], result);
            }
            return (true);
        }

        protected internal virtual void informAgent(BlockAgentPropertiesEvent @event)
        {
            // Blocking runs on the role environment of the role named in the event; with no such
            // role, or when blocking returns null, a failure with CONCURRENT_PROPERTY_WRITTING is
            // published back to the kernel instead of being told to the agent.
            AgentRoleEnvironment role = environment.getRoleEnvironment(@event.getAgent().getRole());
            Property[] blocked = role == null ? null : role.blockAllProperties(@event.getPropertyNames());
            if (blocked == null)
                publisher.publish(new DefaultBlockAgentPropertiesFailedEvent(@event, new Reason(Reason.CONCURRENT_PROPERTY_WRITTING)));
            else
                publisher.publish(new DefaultBlockedAgentPropertiesEvent(@event, blocked));
        }

        protected internal virtual void informAgent(UnblockAgentPropertiesEvent @event)
        {
            AgentRoleEnvironment role = environment.getRoleEnvironment(@event.getAgent().getRole());
            // Unblocking succeeds only when the role environment exists and accepts the
            // properties; otherwise the failure is published with ALREADY_UNBLOCKED.
            if (role != null && role.unblockProperties(@event.getProperties()))
                publisher.publish(new DefaultUnblockedAgentPropertiesEvent(@event));
            else
                publisher.publish(new DefaultUnblockAgentPropertiesFailedEvent(@event, new Reason(Reason.ALREADY_UNBLOCKED)));
        }

        protected internal virtual void informAgent(NormativePositionAddedEvent @event)
        {
            // Normative positions go straight to the layer and leave the environment unchanged.
            layer.informNormativePositionAdded(@event.getNormativePosition());
        }

        protected internal virtual void informAgent(NormativePositionRemovedEvent @event)
        {
            // Removals are passed to the layer unchanged, just like additions.
            layer.informNormativePositionRemoved(@event.getNormativePosition());
        }
    }
}
