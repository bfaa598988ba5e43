/*
 * Reports federation-level happenings as events to a listener and keeps a child
 * DefaultEInstitutionMonitor for each eInstitution that federates. The platform, federation name
 * and listener held here are copied down to every child whenever they change through setName,
 * setPlatform or setListener, so children report under the parent's current names. Each walk over
 * the child list holds the list's lock for the whole loop. Events go out through the inherited
 * inform and are stamped with the current platform and name fields.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	using System;
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	[Implements( new string[] {"es.quatavan.welvinia.melbevan.ameli.FederationMonitor"})]
	public class DefaultFederationMonitor : DefaultMonitor, FederationMonitor, Monitor
	{
		// Name of the owning platform, or null; when set it becomes a middle segment of the logger
		// name, as in <class>.P.F for platform P and federation F.
		protected internal System.String platform;

		// Children, one per eInstitution added through federated; a synchronized list that is
		// locked as a whole during every walk below, so an add from another thread cannot change
		// its size mid-loop.
		protected internal java.util.List eInstitutionMonitors;

		// Linear search returning the first child whose name equals the argument; a null name
		// matches a child whose name is null. An empty list returns null without taking the lock.
		// Every element is cast to DefaultEInstitutionMonitor, so any other kind of element throws
		// here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 178, 141, 162, 141, 108, 147, 146, 220, 255, 4, 56, 244, 77, 181})]
		public virtual DefaultEInstitutionMonitor getEInstitutionMonitor(System.String name)
		{
			if (eInstitutionMonitors.isEmpty())
				return null;
			java.util.List list = eInstitutionMonitors;
			System.Threading.Monitor.Enter(list);
			try
			{
				int size = eInstitutionMonitors.size();
				int index = 0;
				while (true)
				{
					if (index >= size)
						break;
					DefaultEInstitutionMonitor institutionMonitor = (DefaultEInstitutionMonitor) eInstitutionMonitors.get(index);
					if (name == null ? institutionMonitor.getName() == null : java.lang.String.instancehelper_equals(name, institutionMonitor.getName()))
						return institutionMonitor;
					++index;
				}
			}
			finally
			{
				// Releasing in finally keeps the lock from staying held when a match returns from
				// inside the loop.
				System.Threading.Monitor.Exit(list);
			}
			return null;
		}

		// Rebuilds the logger so its name follows the new federation name, then pushes the name to
		// each child as its federation. Example: with platform P and name F the logger is named
		// <class>.P.F; with no platform it is <class>.F. The base setName is not called, so this
		// body does the base's work itself.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 64, 127, 6, 104, 159, 7, 191, 2, 103, 112, 141, 108, 134, 147, 232, 60, 230, 72, 175})]
		public override void setName(System.String name)
		{
			System.String stringBuilder = new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this).getName()).append(".").toString();
			if (platform != null)
				stringBuilder = new java.lang.StringBuilder().append(stringBuilder).append(platform).append(".").toString();
			this.logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(stringBuilder).append(name).toString());
            this.name = name;

            // With no children there is nothing to update, and the lock is skipped.
            if (!eInstitutionMonitors.isEmpty())
            {
                java.util.List list = eInstitutionMonitors;
                System.Threading.Monitor.Enter(list);
                try
                {
                    int length = eInstitutionMonitors.size();
                    int offset = 0;
                    while (true)
                    {
                        if (offset >= length)
                            break;
                        DefaultEInstitutionMonitor institutionMonitor = (DefaultEInstitutionMonitor)eInstitutionMonitors.get(offset);
                        institutionMonitor.setFederation(name);
                        ++offset;
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(list);
                }
            }
        }

		// Leaves name, listener and platform unset; the base constructor names the logger after
		// the class alone.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {68, 136, 103, 145})]
		public DefaultFederationMonitor():
			base()
        {
            platform = null;
            eInstitutionMonitors = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {86, 106, 103, 145})]
		public DefaultFederationMonitor(System.String federation, MonitorEventListener listener):
			base(federation, listener)
        {
            platform = null;
            eInstitutionMonitors = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }

		// Unlike the two-argument form this records the platform, but the logger built by the base
		// constructor lacks the platform segment until setName or setPlatform runs.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {105, 106, 103, 145})]
		public DefaultFederationMonitor(System.String federation, MonitorEventListener listener, System.String platform):
			base(federation, listener)
        {
            this.platform = platform;
            eInstitutionMonitors = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }

        public virtual System.String getPlatform()
        {
            return platform;
        }

		// Same logger rebuild as setName, but using the new platform, then each child receives
		// that platform so it reports under the one the parent now has.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 111, 127, 6, 99, 159, 2, 191, 7, 103, 112, 141, 108, 134, 147, 237, 60, 230, 72, 175})]
		public virtual void setPlatform(System.String platform)
		{
			System.String stringBuilder = new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this).getName()).append(".").toString();
			if (platform != null)
				stringBuilder = new java.lang.StringBuilder().append(stringBuilder).append(platform).append(".").toString();
			this.logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(stringBuilder).append(name).toString());
			this.platform = platform;

            if (!eInstitutionMonitors.isEmpty())
            {
                java.util.List list = eInstitutionMonitors;
                System.Threading.Monitor.Enter(list);
                try
                {
                    int length = eInstitutionMonitors.size();
                    int offset = 0;
                    while (true)
                    {
                        if (offset >= length)
                            break;
                        DefaultEInstitutionMonitor institutionMonitor = (DefaultEInstitutionMonitor)eInstitutionMonitors.get(offset);
                        institutionMonitor.setPlatform(this.platform);
                        ++offset;
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(list);
                }
            }
        }

		// Stores the listener through the base, then hands the same listener to each child so
		// events from the whole subtree reach one place.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 147, 103, 112, 141, 108, 134, 146, 231, 60, 230, 72, 175})]
		public override void setListener(MonitorEventListener listener)
		{
			base.setListener(listener);
			if (eInstitutionMonitors.isEmpty())
				return;
			java.util.List list = eInstitutionMonitors;
			System.Threading.Monitor.Enter(list);
			try
			{
				int length = eInstitutionMonitors.size();
				int offset = 0;
				while (true)
				{
					if (offset >= length)
						break;
					DefaultEInstitutionMonitor institutionMonitor = (DefaultEInstitutionMonitor) eInstitutionMonitors.get(offset);
					institutionMonitor.setListener(listener);
					++offset;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(list);
			}
		}

		// Announces the federation first, then either reuses an existing child of that name,
		// brought up to date with the current platform and federation, or creates one with the
		// current listener and adds it. A second call with a name already present returns that
		// child rather than adding another.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 222, 249, 73, 136, 131, 249, 70, 175, 108, 140})]
		public virtual EInstitutionMonitor federated(System.String eInstitution, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.FederatedEInstitutionEvent(timeStamp, this.platform, this.name, eInstitution));
            DefaultEInstitutionMonitor eInstitutionMonitor = this.getEInstitutionMonitor(eInstitution);
			if (eInstitutionMonitor == null)
			{
				eInstitutionMonitor = new DefaultEInstitutionMonitor(eInstitution, listener, platform, name);
				eInstitutionMonitors.add(eInstitutionMonitor);
			}
			else
			{
				eInstitutionMonitor.setPlatform(platform);
				eInstitutionMonitor.setFederation(name);
			}
            return eInstitutionMonitor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 4, 249, 73})]
		public virtual void unfederated(System.String eInstitution, long timeStamp)
		{
			// Only an event is sent. The child monitor stays in the list.
			inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.UnfederatedEInstitutionEvent(timeStamp, this.platform, this.name, eInstitution));
		}

		// Agent entry and exit only emit events; no child or field changes.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 25, 217})]
		public virtual void entered(System.String agent, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent(timeStamp, this.platform, this.name, agent));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 41, 217})]
		public virtual void exited(System.String agent, long timeStamp)
		{
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent(timeStamp, this.platform, this.name, agent));
        }

		// Renames first, so the event and every child carry the name given here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 54, 103, 152})]
		public virtual void started(System.String name, long timeStamp)
		{
			setName(name);
			inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedFederationEvent(timeStamp, this.platform, this.name));
		}

		// Same order as started: the rename happens before the finish event, so the event reports
		// that name.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 66, 103, 216})]
		public virtual void finished(System.String name, long timeStamp)
		{
			setName(name);
            inform(new es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedFederationEvent(timeStamp, platform, this.name));
        }
	}
}
