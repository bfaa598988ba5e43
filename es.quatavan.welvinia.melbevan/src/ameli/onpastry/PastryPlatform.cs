/*
 * Manages agent entry and exit for a platform whose membership is coordinated with a Pastry root
 * node through a PastryPlatformHandler. start registers the handler before the base start and
 * undoes the registration if the base start fails, and stop unregisters before stopping. enter and
 * exit do nothing on a stopped platform. On the root node they apply the change locally through
 * remoteEnter or remoteExit. On any other node they update the local agent set and ask the handler
 * to forward the request to the root. The informEntered and informExited methods notify each local
 * monitor and then publish a platform event through the handler. The InRoot variants only notify
 * the local monitors, using a timestamp the caller supplies.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
    public class PastryPlatform : Platform
    {
        /// <summary>
        /// Created in the constructor and bound to this platform. It supplies registration, the
        /// root check, the clock, the forwarding of requests to the root and event publishing.
        /// </summary>
        protected internal PastryPlatformHandler handler;

        [LineNumberTable(new byte[]
            {
                27, 136, 141
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PastryPlatform(PastryManager manager)
        {
            this.handler = new PastryPlatformHandler(this, manager);
        }

        [LineNumberTable(new byte[]
            {
                160, 64, 137, 141,
                108, 216, 194
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool remoteEnter(string agent)
        {
            // base.enter does the local bookkeeping. If it refuses, the method returns false and
            // publishes no event.
            if (!base.enter(agent))
                return false;
            if (this.monitors.isEmpty())
            {
                // The event's timestamp comes from the handler's clock rather than from the local
                // system.
                long time = this.handler.getTime();
                EnteredAgentPlatformEvent enteredAgentPlatformEvent = new EnteredAgentPlatformEvent(time, this.name, agent);
                this.handler.informMonitors(enteredAgentPlatformEvent);
            }
            return true;
        }

        [LineNumberTable(new byte[]
            {
                160, 212, 137, 141,
                108, 216, 194
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool remoteExit(string agent)
        {
            if (!base.exit(agent))
                return false;
            if (this.monitors.isEmpty())
            {
                long time = this.handler.getTime();
                ExitedAgentPlatformEvent exitedAgentPlatformEvent = new ExitedAgentPlatformEvent(time, this.name, agent);
                this.handler.informMonitors(exitedAgentPlatformEvent);
            }
            return true;
        }

        [LineNumberTable(new byte[]
            {
                46, 141, 130, 136,
                108, 194
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool start()
        {
            // Registration comes first. If the base start then fails, the handler is unregistered
            // so it is not left registered for a platform that did not start.
            if (!this.handler.register())
                return false;
            if (!base.start())
            {
                this.handler.unregister();
                return false;
            }
            return true;
        }

        [LineNumberTable(new byte[]
            {
                70, 141, 194
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool stop()
        {
            // If unregistering fails, the method returns false without calling base.stop, so the
            // platform keeps running.
            if (!this.handler.unregister())
                return false;
            return base.stop();
        }

        [LineNumberTable(new byte[]
            {
                94, 136, 130, 141,
                138, 153, 130, 142,
                111, 194
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool enter(string agent)
        {
            if (!this.isRunning())
            {
                return false;
            }
            else if (this.handler.isRoot())
            {
                // On the root node the entry is applied directly, with no forwarding.
                return this.remoteEnter(agent);
            }
            else if (!this.validateName(agent) || !this.agents.add((object) agent))
                return false;
            else if (!this.handler.enterInRoot(agent))
            {
                // The agent was added to the local set before the root was asked. If the root
                // refuses, removing it here keeps the local set matching the root.
                this.agents.remove((object) agent);
                return false;
            }
            return true;
        }

        [LineNumberTable(new byte[]
            {
                160, 91, 140, 141,
                223, 17, 141, 191,
                38, 248, 75, 255,
                0, 55, 130, 146,
                255, 47, 69, 197,
                149, 184
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void informEntered(string agentName)
        {
            // One timestamp is taken before the loop, so every monitor and the published event
            // carry the same time.
            long time = this.handler.getTime();
            java.util.List monitors = this.monitors;
            // The lock is held for the whole iteration, so the monitors list cannot change while
            // it is being walked.
            lock (monitors)
            {
                java.util.Iterator iterator = this.monitors.iterator();
                while (iterator.hasNext())
                {
                    Monitor monitor = (Monitor) iterator.next();
                    // Each monitor is called inside its own try. A monitor that throws is logged
                    // at WARN level, and the remaining monitors are still informed.
                    try
                    {
                        if (this.logger.isDebugEnabled())
                        {
                            this.logger.debug(new java.lang.StringBuilder().append((object) monitor).append(".entered(").append(agentName).append(",").append(time).append(")").toString());
                        }
                        monitor.entered(agentName, time);
                    }
                    catch (System.Exception e)
                    {
                        System.Exception ex = ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.None);
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.WARN))
                        {
                            this.logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append((object) monitor).append("' that the agent '").append(agentName).append("' has entered.").toString(), ex);
                        }
                    }
                }
            }
            // The platform event is published through the handler only after all local monitors
            // have been informed.
            this.handler.informMonitors(new EnteredAgentPlatformEvent(time, this.name, agentName));
        }

        [LineNumberTable(new byte[]
            {
                160, 136, 141, 223,
                17, 109, 191, 38,
                247, 73, 254, 57,
                130, 114, 223, 47,
                197, 149
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void informEnteredInRoot(long timeStamp, string agent)
        {
            // Unlike informEntered, this method uses the timestamp the caller passes in and
            // publishes no platform event.
            java.util.List monitors = this.monitors;
            lock (monitors)
            {
                java.util.Iterator iterator = this.monitors.iterator();
                while (iterator.hasNext())
                {
                    Monitor monitor = (Monitor) iterator.next();
                    try
                    {
                        if (this.logger.isDebugEnabled())
                        {
                            this.logger.debug(new java.lang.StringBuilder().append((object) monitor).append(".entered(").append(agent).append(",").append(timeStamp).append(")").toString());
                        }
                        monitor.entered(agent, timeStamp);
                    }
                    catch (System.Exception e)
                    {
                        System.Exception ex = ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.None);
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.WARN))
                        {
                            this.logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append((object) monitor).append("' that the agent '").append(agent).append("' has entered.").toString(), ex);
                        }
                    }
                }
            }
        }

        [LineNumberTable(new byte[]
            {
                160, 176, 136, 130,
                141, 138, 223, 3,
                130, 142, 194, 111
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool exit(string agent)
        {
            if (!this.isRunning())
            {
                return false;
            }
            else if (this.handler.isRoot())
            {
                // On the root node the exit is applied directly, with no forwarding.
                return this.remoteExit(agent);
            }
            else if (!this.validateName(agent) || !this.agents.contains((object) agent) || this.isPlayingInFederations(agent))
                return false;
            else if (!this.handler.exitInRoot(agent))
                return false;
            else
                this.agents.remove((object) agent);
            // Execution reaches this line only after the root has accepted the exit and the agent
            // has been removed locally. An invalid name, an unknown agent or an agent still
            // playing in federations is refused before the root is contacted. Unlike enter, the
            // local set changes only after the root agrees, so no rollback is needed.
            return true;
        }

        [LineNumberTable(new byte[]
            {
                160, 239, 140, 141,
                223, 17, 141, 191,
                38, 248, 76, 255,
                0, 54, 130, 146,
                255, 47, 70, 197,
                149, 184
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void informExited(string agentName)
        {
            // One timestamp is shared by every monitor call and by the event published at the end
            // of the method.
            long time = this.handler.getTime();
            java.util.List monitors = this.monitors;
            lock (monitors)
            {
                java.util.Iterator iterator = this.monitors.iterator();
                while (iterator.hasNext())
                {
                    Monitor monitor = (Monitor) iterator.next();
                    try
                    {
                        if (this.logger.isDebugEnabled())
                        {
                            this.logger.debug(new java.lang.StringBuilder().append((object) monitor).append(".exited(").append(agentName).append(",").append(time).append(")").toString());
                        }
                        monitor.exited(agentName, time);
                    }
                    catch (System.Exception e)
                    {
                        System.Exception ex = ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.None);
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.WARN))
                        {
                            this.logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append((object) monitor).append("' that the agent '").append(agentName).append("' has exited.").toString(), ex);
                        }
                    }
                }
            }
            // The exited event is published through the handler only after all local monitors have
            // been informed.
            this.handler.informMonitors(new ExitedAgentPlatformEvent(time, this.name, agentName));
        }

        [LineNumberTable(new byte[]
            {
                161, 29, 141, 223,
                17, 109, 191, 38,
                247, 73, 254, 57,
                130, 114, 223, 47,
                197, 149
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void informExitedInRoot(long timeStamp, string agent)
        {
            // Unlike informExited, this method uses the timestamp the caller passes in and
            // publishes no platform event. A monitor that throws is logged at WARN level, and the
            // loop continues with the remaining monitors.
            java.util.List monitors = this.monitors;
            lock (monitors)
            {
                java.util.Iterator iterator = this.monitors.iterator();
                while (iterator.hasNext())
                {
                    Monitor monitor = (Monitor) iterator.next();
                    try
                    {
                        if (this.logger.isDebugEnabled())
                        {
                            this.logger.debug(new java.lang.StringBuilder().append((object) monitor).append(".exited(").append(agent).append(",").append(timeStamp).append(")").toString());
                        }
                        monitor.exited(agent, timeStamp);
                    }
                    catch (System.Exception e)
                    {
                        System.Exception ex = ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.None);
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.WARN))
                        {
                            this.logger.warn(new java.lang.StringBuilder().append("Can't inform to the monitor '").append((object) monitor).append("' that the agent '").append(agent).append("' has exited.").toString(), ex);
                        }
                    }
                }
            }
        }
    }
}
