/*
 * Runs a WriterListener as a configurable platform service: configure builds one from the
 * arguments through WriterListenerFactory and installs it, start opens its output, stop closes it,
 * and reset also drops the listener and clears federationMonitors.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using java.io;
    using IKVM.Attributes;
    using es.quatavan.welvinia.melbevan.ameli.configuration;
    using es.quatavan.welvinia.melbevan.ameli;
    using es.quatavan.welvinia.melbevan.ameli.monitors;
	
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.configuration.Configurable", "es.quatavan.welvinia.melbevan.ameli.Service" })]
	public class WriterPlatformMonitor : DefaultPlatformMonitor, Configurable, Service 
	{
		protected internal WriterListener listener = null;
		
		public virtual void  stop()
		{
			if (listener != null)
				listener.close();
		}
		
		public override void  setListener(MonitorEventListener listener)
		{
			// Closes the current output before the swap, so reconfiguring does not leave the
			// previous output open.
			stop();
			// A listener that is not a WriterListener reaches the base class, and the listener
			// field here is cleared.
			this.listener = listener as WriterListener;
			base.setListener(listener);
		}
		
		
		public WriterPlatformMonitor()
            : base()
		{
			listener = null;
		}
		
		public virtual bool configure(System.String[] args)
		{
			setListener(WriterListenerFactory.build(args));
			// False when the factory returned null, for example when options name neither a port
			// nor a file.
			return (listener != null);
		}
		
		public virtual ServiceProfile start()
		{
			if (listener != null)
				listener.open();
			return null;
		}
		
		public virtual void reset()
		{
			stop();
			setListener(null);
			federationMonitors.clear();
		}
	}
}
