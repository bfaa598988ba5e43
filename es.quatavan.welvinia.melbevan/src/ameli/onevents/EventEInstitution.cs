/*
 * Adds event-service plumbing to EInstitution: while it runs, an EInstitutionManager holds the
 * players and a MonitorManager serves the monitors, both built on the EInstitutionEventService
 * given to the constructor. start creates them through startManagers, copies the monitors already
 * registered into the monitor manager, then runs the base start and tears the managers down if
 * that fails. While the manager exists, player queries, agent entry and the initial and final
 * nodes are delegated to it, with empty or null results when it is null. Monitor add and remove
 * update the base list first and the monitor manager only if it exists.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
    public class EventEInstitution : EInstitution
    {
        protected internal EInstitutionEventService service;
        /// <summary>
        /// Null before startManagers and after stopManagers, so every method that delegates checks
        /// it first.
        /// </summary>
        protected internal EInstitutionManager manager;
        protected internal MonitorManager monitorManager;
        public EventEInstitution(EInstitutionEventService service)
        {
            this.service = service;
            this.monitorManager = null;
            this.manager = null;
        }
        public override bool isRunning()
        {
            // After the base stops, the institution still reports running while the manager holds
            // players.
            return base.isRunning() || this.manager != null && this.manager.hasPlayers();
        }
        protected internal virtual void stopManagers()
        {
            // Locking the instance stops two concurrent callers from shutting down the same
            // manager twice, and nulling each field makes a repeated call do nothing.
            lock (this)
            {
                if (this.manager != null)
                {
                    this.manager.stop();
                    this.manager.shutDown();
                    this.manager = null;
                }
                if (this.monitorManager != null)
                {
                    this.monitorManager.clear();
                    this.monitorManager.shutDown();
                    this.monitorManager = null;
                }
            }
        }
        protected internal virtual bool startManagers()
        {
            // Without a model no manager is created and start fails.
            if (this.model == null)
            {
                return false;
            }
            else
            {
                this.monitorManager = new MonitorManager(this.service);
                this.monitorManager.startInformer();
                this.manager = new EInstitutionManager(this, this.service);
                // The norm engine is set on the manager before the manager's own start runs.
                buildAndSetNormEngine(this.manager);
                if (this.manager.start())
                {
                    return true;
                }
                else
                {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.WARN))
                    {
                        this.logger.warn("Can't start the eInstitution manager.");
                    }
                    return false;
                }
            }
        }
        public override bool isClosing()
        {
            // True only in the interval after the base has stopped but before the manager has lost
            // its players.
            return !this.running && this.manager != null && this.manager.hasPlayers();
        }
        public override bool start()
        {
            // The short-circuit skips startManagers when already running, so the managers of a
            // live instance are never replaced.
            if (!this.running && startManagers())
            {
                {
                    // Holding the monitors lock keeps the list fixed during the copy; entries that
                    // are not EInstitutionMonitor are skipped.
                    lock (this.monitors)
                    {
                        int len = this.monitors.size();
                        int i = 0;
                        for (; i < len; i++)
                        {
                            object element = (this.monitors.get(i));
                            if (element is EInstitutionMonitor)
                            {
                                this.monitorManager.add((EInstitutionMonitor)element);
                            }
                        }
                    }
                }
                {
                    if (base.start())
                    {
                        if (this.monitorManager != null)
                        {
                            // The monitor manager is activated only after the base start has
                            // succeeded.
                            this.monitorManager.activeMonitorManager();
                        }
                        
                        return true;
                    }
                    else
                    {
                        // A failed base start releases the managers just built.
                        stopManagers();
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The base stop returns at once; the managers are released asynchronously by
        /// EventEInstitutionThread so players can leave first.
        /// </summary>
        public override bool stop()
        {
            if (base.stop())
            {
                var stopper = new EventEInstitutionThread(this);
                stopper.start();
                return true;
            }
            
            else
            {
                return false;
            }
        }
        public override void reset()
        {
            base.reset();
            // Unlike stop, reset releases the managers at once, on the calling thread.
            stopManagers();
        }
        public override string[] getPlayers()
        {
            if (this.manager == null)
            {
                // Callers get an empty array, never null, when no manager exists.
                return new string[]
                {
                };
            }
            return this.manager.getPlayers();
        }
        public override bool isPlaying(string name)
        {
            if (this.manager == null)
            {
                return false;
            }
            return this.manager.isPlayer(name);
        }
        public override es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface enter(es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface agent, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute profile)
        {
            // Entry needs both the running flag and a manager, so while closing, agents get null
            // instead of entering.
            return this.running && this.manager != null ? this.manager.enter(agent, profile) : null;
        }
        public override es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNode()
        {
            // Returns a clone of the manager's initial node, not the node itself.
            return this.manager == null ? null : (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.manager.getInitial().clone();
        }
        public override es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getFinalNode()
        {
            // Null either when no manager exists or when the manager has no output node.
            return this.manager == null || this.manager.getOutput() == null ? null : (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)this.manager.getOutput().clone();
        }
        public override bool add(EInstitutionMonitor monitor)
        {
            // Monitors added before start are only in the base list; start copies them into the
            // monitor manager later.
            if (!base.add (monitor))
            {
                return false;
            }
            else
            {
                if (this.monitorManager != null)
                {
                    this.monitorManager.add(monitor);
                }
                
                return true;
            }
        }
        public override bool remove(EInstitutionMonitor monitor)
        {
            if (!base.remove(monitor))
            {
                return false;
            }
            else
            {
                if (this.monitorManager != null)
                {
                    this.monitorManager.remove(monitor);
                }
                
                return true;
            }
        }
    }
}
