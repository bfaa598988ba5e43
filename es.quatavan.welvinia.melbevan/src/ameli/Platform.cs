/*
 * Keeps the agents that entered the platform and the federations registered in it in synchronized
 * lists, and ties both to the platform's monitors and services. Each PlatformMonitor hears of
 * every federation whether the monitor or the federation was added first, and removals send
 * unregistered in the same way. PlatformServices receive the DefaultPlatformProfile through setUp
 * and lose it again on removal or reset. Lifecycle calls cascade: start runs the base start before
 * the federations, while stop and reset deal with the federations before the base element.
 */
using System;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// The platform: the agents that have entered it and the federations registered in it. Its
    /// platform monitors are linked to each federation: registering a federation hands the
    /// federation the monitor that each platform monitor returns for it.
    /// </summary>
    public class Platform : DefaultElement
    {
        /// <summary>
        /// Agent names; enter locks this list so the duplicate check and the add happen as one
        /// step.
        /// </summary>
        protected internal java.util.List agents;
        /// <summary>
        /// Holds at most one federation per name, as add checks through getFederation.
        /// </summary>
        protected internal java.util.List federations;
        protected internal DefaultPlatformProfile profile;

        public Platform()
            : base()
        {
            agents = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
            federations = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
            // The profile is built around this platform; stop and reset pass on to it.
            profile = new DefaultPlatformProfile(this);
        }

        public virtual DefaultPlatformProfile getProfile()
        {
            return (profile);
        }

        /// <summary>
        /// Adds a federation (one per name) and sets its platform. DefaultPlatformProfile.register
        /// calls this, so it does not call the profile back.
        /// </summary>
        public virtual bool add(Federation federation)
        {
            // Fails for null or for a name already present; for example, a second federation named
            // "a" is refused even if it is a different object.
            if (federation == null || getFederation(federation.getName()) != null)
                return (false);

            federation.setPlatform(this);
            federations.add(federation);
            register(federation);
            return (true);
        }

        public virtual bool remove(Federation federation)
        {
            // Only a federation that was really in the list gets the unregistered notices and
            // loses its platform.
            if (federation == null || !federations.remove(federation))
                return (false);

            unregister(federation);
            federation.setPlatform(null);
            return (true);
        }

        public virtual bool add(PlatformService service)
        {
            if (service == null)
                return (false);

            // The profile is given before the service starts; a service that can't be added
            // loses it again.
            service.setUp(profile);
            if (!base.add(service))
            {
                service.setUp(null);
                return (false);
            }
            return (true);
        }

        public virtual bool remove(PlatformService service)
        {
            if (service == null)
                return (false);

            // The profile is withdrawn whatever base.remove then returns.
            service.setUp(null);
            return (base.remove(service));
        }

        public override bool add(Monitor monitor)
        {
            // Only a monitor the base accepted is linked to the federations.
            if (!base.add(monitor))
                return (false);

            // A platform monitor added later also gets the federations already registered.
            if (monitor is PlatformMonitor)
            {
                // Locking the list keeps federations from being added or removed while the new
                // monitor is told of them.
                lock (federations)
                {
                    int numFederations = federations.size();
                    for (int i = 0; i < numFederations; i++)
                        register((PlatformMonitor) monitor, (Federation) federations.get(i));
                }
            }
            return (true);
        }

        public override bool remove(Monitor monitor)
        {
            if (!base.remove(monitor))
                return (false);

            if (monitor is PlatformMonitor)
            {
                lock (federations)
                {
                    int numFederations = federations.size();
                    // Each notice takes its own timestamp, while unregister uses a single
                    // timestamp for all monitors.
                    for (int i = 0; i < numFederations; i++)
                        ((PlatformMonitor) monitor).unregistered(((Federation) federations.get(i)).getName(), getTimeStamp());
                }
            }
            return (true);
        }

        protected internal virtual void register(Federation federation)
        {
            // monitors is inherited from the base element; only the PlatformMonitors in it are
            // told.
            lock (monitors)
            {
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    object monitor = monitors.get(i);
                    if (monitor is PlatformMonitor)
                        register((PlatformMonitor) monitor, federation);
                }
            }
        }

        protected internal virtual void register(PlatformMonitor monitor, Federation federation)
        {
            try
            {
                // The monitor may return null, and then the federation gets no monitor from it.
                FederationMonitor federationMonitor = monitor.registered(federation.getName(), getTimeStamp());
                if (federationMonitor != null)
                    federation.add(federationMonitor);
            }
            catch (System.Exception ex)
            {
                // An exception from one monitor is logged at WARN and swallowed, so the remaining
                // monitors are still told and the add or register call goes on.
                if (logger.isEnabledFor(Level.WARN))
                    logger.warn("Can't inform to the monitor '" + monitor + "' that the federation '"
                            + federation + "' has been registered.", ex);
            }
        }

        protected internal virtual void unregister(Federation federation)
        {
            lock (monitors)
            {
                // One timestamp is read before the loop, so every monitor reports the same moment.
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    object monitor = monitors.get(i);
                    if (monitor is PlatformMonitor)
                    {
                        try
                        {
                            ((PlatformMonitor) monitor).unregistered(federation.getName(), timestamp);
                        }
                        catch (System.Exception ex)
                        {
                            if (logger.isEnabledFor(Level.WARN))
                                logger.warn("Can't inform to the monitor '" + monitor + "' that the federation '"
                                        + federation + "' has been unregistered.", ex);
                        }
                    }
                }
            }
        }

        public virtual Federation getFederation(string name)
        {
            // Names are compared with an exact, case-sensitive Equals in a linear scan.
            if (name == null)
                return (null);

            lock (federations)
            {
                int numFederations = federations.size();
                for (int i = 0; i < numFederations; i++)
                {
                    Federation federation = (Federation) federations.get(i);
                    if (name.Equals(federation.getName()))
                        return (federation);
                }
            }
            return (null);
        }

        public virtual Federation[] getFederations()
        {
            // toArray fills the presized array and returns it typed as Federation[].
            Federation[] _federations = new Federation[federations.size()];
            return ((Federation[]) federations.toArray(_federations));
        }

        public virtual string[] getFederationNames()
        {
            // The lock keeps the array size and the reads consistent while other threads add or
            // remove federations.
            lock (federations)
            {
                string[] names = new string[federations.size()];
                for (int i = 0; i < names.Length; i++)
                    names[i] = ((Federation) federations.get(i)).getName();
                return (names);
            }
        }

        /// <summary>
        /// An agent enters once, with a valid name, while the platform runs.
        /// </summary>
        public virtual bool enter(string agent)
        {
            // Refused while the platform is not running or validateName rejects the name; the lock
            // then refuses a name already in the list.
            if (!isRunning() || !validateName(agent))
                return (false);

            lock (agents)
            {
                if (agents.contains(agent))
                    return (false);

                agents.add(agent);
            }
            // Monitors are told after the lock is released.
            informEntered(agent);
            return (true);
        }

        /// <summary>
        /// An agent still playing in a federation can't exit.
        /// </summary>
        public virtual bool exit(string agent)
        {
            // A null name, or an agent that some federation reports as playing, cannot exit; being
            // absent from agents also returns false. Exit does not check whether the platform is
            // running.
            if (agent == null || isPlayingInFederations(agent))
                return (false);

            if (!agents.remove(agent))
                return (false);

            informExited(agent);
            return (true);
        }

        public virtual bool isPlayingInFederations(string agent)
        {
            lock (federations)
            {
                int numFederations = federations.size();
                // Stops at the first federation whose isPlaying is true.
                for (int i = 0; i < numFederations; i++)
                {
                    if (((Federation) federations.get(i)).isPlaying(agent))
                        return (true);
                }
            }
            return (false);
        }

        public virtual bool isPlaying(string agent)
        {
            // Only looks at the platform's own list, not at the federations.
            return (agents.contains(agent));
        }

        public virtual string[] getAgents()
        {
            string[] _agents = new string[agents.size()];
            return ((string[]) agents.toArray(_agents));
        }

        /// <summary>
        /// Starts the platform (its monitors and services), then its federations.
        /// </summary>
        public override bool start()
        {
            // If the base start fails, no federation is started.
            if (!base.start())
                return (false);

            Federation[] _federations = getFederations();
            for (int i = 0; i < _federations.Length; i++)
            {
                // A federation that fails to start is only logged; with three federations and one
                // failing, the platform still returns true.
                if (!_federations[i].start() && logger.isEnabledFor(Level.WARN))
                    logger.warn("Can't start the federation '" + _federations[i] + "'.");
            }
            return (true);
        }

        /// <summary>
        /// Stops the helpers and the federations, then the platform itself.
        /// </summary>
        public override bool stop()
        {
            // Only a running platform is stopped.
            if (!isRunning())
                return (false);

            // Helpers are stopped first, then every federation, and the base stop result is what
            // the caller gets.
            profile.stop();
            Federation[] _federations = getFederations();
            for (int i = 0; i < _federations.Length; i++)
                _federations[i].stop();

            return (base.stop());
        }

        public override void reset()
        {
            // Federations are reset before the platform's own state.
            Federation[] _federations = getFederations();
            for (int i = 0; i < _federations.Length; i++)
                _federations[i].reset();

            // Each PlatformService loses the profile under the services lock before the base reset
            // runs; the agent list and the profile are cleared after it.
            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (sp.service is PlatformService)
                        ((PlatformService) sp.service).setUp(null);
                }
            }
            base.reset();
            agents.clear();
            profile.reset();
        }
    }
}
