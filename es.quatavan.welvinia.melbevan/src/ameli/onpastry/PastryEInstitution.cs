/*
 * Runs one electronic institution on a Pastry node, choosing between a root mode and a local mode
 * by whether eInstitutionManager is set. start registers through the handler, then builds a
 * MonitorManager from the configured monitors and a NormEngineManager from the configured norm
 * services. Only when handler.isRoot() is true does it create a PastryEInstitutionManager. Most
 * queries and entries go to that manager on the root. On other nodes they fall back to
 * handler.localAgentManagers and to the main performative structure of the model. The remote and
 * create methods build agent, transition and scene managers, each tied to a matching
 * PastryPublisher that is given its manager before the manager's informer starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
    using Throwable = java.lang.Throwable;
    using Map = java.util.Map;
    using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
    using AgentTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl;
    using RoleTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl;
    using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
    using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
    using DefaultSceneEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneEnvironment;
    using SceneManager = es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager;
    using DefaultSceneTimeoutTimer = es.quatavan.welvinia.melbevan.ameli.kernel.scene.DefaultSceneTimeoutTimer;
    using SceneEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.SceneEnvironment;
    using SceneTimeoutTimer = es.quatavan.welvinia.melbevan.ameli.kernel.SceneTimeoutTimer;
    using CreateNodeEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeEvent;
    using MonitorManager = es.quatavan.welvinia.melbevan.ameli.kernel.MonitorManager;

    using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
    using PerformativeStructureNode = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode;
    using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
    using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
    using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;
    using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;
    using MultipleProtocolNode = es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode;
    using Named = es.quatavan.welvinia.melbevan.common.model.Named;
    using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
    using ProtocolNodeType = es.quatavan.welvinia.melbevan.common.model.ProtocolNodeType;
    using ProtocolToTransitionArc = es.quatavan.welvinia.melbevan.common.model.ProtocolToTransitionArc;
    using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
    using DefaultTransitionEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.transition.DefaultTransitionEnvironment;
    using TransitionManager = es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager;

    using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
    using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
    using AgentAction = es.quatavan.welvinia.melbevan.ameli.norms.AgentAction;
    using NormEngine = es.quatavan.welvinia.melbevan.ameli.norms.NormEngine;
    using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
    using EInstitutionEventPublisher = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventPublisher;
    using PerformativeStructureEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment;
    using NormEngineAction = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction;
    using EnteredAgentEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentEInstitutionEvent;
    using ExitedAgentEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent;

    using Level = org.apache.log4j.Level;

    /// <summary>
    /// Class that represents an institution distributed in Pastry nodes.
    /// </summary>
    public partial class PastryEInstitution : EInstitution
    {
        /// <summary>
        /// Created only when at least one EInstitutionMonitor is in monitors at start, so it stays
        /// null otherwise. Every method that uses it checks for null first.
        /// </summary>
        private MonitorManager monitorManager;
        /// <summary>
        /// Non-null only on the node where handler.isRoot() was true during startManagers. Most
        /// public methods branch on it to pick root behaviour or local behaviour.
        /// </summary>
        private PastryEInstitutionManager eInstitutionManager;
        /// <summary>
        /// Set by startNormEngineManager when a norm service is configured, or replaced by
        /// buildRemoteNormEngine. It is handed, possibly null, to the agent, transition and scene
        /// managers.
        /// </summary>
        private NormEngineManager normEngineManager;

        /// <summary>
        /// Created in the constructor and kept for the life of the object. It holds
        /// localAgentManagers and does the registration, time and network calls used throughout.
        /// </summary>
        protected internal PastryEInstitutionHandler handler;

        public override bool isPlaying(string agent)
        {
            // The root manager knows every player. Elsewhere, only agents whose AgentManager was
            // added to this node's handler count as playing.
            if (this.eInstitutionManager != null)
            {
                return this.eInstitutionManager.isPlayer(agent);
            }
            return handler.localAgentManagers.containsKey(agent);
        }

        public virtual bool hasEInstitutionManager()
        {
            return (this.eInstitutionManager != null);
        }

        public PastryEInstitution(PastryManager manager) :
            base()
        {
            // All managers stay null until start runs startManagers, so the null checks elsewhere
            // see an unstarted institution.
            this.handler = new PastryEInstitutionHandler(this, manager);
            this.monitorManager = null;
            this.eInstitutionManager = null;
            this.normEngineManager = null;
        }

        /// <summary>
        /// Synchronized locks on the instance, so a failed start and the background thread from
        /// stop run one after the other. The later call finds the fields already null and does
        /// nothing. normEngineManager is not touched here; startManagers resets it on the next
        /// start.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal virtual void stopManagers()
        {
            if (this.eInstitutionManager != null)
            {
                this.eInstitutionManager.stop();
                this.eInstitutionManager.shutDown();
                // Nulling the field puts the object back in non-root mode for isPlaying,
                // getPlayers, enter and the other branches.
                this.eInstitutionManager = null;
            }
            if (this.monitorManager != null)
            {
                this.monitorManager.clear();
                this.monitorManager.shutDown();
                this.monitorManager = null;
            }
        }


        protected internal virtual bool startManagers()
        {
            // With no model there is nothing to build. start then treats false as failure and
            // unregisters.
            if (this.model == null)
                return false;
            // monitor creation
            this.monitorManager = null;
            this.startMonitorManager();
            // Norm enginecreation
            this.normEngineManager = null;
            this.startNormEngineManager();
            // normManager assignations
            if (handler.isRoot())
            {
                EInstitutionManagerPastryPublisher manager = new EInstitutionManagerPastryPublisher(handler);
                this.eInstitutionManager = new PastryEInstitutionManager(this, manager);
                manager.setManager(this.eInstitutionManager);
                // This may pass null when no EInstitutionNormService was configured.
                this.eInstitutionManager.setNormEngine(this.normEngineManager);

                // On false, start unregisters and calls stopManagers, which also shuts down the
                // monitor manager built just above.
                if (!this.eInstitutionManager.start())
                {
                    if (this.logger.isEnabledFor(Level.WARN))
                        this.logger.warn("Can't start the eInstitution manager.");
                    return false;
                }
            }
            else
            {
                this.eInstitutionManager = null;
            }
            return true;
        }

        private void startMonitorManager()
        {
            lock (this.monitors)
            {
                // Entries are read by index while monitors is locked, and entries that are not
                // EInstitutionMonitor are skipped. The manager and its informer are created at the
                // first match only, so with no such monitor the field stays null and start skips
                // registerEInstitutionMonitor.
                int size = this.monitors.size();
                for (int i = 0; i < size; i++)
                {
                    Object o = this.monitors.get(i);
                    if (o is EInstitutionMonitor)
                    {
                        if (this.monitorManager == null)
                        {
                            this.monitorManager = (new MonitorManager());
                            this.monitorManager.startInformer();
                        }
                        this.monitorManager.add((EInstitutionMonitor)o);
                    }
                }
            }
        }

        private void startNormEngineManager()
        {
            lock (this.services)
            {
                int size = this.services.size();
                for (int i = 0; i < size; i++)
                {
                    // Every entry is cast to ServicePair. Each EInstitutionNormService adds its
                    // own engine to one shared NormEngineManager, so two norm services give one
                    // manager holding two engines.
                    DefaultElement.ServicePair pair = (DefaultElement.ServicePair)this.services.get(i);
                    if (pair.service is EInstitutionNormService)
                    {
                        EInstitutionNormService normService = (EInstitutionNormService)pair.service;
                        if (this.normEngineManager == null)
                        {
                            this.normEngineManager = new NormEngineManager(this.handler);
                        }
                        // The service gets the model and the shared manager it is about to be
                        // added to.
                        NormEngine engine = normService.buildNormEngine(this.model, this.normEngineManager);
                        this.normEngineManager.addNormEngine(engine);
                    }
                }
            }
        }

        /// <summary>
        /// Tells enter whether a role may come in. It returns true when an agent conjunction on a
        /// ProtocolToTransitionArc leaving the initial node has a variable for that role name. It
        /// returns false when the main performative structure is missing.
        /// </summary>
        protected internal virtual bool isInitialRole(String role)
        {
            PerformativeStructure ps = this.model.getMainPerformativeStructure();
            if (ps == null)
                return false;
            for (java.util.Iterator it = ps.getNodes().iterator(); it.hasNext(); )
            {
                Object o = it.next();
                if (o is InitialNode)
                {
                    InitialNode initialNode = (InitialNode)o;
                    for (java.util.Iterator arcsIt = ps.getArcsBySource(initialNode).iterator(); arcsIt.hasNext();)
                    {
                        Object oArc = arcsIt.next();
                        if (oArc is ProtocolToTransitionArc)
                        {
                            ProtocolToTransitionArc transitionArc = (ProtocolToTransitionArc)oArc;
                            for (java.util.Iterator acIt = transitionArc.getAgentConjunctions().iterator(); acIt.hasNext();)
                            {
                                Object oAC = acIt.next();
                                if (oAC is AgentConjunction)
                                {
                                    AgentConjunction agentConjunction = (AgentConjunction)oAC;
                                    if (agentConjunction.getAgentVariableByRoleName(role) != null)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    // Only the first InitialNode found is examined. If its arcs do not name the
                    // role, the result is false even when other nodes follow.
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null while not running or without a model. On the root it returns a clone of the
        /// manager's initial attribute rather than the manager's own object.
        /// </summary>
        public override es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNode()
        {
            if (!running || this.model == null)
                return null;
            // Root
            if (this.eInstitutionManager != null)
            {
                return (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.eInstitutionManager.getInitial().clone();
            }
            // Not root
            PerformativeStructure ps = this.model.getMainPerformativeStructure();
            if (ps == null)
                return null;
            // Off the root the attribute is built from the first InitialNode. For a structure
            // named "Main" with initial node "init", the result is (0, "init", node type) with
            // parent (-1, "Main", "Main"). getPSOf uses that same (-1, name, name) form to
            // recognise the main structure.
            for (java.util.Iterator it = ps.getNodes().iterator(); it.hasNext();)
            {
                Object obj = it.next();
                if (obj is InitialNode)
                {
                    InitialNode node = (InitialNode)obj;
                    String psName = ((Named)ps).getName();
                    return new ConversationAttribute(0L, ((Named)node).getName(),
                            PerformativeStructureEnvironment.getNodeType((PerformativeStructureNode)node),
                            new ConversationAttribute(-1, psName, psName));
                }
            }
            return null;
        }

        /// <summary>
        /// Same rules as getInitialNode. On the root, getOutput may be null and is then returned as
        /// null instead of being cloned.
        /// </summary>
        public override es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getFinalNode()
        {
            if (!running || this.model == null)
                return null;
            // Root
            if (this.eInstitutionManager != null)
            {
                 ConversationAttribute node = this.eInstitutionManager.getOutput();
                 return node == null ? null : (ConversationAttribute)node.clone(); 
            }
            // Not root
            PerformativeStructure ps = this.model.getMainPerformativeStructure();
            if (ps == null)
                return null;
            // Off the root, the first FinalNode of the main structure is built into an attribute
            // of the same shape as the initial one.
            for (java.util.Iterator it = ps.getNodes().iterator(); it.hasNext();)
            {
                Object obj = it.next();
                if (obj is FinalNode)
                {
                    FinalNode node = (FinalNode)obj;
                    String psName = ((Named)ps).getName();
                    return new ConversationAttribute(0L, ((Named)node).getName(),
                            PerformativeStructureEnvironment.getNodeType((PerformativeStructureNode)node),
                            new ConversationAttribute(-1, psName, psName));
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the performative structure that a conversation attribute belongs to by following
        /// its parent chain. It returns null for a missing model, conversation or main structure,
        /// and for any step that does not resolve.
        /// </summary>
        private PerformativeStructure getPSOf(ConversationAttribute conversation)
        {
            ElectronicInstitution eInstitution = getModel();
            if (eInstitution == null || conversation == null)
                return null;
            PerformativeStructure ps = eInstitution.getMainPerformativeStructure();
            if (ps == null)
                return null;
            ConversationAttribute psAttribute = conversation.getPerformativeStructure();
            // A conversation with no parent is accepted only when it equals the main structure's
            // own attribute (-1, name, name). In that case the main structure itself is returned.
            if (psAttribute == null)
            {
                if (new ConversationAttribute(-1, ((Named)ps).getName(),
                        ((Named)ps).getName()).equals(conversation))
                {
                    return ps;
                }
                return null;
            }
            // The stack reverses the chain from innermost to outermost, so resolution starts at
            // the top. For conversation c with parent A, whose parent is B: A and B are pushed,
            // and B must match the main structure by name. A's name then picks a node in it, and
            // A's type picks the nested structure returned.
            java.util.Stack psStack = new java.util.Stack();
            do
            {
                psStack.push(psAttribute);
                psAttribute = psAttribute.getPerformativeStructure();
            } while (psAttribute != null);
            psAttribute = (ConversationAttribute)psStack.pop();
            if (!psAttribute.equalsName(ps))
            {
                return null;
            }
            while (!psStack.isEmpty())
            {
                psAttribute = (ConversationAttribute)psStack.pop();
                PerformativeStructureNode node = ps.getNode(psAttribute.getName());
                // Each nested level must be a MultipleProtocolNode whose node type for that name
                // is itself a PerformativeStructure. Anything else ends the search with null.
                if (!(node is MultipleProtocolNode))
                {
                    return null;
                }
                MultipleProtocolNode noder = (MultipleProtocolNode)node;
                ProtocolNodeType type = noder.getNodeType(psAttribute.getType());
                if (!(type is PerformativeStructure))
                {
                    return null;
                }
                ps = (PerformativeStructure)type;
            }
            return ps;
        }

        /// <summary>
        /// The order is: register with the handler, start the managers, then start the base. Any
        /// failure undoes the registration and the managers and returns false.
        /// </summary>
        public override bool start()
        {
            if (!this.handler.register())
            {
                return false;
            }
            else
            {
                // Short-circuit evaluation means base.start is not called when startManagers
                // fails.
                if (!this.startManagers() || !base.start())
                {
                    this.handler.unregister();
                    this.stopManagers();
                    return false;
                }
                else
                {
                    // Monitors and norm engines are registered with the handler only when the
                    // managers exist. For monitors, this happens before the monitor manager is
                    // activated.
                    if (this.monitorManager != null)
                    {
                        this.handler.registerEInstitutionMonitor();
                        this.monitorManager.activeMonitorManager();
                    }
                    if (this.normEngineManager != null)
                    {
                        this.handler.registerEInstitutionNormEngine();
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// base.stop must succeed first. The managers are shut down on a new thread, so this
        /// returns true before shutdown finishes. stopManagers being synchronized orders this with
        /// any other call to it.
        /// </summary>
        public override bool stop()
        {
            if (!base.stop())
            {
                return false;
            }
            Thread informer = new Thread(new System.Threading.ThreadStart(
                    delegate
                    {
                        this.stopManagers();
                    }));
            informer.Start();
            return true;
        }

        /// <summary>
        /// Drops the event without logging when no monitor manager exists. informMonitorManager
        /// logs a warning in that case instead.
        /// </summary>
        public virtual void receivedForMonitors(EInstitutionEvent @event)
        {
            if (this.monitorManager != null)
            {
                this.monitorManager.inform(@event);
            }
        }

        /// <summary>
        /// The base list is updated first, and a rejected monitor leaves the monitor manager
        /// untouched. When no manager is running, the monitor stays only in the base list, and
        /// startMonitorManager picks it up at the next start.
        /// </summary>
        public override bool add(EInstitutionMonitor monitor)
        {
            if (!base.add((Monitor)monitor))
            {
                return false;
            }
            if (this.monitorManager != null)
            {
                this.monitorManager.add(monitor);
            }
            return true;
        }

        /// <summary>
        /// The base list is updated first; if the base removal fails, the monitor manager is left
        /// as it is.
        /// </summary>
        public override bool remove(EInstitutionMonitor monitor)
        {
            if (!base.remove((Monitor)monitor))
            {
                return false;
            }
            if (this.monitorManager != null)
            {
                this.monitorManager.remove(monitor);
            }
            return true;
        }

        /// <summary>
        /// One timestamp from handler.getTime is used both for the local monitors and for the event
        /// sent through the handler. A monitor that throws is logged, and the loop goes on to the
        /// next.
        /// </summary>
        protected internal override void informEntered(String agentName)
        {
            long timeStamp = this.handler.getTime();
            lock (this.monitors)
            {
                for (java.util.Iterator it = this.monitors.iterator(); it.hasNext();)
                {
                    Monitor monitor = (Monitor)it.next();
                    try
                    {
                        if (logger.isDebugEnabled())
                        {
                            logger.debug(monitor + ".entered(" + agentName + "," + timeStamp + ")");
                        }
                        monitor.entered(agentName, timeStamp);
                    }
                    catch (Exception e)
                    {
                        if (this.logger.isEnabledFor(Level.WARN))
                            this.logger.warn("Can't inform to the monitor '" + monitor
                                    + "' that the agent '" + agentName + "' has entered.", e);
                    }
                }
            }
            // This runs after the lock on monitors is released. It passes the same entry on
            // through the handler as an EnteredAgentEInstitutionEvent.
            this.handler.informMonitors(new EnteredAgentEInstitutionEvent(timeStamp,
                    getPlatformName(), getFederationName(), this.name, agentName));
        }

        /// <summary>
        /// Notifies local monitors with a timestamp supplied by the caller. Unlike informEntered,
        /// it does not forward through the handler, so the event is not sent again.
        /// </summary>
        public virtual void informRemoteEntered(long timeStamp, String agent)
        {
            lock (this.monitors)
            {
                for (java.util.Iterator it = this.monitors.iterator(); it.hasNext();)
                {
                    Monitor monitor = (Monitor)it.next();
                    try
                    {
                        if (logger.isDebugEnabled())
                        {
                            logger.debug(monitor + ".entered(" + agent + "," + timeStamp + ")");
                        }
                        monitor.entered(agent, timeStamp);
                    }
                    catch (Exception e)
                    {
                        if (this.logger.isEnabledFor(Level.WARN))
                            this.logger.warn("Can't inform to the monitor '" + monitor
                                    + "' that the agent '" + agent + "' has entered.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors informEntered for exits: it takes one handler timestamp, tolerates failing
        /// monitors, then forwards the exit through the handler.
        /// </summary>
        protected internal override void informExited(String agentName)
        {
            long timeStamp = this.handler.getTime();
            lock (this.monitors)
            {
                for (java.util.Iterator it = this.monitors.iterator(); it.hasNext();)
                {
                    Monitor monitor = (Monitor)it.next();
                    try
                    {
                        if (logger.isDebugEnabled())
                        {
                            logger.debug(monitor + ".exited(" + agentName + "," + timeStamp + ")");
                        }
                        monitor.exited(agentName, timeStamp);
                    }
                    catch (Exception e)
                    {
                        if (this.logger.isEnabledFor(Level.WARN))
                            this.logger.warn("Can't inform to the monitor '" + monitor
                                    + "' that the agent '" + agentName + "' has exited.", e);
                    }
                }
            }
            this.handler.informMonitors(new ExitedAgentEInstitutionEvent(timeStamp,
                    getPlatformName(), getFederationName(), this.name, agentName));
        }

        /// <summary>
        /// Mirrors informRemoteEntered for exits. It uses the caller's timestamp and does not
        /// forward.
        /// </summary>
        public virtual void informRemoteExited(long timeStamp, String agent)
        {
            lock (this.monitors)
            {
                for (java.util.Iterator it = this.monitors.iterator(); it.hasNext();)
                {
                    Monitor monitor = (Monitor)it.next();
                    try
                    {
                        if (logger.isDebugEnabled())
                        {
                            logger.debug(monitor + ".exited(" + agent + "," + timeStamp + ")");
                        }
                        monitor.exited(agent, timeStamp);
                    }
                    catch (Exception e)
                    {
                        if (this.logger.isEnabledFor(Level.WARN))
                            this.logger.warn("Can't inform to the monitor '" + monitor
                                    + "' that the agent '" + agent + "' has exited.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike receivedForMonitors, the case of no monitor manager is logged as a warning.
        /// </summary>
        public virtual void informMonitorManager(EInstitutionEvent @event)
        {
            if (this.monitorManager == null)
            {
                if (this.logger.isEnabledFor(Level.WARN))
                    this.logger.warn("Can't inform to the monitor of '" + @event + "',because it is not started.");
            }
            else
            {
                this.monitorManager.inform(@event);
            }
        }

        /// <summary>
        /// Only the root has this manager, so off the root every event is logged as an error and
        /// dropped.
        /// </summary>
        public virtual void informEInstitutionManager(EInstitutionEvent @event)
        {
            if (this.eInstitutionManager == null)
            {
                if (this.logger.isEnabledFor(Level.ERROR))
                    this.logger.error("Can't inform to the eInstitution of '" + @event + "',because it is not started.");
            }
            else
            {
                this.eInstitutionManager.inform(@event);
            }
        }

        /// <summary>
        /// Returns false while running. After stop it stays true as long as players remain: on the
        /// root as counted by its manager, elsewhere as long as any local agent manager is held.
        /// </summary>
        public override bool isClosing()
        {
            if (running)
            {
                return false;
            }
            if (this.eInstitutionManager != null)
            {
                return this.eInstitutionManager.hasPlayers();
            }
            return (!handler.localAgentManagers.isEmpty());
        }

        public override String[] getPlayers()
        {
            if (this.eInstitutionManager != null)
            {
                return this.eInstitutionManager.getPlayers();
            }
            // Off the root, only the names of agents whose managers this node's handler holds are
            // returned.
            return (String[])handler.localAgentManagers.keySet().toArray(new String[0]);
        }

        /// <summary>
        /// The root hands the whole entry to its manager. Off the root, the checks run in order and
        /// short-circuit: non-null arguments, a valid agent name, a valid role, a role from the
        /// initial node, and finally acceptance by the root through handler.enterInRoot. Any
        /// failure, or not running, returns null.
        /// </summary>
        public override es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface enter(es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface agent, AgentAttribute profile)
        {
            if (running)
            {
                if (this.eInstitutionManager != null)
                {
                    return this.eInstitutionManager.enter(agent, profile);
                }
                else if (agent != null && profile != null
                        && AgentTypeImpl.getInstance().isValidValue(profile.getName())
                        && RoleTypeImpl.getInstance().isValidValue(profile.getRole())
                        && isInitialRole(profile.getRole())
                        && this.handler.enterInRoot(profile.getName()))
                {
                    AgentManagerPastryPublisher manager = new AgentManagerPastryPublisher(handler);
                    // The agent manager starts from the initial and final nodes worked out above.
                    // It gets the shared norm engine manager, which may be null.
                    es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager agentManager = new es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager(this.getInitialNode(),
                            getFinalNode(), agent, profile, getModel(),
                            (EInstitutionEventPublisher)manager,
                            (NormEngine)this.normEngineManager);
                    // The publisher must know its manager before the informer starts. Adding the
                    // manager to the handler makes the agent visible to isPlaying, getPlayers and
                    // isClosing.
                    manager.setManager(agentManager);
                    this.handler.addAgentManager(agentManager);
                    agentManager.startInformer();
                    if (this.normEngineManager != null)
                    {
                        // The norm engine hears of the agent only after its manager is registered
                        // and informing.
                        this.normEngineManager.enteredAgent(profile);
                    }
                    return agentManager.getEInstitutionInterface();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only a running root can accept an agent entering from elsewhere; all other cases return
        /// false without calling the manager.
        /// </summary>
        public virtual bool remoteEnter(String agent)
        {
            return this.running && this.eInstitutionManager != null
                    && this.eInstitutionManager.enterRemoteAgent(agent);
        }

        /// <summary>
        /// Same rule as remoteEnter, for an agent leaving from elsewhere.
        /// </summary>
        public virtual bool remoteExit(String agent)
        {
            return this.running && this.eInstitutionManager != null
                    && this.eInstitutionManager.exitRemoteAgent(agent);
        }

        public virtual bool hasNormEngineManager()
        {
            return (this.normEngineManager != null);
        }

        /// <summary>
        /// Replaces any existing normEngineManager with a new one that has no engines added here.
        /// On the root, the new one is also given to eInstitutionManager.
        /// </summary>
        public virtual NormEngine buildRemoteNormEngine()
        {
            this.normEngineManager = new NormEngineManager(this.handler);
            if (this.eInstitutionManager != null)
            {
                this.eInstitutionManager.setNormEngine(this.normEngineManager);
            }

            return this.normEngineManager;
        }

        /// <summary>
        /// Errors from the norm engine are logged and not passed to the caller.
        /// </summary>
        public virtual void informNormEngineManager(NormEngineAction @event)
        {
            if (this.normEngineManager == null)
            {
                if (this.logger.isEnabledFor(Level.WARN))
                    this.logger.warn("Can't inform to the norm engine of '" + @event + "',because it is not started.");
            }
            else
            {
                try
                {
                    this.normEngineManager.informNormEngine(@event);
                }
                catch (Exception e)
                {
                    if (this.logger.isEnabledFor(Level.ERROR))
                        this.logger.error("Can't inform to the norm engine of '" + @event + "',because " + Throwable.instancehelper_getMessage(e), e);
                }
            }
        }

        /// <summary>
        /// Returns null both when there is no norm engine and when remoteApply throws, so a null
        /// result alone does not show which case occurred.
        /// </summary>
        public virtual Reason remoteApplyAgentAction(AgentAction action)
        {
            if (this.normEngineManager == null)
            {
                if (this.logger.isEnabledFor(Level.WARN))
                    this.logger.warn("Can't check if the agent action '" + action
                            + "' could be done,because The norm engine is not started.");
                return null;
            }
            else
            {
                try
                {
                    return this.normEngineManager.remoteApply(action);
                }
                catch (Exception e)
                {
                    if (this.logger.isEnabledFor(Level.ERROR))
                        this.logger.error("Can't check if the agent action '" + action
                                + "' could be done, because " + Throwable.instancehelper_getMessage(e), e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the values of the current conversation properties.
        /// </summary>
        /// <returns>the values of the current conversation properties.</returns>
        public virtual Map getCurrentConversationPropertyValues()
        {
            // Off the root there are no tracked values, and a new empty map is returned each time.
            if (this.eInstitutionManager == null)
            {
                return new java.util.HashMap();
            }
            else
            {
                return this.eInstitutionManager.getCurrentConversationPropertyValues();
            }
        }

        /// <summary>
        /// Returns the values of the current eInstitution properties.
        /// </summary>
        /// <returns>the values of the current eInstitution properties.</returns>
        public virtual Map getCurrentEInstitutionPropertyValues()
        {
            // Same rule as the conversation values: empty map off the root, the manager's values
            // on the root.
            if (this.eInstitutionManager == null)
            {
                return new java.util.HashMap();
            }
            else
            {
                return this.eInstitutionManager.getCurrentEInstitutionPropertyValues();
            }
        }

        /// <summary>
        /// Returns false when the transition's structure cannot be resolved or any construction
        /// step throws.
        /// </summary>
        public virtual bool createRemoteTransitionManager(ConversationAttribute transition)
        {
            PerformativeStructure ps = getPSOf(transition);
            if (ps == null)
                return false;
            try
            {
                // The order is: environment, publisher, manager, link, register in the handler,
                // start the informer. The properties service and norm engine are set on the
                // environment only after the informer has started.
                DefaultTransitionEnvironment environment = new DefaultTransitionEnvironment(transition, ps);
                TransitionManagerPastryPublisher manager = new TransitionManagerPastryPublisher(handler);
                TransitionManager transitionManager = new TransitionManager(environment, manager);
                manager.setManager(transitionManager);
                this.handler.addTransitionManager(transitionManager);
                transitionManager.startInformer();
                environment.setPropertiesService(transitionManager);
                environment.setNormEngine(this.normEngineManager);
                if (this.logger.isEnabledFor(Level.INFO))
                    this.logger.info("Created transition manager for '" + transition + "' at '"
                            + this.handler.manager.getRootNodeId() + "'.");
                return true;
            }
            catch (Exception e)
            {
                if (this.logger.isEnabledFor(Level.WARN))
                    this.logger.warn("Could not create the transition '" + transition + "', because "
                            + Throwable.instancehelper_getMessage(e), e);
                return false;
            }
        }

        /// <summary>
        /// Returns -2 when the structure cannot be resolved or any step throws. On success it
        /// returns the environment's scene node timer time as the scene's identifier.
        /// </summary>
        public virtual long createRemoteSceneManager(ConversationAttribute scene,
                CreateNodeEvent @event)
        {
            PerformativeStructure ps = getPSOf(scene);
            if (ps == null)
                return -2;
            try
            {
                // These casts throw when the named node is not a MultipleProtocolNode or its type
                // is not a SceneType. The catch below turns that into -2.
                MultipleProtocolNode node = (MultipleProtocolNode)ps.getNode(scene.getName());
                SceneType type = (SceneType)node.getNodeType(scene.getType());
                DefaultSceneTimeoutTimer timer = new DefaultSceneTimeoutTimer();
                DefaultSceneEnvironment environment = new DefaultSceneEnvironment(scene, ps,
                        timer, node, type, @event);
                // The timer and the environment refer to each other. The timer gets its
                // environment here and its manager only after the scene manager exists.
                timer.setEnvironment(environment);
                // With a null event, the scene starts with no players added, which the error
                // message below calls a static scene.
                if (@event != null)
                {
                    environment.addPlayers(@event.getAgents());
                }
                SceneManagerPastryPublisher manager = new SceneManagerPastryPublisher(handler);
                SceneManager sceneManager = new SceneManager(environment, manager);
                manager.setManager(sceneManager);
                this.handler.addSceneManager(sceneManager);
                sceneManager.startInformer();
                timer.setManager(sceneManager);
                environment.setPropertiesService(sceneManager);
                environment.setManager(sceneManager);
                environment.setNormEngine(this.normEngineManager);
                // The environment is started only after its timer, manager, properties service and
                // norm engine are all set.
                environment.start();
                // Read after start, so the value comes from the started environment.
                long uniqueId = environment.getSceneNodeTimerTime();
                if (this.logger.isEnabledFor(Level.INFO))
                    this.logger.info("Created scene manager for '" + scene + "' at '"
                            + this.handler.manager.getRootNodeId() + "'.");
                return uniqueId;
            }
            catch (Exception e)
            {
                if (this.logger.isEnabledFor(Level.WARN))
                {
                    // The message names the triggering event when there is one, and otherwise
                    // marks the scene as static.
                    System.Text.StringBuilder msg = new System.Text.StringBuilder();
                    msg.Append("Could not create the scene '");
                    msg.Append(scene);
                    if (@event != null)
                    {
                        msg.Append("' for the event '");
                        msg.Append(@event);
                        msg.Append("'");
                    }
                    else
                    {
                        msg.Append("' for an static scene");
                    }
                    msg.Append(", because ");
                    msg.Append(Throwable.instancehelper_getMessage(e));
                    this.logger.warn(msg.ToString(), e);
                }
                return -2;
            }
        }
    }
}
