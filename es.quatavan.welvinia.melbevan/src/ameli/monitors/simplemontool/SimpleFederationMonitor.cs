/*
 * Holds one SimpleListener and drives its lifecycle on behalf of the monitor. configure builds a
 * listener from the arguments and installs it through setListener. start activates the held
 * listener. stop deactivates it and reset kills it, and each then calls setListener(null), which
 * also kills the held listener and passes null on to the base monitor. Every call does nothing
 * when no listener is held.
 */
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.configuration.Configurable", "es.quatavan.welvinia.melbevan.ameli.Service" })]
    public class SimpleFederationMonitor : DefaultFederationMonitor, Configurable, Service
    {
        // Stays null until setListener receives a SimpleListener, so each lifecycle method checks
        // it before use.
        protected internal SimpleListener listener;

        [LineNumberTable(new byte[] { 73, 104, 139, 104, 140, 135 })]
        public override void setListener(MonitorEventListener listener)
        {
            // Any previous listener is killed before being replaced, so an old one never keeps
            // running beside a new one.
            if (this.listener != null)
            {
                this.listener.kill();
            }
            // Only a SimpleListener is kept in the field used by start, stop and reset; every
            // listener still goes to the base monitor.
            if (listener is SimpleListener)
            {
                this.listener = (SimpleListener)listener;
            }
            base.setListener(listener);
        }

        [LineNumberTable(new byte[] { 52, 104, 135 })]
        public SimpleFederationMonitor() 
        {
            this.listener = null;
        }

        [LineNumberTable(new byte[] { 96, 108 })]
        public virtual bool configure(string[] args)
        {
            this.setListener(SimpleMonitoringTool.buildListener(args));
            return this.listener != null;
        }

        [LineNumberTable(new byte[] { 111, 104, 139 })]
        public virtual ServiceProfile start()
        {
            if (this.listener != null)
            {
                this.listener.active();
            }
            // No service profile is produced; callers always get null.
            return null;
        }

        [LineNumberTable(new byte[] { 125, 104, 107, 167 })]
        public virtual void stop()
        {
            if (this.listener != null)
            {
                this.listener.inactive();
                // Kills the listener just deactivated and hands null to the base monitor.
                this.setListener(null);
            }
        }

        [LineNumberTable(new byte[] { 160, 75, 104, 107, 167 })]
        public virtual void reset()
        {
            if (this.listener != null)
            {
                this.listener.kill();
                this.setListener(null);
            }
        }
    }
}
