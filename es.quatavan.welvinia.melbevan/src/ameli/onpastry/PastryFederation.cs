/*
 * Runs a federation over Pastry in which one node acts as root. On the root, entries and exits go
 * straight to the inherited federation logic. On other nodes they update the local player set and
 * also need the root's agreement through the handler. Start registers the handler before the
 * inherited start, and stop unregisters it first. Local monitors are informed under a lock on the
 * monitor set, with each monitor's failure logged and skipped.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.common.model;
using java.lang;
using java.util;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class PastryFederation : Federation
	{

		/// <summary>
		/// Created in the constructor from this federation and the given manager; it supplies
		/// timestamps, root status, registration and the calls to the root.
		/// </summary>
		protected internal PastryFederationHandler handler;

		public PastryFederation(PastryManager manager)
		{
			
			handler = new PastryFederationHandler(this, manager);
		}

		public virtual bool remoteEnter(string agent)
		{
			if (base.enter(agent))
			{
				// The entered event is sent from here only when no local monitor is registered.
				if (monitors.isEmpty())
				{

					long time = handler.getTime();

					handler.informMonitors(new EnteredAgentFederationEvent(time, getPlatformName(), name, agent));
				}
				return true;
			}

			return false;
		}

		public virtual bool remoteExit(string agent)
		{
			if (base.exit(agent))
			{
				if (monitors.isEmpty())
				{

					long time = handler.getTime();

					handler.informMonitors(new ExitedAgentFederationEvent(time, getPlatformName(), name, agent));
				}
				return true;
			}

			return false;
		}

		public override bool start()
		{
			if (!handler.register())
			{
				return false;
			}


			// If the inherited start fails, the handler registration is undone, so a failed start
			// leaves no registration behind.
			if (!base.start())
			{

				handler.unregister();

				return false;
			}

			return true;
		}

		public override bool stop()
		{

			// A failed unregister returns false without calling the inherited stop.
			if (!handler.unregister())
				return false;


			return base.stop();
		}

		public override bool enter(string agent)
		{

			if (!isRunning())
				return false;


			if (handler.isRoot())
				return remoteEnter(agent);


			// The agent is added locally before the root is asked, and removed again if the root
			// refuses, so a rejected entry leaves players unchanged.
			if (!validateName(agent) || !players.add(agent))
				return false;


			if (!handler.enterInRoot(agent))
			{

				players.remove(agent);

				return false;
			}

			return true;
		}

		protected internal override void informEntered(string agentName)
		{

			// The same handler timestamp is used both for the local monitors and for the forwarded
			// event.
			long time = handler.getTime();


			lock (monitors)
			{

				for (Iterator localIterator = monitors.iterator(); localIterator.hasNext(); )
				{

					Monitor monitor = (Monitor)(object)localIterator.next();
					// A failing monitor is logged at WARN, and the loop goes on with the remaining
					// monitors.
					try
					{
						if (logger.isDebugEnabled())
						{
							logger.debug(new StringBuilder().append(monitor).append(".entered(").append(agentName).append(",").append(time).append(")").toString());
						}


						monitor.entered(agentName, time);
					}
					catch (System.Exception exc)
					{
						if (logger.isEnabledFor(Level.WARN))
						{
							logger.warn(new StringBuilder().append("Can't inform to the monitor '").append(monitor).append("' that the agent '").append(agentName).append("' has entered.").toString(), exc);
						}
					}
				}
			}

			// Forwarding happens after the lock on monitors is released.
			handler.informMonitors(new EnteredAgentFederationEvent(time, getPlatformName(), name, agentName));
		}

		/// <summary>
		/// Unlike informEntered, this uses the caller's timestamp and informs only the local
		/// monitors, without forwarding an event.
		/// </summary>
		public virtual void informEnteredInRoot(long timeStamp, string agent)
		{

			lock (monitors)
			{


				for (Iterator localIterator = monitors.iterator(); localIterator.hasNext(); )
				{

					Monitor monitor = (Monitor)(object)localIterator.next();
					try
					{
						if (logger.isDebugEnabled())
						{
							logger.debug(new StringBuilder().append(monitor).append(".entered(").append(agent).append(",").append(timeStamp).append(")").toString());
						}


						monitor.entered(agent, timeStamp);
					}
					catch (System.Exception t)
					{
						if (logger.isEnabledFor(Level.WARN))
						{
							logger.warn(new StringBuilder().append("Can't inform to the monitor '").append(monitor).append("' that the agent '").append(agent).append("' has entered.").toString(), t);
						}
					}
				}
			}
		}

		public override bool exit(string agent)
		{

			if (!isRunning())
				return false;


			if (handler.isRoot())
				return remoteExit(agent);


			// Unlike enter, nothing changes locally before the root agrees: the agent must be
			// valid, present and not playing in any institution, and it is removed only after
			// handler.exitInRoot succeeds.
			if (!validateName(agent) || !players.contains(agent))
				return false;

			if (isPlayingInEInstitutions(agent))
				return false;


			if (!handler.exitInRoot(agent))
			{
				return false;
			}


			players.remove(agent);
			return true;
		}

		protected internal override void informExited(string agentName)
		{

			long time = handler.getTime();

			lock (monitors)
			{

				for (Iterator localIterator = monitors.iterator(); localIterator.hasNext(); )
				{


					Monitor monitor = (Monitor)(object)localIterator.next();
					try
					{
						if (logger.isDebugEnabled())
						{
							logger.debug(new StringBuilder().append(monitor).append(".exited(").append(agentName).append(",").append(time).append(")").toString());
						}


						monitor.exited(agentName, time);
					}
					catch (System.Exception exc)
					{
						if (logger.isEnabledFor(Level.WARN))
						{
							logger.warn(new StringBuilder().append("Can't inform to the monitor '").append(monitor).append("' that the agent '").append(agentName).append("' has exited.").toString(), exc);
						}
					}
				}
			}

			handler.informMonitors(new ExitedAgentFederationEvent(time, getPlatformName(), name, agentName));
		}

		/// <summary>
		/// Exit counterpart of informEnteredInRoot: it uses the caller's timestamp and informs only
		/// the local monitors.
		/// </summary>
		public virtual void informExitedInRoot(long timeStamp, string agent)
		{

			lock (monitors)
			{

				for (Iterator localIterator = monitors.iterator(); localIterator.hasNext(); )
				{

					Monitor monitor = (Monitor)(object)localIterator.next();
					try
					{
						if (logger.isDebugEnabled())
						{
							logger.debug(new StringBuilder().append(monitor).append(".exited(").append(agent).append(",").append(timeStamp).append(")").toString());
						}


						monitor.exited(agent, timeStamp);
					}
					catch (System.Exception t)
					{
						if (logger.isEnabledFor(Level.WARN))
						{
							logger.warn(new StringBuilder().append("Can't inform to the monitor '").append(monitor).append("' that the agent '").append(agent).append("' has exited.").toString(), t);
						}
					}
				}
			}
		}
	}
}
