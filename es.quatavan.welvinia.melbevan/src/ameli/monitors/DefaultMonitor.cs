/*
 * Base for the monitors: holds a logger, a name and a listener, and forwards events to the
 * listener through inform. Subclasses rename through setName, which also renames the logger, and
 * send their reports through inform, which catches and logs what the listener throws.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	using System;
	using org.apache.log4j;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    public abstract class DefaultMonitor : java.lang.Object
	{
		protected internal Logger logger;

		protected internal System.String name;

		protected internal MonitorEventListener listener;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {42, 168, 113, 103, 135})]
		public DefaultMonitor()
		{
			// The logger is named after the runtime class, so each subclass gets its own logger
			// name.
			logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
			name = null;
			listener = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {57, 168, 127, 22, 103, 135})]
		public DefaultMonitor(System.String name, MonitorEventListener listener)
		{
			// The logger name is <runtime class>.<name>, for example ending in
			// DefaultPlatformMonitor.P1 for name P1.
			logger = Logger.getLogger(new StringBuilder().append(java.lang.Object.instancehelper_getClass(this).getName()).append(".").append(name).toString());
			this.name = name;
			this.listener = listener;
		}

        public virtual System.String getName()
        {
            return name;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {83, 127, 22, 135})]
		public virtual void setName(System.String name)
		{
			logger = Logger.getLogger(new StringBuilder().append(java.lang.Object.instancehelper_getClass(this).getName()).append(".").append(name).toString());
            this.name = name;
        }

        public virtual MonitorEventListener getListener()
        {
            return listener;
        }

        public virtual void setListener(MonitorEventListener listener)
        {
            this.listener = listener;
        }

		/// <summary>
		/// Synchronized on the instance, so one monitor delivers its events one at a time. A
		/// listener exception is caught and, when ERROR is enabled, logged with the event; a
		/// missing listener is only logged at WARN. Either way the caller carries on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] {113, 203, 254, 76, 229, 54, 129, 114, 255, 49, 71, 130, 114, 191, 6})]
		protected internal virtual void inform(MonitorEvent @event)
		{
			if (listener != null)
			{
				try
				{
                    listener.received(@event);
                    return;
				}
				catch (System.Exception ex)
				{
					// Turns the caught exception into the Java throwable form whose message goes
					// into the log line.
					System.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<System.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				    if (logger.isEnabledFor(org.apache.log4j.Level.ERROR))
					{
						logger.error(new StringBuilder().append((object) "Can't inform to the listener '").append(listener).append("' because throws ").append(Throwable.instancehelper_getMessage(exception)).append(" when has informed of :").append(@event).toString(), exception);
					}
				    return;
                }
			}
			if (!logger.isEnabledFor(org.apache.log4j.Level.WARN))
				return;
			logger.warn(new StringBuilder().append((object) "Any listener to inform of :").append(@event).toString());
		}
	}
}
