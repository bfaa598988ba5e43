/*
 * Top of the monitor tree: reports platform-level events and keeps one DefaultFederationMonitor
 * per registered federation. Renaming the platform or changing its listener is copied to each
 * federation child, which copies it on to its eInstitution children, so a change here reaches two
 * levels down. Child lists are walked under their own lock, and events go out through the
 * inherited inform with this monitor's name as the platform.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	using System;
	using IKVM.Attributes;
	using java.util;
	using System.Runtime.CompilerServices;

	[Implements( new string[] {"es.quatavan.welvinia.melbevan.ameli.PlatformMonitor"})]
	public class DefaultPlatformMonitor : DefaultMonitor, PlatformMonitor, Monitor
	{
		// One child per federation added through registered; a synchronized list, locked as a
		// whole during walks.
		protected internal List federationMonitors;

		// The first child with an equal name wins; null matches a null-named child. An empty list
		// returns null without locking, and elements must be DefaultFederationMonitor or the cast
		// throws.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 94, 141, 162, 141, 108, 115, 146, 220, 255, 4, 57, 244, 76, 181})]
		public virtual DefaultFederationMonitor getFederationMonitor(System.String name)
		{
			if (federationMonitors.isEmpty())
				return null;
			List list = federationMonitors;
			System.Threading.Monitor.Enter(list);
			try
			{
				int size = federationMonitors.size();
				int index = 0;
				while (true)
				{
					if (index >= size)
						break;
                    DefaultFederationMonitor federationMonitor = (DefaultFederationMonitor)federationMonitors.get(index);
					if (name == null ? federationMonitor.getName() == null : java.lang.String.instancehelper_equals(name, federationMonitor.getName()))
						return federationMonitor;
					++index;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(list);
			}
			return null;
		}

		// Renames this monitor and its logger through the base, then sets the new name as platform
		// on each child; setPlatform there rebuilds each child's logger to <class>.<new
		// name>.<federation> and passes the platform on to its eInstitution children.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {101, 103, 112, 141, 108, 102, 146, 231, 61, 230, 71, 175})]
		public override void setName(System.String name)
		{
			base.setName(name);

            if (!federationMonitors.isEmpty())
            {
                List list = federationMonitors;
                System.Threading.Monitor.Enter(list);
                try
                {
                    int length = federationMonitors.size();
                    int offset = 0;
                    while (true)
                    {
                        if (offset >= length)
                            break;
                        DefaultFederationMonitor federationMonitor = (DefaultFederationMonitor)federationMonitors.get(offset);
                        federationMonitor.setPlatform(name);
                        ++offset;
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(list);
                }
            }
        }

		// No name or listener yet; the list starts empty with zero initial capacity.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {66, 104, 145})]
		public DefaultPlatformMonitor():
			base()
        {
            federationMonitors = Collections.synchronizedList(new java.util.ArrayList(0));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {79, 106, 145})]
		public DefaultPlatformMonitor(System.String platform, MonitorEventListener listener):
			base(platform, listener)
        {
            federationMonitors = Collections.synchronizedList(new java.util.ArrayList(0));
        }

		// The listener goes to this monitor and then to each federation child, which forwards it
		// to its own children.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 65, 103, 112, 141, 108, 102, 146, 231, 61, 230, 71, 175})]
		public override void setListener(MonitorEventListener listener)
		{
			base.setListener(listener);
			if (federationMonitors.isEmpty())
				return;
			List list = federationMonitors;
			System.Threading.Monitor.Enter(list);
			try
			{
				int length = federationMonitors.size();
				int offset = 0;
				while (true)
				{
					if (offset >= length)
						break;
					DefaultFederationMonitor federationMonitor = (DefaultFederationMonitor) federationMonitors.get(offset);
					federationMonitor.setListener(listener);
					++offset;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(list);
			}
		}

		// Reports the registration before touching the list. An existing child of that name is
		// reused and given this platform name; otherwise a new one is created with this listener
		// and platform and added. The returned object is the same DefaultFederationMonitor that
		// getFederationMonitor finds later.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 138, 211, 104, 131, 115, 175, 140})]
		public virtual FederationMonitor registered(System.String federation, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.RegisteredFederationEvent(timeStamp, this.name, federation));
            DefaultFederationMonitor federationMonitor = this.getFederationMonitor(federation);
			if (federationMonitor == null)
			{
				federationMonitor = new DefaultFederationMonitor(federation, listener, name);
				federationMonitors.add(federationMonitor);
			}
			else
				federationMonitor.setPlatform(name);
            return federationMonitor;
		}

		// Reports only; the child stays in the list, so a later registered call with the same name
		// reuses it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 165, 211})]
		public virtual void unregistered(System.String federation, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.UnregisteredFederationEvent(timeStamp, name, federation));
        }

		// Platform-level agent events carry just the platform name and the agent.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 181, 147})]
		public virtual void entered(System.String agent, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent(timeStamp, this.name, agent));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 195, 147})]
		public virtual void exited(System.String agent, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPlatformEvent(timeStamp, this.name, agent));
        }

		// The rename comes first, so the start event and every child already use the new name.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 206, 103, 146})]
		public virtual void started(System.String name, long timeStamp)
		{
			setName(name);
			inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent(timeStamp, this.name));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 218, 103, 146})]
		public virtual void finished(System.String name, long timeStamp)
		{
			setName(name);
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent(timeStamp, this.name));
        }
	}
}
