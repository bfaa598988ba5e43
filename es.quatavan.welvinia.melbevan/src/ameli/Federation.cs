/*
 * Keeps a federation's institutions and its player agents, and keeps each federation monitor told
 * which institutions are federated. Adding an institution notifies every federation monitor
 * already held, and adding a federation monitor notifies it of every institution already held, so
 * either order gives the same links. Removals mirror this with unfederated calls. Monitors,
 * services and the running state come from DefaultElement; this class adds its institutions to
 * start, stop and reset and hands its profile to federation services. Both lists are synchronized,
 * and each loop over a list locks it so size and get stay in step.
 */
using System;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli
{
    /// <summary>
    /// A federation of a platform: the agents playing in it and its federated institutions. Its
    /// federation monitors are linked to each institution: federating an institution hands it the
    /// monitor that each federation monitor returns for it.
    /// </summary>
    public class Federation : DefaultElement
    {
        /// <summary>
        /// Names of agents that entered, in entry order; enter rejects duplicates.
        /// </summary>
        protected internal java.util.List players;
        /// <summary>
        /// Institutions in the order they were added, unique by name.
        /// </summary>
        protected internal java.util.List eInstitutions;
        /// <summary>
        /// When null, enter skips the platform membership check.
        /// </summary>
        protected internal Platform platform;
        /// <summary>
        /// Owned by this federation: handed to each federation service through setUp, stopped by
        /// stop and reset by reset.
        /// </summary>
        protected internal DefaultFederationProfile profile;

        public Federation()
            : base()
        {
            // Both lists start empty; synchronizedList makes single calls atomic, but iterating
            // still needs a lock on the list, which the loops below take.
            players = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
            eInstitutions = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
            platform = null;
            profile = new DefaultFederationProfile(this);
        }

        public virtual DefaultFederationProfile getProfile()
        {
            return (profile);
        }

        public virtual Platform getPlatform()
        {
            return (platform);
        }

        public virtual void setPlatform(Platform platform)
        {
            this.platform = platform;
        }

        public virtual string getPlatformName()
        {
            // Returns null when no platform is set.
            return (platform == null ? null : platform.getName());
        }

        /// <summary>
        /// The name of the federation (institutions are named "federation.institution").
        /// </summary>
        public virtual string getFullName()
        {
            // Returns the bare name, with no prefix added.
            return (name);
        }

        /// <summary>
        /// Adds an institution (one per name) and sets its federation. DefaultFederationProfile
        /// .federate calls this, so it does not call the profile back.
        /// </summary>
        public virtual bool add(EInstitution eInstitution)
        {
            // Duplicates are found by name, not by reference, so a different object named like a
            // held institution is refused.
            if (eInstitution == null || getEInstitution(eInstitution.getName()) != null)
                return (false);

            // The institution is linked and listed before any monitor is told, so it is already
            // returned by getEInstitutions when a monitor's federated call runs.
            eInstitution.setFederation(this);
            eInstitutions.add(eInstitution);
            federate(eInstitution);
            return (true);
        }

        public virtual bool remove(EInstitution eInstitution)
        {
            // The list removal is the membership test: an institution that was never added returns
            // false and no monitor is told.
            if (eInstitution == null || !eInstitutions.remove(eInstitution))
                return (false);

            // Monitors are told before the institution loses its link to this federation.
            unfederate(eInstitution);
            eInstitution.setFederation(null);
            return (true);
        }

        public virtual bool add(FederationService service)
        {
            if (service == null)
                return (false);

            // The service is set up before base.add; if base.add refuses it, setUp(null) undoes
            // that so the service is not left holding this profile.
            service.setUp(profile);
            if (!base.add(service))
            {
                service.setUp(null);
                return (false);
            }
            return (true);
        }

        public virtual bool remove(FederationService service)
        {
            if (service == null)
                return (false);

            // setUp(null) runs even when base.remove then returns false because the service was
            // not held.
            service.setUp(null);
            return (base.remove(service));
        }

        public override bool add(Monitor monitor)
        {
            // Only a monitor that base.add accepts is told about institutions.
            if (!base.add(monitor))
                return (false);

            // A federation monitor added later also gets the institutions already federated.
            if (monitor is FederationMonitor)
            {
                // The loop holds the institution list's lock, so no institution can be added or
                // removed while the new monitor is being told.
                lock (eInstitutions)
                {
                    int numEInstitutions = eInstitutions.size();
                    for (int i = 0; i < numEInstitutions; i++)
                        federate((FederationMonitor) monitor, (EInstitution) eInstitutions.get(i));
                }
            }
            return (true);
        }

        public override bool remove(Monitor monitor)
        {
            if (!base.remove(monitor))
                return (false);

            // getTimeStamp is read once per institution here, whereas unfederate reads it once for
            // all monitors.
            if (monitor is FederationMonitor)
            {
                lock (eInstitutions)
                {
                    int numEInstitutions = eInstitutions.size();
                    for (int i = 0; i < numEInstitutions; i++)
                        ((FederationMonitor) monitor).unfederated(((EInstitution) eInstitutions.get(i)).getName(), getTimeStamp());
                }
            }
            return (true);
        }

        /// <summary>
        /// Holding the monitors lock keeps the list fixed while walking it; monitors that are not
        /// FederationMonitor are skipped.
        /// </summary>
        protected internal virtual void federate(EInstitution eInstitution)
        {
            lock (monitors)
            {
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    object monitor = monitors.get(i);
                    if (monitor is FederationMonitor)
                        federate((FederationMonitor) monitor, eInstitution);
                }
            }
        }

        /// <summary>
        /// The federation monitor may return an institution monitor for this institution; a null
        /// result attaches nothing.
        /// </summary>
        protected internal virtual void federate(FederationMonitor monitor, EInstitution eInstitution)
        {
            try
            {
                EInstitutionMonitor eInstitutionMonitor = monitor.federated(eInstitution.getName(), getTimeStamp());
                if (eInstitutionMonitor != null)
                    eInstitution.add(eInstitutionMonitor);
            }
            catch (System.Exception ex)
            {
                // A failing monitor is logged at WARN and swallowed, so the other monitors are
                // still told and add still returns true.
                if (logger.isEnabledFor(Level.WARN))
                    logger.warn("Can't inform to the monitor '" + monitor + "' that the eInstitution '"
                            + eInstitution + "' has been federated.", ex);
            }
        }

        protected internal virtual void unfederate(EInstitution eInstitution)
        {
            lock (monitors)
            {
                // One timestamp is taken before the loop, so every monitor sees the same instant
                // for this removal.
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    object monitor = monitors.get(i);
                    if (monitor is FederationMonitor)
                    {
                        try
                        {
                            ((FederationMonitor) monitor).unfederated(eInstitution.getName(), timestamp);
                        }
                        catch (System.Exception ex)
                        {
                            // A failure is logged and the loop goes on to the next monitor.
                            if (logger.isEnabledFor(Level.WARN))
                                logger.warn("Can't inform to the monitor '" + monitor + "' that the eInstitution '"
                                        + eInstitution + "' has been unfederated.", ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive search by exact name; a null name returns null instead of being
        /// compared.
        /// </summary>
        public virtual EInstitution getEInstitution(string name)
        {
            if (name == null)
                return (null);

            lock (eInstitutions)
            {
                int numEInstitutions = eInstitutions.size();
                for (int i = 0; i < numEInstitutions; i++)
                {
                    EInstitution eInstitution = (EInstitution) eInstitutions.get(i);
                    if (name.Equals(eInstitution.getName()))
                        return (eInstitution);
                }
            }
            return (null);
        }

        public virtual EInstitution[] getEInstitutions()
        {
            // The array is a snapshot, so start, stop and reset can call into institutions without
            // holding the list lock.
            EInstitution[] _eInstitutions = new EInstitution[eInstitutions.size()];
            return ((EInstitution[]) eInstitutions.toArray(_eInstitutions));
        }

        public virtual string[] getEInstitutionNames()
        {
            lock (eInstitutions)
            {
                // Names are taken under the lock, so the array length matches the entries read.
                string[] names = new string[eInstitutions.size()];
                for (int i = 0; i < names.Length; i++)
                    names[i] = ((EInstitution) eInstitutions.get(i)).getName();
                return (names);
            }
        }

        /// <summary>
        /// An agent of the platform enters once, with a valid name, while the federation runs.
        /// </summary>
        public virtual bool enter(string agent)
        {
            // Checks run in order: running state and a valid name, then platform membership when a
            // platform is set, then duplicates.
            if (!isRunning() || !validateName(agent))
                return (false);

            if (platform != null && !platform.isPlaying(agent))
                return (false);

            // contains and add run under one lock, so if the same agent enters twice at once only
            // one call returns true.
            lock (players)
            {
                if (players.contains(agent))
                    return (false);

                players.add(agent);
            }
            // Listeners are informed outside the lock, after the agent is already listed.
            informEntered(agent);
            return (true);
        }

        /// <summary>
        /// An agent still playing in an institution of the federation can't exit.
        /// </summary>
        public virtual bool exit(string agent)
        {
            // A null agent returns false; an agent playing in any institution stays a player.
            if (agent == null || isPlayingInEInstitutions(agent))
                return (false);

            // An agent that is not a player returns false without informExited.
            if (!players.remove(agent))
                return (false);

            informExited(agent);
            return (true);
        }

        public virtual bool isPlayingInEInstitutions(string agent)
        {
            lock (eInstitutions)
            {
                int numEInstitutions = eInstitutions.size();
                for (int i = 0; i < numEInstitutions; i++)
                {
                    if (((EInstitution) eInstitutions.get(i)).isPlaying(agent))
                        return (true);
                }
            }
            return (false);
        }

        public virtual bool isPlaying(string agent)
        {
            return (players.contains(agent));
        }

        public virtual string[] getPlayers()
        {
            string[] _players = new string[players.size()];
            return ((string[]) players.toArray(_players));
        }

        /// <summary>
        /// Starting the federation (start) starts its monitors, then its institutions, then its
        /// services: a service (the agent launcher) at once lets agents enter the institutions.
        /// </summary>
        protected internal override void startServices()
        {
            // A failed institution start is logged, the remaining institutions are still started,
            // and the base services run after all of them.
            EInstitution[] _eInstitutions = getEInstitutions();
            for (int i = 0; i < _eInstitutions.Length; i++)
            {
                if (!_eInstitutions[i].start() && logger.isEnabledFor(Level.WARN))
                    logger.warn("Can't start the eInstitution '" + _eInstitutions[i] + "'.");
            }
            base.startServices();
        }

        /// <summary>
        /// Stops the helpers and the institutions, then the federation itself.
        /// </summary>
        public override bool stop()
        {
            // A federation that is not running returns false without touching its profile or
            // institutions.
            if (!isRunning())
                return (false);

            profile.stop();
            EInstitution[] _eInstitutions = getEInstitutions();
            for (int i = 0; i < _eInstitutions.Length; i++)
                _eInstitutions[i].stop();

            // Institution stop results are ignored; only base.stop decides the result.
            return (base.stop());
        }

        public override void reset()
        {
            // Institutions are reset first, then every federation service is detached from the
            // profile before base.reset.
            EInstitution[] _eInstitutions = getEInstitutions();
            for (int i = 0; i < _eInstitutions.Length; i++)
                _eInstitutions[i].reset();

            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    // Service entries are ServicePair values; the service itself is in their
                    // service field.
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (sp.service is FederationService)
                        ((FederationService) sp.service).setUp(null);
                }
            }
            base.reset();
            // Players are cleared without informExited, after base.reset and before the profile is
            // reset.
            players.clear();
            profile.reset();
        }
    }
}
