/*
 * Monitor service whose listener is built from configuration arguments and then driven through the
 * service lifecycle. configure passes the arguments to SimpleMonitoringTool.buildListener and
 * installs the result. start activates the installed listener, stop deactivates it, and reset
 * kills it; both stop and reset then clear the installed listener. setListener kills any
 * previously held SimpleListener before the new one is installed, so two listeners are never left
 * running side by side. configure must run before start, because start does nothing while no
 * listener is held.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.configuration.Configurable", "es.quatavan.welvinia.melbevan.ameli.Service" })]
	[SourceFile("SimplePlatformMonitor.java")]
	public class SimplePlatformMonitor : DefaultPlatformMonitor, Configurable, Service
	{
		// Typed copy of the listener so the SimpleListener lifecycle calls (active, inactive,
		// kill) can be made on it.
		protected internal SimpleListener listener;

		[LineNumberTable(new byte[]
			{
				73, 
				104, 
				139, 
				104, 
				140, 
				135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setListener(MonitorEventListener listener)
		{
			if (this.listener != null)
			{
				this.listener.kill();
			}
			// Only SimpleListener instances are stored in the typed field, but the base class
			// receives every value, null included.
			if (listener is SimpleListener)
			{
				this.listener = (SimpleListener)listener;
			}
			base.setListener(listener);
		}

		[LineNumberTable(new byte[]
			{
				52, 
				104, 
				135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimplePlatformMonitor()
		{
			listener = null;
		}

		[LineNumberTable(new byte[]
			{
				96, 
				108
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool configure(string[] args)
		{
			setListener(SimpleMonitoringTool.buildListener(args));
			// Reports success as whether a listener is held once installation is done.
			return listener != null;
		}

		[LineNumberTable(new byte[]
			{
				111, 
				104, 
				139
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ServiceProfile start()
		{
			if (listener != null)
			{
				listener.active();
			}
			// No ServiceProfile is built, so callers always get null.
			return null;
		}

		[LineNumberTable(new byte[]
			{
				125, 
				104, 
				107, 
				167
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			if (listener != null)
			{
				listener.inactive();
				setListener(null);
			}
		}

		[LineNumberTable(new byte[]
			{
				160, 
				75, 
				104, 
				107, 
				167
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void reset()
		{
			if (listener != null)
			{
				listener.kill();
				setListener(null);
			}
		}
	}
}
