/*
 * Runs a named element that holds a list of services and a list of monitors. Each service is
 * wrapped with the profile its start returned. start() marks the element running and rebuilds its
 * logger. It then hands services that are also monitors to starters, informs the monitors that it
 * started, and hands the other services to starters. stop() stops every wrapped service and tells
 * monitors it finished. reset() stops the element, clears the monitors, resets every service and
 * empties the list. A service added while running is started at once and kept only if that start
 * succeeds.
 */
using System;

using java.lang;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli
{
    public class DefaultElement : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed
    {
        /// <summary>
        /// Pairs a service with the profile it returned from its last successful start; the profile
        /// is null while the service is not started, and the owner supplies the logger.
        /// </summary>
        public class ServicePair : java.lang.Object
        {
            public Service service = null;
            public ServiceProfile profile = null;
            internal DefaultElement owner;

            public ServicePair(DefaultElement de)
            {
                owner = de;
                service = null;
                profile = null;
            }

            public ServicePair(DefaultElement de, Service service)
            {
                owner = de;
                this.service = service;
                profile = null;
            }

            public ServicePair(DefaultElement de, Service service, ServiceProfile profile)
            {
                owner = de;
                this.service = service;
                this.profile = profile;
            }

            /// <summary>
            /// Returns true only if service.start() returns without throwing; any exception is
            /// logged as a warning and gives false, leaving the profile unchanged.
            /// </summary>
            public virtual bool start()
            {
                try
                {
                    profile = service.start();
                    if (owner.logger.isEnabledFor(Level.INFO))
                        owner.logger.info("Has been started the service '" + service + "'.");

                    return (true);
                }
                catch (System.Exception ex)
                {
                    if (owner.logger.isEnabledFor(Level.WARN))
                        owner.logger.warn("Can't start the service '" + service + "'.", ex);
                }

                return (false);
            }

            public virtual bool stop()
            {
                try
                {
                    // The profile is cleared before stopping, so even a failed stop leaves it null
                    // and getServiceProfiles no longer reports it.
                    profile = null;
                    service.stop();
                    if (owner.logger.isEnabledFor(Level.INFO))
                        owner.logger.info("Has been stopted the service '" + service + "'.");

                    return (true);
                }
                catch (System.Exception ex)
                {
                    if (owner.logger.isEnabledFor(Level.WARN))
                        owner.logger.warn("Can't stop the service '" + service + "'.", ex);
                }

                return (false);
            }

            /// <summary>
            /// Like stop, the profile is cleared first; failures are logged and return false rather
            /// than propagating.
            /// </summary>
            public virtual bool reset()
            {
                try
                {
                    profile = null;
                    service.reset();
                    if (owner.logger.isEnabledFor(Level.INFO))
                        owner.logger.info("Has been reseted the service '" + service + "'.");

                    return (true);
                }
                catch (System.Exception ex)
                {
                    if (owner.logger.isEnabledFor(Level.WARN))
                        owner.logger.warn("Can't reset the service '" + service + "'.", ex);
                }

                return (false);
            }

            public override string toString()
            {
                return ("(" + service + "->" + profile + ")");
            }
        }
        /// <summary>
        /// Named after the runtime class plus the element name; start() replaces it so it follows
        /// the current toString() value.
        /// </summary>
        protected internal org.apache.log4j.Logger logger;
        /// <summary>
        /// Synchronized list of monitors to notify; a monitor that is also a service appears in
        /// services as well.
        /// </summary>
        protected internal java.util.List monitors;
        /// <summary>
        /// Synchronized list of ServicePair entries, not bare services; every loop casts its
        /// entries to ServicePair.
        /// </summary>
        protected internal java.util.List services;
        protected internal bool running;

        /// <summary>
        /// Monitors are cleared after stop() has told them the element finished, so that
        /// notification still reaches them; the services are then reset one by one before the list
        /// is emptied.
        /// </summary>
        public virtual void reset()
        {
            if (isRunning())
                stop();

            monitors.clear();
            // Holding the list's lock across the loop keeps the count read at its start in step
            // with the entries read by index.
            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    sp.reset();
                }
            }
            services.clear();
            running = false;
        }

        /// <summary>
        /// Returns false when not running; otherwise it returns true even if some services fail to
        /// stop, since each ServicePair.stop only logs its failure.
        /// </summary>
        public virtual bool stop()
        {
            if (isRunning())
            {
                lock (services)
                {
                    int numServices = services.size();
                    for (int i = 0; i < numServices; i++)
                    {
                        DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                        sp.stop();
                    }
                }

                // Monitors hear of the finish after every service has been asked to stop.
                if (!monitors.isEmpty())
                    informFinished();

                running = false;
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// running is set before the starters run, so services added meanwhile through add(Service)
        /// are started immediately rather than waiting.
        /// </summary>
        public virtual bool start()
        {
            if (!isRunning())
            {
                running = true;
                // For a class named X with name "A" the logger becomes "X.A"; with a null name
                // toString() yields the class name, giving "X.X".
                logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + toString());

                // Monitor services go first so that monitors are in place, and are informed of the
                // start, before the other services begin.
                startMonitors();
                startServices();

                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Returns the wrapped services in list order, one array slot per pair, started or not.
        /// </summary>
        public virtual Service[] getServices()
        {
            Service[] _services;
            lock (services)
            {
                _services = new Service[services.size()];
                for (int i = 0; i < _services.Length; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    _services[i] = sp.service;
                }
            }
            return (_services);
        }

        /// <summary>
        /// Only pairs holding a profile are included, so the array can be shorter than
        /// getServices(); with three services of which one started successfully, it has one entry.
        /// </summary>
        public virtual ServiceProfile[] getServiceProfiles()
        {
            java.util.ArrayList profiles = new java.util.ArrayList();
            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (sp.profile != null)
                        profiles.add(sp.profile);
                }
            }
            ServiceProfile[] _profiles = new ServiceProfile[profiles.size()];
            // The exactly sized array passed to toArray is filled and returned, giving the typed
            // result.
            return ((ServiceProfile[]) profiles.toArray(_profiles));
        }

        public virtual bool isRunning()
        {
            return (running);
        }

        /// <summary>
        /// Both lists start empty and the element starts stopped; the logger is named from the
        /// class and the name given.
        /// </summary>
        protected internal DefaultElement(string name) : base(name)
        {
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + name);
            monitors = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
            services = java.util.Collections.synchronizedList(new java.util.ArrayList(0));

            running = false;
        }


        /// <summary>
        /// Returns false for null. While running, the pair is started first and the service is not
        /// added if that start fails; when stopped it is only stored and is started by the next
        /// start().
        /// </summary>
        public virtual bool add(Service service)
        {
            if (service == null)
                return (false);

            DefaultElement.ServicePair sp = new DefaultElement.ServicePair(this, service);
            if (running && !sp.start())
                return (false);

            return (services.add(sp));
        }


        /// <summary>
        /// Removes only the first pair whose service equals the argument, stopping it first when
        /// running; the stop result is ignored, and false is returned if no pair matches.
        /// </summary>
        public virtual bool remove(Service service)
        {
            if (service == null)
                return (false);

            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (service.Equals(sp.service))
                    {
                        if (running)
                            sp.stop();

                        return (services.remove(sp));
                    }
                }
            }
            return (false);
        }


        /// <summary>
        /// Falls back to the runtime class name when no name was given; start() uses this value to
        /// name the logger.
        /// </summary>
        public override string toString()
        {
            if (this.name == null)
                return (java.lang.Object.instancehelper_getClass(this).getName());

            return (this.name);
        }

        /// <summary>
        /// Each service that is also a monitor gets its own MonitorStarter; informStarted runs only
        /// when at least one monitor is registered.
        /// </summary>
        protected internal virtual void startMonitors()
        {
            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (sp.service is Monitor)
                    {
                        MonitorStarter starter = new MonitorStarter(this, sp);
                        starter.start();
                    }
                }
            }

            if (!monitors.isEmpty())
                informStarted();
        }

        /// <summary>
        /// Complements startMonitors: every service that is not a monitor is handed to a
        /// ServiceStarter, so each service is covered by exactly one of the two loops.
        /// </summary>
        protected internal virtual void startServices()
        {
            lock (services)
            {
                int numServices = services.size();
                for (int i = 0; i < numServices; i++)
                {
                    DefaultElement.ServicePair sp = (DefaultElement.ServicePair) services.get(i);
                    if (!(sp.service is Monitor))
                    {
                        ServiceStarter starter = new ServiceStarter(this, sp);
                        starter.start();
                    }
                }
            }
        }

        /// <summary>
        /// All monitors receive the same timestamp, taken once before the loop; an exception from
        /// one monitor is logged and the rest are still informed.
        /// </summary>
        protected internal virtual void informStarted()
        {
            lock (monitors)
            {
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    try
                    {
                        Monitor monitor = (Monitor) monitors.get(i);
                        if (logger.isDebugEnabled())
                            logger.debug(monitor + ".started(" + name + "," + timestamp + ")");

                        monitor.started(name, timestamp);
                    }
                    catch (System.Exception ex)
                    {
                        if (logger.isEnabledFor(Level.WARN))
                            logger.warn("Can't inform of the start to the monitor '" + monitors.get(i)
                                    + "'.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Wall-clock time in milliseconds since the Unix epoch; the inform methods use it as the
        /// event timestamp.
        /// </summary>
        public virtual long getTimeStamp()
        {
            return (java.lang.System.currentTimeMillis());
        }

        /// <summary>
        /// Same pattern as informStarted: one shared timestamp and per-monitor failures logged
        /// without stopping the loop.
        /// </summary>
        protected internal virtual void informFinished()
        {
            lock (monitors)
            {
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    try
                    {
                        Monitor monitor = (Monitor) monitors.get(i);
                        if (logger.isDebugEnabled())
                            logger.debug(monitor + ".finished(" + name + "," + timestamp + ")");

                        monitor.finished(name, timestamp);
                    }
                    catch (System.Exception ex)
                    {
                        if (logger.isEnabledFor(Level.WARN))
                            logger.warn("Can't inform of the finished to the monitor '" + monitors.get(i)
                                    + "'.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Chains to the named constructor with null, then replaces the logger with one named after
        /// the class alone.
        /// </summary>
        protected internal DefaultElement()
            : this(null)
        {
            logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
        }


        /// <summary>
        /// A monitor that is also a service is registered in both lists, so start() launches it via
        /// startMonitors. Adding the same monitor twice stores it twice, since the list does not
        /// check for duplicates.
        /// </summary>
        public virtual bool add(Monitor monitor)
        {
            if (monitor == null)
                return (false);

            monitors.add(monitor);

            if (monitor is Service)
                add((Service) monitor);

            return (true);
        }


        /// <summary>
        /// The service entry is removed only when the monitor was actually found in the monitors
        /// list; otherwise the services list is left alone and false is returned.
        /// </summary>
        public virtual bool remove(Monitor monitor)
        {
            if (monitor == null)
                return (false);

            if (monitors.remove(monitor))
            {
                if (monitor is Service)
                    remove((Service) monitor);

                return (true);
            }

            return (false);
        }

        public virtual Monitor[] getMonitors()
        {
            Monitor[] mon = new Monitor[monitors.size()];
            return ((Monitor[]) monitors.toArray(mon));
        }

        /// <summary>
        /// The parameter shadows the element's name field, so monitors receive the agent's name
        /// here rather than the element's.
        /// </summary>
        protected internal virtual void informEntered(string name)
        {
            lock (monitors)
            {
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    try
                    {
                        Monitor monitor = (Monitor) monitors.get(i);
                        if (logger.isDebugEnabled())
                            logger.debug(monitor + ".entered(" + name + "," + timestamp
                                    + ")");

                        monitor.entered(name, timestamp);
                    }
                    catch (System.Exception ex)
                    {
                        if (logger.isEnabledFor(Level.WARN))
                            logger.warn("Can't inform to the monitor '" + monitors.get(i)
                                    + "' that the agent '" + name + "' has entered.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors informEntered for an exiting agent, with one shared timestamp and per-monitor
        /// errors logged.
        /// </summary>
        protected internal virtual void informExited(string name)
        {
            lock (monitors)
            {
                long timestamp = getTimeStamp();
                int numMonitors = monitors.size();
                for (int i = 0; i < numMonitors; i++)
                {
                    try
                    {
                        Monitor monitor = (Monitor) monitors.get(i);
                        if (logger.isDebugEnabled())
                            logger.debug(monitor + ".exited(" + name + "," + timestamp
                                    + ")");

                        monitor.exited(name, timestamp);
                    }
                    catch (System.Exception ex)
                    {
                        if (logger.isEnabledFor(Level.WARN))
                            logger.warn("Can't inform to the monitor '" + monitors.get(i)
                                    + "' that the agent '" + name + "' has exited.", ex);
                    }
                }
            }
        }

        /// <summary>
        /// The whole name must match, as Java's String.matches requires: one or more word
        /// characters, '|' or '$'. So "agent_1" passes, while "a b", an empty string and null fail.
        /// </summary>
        protected internal virtual bool validateName(string agentName)
        {
            if ((agentName == null) || (!java.lang.String.instancehelper_matches(agentName, "[\\w|$]+")))
                return (false);

            return (true);
        }
    }
}
