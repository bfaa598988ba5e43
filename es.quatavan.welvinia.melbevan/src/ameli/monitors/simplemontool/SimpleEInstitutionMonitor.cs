/*
 * Attaches a SimpleListener built by SimpleMonitoringTool.buildListener to the e-institution
 * monitor and runs it through the service life cycle. start activates it, stop deactivates it and
 * reset kills it, and stop and reset then detach it through setListener(null).
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System.Runtime.CompilerServices;
	using es.quatavan.welvinia.melbevan.ameli.configuration;

	public class SimpleEInstitutionMonitor : DefaultEInstitutionMonitor, Configurable, Service
	{
		protected internal SimpleListener listener;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setListener(MonitorEventListener listener)
		{
			// The listener being replaced is killed before the new one is stored; the base class
			// is told of every value, SimpleListener or not.
			if(this.listener != null)
			{
				this.listener.kill();
			}
			if(listener is SimpleListener)
			{
				this.listener = (SimpleListener)listener;
			}
			base.setListener(listener);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimpleEInstitutionMonitor()
		{
			listener = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool configure(string[] args)
		{
			setListener(SimpleMonitoringTool.buildListener(args));
			return listener != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile start()
		{
			if(listener != null)
			{
				listener.active();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			if(listener != null)
			{
				listener.inactive();
				setListener(null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void reset()
		{
			if(listener != null)
			{
				listener.kill();
				setListener(null);
			}
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
